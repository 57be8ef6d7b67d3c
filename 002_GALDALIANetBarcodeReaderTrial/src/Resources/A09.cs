/*
 * Writes an image as a little-endian TIFF: px(D02, B01) reads the stream's first header fields and
 * then either appends a new directory after the data of an existing file whose byte-order mark is
 * 0x4949, or writes a fresh 8-byte header. It then writes the tag directory and its out-of-line
 * values, followed by the pixel rows uncompressed. The directory writer places its value blocks
 * directly after the directory and computes the stored offsets from the entry count, the directory
 * offset and offsetAdjust, so its writes must keep their exact order. A separate run-code encoder
 * packs codes into 16-bit words held in an A02 state and sends them out through FlushBits. Static
 * fields hold defaults, extra tags and code tables shared by all calls.
 */
using GALDALIA.NetBarcodeReaderTrial.Native;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
   /// <summary>
   /// All members are static, and the only state that carries from one call to the next lives in
   /// the static fields at the end of the class.
   /// </summary>
   internal class A09
    {
        /// <summary>
        /// Returns 0 on success, -3 when the existing directory chain gives a negative result, -9
        /// when the directory or a row is not fully written, or the negative value returned by
        /// image.aon. The directory has to be written before any row, because its StripOffsets
        /// value assumes that the pixel rows follow its value blocks directly.
        /// </summary>
        internal static int px(GALDALIA.NetBarcodeReaderTrial.Supports.D02 image, GALDALIA.NetBarcodeReaderTrial.Supports.B01 stream)
        {
            GALDALIA.NetBarcodeReaderTrial.Supports.D01 info = image.aoj();
            // The tag writer fills tagState with write positions; here it starts with only its
            // orientation set.
            A05 tagState = px();
            // rowBytes sizes the buffer that image.aon fills, while lineBytes below is the packed
            // size actually written for each row.
            int rowBytes = GALDALIA.NetBarcodeReaderTrial.Supports.D00.amu((int)info.L, (int)info.ani);
            A08 header = new A08();
            header.pk = 0x0;
            // The first header fields are read in order: byte-order mark, magic number, then the
            // first-directory offset; the zero assigned just above is overwritten at once.
            header.pk = stream.btc();
            header.pl = stream.btc();
            header.pm = stream.J();
            int skip;
            // skip becomes 8 only when ResultState is positive, so that a new header can step back
            // over the bytes just consumed; otherwise nothing is stepped back.
            if (stream.ResultState <= 0)
            {
                skip = 0;
            }
            else
            {
                skip = 8;
            }
            header.pm = F02.aap(header.pm);
            int ifdOffset;
            // Only the little-endian mark 0x4949 counts as an existing file, where the new
            // directory is appended after all existing data; any other mark, including the
            // big-endian one, leads to a fresh header.
            if (header.pk == 0x4949)
            { 	// Seek to IFD
                stream.amn((long)header.pm);
                ifdOffset = px(stream, header.pm, header.pk);
                if (ifdOffset < 0)
                {
                    return -3;
                }
            }
            else
            {
                // Fresh file: after stepping back, a header with mark 0x4949, magic 42 and
                // first-directory offset 8 is written, and ifdOffset stays 0, which the tag writer
                // turns into 8, right after the header.
                if (skip > 0)
                {
                    stream.amo((long)-skip);
                }
                ifdOffset = 0;
				/* byte order */
                header.pk = (short)0x4949;
                header.pl = 42;
                header.pm = 8;
                header.pl = F02.aan(header.pl);
                header.pm = F02.aap(header.pm);
                stream.amn(header.pk);
                stream.amn(header.pl);
                skip = stream.amr(header.pm);
            }
            // Rounds the bit count up to whole bytes: for info.L = 100 and info.ani = 1 this gives
            // (100 + 7) / 8 = 13.
            int lineBytes = (int)(info.L * info.ani + 0x7u) / 0x8;
            rowBytes = GALDALIA.NetBarcodeReaderTrial.Supports.D00.amu((int)info.L, (int)info.ani);
            int result;
			// Write tags
            result = px(stream, image, 1, ifdOffset, tagState);
            if (result < 0)
            {
                return -9;
            }
			// Write image data
            byte[] row = new byte[rowBytes + 10];
            lineBytes = (int)(info.L * info.ani + 0x7u) / 0x8;
            for (int line = 0x0; line < (long)(ulong)info.m; line++)
            {
                // A negative result from aon ends the write with that value, and rows already
                // written stay in the stream.
                int readResult = image.aon(row, line, rowBytes);
                if (readResult < 0)
                {
                    return readResult;
                }
                int pos;
                byte tmp;
                // For 24-bit pixels the first and third byte of each 3-byte group are exchanged in
                // place, so 10 20 30 40 50 60 is written as 30 20 10 60 50 40; pos steps by 3 and
                // stops exactly at info.L * 3.
                if (info.ani == 24)
                {
                    for (pos = 0x0; pos != (long)(ulong)(info.L * 3u); pos += 3)
                    {
                        tmp = row[pos + 2];
                        row[pos + 2] = row[pos];
                        row[pos] = tmp;
                    }
                }
                // Only lineBytes are written, not rowBytes, so any padding in the buffer never
                // reaches the file; a short write returns -9.
                int written = stream.amr(row, 0x0, lineBytes);
                if (written != lineBytes)
                {
                    return -9;
                }
            }
            return 0;
        }
        /// <summary>
        /// Follows the directory chain of an existing TIFF from offset, reads the entries of the
        /// last directory, and finds the highest position used by any out-of-line value or by the
        /// final strip. It writes that position into the last directory's next-directory field,
        /// seeks there and returns it as the start of the new directory. Every value read is passed
        /// through B06.asl with byteOrder.
        /// </summary>
        internal static int px(GALDALIA.NetBarcodeReaderTrial.Supports.B01 stream, int offset, short byteOrder)
        {
            int stripStart = 0x0;
            int dataEnd = 0x0;
            short entryCount;
            // Each pass reads the entry count at offset, then jumps over the 2-byte count and
            // count * 12 entry bytes to read the next offset; e.g. offset 8 with 10 entries reads
            // it at 8 + 2 + 120 = 130. The loop stops at the directory whose next offset is 0, and
            // entryCount keeps that directory's count.
            do
            {
                stream.amn((long)offset);
                entryCount = B06.asl(stream.btc(), byteOrder);
                stream.amn((long)((int)entryCount * 0xc + offset + 0x2));
                offset = B06.asl(stream.J(), byteOrder);
            }
            while (offset != 0);
            // Twenty spare entries are allocated beyond the count that was read.
            B00[] entries = new B00[entryCount + 20];
            for (int i = 0; i < entryCount + 20; i++)
            {
                entries[i] = new B00();
            }
            // After the next-offset read the stream sits count * 12 + 4 bytes past the first
            // entry, so this relative step returns to it; reading the entries then leaves the
            // stream at the 4-byte next-directory field that the final write fills.
            stream.amo((long)-(int)((int)entryCount * 0xc + 0x4));
			// Read tags
            B06.asl(stream, entries, (int)entryCount);
            B06.asl(entries, byteOrder, entryCount);
            dataEnd = 0x0;
            // dataEnd tracks the end of out-of-line data. A value is only stored out of line when
            // it exceeds 4 bytes: ASCII and BYTE with more than 4 items, SHORT with more than 2,
            // LONG with more than 1, and RATIONAL always. An entry counts only if its offset lies
            // past the current dataEnd.
            for (int i = 0; i < (int)(entryCount); i++)
            {
                switch (entries[i].ait)
                {
                    case 2:
                        if (entries[i].aiu > 4 && entries[i].aiv > dataEnd)
                        {
                            dataEnd = entries[i].aiv + entries[i].aiu;
                        }
                        break;
                    case 1:
                        if (entries[(int)i].aiu > 4 && entries[(int)i].aiv > dataEnd)
                        {
                            dataEnd = entries[(int)i].aiv + entries[(int)i].aiu;
                        }
                        break;
                    // SHORT example: count 3 at offset 500 moves dataEnd to 500 + 3 * 2 = 506.
                    case 3:
                        if (entries[(int)i].aiu > 2 && entries[(int)i].aiv > dataEnd)
                        {
                            dataEnd = entries[(int)i].aiv + entries[(int)i].aiu * 2;
                        }
                        break;
                    case 4:
                        if (entries[(int)i].aiu > 1 && entries[(int)i].aiv > dataEnd)
                        {
                            dataEnd = entries[(int)i].aiv + entries[(int)i].aiu * 4;
                        }
                        break;
                    // Each RATIONAL item is two 4-byte numbers, so count 1 at offset 300 ends at
                    // 308.
                    case 5:
                        if (entries[(int)i].aiv > dataEnd)
                        {
                            dataEnd = entries[(int)i].aiv + entries[(int)i].aiu * 8;
                        }
                        break;
                }
                // With a single strip the entry's value is the strip offset itself. With several
                // strips the value points to an array, and only its last element, at aiv + (aiu -
                // 1) * item size, is read. stripStart keeps the result so that the byte-count tag
                // can tell whether dataEnd still refers to that strip.
                if (entries[i].ais == 273)
                { // StripOffsets
                    if (entries[(int)i].aiu == 1)
                    {
                        dataEnd = entries[(int)i].aiv;
                    }
                    else
                    {
                        // The current position is saved and restored around the array read so that
                        // the stream is back at the next-directory field for the final write.
                        int savedPosition = stream.amo(0L);
                        if (entries[(int)i].ait == 3)
                        {
                            stream.amn((long)(entries[(int)i].aiv + (entries[(int)i].aiu - 1) * 2));
                            // & 0xffff keeps a SHORT offset unsigned, so a stored 0x9000 reads as
                            // 36864 rather than a negative number.
                            int lastShortOffset = B06.asl(stream.btc(), byteOrder) & 0xffff;
                            if (lastShortOffset > dataEnd)
                            {
                                dataEnd = lastShortOffset;
                            }
                        }
                        else
                        {
                            stream.amn((long)(entries[(int)i].aiv + (entries[(int)i].aiu - 1) * 4));
                            int lastLongOffset = B06.asl(stream.J(), byteOrder);
                            if (lastLongOffset > dataEnd)
                            {
                                dataEnd = lastLongOffset;
                            }
                        }
                        stream.amn((long)savedPosition);
                    }
                    stripStart = dataEnd;
                }
                // The strip length is added only if no entry between StripOffsets and this one
                // moved dataEnd, giving last strip offset plus last strip length, e.g. 1000 + 4096
                // = 5096. This depends on tag 279 coming after tag 273 in the entry order.
                if (entries[i].ais == 279 && (int)dataEnd == (int)stripStart)
                {
                    if (entries[(int)i].aiu == 1)
                    {
                        dataEnd += entries[(int)i].aiv;
                    }
                    else
                    {
                        int savedCountPosition = stream.amo(0L);
                        if (entries[(int)i].ait == 0x3)
                        {
                            stream.amn((long)(entries[(int)i].aiv + (entries[(int)i].aiu - 0x1) * 0x2));
                            dataEnd += B06.asl(stream.btc(), byteOrder) & 0xffff;
                        }
                        else
                        {
                            stream.amn((long)(entries[(int)i].aiv + (entries[(int)i].aiu - 0x1) * 0x4));
                            dataEnd += B06.asl(stream.J(), byteOrder);
                        }
                        stream.amn((long)savedCountPosition);
                    }
                }
            }
            entries = null;
            // dataEnd passes through F02.aap before amr writes it into the next-directory field,
            // and through aap again before it is used as the seek target and return value.
            dataEnd = F02.aap(dataEnd);
            stream.amr(dataEnd);
            dataEnd = F02.aap(dataEnd);
            stream.amn((long)dataEnd);
            return dataEnd;
        }
		// Initialize tag structure
        internal static A05 px()
        {
            A05 state = new A05();
            state.jy = orientation;
            return state;
        }
        internal static int px(GALDALIA.NetBarcodeReaderTrial.Supports.B01 writer, GALDALIA.NetBarcodeReaderTrial.Supports.D02 image, int compression, int ifdOffset, A05 state)
        {
            GALDALIA.NetBarcodeReaderTrial.Supports.D01 info = image.aoj();
            int paletteSize = 0;
            // A zero ifdOffset means a fresh file, whose directory sits directly after the 8-byte
            // header.
            if (ifdOffset == 0)
            {
                ifdOffset += 8;
            }
            int lineBytes = (int)(info.L * info.ani + 0x7u) / 0x8;
            bool hasPalette;
            // Only 4- and 8-bit images can carry a palette, and only when IsColorPalette reports
            // color; gray-ramp palettes are written as plain grayscale.
            if (info.ani == 4 || info.ani == 8)
            {
                if (IsColorPalette(image) != 0)
                {
                    hasPalette = true;
                }
                else
                {
                    hasPalette = false;
                }
            }
            else
            {
                hasPalette = false;
            }
            // The count must match the entries actually written. baseTagCount 19 includes
            // ColorMap, so the count drops by one without a palette; compression 3 adds T4Options
            // and compression 6 adds two JPEG tags. Example: 8-bit gray with compression 1 gives
            // 18 entries.
            short entryCount = (short)baseTagCount;
            if (!hasPalette)
            {
                entryCount--;
            }
            if (compression == 3)
            {
                entryCount += 1;
            }
            if (compression == 6)
            {
                entryCount += 2;
            }
            // The count is converted with F02.aan only for the write and converted back
            // afterwards, because the offset formulas below use entryCount.
            entryCount = F02.aan(entryCount);
            short written = (short)writer.amn(entryCount);
            entryCount = F02.aan(entryCount);
            if (written != 0x2)
            {
                return -9;
            }
			// Composing tags
            B00 tag = new B00();
            // Each entry is tag (ais), field type (ait: 2 ASCII, 3 SHORT, 4 LONG, 5 RATIONAL),
            // count (aiu) and value or offset (aiv), written in that order; this first entry, tag
            // 0xfe, has value 0.
            tag.ais = 0xfe;
            tag.ait = 0x4;
            tag.aiu = 0x1;
            tag.aiv = 0x0;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x100;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            tag.aiv = (int)info.L;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x101;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            tag.aiv = (int)info.m;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // Below 24 bits a single BitsPerSample value sits inside the entry, and 4-bit gray is
            // declared as 8 when compression is 6. For 24 and 32 bits the 3 or 4 SHORT values go
            // out of line after the two 8-byte resolutions, e.g. a fresh 24-bit file with 18
            // entries gives 216 + 22 + 8 = 246.
            tag.ais = 0x102;
            tag.ait = 0x3;
            if (info.ani < 0x18)
            {
                tag.aiu = 0x1;
                if (info.ani == 0x4 && compression == 0x6 && !hasPalette)
                {
                    tag.aiv = 0x8;
                }
                else
                {
                    tag.aiv = info.ani;
                }
            }
            else if (info.ani == 0x18)
            {
                tag.aiu = 0x3;
                tag.aiv = 0xc * entryCount + 0x16 + ifdOffset + offsetAdjust;
            }
            else if (info.ani == 0x20)
            {
                tag.aiu = 0x4;
                tag.aiv = 0xc * entryCount + 0x16 + ifdOffset + offsetAdjust;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x103;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            // Compression value 4000 is stored as 4; every other value is stored unchanged.
            if (compression == 4000)
            {
                tag.aiv = 0x4;
            }
            else
            {
                tag.aiv = compression;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // Photometric: 24-bit gives 6 with compression 7 and 2 otherwise; 32-bit gives 5 when
            // info.M is 0 and 2 otherwise; a color palette gives 3; compressions 2, 3, 4 and 4000
            // give 0; everything else gives 1. The tests run in this order, so a 24-bit image
            // never reaches the palette or compression cases.
            tag.ais = 0x106;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            if (info.ani == 0x18)
            {
                if (compression == 7)
                {
                    tag.aiv = 0x6;
                }
                else
                {
                    tag.aiv = 0x2;
                }
            }
            else if (info.ani == 0x20)
            {
                if (info.M == 0x0)
                {
                    tag.aiv = 0x5;
                }
                else
                {
                    tag.aiv = 0x2;
                }
            }
            else if (hasPalette)
            {
                tag.aiv = 0x3;
            }
            else if (compression == 3 || compression == 4 || compression == 2 || compression == 4000)
            {
                tag.aiv = 0x0;
            }
            else
            {
                tag.aiv = 0x1;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // FillOrder is 2 only for compressions 3 and 4.
            tag.ais = 0x10a;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            if (compression == 0x3 || compression == 0x4)
            {
                tag.aiv = 0x2;
            }
            else
            {
                tag.aiv = 0x1;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x111;
            tag.ait = 0x4;
            tag.aiu = 0x1;
            tag.aiv = 0xc * entryCount + 0x16 + ifdOffset + 0xf0 + offsetAdjust;
            if (hasPalette)
            {
                paletteSize = 1 << info.ani;
                tag.aiv += paletteSize * 0x6;
            }
            else if (info.ani == 0x18)
            {
                tag.aiv += 0x6;
            }
            else if (info.ani == 0x20)
            {
                tag.aiv += 0x8;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // The same static orientation that px() copies into A05.jy.
            tag.ais = 274;
            tag.ait = 3;
            tag.aiu = 1;
            tag.aiv = orientation;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // SamplesPerPixel is 1 below 24 bits, 3 at 24 and 4 at 32.
            tag.ais = 0x115;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            if (info.ani < 0x18)
            {
                tag.aiv = 0x1;
            }
            else if (info.ani == 0x18)
            {
                tag.aiv = 0x3;
            }
            else if (info.ani == 0x20)
            {
                tag.aiv = 0x4;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x116;
            tag.ait = 0x4;
            tag.aiu = 0x1;
            // RowsPerStrip equals info.m, so the whole image forms a single strip.
            tag.aiv = (int)info.m;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x117;
            tag.ait = 0x4;
            tag.aiu = 0x1;
            // StripByteCounts is lineBytes * info.m, computed as a long and cast to int; e.g. 13
            // bytes * 100 rows = 1300.
            tag.aiv = (int)(lineBytes * (long)(ulong)info.m);
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // jw keeps j() less 4, which points back at the 4-byte value field just written, so
            // that the byte count can be filled in later.
            state.jw = writer.j() - 0x4;
            // XResolution and YResolution point to the first two 8-byte rationals of the value
            // area, at 12 * count + 6 + ifdOffset and 8 bytes later (0xe).
            tag.ais = 0x11a;
            tag.ait = 0x5;
            tag.aiu = 0x1;
            tag.aiv = 0xc * entryCount + 0x6 + ifdOffset + offsetAdjust;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x11b;
            tag.ait = 0x5;
            tag.aiu = 0x1;
            tag.aiv = 0xc * entryCount + 0xe + ifdOffset + offsetAdjust;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x11c;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            tag.aiv = 0x1;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // T4Options, with value 4, is written only for compression 3, which the count
            // adjustment above already includes.
            if (compression == 0x3)
            {
                tag.ais = 0x124;
                tag.ait = 0x4;
                tag.aiu = 0x1;
                tag.aiv = 0x4;
                writer.amn(tag.ais, false);
                writer.amn(tag.ait, false);
                writer.amn(tag.aiu, false);
                writer.amn(tag.aiv, false);
            }
            // ResolutionUnit is fixed at 2.
            tag.ais = 0x128;
            tag.ait = 0x3;
            tag.aiu = 0x1;
            tag.aiv = 0x2;
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x132;
            tag.ait = 0x2;
            tag.aiu = 0x14;
            // Tag 0x132 (count 20) points at the 40-byte dateTime block, which lies past the 16
            // resolution bytes and any palette or bits-per-sample values.
            tag.aiv = 0xc * entryCount + 0x6 + ifdOffset + 0x10 + offsetAdjust;
            if (hasPalette)
            {
                paletteSize = 1 << info.ani;
                tag.aiv += paletteSize * 0x6;
            }
            else if (info.ani == 0x18)
            {
                tag.aiv += 0x6;
            }
            else if (info.ani == 0x20)
            {
                tag.aiv += 0x8;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            tag.ais = 0x13b;
            tag.ait = 0x2;
            tag.aiu = 0xc8;
            tag.aiv = 0xc * entryCount + 0x6 + ifdOffset + 0x28 + 0x10 + offsetAdjust;
            if (hasPalette)
            {
                paletteSize = 1 << info.ani;
                tag.aiv += paletteSize * 0x6;
            }
            else if (info.ani == 0x18)
            {
                tag.aiv += 0x6;
            }
            else if (info.ani == 0x20)
            {
                tag.aiv += 0x8;
            }
            writer.amn(tag.ais, false);
            writer.amn(tag.ait, false);
            writer.amn(tag.aiu, false);
            writer.amn(tag.aiv, false);
            // ColorMap holds 3 SHORT values per palette entry and starts directly after the
            // resolutions; 8 bits gives count 768.
            if (hasPalette)
            {
                tag.ais = 0x140;
                tag.ait = 0x3;
                tag.aiu = (1 << info.ani) * 3;
                tag.aiv = 0xc * entryCount + 0x16 + ifdOffset + offsetAdjust;
                writer.amn(tag.ais, false);
                writer.amn(tag.ait, false);
                writer.amn(tag.aiu, false);
                writer.amn(tag.aiv, false);
            }
            // Compression 6 adds two LONG entries: an offset that does not include offsetAdjust,
            // and a length of 0 whose value position is kept in jz.
            if (compression == 0x6)
            {
                tag.ais = 0x201;
                tag.ait = 0x4;
                tag.aiu = 0x1;
                tag.aiv = 0xc * entryCount + 0xc + ifdOffset + 0xf0 + 0x10;
                writer.amn(tag.ais, false);
                writer.amn(tag.ait, false);
                writer.amn(tag.aiu, false);
                writer.amn(tag.aiv, false);
                tag.ais = 0x202;
                tag.ait = 0x4;
                tag.aiu = 0x1;
                tag.aiv = 0x0;
                writer.amn(tag.ais, false);
                writer.amn(tag.ait, false);
                writer.amn(tag.aiu, false);
                writer.amn(tag.aiv, false);
                state.jz = writer.j() - 0x4;
            }
            A07 extra;
            int extraDataOffset, index;
            // Extra tags come from a list linked through mj, and exactly baseTagCount - 19 nodes
            // are visited. Values of up to 4 bytes go inline as a LONG taken from mg. Longer ones
            // become ASCII entries of mh bytes whose offsets follow one another from the end of
            // the next-directory field, e.g. lengths 10 and 6 give offsets base and base + 10.
            if (extraTags != null)
            {
                extra = extraTags;
                extraDataOffset = 0x0;
                for (index = 0x0; index < baseTagCount - 0x13; index++)
                {
                    tag.ais = (short)extra.mf;
                    if (extra.mh <= 0x4)
                    {
                        tag.ait = 0x4;
                        tag.aiv = extra.mg;
                        tag.aiu = 0x1;
                    }
                    else
                    {
                        tag.ait = 0x2;
                        tag.aiu = extra.mh;
                        tag.aiv = 0xc * entryCount + 0x6 + ifdOffset + extraDataOffset;
                    }
                    writer.amn(tag.ais, false);
                    writer.amn(tag.ait, false);
                    writer.amn(tag.aiu, false);
                    writer.amn(tag.aiv, false);
                    if (extra.mh > 0x4)
                    {
                        extraDataOffset += extra.mh;
                    }
                    extra = (A07)extra.mj;
                }
            }
            // A zero next-directory offset marks this directory as the last in the chain.
            int nextIfd = 0x0;
            nextIfd = F02.aap(nextIfd);
            writer.amr(nextIfd);
            // The long extra values are written here, in the same list order, to match the offsets
            // assigned above; values of 4 bytes or less have no data block.
            if (extraTags != null)
            {
                A07 pending = extraTags;
                for (int tagIndex = 0x0; tagIndex < baseTagCount - 0x13; tagIndex++)
                {
                    if (pending.mh > 0x4)
                    {
                        writer.amr(pending.mi, 0x0, pending.mh);
                    }
                    pending = (A07)pending.mj;
                }
            }
            // With a palette, the two resolutions come first, as info.N/1 and info.o/1 when both
            // are nonzero and as fixed default rationals otherwise, followed by the color map.
            if (hasPalette)
            {
                int value, defaultValue;
                if (info.N != 0x0 && info.o != 0x0)
                {
                    value = (int)info.N;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x1;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = (int)info.o;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x1;
                    value = F02.aap(value);
                    writer.amr(value);
                }
                else
                {
                    defaultValue = 0x280;
                    defaultValue = F02.aap(defaultValue);
                    writer.amr(defaultValue);
                    defaultValue = 0x9;
                    defaultValue = F02.aap(defaultValue);
                    writer.amr(defaultValue);
                    defaultValue = 0x1e0;
                    defaultValue = F02.aap(defaultValue);
                    writer.amr(defaultValue);
                    defaultValue = 0x7;
                    defaultValue = F02.aap(defaultValue);
                    writer.amr(defaultValue);
                }
                // The color map is stored plane by plane: all ava values, then all avb values,
                // then all avc values, each moved into the high byte (0x7F becomes 0x7F00). The
                // array has room for six shorts per entry, but only the first 3 * paletteSize are
                // filled and written.
                short[] colorMap = new short[paletteSize * 0x6];
                GALDALIA.NetBarcodeReaderTrial.Supports.D04[] palette = image.aol();
                for (int entry = 0x0; entry != paletteSize; entry++)
                {
                    short component = palette[entry].avc;
                    component <<= 0x8;
                    component = F02.aan(component);
                    colorMap[entry + (paletteSize << 0x1)] = component;
                    component = palette[entry].avb;
                    component <<= 0x8;
                    component = F02.aan(component);
                    colorMap[entry + paletteSize] = component;
                    component = palette[entry].ava;
                    component <<= 0x8;
                    component = F02.aan(component);
                    colorMap[entry] = component;
                }
                for (int pos = 0x0; pos != paletteSize * 0x3; pos += 0x1)
                {
                    writer.amn(colorMap[pos]);
                }
            }
            else
            {
                // Without a palette: compression 3 with both info.N and info.o zero uses 200/1 for
                // both resolutions; otherwise N/1 and o/1 are used when both are set, and fixed
                // defaults when they are not. Only the last write of each group is checked for 4
                // bytes.
                if (compression == 3 && info.N == 0x0 && info.o == 0x0)
                {
                    int value = 0xc8;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x1;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0xc8;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x1;
                    value = F02.aap(value);
                    int count = writer.amr(value);
                    if (count != 0x4)
                    {
                        return -9;
                    }
                }
                else if (info.N != 0x0 && info.o != 0x0)
                {
                    int value = (int)info.N;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x1;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = (int)info.o;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x1;
                    value = F02.aap(value);
                    int count = writer.amr(value);
                    if (count != 0x4)
                    {
                        return -9;
                    }
                }
                else
                {
                    int value = 0x280;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x9;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x1e0;
                    value = F02.aap(value);
                    writer.amr(value);
                    value = 0x7;
                    value = F02.aap(value);
                    int count = writer.amr(value);
                    if (count != 0x4)
                    {
                        return -9;
                    }
                }
                // The bits-per-sample values follow the resolutions, three 8s for 24-bit and four
                // for 32-bit, which matches the 6 or 8 bytes added to the later offsets.
                if (info.ani == 0x18)
                {
                    short bits = 0x8;
                    bits = F02.aan(bits);
                    writer.amn(bits);
                    writer.amn(bits);
                    short bitsWritten = (short)writer.amn(bits);
                    if (bitsWritten != 0x2)
                    {
                        return -9;
                    }
                }
                else if (info.ani == 0x20)
                {
                    short bits = 0x8;
                    bits = F02.aan(bits);
                    writer.amn(bits);
                    writer.amn(bits);
                    writer.amn(bits);
                    short bitsWritten = (short)writer.amn(bits);
                    if (bitsWritten != 0x2)
                    {
                        return -9;
                    }
                }
            }
			// Write out copyright and timestamp
            if (copyright == null)
            {
                copyright = new byte[0xc8];
                GALDALIA.NetBarcodeReaderTrial.Native.D01.pg("Copyright XY 2010", 0x0, 17, copyright, 0x0);
            }
            if (dateTime == null)
            {
                dateTime = new byte[0x28];
                GALDALIA.NetBarcodeReaderTrial.Native.D01.pg("06:01:2003", 0x0, 0xa, dateTime, 0x0);
            }
            writer.amr(dateTime, 0x0, 0x28);
            writer.amr(copyright, 0x0, 0xc8);
            // jx keeps j() at this point, the position where the pixel rows start.
            state.jx = writer.j();
            return 0;
        }
		// Check for a non-gray palette
        private static int IsColorPalette(GALDALIA.NetBarcodeReaderTrial.Supports.D02 image)
        {
            GALDALIA.NetBarcodeReaderTrial.Supports.D01 info = image.aoj();
            if (info.ani == 0x18)
            {
                return 0x1;
            }
            GALDALIA.NetBarcodeReaderTrial.Supports.D04[] palette = image.aol();
            int index = 0x0;
            // 8-bit: an entry counts as gray when its three components are equal and its avb byte
            // is at most index + 128. The first entry that fails returns 1; e.g. entry 0 with 129
            // in all three components fails.
            if (info.ani == 0x8)
            {
                int level = 0x0;
                for (; index != 1 << info.ani; index++)
                {
                    if (palette[index].avc != palette[index].avb)
                    {
                        return 0x1;
                    }
                    if (palette[index].avc != palette[index].ava)
                    {
                        return 0x1;
                    }
                    if (palette[index].avb != palette[index].ava)
                    {
                        return 0x1;
                    }
                    if ((palette[index].avb & 0xff) > level + 0x80)
                    {
                        return 0x1;
                    }
                    level++;
                }
            }
            else
            {
                // Other depths (4-bit here): entry i must equal 17 * i in all three components,
                // giving 0, 17, ... 255 across 16 entries, and any difference returns 1.
                int level = 0x0;
                while (index != 1 << info.ani)
                {
                    if (palette[index].avc != level || palette[index].ava != level || palette[index].avb != level)
                    {
                        return 0x1;
                    }
                    index++;
                    level += 0x11;
                }
            }
            return 0x0;
        }
		// Write the pixel data
		// @return negative = error
        internal static int px(GALDALIA.NetBarcodeReaderTrial.Supports.B01 writer, GALDALIA.NetBarcodeReaderTrial.Supports.D02 image, int bitOrder, int compression)
        {
            GALDALIA.NetBarcodeReaderTrial.Supports.D01 info = image.aoj();
            int lineBytes, width, height;
            byte[] whiteLine;
            int[] refRuns, curRuns;
            int runBytes = 0x0;
            int firstFlush = 0x1;
            A02 state = new A02();
            width = (int)info.L;
            height = (int)info.m;
            lineBytes = GALDALIA.NetBarcodeReaderTrial.Supports.D00.amu((int)info.L, (int)info.ani);
            // The run arrays hold 5 * width + 400 ints, which leaves spare slots beyond the index
            // pairs read below.
            byte[] lineBuffer = new byte[lineBytes + 0x64];
            whiteLine = new byte[lineBytes + 0x64];
            refRuns = new int[width * 0x5 + 0x190];
            curRuns = new int[width * 0x5 + 0x190];
            InitHuffman(state);
            state.gn = new int[256];
            int row, color, pos, result, value;
            // With bitOrder 1 every output byte is bit-reversed through state.gn; otherwise gn
            // maps each byte to itself.
            if (bitOrder == 0x1)
            {
                InitBitReverse(state);
            }
            else
            {
                for (value = 0x0; value != 0x100; value++)
                {
                    state.gn[value] = value;
                }
            }
            int clearIndex;
            // PutBits ORs codes into gq, so its first 5000 words must start at zero.
            for (clearIndex = 0x0; clearIndex < 0x1388; clearIndex++)
            {
                state.gq[clearIndex] = (short)0x0;
            }
            // go = 16 free bits in word gs = 0, so packing starts at the top bit of the first
            // word.
            state.go = 0x10;
            state.gs = 0x0;
            pos = 0x0;
            color = 0x0;
            row = 0x0;
            int fillIndex;
            for (fillIndex = 0x0; fillIndex < lineBytes + 0x1; fillIndex++)
            {
                whiteLine[fillIndex] = (byte)0xff;
            }
            result = 0x0;
            int refIndex = 0x1;
            int curIndex = 0x1;
            while (true)
            {
                if (row >= height)
                {
                    break;
                }
                // A pair of zero edges in refRuns is stepped over before the next reference edge
                // is taken.
                if (refRuns[refIndex] == 0x0 && refRuns[refIndex + 0x1] == 0x0)
                {
                    refIndex += 0x2;
                }
                int refStart = refRuns[refIndex++];
                int refNext = refRuns[refIndex];
                int curEdge = curRuns[curIndex];
                // When the reference row's next edge lies before curEdge, a 4-bit code of value 1
                // is emitted, pos moves to that edge and the color flips; refIndex steps back so
                // the same pair is examined again.
                if (refNext < curEdge && refNext >= refStart)
                {
                    refIndex--;
                    state.gp = 0x4;
                    PutBits(0x1, state);
                    color ^= 0x1;
                    pos = refNext;
                }
                else if (refStart == curEdge)
                {
                    state.gp = 0x1;
                    PutBits(0x1, state);
                    pos = curEdge;
                    curIndex++;
                }
                else if (refStart == curEdge - 0x1)
                {
                    state.gp = 0x3;
                    PutBits(0x3, state);
                    pos = curEdge;
                    curIndex++;
                }
                else if (refStart == curEdge - 0x2)
                {
                    state.gp = 0x6;
                    PutBits(0x3, state);
                    pos = curEdge;
                    curIndex++;
                }
                else if (refStart == curEdge - 0x3)
                {
                    state.gp = 0x7;
                    PutBits(0x3, state);
                    pos = curEdge;
                    curIndex++;
                }
                else if (refStart == curEdge + 0x1)
                {
                    state.gp = 0x3;
                    PutBits(0x2, state);
                    pos = curEdge;
                    curIndex++;
                }
                else if (refStart == curEdge + 0x2)
                {
                    state.gp = 0x6;
                    PutBits(0x2, state);
                    pos = curEdge;
                    // In the cases where curEdge is 2 or 3 before refStart, refIndex also moves
                    // back a pair, so an earlier reference edge is considered again for the next
                    // edge.
                    refIndex -= 0x2;
                    curIndex++;
                }
                else if (refStart == curEdge + 0x3)
                {
                    state.gp = 0x7;
                    PutBits(0x2, state);
                    pos = curEdge;
                    refIndex -= 0x2;
                    curIndex++;
                }
                else
                {
                    // Otherwise a 3-bit prefix of value 1 is followed by two runs, first in the
                    // current color and then in the opposite one, each clipped so that pos never
                    // passes width.
                    state.gp = 0x3;
                    PutBits(0x1, state);
                    int runLength = curEdge - pos;
                    if (pos + runLength > width)
                    {
                        runLength = width - pos;
                    }
                    pos += runLength;
                    int chunk, code;
                    // A run of 64 or more is emitted as chunks that are multiples of 64, capped at
                    // 2560, followed by one code for the remainder 0-63, which is emitted even
                    // when it is 0. Example: 2700 becomes 2560, then 128, then 12.
                    while (runLength >= 0x40)
                    {
                        chunk = (int)(runLength & 0xffffffc0u);
                        if (chunk > 0xa00)
                        {
                            chunk = 0xa00;
                        }
                        code = GetRunCode(chunk, color, state);
                        PutBits(code, state);
                        runLength -= chunk;
                    }
                    runLength &= 0x3f;
                    int tailCode = GetRunCode(runLength, color, state);
                    PutBits(tailCode, state);
                    color ^= 0x1;
                    curIndex++;
                    runLength = curRuns[curIndex] - pos;
                    curIndex++;
                    if (pos + runLength > width)
                    {
                        runLength = width - pos;
                    }
                    pos += runLength;
                    while (runLength >= 0x40)
                    {
                        int longChunk = runLength & -0x40;
                        if (longChunk > 0xa00)
                        {
                            longChunk = 0xa00;
                        }
                        tailCode = GetRunCode(longChunk, color, state);
                        PutBits(tailCode, state);
                        runLength -= longChunk;
                    }
                    runLength &= 0x3f;
                    tailCode = GetRunCode(runLength, color, state);
                    PutBits(tailCode, state);
                    // refIndex steps back one so that the reference edges are searched again from
                    // just before pos.
                    refIndex--;
                }
                // Once pos reaches width the row is complete. If 1000 or more words are buffered
                // they are flushed first, and the row does not advance in this pass. Otherwise
                // runBytes / 4 entries of curRuns are copied into refRuns, both indices reset to 1
                // and the row advances.
                if (pos < width)
                {
                    // Row not finished; go on with the next element
                }
                else if (state.gs >= 0x3e8)
                {
                    result = FlushBits(writer, compression, 0x0, state, firstFlush);
                    firstFlush = 0x0;
                    if (result < 0)
                    {
                        return -9;
                    }
                }
                else
                {
                    for (int copyIndex = 0x0; copyIndex < runBytes / 0x4; copyIndex++)
                    {
                        refRuns[copyIndex] = curRuns[copyIndex];
                    }
                    refIndex = 0x1;
                    curIndex = 0x1;
                    row += 0x1;
                    pos = 0x0;
                    color = 0x0;
                    if (row < height && result > 0x0)
                    {
                        runBytes = result;
                    }
                }
                // color flips after every step, so a new row, reset to 0 just above, continues
                // with 1.
                color ^= 0x1;
                // The back steps above can push refIndex below 1, so it is first raised by pairs,
                // then advanced by pairs until the reference edge lies past pos.
                while (refIndex < 0x1)
                {
                    refIndex += 0x2;
                }
                while (refRuns[refIndex] <= pos)
                {
                    refIndex += 0x2;
                }
            }
            // Two 12-bit codes of value 1 end the data, and the final flush then writes the last,
            // partial word as well.
            state.gp = 0xc;
            PutBits(0x1, state);
            state.gp = 0xc;
            PutBits(0x1, state);
            result = FlushBits(writer, compression, 0x1, state, firstFlush);
            if (result < 0)
            {
                return -9;
            }
            return 0x0;
        }
        /// <summary>
        /// Appends the low state.gp bits of code to gq, high bits first, where state.go counts the
        /// free bits left in word gs. A code that fits with room to spare is shifted into place;
        /// otherwise its upper part completes the current word and the rest starts the next one.
        /// Example: go = 5, gp = 7, code = 3: code &gt;&gt; 2 = 0 fills the last 5 bits, code
        /// &lt;&lt; 14 puts 11 at the top of the next word, and go becomes 14.
        /// </summary>
        private static void PutBits(int code, A02 state)
        {
            if (state.go > state.gp)
            {
                state.gq[state.gs] |= (short)(code << state.go - state.gp);
                state.go -= state.gp;
            }
            else
            {
                // When gp equals go, the whole code completes the word; the shift by 16 then
                // yields 0 after the cast to short, and packing resumes with go = 16 in the next
                // word.
                state.gq[state.gs] |= (short)(code >> state.gp - state.go);
                state.gp -= state.go;
                state.go = 0x10;
                state.gq[state.gs + 0x1] |= (short)(code << state.go - state.gp);
                state.go -= state.gp;
                state.gs += 0x1;
            }
        }
		// Huffman encoding functions
        private static int GetRunCode(int runLength, int color, A02 state)
        {
            // Uses aug when color is nonzero and auh when it is 0, sets gp to the code length and
            // returns the code bits. runLength must be 0-63 or a multiple of 64 up to 2560; any
            // other index holds zeros and gives a code of length 0.
            if (color != 0)
            {
                state.gp = state.gt.aug[runLength][1] & 0xffff;
                return state.gt.aug[runLength][0] & 0xffff;
            }
            else
            {
                state.gp = state.gt.auh[runLength][1] & 0xffff;
                return state.gt.auh[runLength][0] & 0xffff;
            }
        }
        private static int FlushBits(GALDALIA.NetBarcodeReaderTrial.Supports.B01 writer, int compression, int final, A02 state, int first)
        {
            int outIndex, wordIndex;
            byte marker;
            short length;
            int written, clearIndex;
            if (compression == 0x4 || compression == 0x21)
            {
                outIndex = 0x0;
                wordIndex = 0x0;
                for (; wordIndex < state.gs + final; wordIndex++)
                {
                    // & 0xff00 followed by >> 8 gives the high byte as 0-255 even for a negative
                    // short; e.g. (short)0x8001 yields 0x80 and 0x01.
                    state.gr[outIndex++] = (byte)state.gn[(int)(state.gq[wordIndex] & 0xff00) >> 0x8 & 0xff];
                    state.gr[outIndex++] = (byte)state.gn[(int)state.gq[wordIndex] & 0xff];
                }
                // Compression 0x21 starts each flush with the bytes FE 92 and a short length of
                // wordIndex * 2, which equals the bytes that follow: gs * 2, plus 2 when final is
                // set.
                if (compression == 0x21)
                {
                    marker = 0xfe;
                    writer.amn(marker);
                    marker = 0x92;
                    writer.amn(marker);
                    length = (short)(wordIndex << 1);
                    writer.amn(length);
                }
                written = 0x0;
                // Example: gs = 1000 and final = 0 writes 2000 bytes; with final = 1 the partial
                // word's 2 bytes follow from its own slot.
                written = writer.amr(state.gr, 0x0, wordIndex - final << 0x1);
                if (written != (wordIndex - final << 0x1))
                {
                    return -9;
                }
                if (final != 0)
                {
                    written = writer.amr(state.gr, wordIndex - 0x1 << 0x1, 0x2);
                }
                // The partial word moves to slot 0 and slots 1 to gs + 1 are cleared, so later ORs
                // start from zero bits.
                state.gq[0x0] = state.gq[state.gs];
                for (clearIndex = 0x1; clearIndex < state.gs + 0x2; clearIndex++)
                {
                    state.gq[clearIndex] = (short)0x0;
                }
                state.gs = 0x0;
                return 0x0;
            }
            int outPos, wordPos, count, clearPos;
            if (compression == 0x22 || compression == 0x23)
            {
                outPos = 0x0;
                wordPos = 0x0;
                for (; wordPos < state.gs + final; wordPos++)
                {
                    state.gr[outPos++] = (byte)state.gn[(int)(state.gq[wordPos] & 0xff00) >> 0x8 & 0xff];
                    state.gr[outPos++] = (byte)state.gn[(int)state.gq[wordPos] & 0xff];
                }
                count = writer.amr(state.gr, 0x0, wordPos - final << 0x1);
                if (count != (wordPos - final << 0x1))
                {
                    return -9;
                }
                if (final != 0)
                {
                    count = writer.amr(state.gr, wordPos - 0x1 << 0x1, 0x2);
                }
                state.gq[0x0] = state.gq[state.gs];
                for (clearPos = 0x1; clearPos < state.gs + 0x2; clearPos++)
                {
                    state.gq[clearPos] = (short)0x0;
                }
                state.gs = 0x0;
                return 0x0;
            }
            // The remaining compressions write words 0 to gs, including the partial word.
            int bytePos = 0x0;
            int wordCount = 0x0;
            for (; wordCount <= state.gs; wordCount++)
            {
                state.gr[bytePos++] = (byte)state.gn[(int)(state.gq[wordCount] & 0xff00) >> 0x8];
                state.gr[bytePos++] = (byte)state.gn[(int)state.gq[wordCount] & 0xff];
            }
            // Compression 3 leaves the partial word out, writing only gs words.
            if (compression == 0x3)
            {
                wordCount = state.gs;
            }
            int total = 0x0;
            total = writer.amr(state.gr, 0x0, wordCount * 0x2);
            if (total != (wordCount * 0x2))
            {
                return -9;
            }
            // Packing restarts with an empty first word.
            state.gs = 0x0;
            state.go = 0x10;
            return 0x0;
        }
		// Huffman coding setup
        private static void InitHuffman(A02 state)
        {
            state.gq = new short[20100];
            state.gr = new byte[20000];
            if (huffmanTables != null)
            {
                state.gt = huffmanTables;
            }
            state.gt = new C02();
            // Each table has 2561 slots, one for each run length from 0 to 2560; slot [0] holds
            // the code bits and [1] the code length in bits. Only lengths 0-63 and multiples of 64
            // are filled, matching how the encoder splits runs.
            state.gt.aug = new short[2561][];
            state.gt.auh = new short[2561][];
            for (int i = 0; i < 2561; i++)
            {
                state.gt.aug[i] = new short[2];
                state.gt.auh[i] = new short[2];
            }
            // aug is the table GetRunCode uses when color is nonzero.
            state.gt.aug[0][0] = 55;
            state.gt.aug[0][1] = 10;
            state.gt.aug[1][0] = 2;
            state.gt.aug[1][1] = 3;
            state.gt.aug[2][0] = 3;
            state.gt.aug[2][1] = 2;
            state.gt.aug[3][0] = 2;
            state.gt.aug[3][1] = 2;
            state.gt.aug[4][0] = 3;
            state.gt.aug[4][1] = 3;
            state.gt.aug[5][0] = 3;
            state.gt.aug[5][1] = 4;
            state.gt.aug[6][0] = 2;
            state.gt.aug[6][1] = 4;
            state.gt.aug[7][0] = 3;
            state.gt.aug[7][1] = 5;
            state.gt.aug[8][0] = 5;
            state.gt.aug[8][1] = 6;
            state.gt.aug[9][0] = 4;
            state.gt.aug[9][1] = 6;
            state.gt.aug[10][0] = 4;
            state.gt.aug[10][1] = 7;
            state.gt.aug[11][0] = 5;
            state.gt.aug[11][1] = 7;
            state.gt.aug[12][0] = 7;
            state.gt.aug[12][1] = 7;
            state.gt.aug[13][0] = 4;
            state.gt.aug[13][1] = 8;
            state.gt.aug[14][0] = 7;
            state.gt.aug[14][1] = 8;
            state.gt.aug[15][0] = 24;
            state.gt.aug[15][1] = 9;
            state.gt.aug[16][0] = 23;
            state.gt.aug[16][1] = 10;
            state.gt.aug[17][0] = 24;
            state.gt.aug[17][1] = 10;
            state.gt.aug[18][0] = 8;
            state.gt.aug[18][1] = 10;
            state.gt.aug[19][0] = 103;
            state.gt.aug[19][1] = 11;
            state.gt.aug[20][0] = 104;
            state.gt.aug[20][1] = 11;
            state.gt.aug[21][0] = 108;
            state.gt.aug[21][1] = 11;
            state.gt.aug[22][0] = 55;
            state.gt.aug[22][1] = 11;
            state.gt.aug[23][0] = 40;
            state.gt.aug[23][1] = 11;
            state.gt.aug[24][0] = 23;
            state.gt.aug[24][1] = 11;
            state.gt.aug[25][0] = 24;
            state.gt.aug[25][1] = 11;
            state.gt.aug[26][0] = 202;
            state.gt.aug[26][1] = 12;
            state.gt.aug[27][0] = 203;
            state.gt.aug[27][1] = 12;
            state.gt.aug[28][0] = 204;
            state.gt.aug[28][1] = 12;
            state.gt.aug[29][0] = 205;
            state.gt.aug[29][1] = 12;
            state.gt.aug[30][0] = 104;
            state.gt.aug[30][1] = 12;
            state.gt.aug[31][0] = 105;
            state.gt.aug[31][1] = 12;
            state.gt.aug[32][0] = 106;
            state.gt.aug[32][1] = 12;
            state.gt.aug[33][0] = 107;
            state.gt.aug[33][1] = 12;
            state.gt.aug[34][0] = 210;
            state.gt.aug[34][1] = 12;
            state.gt.aug[35][0] = 211;
            state.gt.aug[35][1] = 12;
            state.gt.aug[36][0] = 212;
            state.gt.aug[36][1] = 12;
            state.gt.aug[37][0] = 213;
            state.gt.aug[37][1] = 12;
            state.gt.aug[38][0] = 214;
            state.gt.aug[38][1] = 12;
            state.gt.aug[39][0] = 215;
            state.gt.aug[39][1] = 12;
            state.gt.aug[40][0] = 108;
            state.gt.aug[40][1] = 12;
            state.gt.aug[41][0] = 109;
            state.gt.aug[41][1] = 12;
            state.gt.aug[42][0] = 218;
            state.gt.aug[42][1] = 12;
            state.gt.aug[43][0] = 219;
            state.gt.aug[43][1] = 12;
            state.gt.aug[44][0] = 84;
            state.gt.aug[44][1] = 12;
            state.gt.aug[45][0] = 85;
            state.gt.aug[45][1] = 12;
            state.gt.aug[46][0] = 86;
            state.gt.aug[46][1] = 12;
            state.gt.aug[47][0] = 87;
            state.gt.aug[47][1] = 12;
            state.gt.aug[48][0] = 100;
            state.gt.aug[48][1] = 12;
            state.gt.aug[49][0] = 101;
            state.gt.aug[49][1] = 12;
            state.gt.aug[50][0] = 82;
            state.gt.aug[50][1] = 12;
            state.gt.aug[51][0] = 83;
            state.gt.aug[51][1] = 12;
            state.gt.aug[52][0] = 36;
            state.gt.aug[52][1] = 12;
            state.gt.aug[53][0] = 55;
            state.gt.aug[53][1] = 12;
            state.gt.aug[54][0] = 56;
            state.gt.aug[54][1] = 12;
            state.gt.aug[55][0] = 39;
            state.gt.aug[55][1] = 12;
            state.gt.aug[56][0] = 40;
            state.gt.aug[56][1] = 12;
            state.gt.aug[57][0] = 88;
            state.gt.aug[57][1] = 12;
            state.gt.aug[58][0] = 89;
            state.gt.aug[58][1] = 12;
            state.gt.aug[59][0] = 43;
            state.gt.aug[59][1] = 12;
            state.gt.aug[60][0] = 44;
            state.gt.aug[60][1] = 12;
            state.gt.aug[61][0] = 90;
            state.gt.aug[61][1] = 12;
            state.gt.aug[62][0] = 102;
            state.gt.aug[62][1] = 12;
            state.gt.aug[63][0] = 103;
            state.gt.aug[63][1] = 12;
            // Entries from 64 upward are the codes for the multiple-of-64 chunks.
            state.gt.aug[64][0] = 15;
            state.gt.aug[64][1] = 10;
            state.gt.aug[128][0] = 200;
            state.gt.aug[128][1] = 12;
            state.gt.aug[192][0] = 201;
            state.gt.aug[192][1] = 12;
            state.gt.aug[256][0] = 91;
            state.gt.aug[256][1] = 12;
            state.gt.aug[320][0] = 51;
            state.gt.aug[320][1] = 12;
            state.gt.aug[384][0] = 52;
            state.gt.aug[384][1] = 12;
            state.gt.aug[448][0] = 53;
            state.gt.aug[448][1] = 12;
            state.gt.aug[512][0] = 108;
            state.gt.aug[512][1] = 13;
            state.gt.aug[576][0] = 109;
            state.gt.aug[576][1] = 13;
            state.gt.aug[640][0] = 74;
            state.gt.aug[640][1] = 13;
            state.gt.aug[704][0] = 75;
            state.gt.aug[704][1] = 13;
            state.gt.aug[768][0] = 76;
            state.gt.aug[768][1] = 13;
            state.gt.aug[832][0] = 77;
            state.gt.aug[832][1] = 13;
            state.gt.aug[896][0] = 114;
            state.gt.aug[896][1] = 13;
            state.gt.aug[960][0] = 115;
            state.gt.aug[960][1] = 13;
            state.gt.aug[1024][0] = 116;
            state.gt.aug[1024][1] = 13;
            state.gt.aug[1088][0] = 117;
            state.gt.aug[1088][1] = 13;
            state.gt.aug[1152][0] = 118;
            state.gt.aug[1152][1] = 13;
            state.gt.aug[1216][0] = 119;
            state.gt.aug[1216][1] = 13;
            state.gt.aug[1280][0] = 82;
            state.gt.aug[1280][1] = 13;
            state.gt.aug[1344][0] = 83;
            state.gt.aug[1344][1] = 13;
            state.gt.aug[1408][0] = 84;
            state.gt.aug[1408][1] = 13;
            state.gt.aug[1472][0] = 85;
            state.gt.aug[1472][1] = 13;
            state.gt.aug[1536][0] = 90;
            state.gt.aug[1536][1] = 13;
            state.gt.aug[1600][0] = 91;
            state.gt.aug[1600][1] = 13;
            state.gt.aug[1664][0] = 100;
            state.gt.aug[1664][1] = 13;
            state.gt.aug[1728][0] = 101;
            state.gt.aug[1728][1] = 13;
            state.gt.aug[1792][0] = 8;
            state.gt.aug[1792][1] = 11;
            state.gt.aug[1856][0] = 12;
            state.gt.aug[1856][1] = 11;
            state.gt.aug[1920][0] = 13;
            state.gt.aug[1920][1] = 11;
            state.gt.aug[1984][0] = 18;
            state.gt.aug[1984][1] = 12;
            state.gt.aug[2048][0] = 19;
            state.gt.aug[2048][1] = 12;
            state.gt.aug[2112][0] = 20;
            state.gt.aug[2112][1] = 12;
            state.gt.aug[2176][0] = 21;
            state.gt.aug[2176][1] = 12;
            state.gt.aug[2240][0] = 22;
            state.gt.aug[2240][1] = 12;
            state.gt.aug[2304][0] = 23;
            state.gt.aug[2304][1] = 12;
            state.gt.aug[2368][0] = 28;
            state.gt.aug[2368][1] = 12;
            state.gt.aug[2432][0] = 29;
            state.gt.aug[2432][1] = 12;
            state.gt.aug[2496][0] = 30;
            state.gt.aug[2496][1] = 12;
            state.gt.aug[2560][0] = 31;
            state.gt.aug[2560][1] = 12;
            // auh is the table used when color is 0.
            state.gt.auh[0][0] = 53;
            state.gt.auh[0][1] = 8;
            state.gt.auh[1][0] = 7;
            state.gt.auh[1][1] = 6;
            state.gt.auh[2][0] = 7;
            state.gt.auh[2][1] = 4;
            state.gt.auh[3][0] = 8;
            state.gt.auh[3][1] = 4;
            state.gt.auh[4][0] = 11;
            state.gt.auh[4][1] = 4;
            state.gt.auh[5][0] = 12;
            state.gt.auh[5][1] = 4;
            state.gt.auh[6][0] = 14;
            state.gt.auh[6][1] = 4;
            state.gt.auh[7][0] = 15;
            state.gt.auh[7][1] = 4;
            state.gt.auh[8][0] = 19;
            state.gt.auh[8][1] = 5;
            state.gt.auh[9][0] = 20;
            state.gt.auh[9][1] = 5;
            state.gt.auh[10][0] = 7;
            state.gt.auh[10][1] = 5;
            state.gt.auh[11][0] = 8;
            state.gt.auh[11][1] = 5;
            state.gt.auh[12][0] = 8;
            state.gt.auh[12][1] = 6;
            state.gt.auh[13][0] = 3;
            state.gt.auh[13][1] = 6;
            state.gt.auh[14][0] = 52;
            state.gt.auh[14][1] = 6;
            state.gt.auh[15][0] = 53;
            state.gt.auh[15][1] = 6;
            state.gt.auh[16][0] = 42;
            state.gt.auh[16][1] = 6;
            state.gt.auh[17][0] = 43;
            state.gt.auh[17][1] = 6;
            state.gt.auh[18][0] = 39;
            state.gt.auh[18][1] = 7;
            state.gt.auh[19][0] = 12;
            state.gt.auh[19][1] = 7;
            state.gt.auh[20][0] = 8;
            state.gt.auh[20][1] = 7;
            state.gt.auh[21][0] = 23;
            state.gt.auh[21][1] = 7;
            state.gt.auh[22][0] = 3;
            state.gt.auh[22][1] = 7;
            state.gt.auh[23][0] = 4;
            state.gt.auh[23][1] = 7;
            state.gt.auh[24][0] = 40;
            state.gt.auh[24][1] = 7;
            state.gt.auh[25][0] = 43;
            state.gt.auh[25][1] = 7;
            state.gt.auh[26][0] = 19;
            state.gt.auh[26][1] = 7;
            state.gt.auh[27][0] = 36;
            state.gt.auh[27][1] = 7;
            state.gt.auh[28][0] = 24;
            state.gt.auh[28][1] = 7;
            state.gt.auh[29][0] = 2;
            state.gt.auh[29][1] = 8;
            state.gt.auh[30][0] = 3;
            state.gt.auh[30][1] = 8;
            state.gt.auh[31][0] = 26;
            state.gt.auh[31][1] = 8;
            state.gt.auh[32][0] = 27;
            state.gt.auh[32][1] = 8;
            state.gt.auh[33][0] = 18;
            state.gt.auh[33][1] = 8;
            state.gt.auh[34][0] = 19;
            state.gt.auh[34][1] = 8;
            state.gt.auh[35][0] = 20;
            state.gt.auh[35][1] = 8;
            state.gt.auh[36][0] = 21;
            state.gt.auh[36][1] = 8;
            state.gt.auh[37][0] = 22;
            state.gt.auh[37][1] = 8;
            state.gt.auh[38][0] = 23;
            state.gt.auh[38][1] = 8;
            state.gt.auh[39][0] = 40;
            state.gt.auh[39][1] = 8;
            state.gt.auh[40][0] = 41;
            state.gt.auh[40][1] = 8;
            state.gt.auh[41][0] = 42;
            state.gt.auh[41][1] = 8;
            state.gt.auh[42][0] = 43;
            state.gt.auh[42][1] = 8;
            state.gt.auh[43][0] = 44;
            state.gt.auh[43][1] = 8;
            state.gt.auh[44][0] = 45;
            state.gt.auh[44][1] = 8;
            state.gt.auh[45][0] = 4;
            state.gt.auh[45][1] = 8;
            state.gt.auh[46][0] = 5;
            state.gt.auh[46][1] = 8;
            state.gt.auh[47][0] = 10;
            state.gt.auh[47][1] = 8;
            state.gt.auh[48][0] = 11;
            state.gt.auh[48][1] = 8;
            state.gt.auh[49][0] = 82;
            state.gt.auh[49][1] = 8;
            state.gt.auh[50][0] = 83;
            state.gt.auh[50][1] = 8;
            state.gt.auh[51][0] = 84;
            state.gt.auh[51][1] = 8;
            state.gt.auh[52][0] = 85;
            state.gt.auh[52][1] = 8;
            state.gt.auh[53][0] = 36;
            state.gt.auh[53][1] = 8;
            state.gt.auh[54][0] = 37;
            state.gt.auh[54][1] = 8;
            state.gt.auh[55][0] = 88;
            state.gt.auh[55][1] = 8;
            state.gt.auh[56][0] = 89;
            state.gt.auh[56][1] = 8;
            state.gt.auh[57][0] = 90;
            state.gt.auh[57][1] = 8;
            state.gt.auh[58][0] = 91;
            state.gt.auh[58][1] = 8;
            state.gt.auh[59][0] = 74;
            state.gt.auh[59][1] = 8;
            state.gt.auh[60][0] = 75;
            state.gt.auh[60][1] = 8;
            state.gt.auh[61][0] = 50;
            state.gt.auh[61][1] = 8;
            state.gt.auh[62][0] = 51;
            state.gt.auh[62][1] = 8;
            state.gt.auh[63][0] = 52;
            state.gt.auh[63][1] = 8;
            state.gt.auh[64][0] = 27;
            state.gt.auh[64][1] = 5;
            state.gt.auh[128][0] = 18;
            state.gt.auh[128][1] = 5;
            state.gt.auh[192][0] = 23;
            state.gt.auh[192][1] = 6;
            state.gt.auh[256][0] = 55;
            state.gt.auh[256][1] = 7;
            state.gt.auh[320][0] = 54;
            state.gt.auh[320][1] = 8;
            state.gt.auh[384][0] = 55;
            state.gt.auh[384][1] = 8;
            state.gt.auh[448][0] = 100;
            state.gt.auh[448][1] = 8;
            state.gt.auh[512][0] = 101;
            state.gt.auh[512][1] = 8;
            state.gt.auh[576][0] = 104;
            state.gt.auh[576][1] = 8;
            state.gt.auh[640][0] = 103;
            state.gt.auh[640][1] = 8;
            state.gt.auh[704][0] = 204;
            state.gt.auh[704][1] = 9;
            state.gt.auh[768][0] = 205;
            state.gt.auh[768][1] = 9;
            state.gt.auh[832][0] = 210;
            state.gt.auh[832][1] = 9;
            state.gt.auh[896][0] = 211;
            state.gt.auh[896][1] = 9;
            state.gt.auh[960][0] = 212;
            state.gt.auh[960][1] = 9;
            state.gt.auh[1024][0] = 213;
            state.gt.auh[1024][1] = 9;
            state.gt.auh[1088][0] = 214;
            state.gt.auh[1088][1] = 9;
            state.gt.auh[1152][0] = 215;
            state.gt.auh[1152][1] = 9;
            state.gt.auh[1216][0] = 216;
            state.gt.auh[1216][1] = 9;
            state.gt.auh[1280][0] = 217;
            state.gt.auh[1280][1] = 9;
            state.gt.auh[1344][0] = 218;
            state.gt.auh[1344][1] = 9;
            state.gt.auh[1408][0] = 219;
            state.gt.auh[1408][1] = 9;
            state.gt.auh[1472][0] = 152;
            state.gt.auh[1472][1] = 9;
            state.gt.auh[1536][0] = 153;
            state.gt.auh[1536][1] = 9;
            state.gt.auh[1600][0] = 154;
            state.gt.auh[1600][1] = 9;
            state.gt.auh[1664][0] = 24;
            state.gt.auh[1664][1] = 6;
            state.gt.auh[1728][0] = 155;
            state.gt.auh[1728][1] = 9;
            // From 1792 to 2560 both tables hold the same entries.
            state.gt.auh[1792][0] = 8;
            state.gt.auh[1792][1] = 11;
            state.gt.auh[1856][0] = 12;
            state.gt.auh[1856][1] = 11;
            state.gt.auh[1920][0] = 13;
            state.gt.auh[1920][1] = 11;
            state.gt.auh[1984][0] = 18;
            state.gt.auh[1984][1] = 12;
            state.gt.auh[2048][0] = 19;
            state.gt.auh[2048][1] = 12;
            state.gt.auh[2112][0] = 20;
            state.gt.auh[2112][1] = 12;
            state.gt.auh[2176][0] = 21;
            state.gt.auh[2176][1] = 12;
            state.gt.auh[2240][0] = 22;
            state.gt.auh[2240][1] = 12;
            state.gt.auh[2304][0] = 23;
            state.gt.auh[2304][1] = 12;
            state.gt.auh[2368][0] = 28;
            state.gt.auh[2368][1] = 12;
            state.gt.auh[2432][0] = 29;
            state.gt.auh[2432][1] = 12;
            state.gt.auh[2496][0] = 30;
            state.gt.auh[2496][1] = 12;
            state.gt.auh[2560][0] = 31;
            state.gt.auh[2560][1] = 12;
            huffmanTables = state.gt;
        }
        /// <summary>
        /// Fills gn so that each byte value maps to its bit-reversed form.
        /// </summary>
        private static void InitBitReverse(A02 state)
        {
            for (int i = 0x0; i != 0x100; i++)
            {
                state.gn[i] = ReverseBits(i);
            }
        }
        private static int ReverseBits(int value)
        {
            // Moves bit k to bit 7 - k: 0x01 becomes 0x80, and 0x06 (00000110) becomes 0x60
            // (01100000).
            value = value << 0x7 & 0x80 | value << 0x5 & 0x40 | value << 0x3 & 0x20 | value << 0x1 & 0x10 | value >> 0x7 & 0x1 | value >> 0x5 & 0x2 | value >> 0x3 & 0x4 | value >> 0x1 & 0x8;
            value = value & 0xff;
            return value;
        }
        /// <summary>
        /// Base number of directory entries; every value above 19 adds one extra tag taken from
        /// extraTags.
        /// </summary>
        private static int baseTagCount = 0x13;
        /// <summary>
        /// Written as tag 274 and copied into A05.jy.
        /// </summary>
        private static int orientation = 1;
        /// <summary>
        /// Added to most out-of-line offsets in the directory, but not to the compression-6 offset.
        /// </summary>
        private static int offsetAdjust = 0;
        /// <summary>
        /// Head of the extra-tag list; null skips both extra-tag loops.
        /// </summary>
        private static A07 extraTags = null;
        /// <summary>
        /// 200-byte block that tag 0x13b points to, created on first use and shared by later calls.
        /// </summary>
        private static byte[] copyright = null;
        /// <summary>
        /// 40-byte block that tag 0x132 points to, created on first use and shared by later calls.
        /// </summary>
        private static byte[] dateTime = null;
        /// <summary>
        /// Holds the tables from the most recent InitHuffman call.
        /// </summary>
        private static C02 huffmanTables = null;
    }
}
