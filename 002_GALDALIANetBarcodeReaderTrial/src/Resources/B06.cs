/*
 * Decodes TIFF-structured images into D02 pages. It checks the two-byte byte-order mark and
 * follows the chain of image file directories. Each directory's entries are loaded into B00
 * records, swapped for 'II' files and folded into an L01 record. asn then picks a path by the
 * compression value: A03.sh, A010.rg, or one of the strip decoders here, which feed rows through
 * the shared row writer asl(row, ...) into the page's aom. Every page-level call restarts from the
 * header and re-parses each directory up to the one requested, so one L01 is reset and refilled
 * per directory. ExtractDirectory and RelocateAndWrite copy one directory and its data into a
 * standalone byte image and rebase its offsets.
 */
using GALDALIA.NetBarcodeReaderTrial.Native;
using GALDALIA.NetBarcodeReaderTrial.Supports;
using System;
using System.Collections.Generic;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	/// <summary>
	/// Has only static members and an empty constructor, so anything not carried in an L01 record
	/// lives in the static fields below and is shared by every caller.
	/// </summary>
	internal class B06
	{
		/// <summary>
		/// Receives 200 bytes from the Artist tag (315) offset. It is allocated on first use and
		/// then overwritten by every directory carrying the tag, including directories that are
		/// parsed only for counting.
		/// </summary>
		private static byte[] artistBuffer = null;

		/// <summary>
		/// Same pattern for the DateTime tag (306) with 40 bytes. It reflects the most recently
		/// parsed directory, not necessarily the page being decoded.
		/// </summary>
		private static byte[] dateTimeBuffer = null;

		/// <summary>
		/// Raw Orientation tag value from the last ParseTags call. ParseTags clears it to 0 first,
		/// so a directory without tag 274 leaves 0 here.
		/// </summary>
		private static int orientationTag = 1;

		internal const int ary = 1;

		internal const int arz = 2;

		internal const int asa = 3;

		internal const int asb = 4;

		internal const int asc = 5;

		public B06()
		{
		}

		/// <summary>
		/// Decodes every directory into its own D02. The count comes from asl(stream), and each
		/// index then goes through asn, which re-walks the chain from the header, so n pages cost
		/// n(n+1)/2 directory parses.
		/// </summary>
		internal static int asl(List<Supports.D02> pages, Supports.B01 stream)
		{
			int result = 0;
			for (int count = B06.asl(stream), index = 0; index < count; index++)
			{
				Supports.D02 page = new Supports.D02();
				int pageResult = B06.asn(page, stream, index);
				// result follows each page's value only while it is non-negative, so the first
				// failure sticks: page results 0, -12, 90 give -12, while all-successful pages
				// give the last page's value.
				if (result >= 0)
				{
					result = pageResult;
				}
				// Pages with a negative result are not added, so pages can end up shorter than the
				// count, and list positions no longer match directory indices.
				if (page != null && pageResult >= 0)
				{
					pages.Add(page);
				}
			}
			return result;
		}

		/// <summary>
		/// Decodes only directory 0 and returns asn's result; with index 0 the missing-directory
		/// check in asn cannot trigger.
		/// </summary>
		internal static int asm(Supports.D02 page, Supports.B01 stream)
		{
			int result = B06.asn(page, stream, 0);
			return result;
		}

		/// <summary>
		/// Counts the directories by parsing each one fully with ParseTags. Returns 7 when po()
		/// rejects the header or when the first directory lists more than 500 entries.
		/// </summary>
		internal static int asl(Supports.B01 stream)
		{
			// rk stays 0, so offsets read from the directories are used as they are; asn(stream)
			// and FindTag instead take rk from what amn(0) or amo(0) returns.
			L01 info = new L01();
			info.rj = null;
			info.rk = 0;
			stream.amn(0L);
			A08 header = new A08();
			header.pk = stream.btc();
			header.pl = stream.btc();
			header.pm = stream.btg(header.pn());
			if (!header.po())
			{
				return 7;
			}
			// pm is the first directory's offset from the header. rk is added to it, as to every
			// later offset, so that all offsets share one base.
			stream.amn((long)(header.pm + info.rk));
			short entryCount = stream.bte(header.pn());
			// The 500 limit matches the fixed entries array below. For the first directory it is
			// an error; for later ones the same test just ends the walk.
			if (entryCount > 500)
			{
				return 7;
			}
			info.rh = header.pk;
			// The same 500 B00 slots are reused for every directory. Only the first entryCount
			// slots are read and parsed each time, so leftovers beyond that count are never looked
			// at.
			B00[] entries = new B00[500];
			for (int i = 0; i < 500; i++)
			{
				entries[i] = new B00();
			}
			int pageCount = 0;
			int nextOffset;
			do
			{
				// Order matters: entries are read, then swapped for 'II' files, and the
				// next-directory offset is read directly after them. ParseTags runs last, because
				// it and ReadTagValue call amn with out-of-line value offsets.
				B06.asl(stream, entries, (int)entryCount);
				B06.asl(entries, header.pk, entryCount);
				nextOffset = stream.btg(header.pn());
				B06.ParseTags(entries, info, header.pk, (int)entryCount, stream);
				// A following directory with more than 500 entries ends the walk instead of
				// failing, and the directory just parsed is still counted.
				stream.amn((long)(nextOffset + info.rk));
				entryCount = stream.bte(header.pn());
				if (entryCount > 500)
				{
					nextOffset = 0;
				}
				pageCount++;
			}
			while (nextOffset != 0);
			entries = null;
			return pageCount;
		}

		/// <summary>
		/// Decodes directory pageIndex into page. It walks the chain to that directory, builds the
		/// header and palette, then sends the data to A03.sh, A010.rg or a strip decoder. Returns 7
		/// or 12 for structural problems and a negative status for a failed decode. On success it
		/// returns the value ParseTags put in i: 0, 90, 180, 270 or a raw Orientation value.
		/// </summary>
		internal static int asn(Supports.D02 page, Supports.B01 stream, int pageIndex)
		{
			int target = 0;
			L01 info = new L01();
			info.rj = null;
			info.rk = 0;
			target = pageIndex;
			stream.amn(0L);
			A08 header = new A08();
			header.pk = stream.btc();
			header.pl = stream.btc();
			header.pm = stream.btg(header.pn());
			if (!header.po())
			{
				return 7;
			}
			stream.amn((long)(header.pm + info.rk));
			short entryCount = stream.bte(header.pn());
			if (entryCount > 500)
			{
				return 7;
			}
			info.rh = header.pk;
			B00[] entries = new B00[500];
			for (int i = 0; i < 500; i++)
			{
				entries[i] = new B00();
			}
			int pageCount = 0;
			int nextOffset;
			// The walk stops once directory target has been parsed, leaving its tags in info:
			// target 2 parses directories 0, 1 and 2 and exits with pageCount 3.
			do
			{
				B06.asl(stream, entries, (int)entryCount);
				B06.asl(entries, header.pk, entryCount);
				nextOffset = stream.btg(header.pn());
				B06.ParseTags(entries, info, header.pk, (int)entryCount, stream);
				stream.amn((long)(nextOffset + info.rk));
				entryCount = stream.bte(header.pn());
				if (entryCount > 500)
				{
					nextOffset = 0;
				}
				pageCount++;
			}
			while (nextOffset != 0 && pageCount <= target);
			entries = null;
			// ParseTags sets H when a tag-322 value differs from ro. In that case the index check
			// is skipped and H is replaced by target, and SeekStrip later uses any non-zero H in
			// place of its strip argument.
			if (info.H != 0)
			{
				info.H = target;
			}
			else if (target != 0 && pageCount - 1 != target)
			{
				// Reached when the chain ended before directory target: asking for index 2 of a
				// two-directory file ends with pageCount 2, and 2 - 1 is not 2, so 12 is returned.
				if (info.rj != null)
				{
					info.rj = null;
				}
				return 12;
			}
			// Picks the A03.sh path in three cases: compression 7 when rp is at least rn;
			// compression 6 when F is 0; and any compression except 4 and 5 when tag 513 gave a
			// non-zero E. If that path returns a negative value, control falls through, and the
			// strip decoders below get a second try.
			if (info.rv != 7 || info.rp >= info.rn)
			{
				if (info.rv == 7 || (info.rv == 6 && info.F == 0) || (info.E != 0 && info.rv != 4 && info.rv != 5))
				{
					stream.amn((long)(info.E + info.rk));
					// A03.sg receives rp only when it differs from rn. It is set back to 0 before
					// this path ends, so the setting does not carry into a later call.
					if (info.rp != info.rn)
					{
						Supports.A03.sg(info.rp);
					}
					// K, from tag 347, is handed to A03.sh along with the stream before the data
					// at E is examined.
					if (info.K != 0)
					{
						Supports.A03.sh(info.K, stream);
					}
					// -40 is 0xFFD8 read as a signed short. If the data at E does not start with
					// it, the first strip offset ri.aiv is tried, and decoding starts there when
					// that does match. Otherwise E is used anyway.
					short marker = stream.btc();
					int jpegResult;
					if (marker != -40)
					{
						B06.SeekStrip(stream, 0, info);
						short stripMarker = stream.btc();
						if (stripMarker != -40)
						{
							jpegResult = Supports.A03.sh(page, stream, info.E + info.rk);
						}
						else
						{
							jpegResult = Supports.A03.sh(page, stream, info.ri.aiv + info.rk);
						}
					}
					else
					{
						jpegResult = Supports.A03.sh(page, stream, info.E + info.rk);
					}
					if (info.rj != null)
					{
						info.rj = null;
					}
					Supports.A03.sg(0);
					// The resolution values b and B, from tags 282 and 283, are copied into aoj()
					// whether or not decoding succeeded; only a non-negative result returns here.
					page.aoj().N = (uint)info.b;
					page.aoj().o = (uint)info.B;
					if (jpegResult >= 0)
					{
						return info.i;
					}
				}
			}
			// The remaining paths describe the page through a D05. FillHeader must run before any
			// decoder, because it can patch rn, rp and ru in info.
			Supports.D05 image = new Supports.D05();
			if (image == null)
			{
				info.rj = null;
				return 12;
			}
			image.Header = new Supports.D01();
			if (image.Header == null)
			{
				return -1;
			}
			B06.FillHeader(info, image.Header);
			// Depths below 24 get a palette of 1 << ani entries: ani 1 gives 2 entries, ani 4
			// gives 16 and ani 8 gives 256.
			if (image.Header.ani < 24)
			{
				image.ColorTable = new Supports.D04[1 << image.Header.ani];
				for (int j = 0; j < image.ColorTable.Length; j++)
				{
					image.ColorTable[j] = new Supports.D04();
				}
			}
			// The ColorMap tag (320) is used only when a, set from tag 262, is 3. Four-sample
			// 1-bit data goes to D00.amu instead, and any other depth below 24 goes to D00.amv.
			if (info.A != 0 && info.a == 3)
			{
				B06.ReadColorMap(info.A, image, stream, info);
			}
			else if (info.rt == 4 && info.ru == 1)
			{
				Supports.D00.amu(image);
			}
			else if (image.Header.ani < 24)
			{
				Supports.D00.amv(image);
			}
			// For 2-bit data shown at depth 4, the row writer turns a sample v into the nibble v
			// << 2, so the top value 3 lands on index 12. This entry is set to 255 in all three
			// channels.
			if (info.ru == 2 && image.Header.ani == 4)
			{
				image.ColorTable[12].avc = byte.MaxValue;
				image.ColorTable[12].avb = byte.MaxValue;
				image.ColorTable[12].ava = byte.MaxValue;
			}
			// aol receives the image description before any row is written; a negative result
			// aborts before the stream is used again.
			int result = page.aol(image);
			if (result < 0)
			{
				info.rj = null;
				image = null;
				return result;
			}
			// Compressions 32010 and 32008 bypass the strip decoders and the row writer. A010.rg
			// gets the data from the first strip, with the argument pair (8, 1) when ru is 1 and
			// (10, 4) for any other ru.
			if (info.rv == 32010 || info.rv == 32008)
			{
				result = -7;
				B06.SeekStrip(stream, 0, info);
				if (info.ru == 1)
				{
					result = A010.rg(page, stream, info.ro, info.rn, 8, info.rr, 1);
				}
				else
				{
					result = A010.rg(page, stream, info.ro, info.rn, 10, info.rr, 4);
				}
				if (info.rj != null)
				{
					info.rj = null;
				}
				if (result >= 0)
				{
					return info.i;
				}
				return result;
			}
			else
			{
				// Dispatches on the compression value. Values 2, 3, 4 and the internal 45
				// (compression 3 with tag 292 bit 0 set) all go to ReadFax, which picks its coder
				// from the value passed in.
				if (info.rv == 1)
				{
					result = B06.ReadUncompressed(info, stream, page);
				}
				else if (info.rv == 32773)
				{
					result = B06.ReadPackBits(info, stream, page);
				}
				else if (info.rv == 2)
				{
					result = B06.ReadFax(info, stream, info.rv, page);
				}
				else if (info.rv == 3)
				{
					result = B06.ReadFax(info, stream, info.rv, page);
				}
				else if (info.rv == 4)
				{
					result = B06.ReadFax(info, stream, info.rv, page);
				}
				else if (info.rv == 45)
				{
					result = B06.ReadFax(info, stream, info.rv, page);
				}
				else if (info.rv == 5)
				{
					result = B06.ReadLzw(info, stream, page);
				}
				else if (info.rv == 6 || info.rv == 7)
				{
					result = B06.ReadOldJpeg(info, stream, page, (int)header.pk);
				}
				else if (info.rv == 34661 || info.rv == 9 || info.rv == 32780)
				{
					result = B06.ReadDeflate(info, stream, page);
				}
				else
				{
					// Compression 32777 only calls SeekStrip for strip 0 and returns the
					// non-negative aol result without decoding. Any unlisted value yields -27.
					if (info.rv == 32777)
					{
						B06.SeekStrip(stream, 0, info);
						return result;
					}
					result = -27;
				}
				if (result < 0)
				{
					info.rj = null;
					image = null;
					return result;
				}
				// For planar data (C is 2) the row writer sent each plane row to rm instead of the
				// page. Plane p, row y sits at ((p * rn) + y) * planeStride, so with rn 100 and
				// planeStride 52 the second plane's row 10 starts at 5720. planeStride must equal
				// the GetStride(ro, ru) the writer used.
				if (info.C == 2)
				{
					int planeStride = B06.GetStride(info.ro, info.ru);
					int rowStride = B06.GetStride(info.ro, 24);
					byte[] bluePlane = new byte[planeStride + 10];
					byte[] greenPlane = new byte[planeStride + 10];
					byte[] redPlane = new byte[planeStride + 10];
					byte[] alphaPlane = new byte[planeStride + 10];
					byte[] rowBuffer = new byte[rowStride + 100];
					// The array order red, green, blue, alpha follows the order in which the
					// decoders delivered whole planes to rm.
					byte[][] planes = new byte[][] { redPlane, greenPlane, bluePlane, alphaPlane };
					for (int y = 0; y < info.rn; y++)
					{
						// Only the first rt planes are read, and at most four. A plane that is
						// never read, such as alpha when rt is 3, stays all zeros.
						for (int plane = 0; info.rm != null && plane < info.rt && plane < planes.Length; plane++)
						{
							info.rm.Position = ((long)plane * info.rn + y) * planeStride;
							info.rm.Read(planes[plane], 0, planeStride);
						}
						B06.MergePlanes(info, rowBuffer, redPlane, greenPlane, bluePlane, alphaPlane);
						// Merged rows are 24-bit, so rowStride is ro * 3 rounded up to a multiple
						// of 4.
						result = page.aom(rowBuffer, y, rowStride);
						if (result < 0)
						{
							info.rj = null;
							bluePlane = null;
							greenPlane = null;
							redPlane = null;
							alphaPlane = null;
							rowBuffer = null;
							return result;
						}
					}
					bluePlane = null;
					greenPlane = null;
					redPlane = null;
					alphaPlane = null;
					rowBuffer = null;
				}
				info.rj = null;
				image = null;
				info.rj = null;
				info.rl = null;
				if (result < 0)
				{
					return result;
				}
				// Success returns the angle in i rather than 0, which is why callers treat any
				// non-negative value as success.
				return info.i;
			}
		}

		/// <summary>
		/// Leaves value unchanged for the 19789 ('MM') mark and reverses its four bytes for any
		/// other mark, valid or not: 0x12345678 becomes 0x78563412.
		/// </summary>
		internal static int asl(int value, short byteOrder)
		{
			if (byteOrder == 19789)
			{
				return value;
			}
			int result = value >> 24 & (int)byte.MaxValue;
			result |= (value & 16711680) >> 8;
			result |= (value & 65280) << 8;
			// The long mask keeps the low byte moved into bits 24 to 31, and the cast back to int
			// makes it the sign byte.
			result |= (int)(value << 24 & 4278190080L);
			return result;
		}

		/// <summary>
		/// Array variant: for any mark other than 'MM', the first count elements go through F02.aap
		/// in place.
		/// </summary>
		private static void SwapInts(int[] values, short byteOrder, int count)
		{
			if (byteOrder == 19789)
			{
				return;
			}
			for (int i = 0; i < count; i++)
			{
				values[i] = F02.aap(values[i]);
			}
		}

		/// <summary>
		/// Sixteen-bit counterpart: 0x1234 becomes 0x3412. Masking the right shift with 255 drops
		/// the sign bits a negative short would otherwise drag down.
		/// </summary>
		internal static short asl(short value, short byteOrder)
		{
			if (byteOrder == 19789)
			{
				return value;
			}
			return (short)(value >> 8 & 255 | value << 8);
		}

		/// <summary>
		/// Adjusts freshly read entries for 'II' files only. The type is converted before the
		/// switch tests it, so the switch sees the real type. Inline data smaller than a full word
		/// (up to four BYTEs, up to two SHORTs) is passed through F02.aan as two separate 16-bit
		/// halves; every other value field goes through aap as one word.
		/// </summary>
		internal static void asl(B00[] entries, short byteOrder, short count)
		{
			short[] halves = new short[2];
			if (byteOrder == 18761)
			{
				for (int i = 0; i < (int)count; i++)
				{
					entries[i].ais = F02.aan(entries[i].ais);
					entries[i].ait = F02.aan(entries[i].ait);
					entries[i].aiu = F02.aap(entries[i].aiu);
					switch (entries[i].ait)
					{
					case 1:
						if ((long)entries[i].aiu <= 4L)
						{
							// After F02.aan(halves), halves[0] goes back to the high 16 bits and
							// halves[1] to the low ones. ReadTagValue reads the first inline BYTE
							// or SHORT from those high bits.
							halves[0] = (short)(entries[i].aiv >> 16 & 65535);
							halves[1] = (short)(entries[i].aiv & 65535);
							F02.aan(halves);
							entries[i].aiv = (int)(halves[0] & 65535);
							entries[i].aiv = ((entries[i].aiv << 16 & -65536) | (int)(halves[1] & 65535));
						}
						else
						{
							entries[i].aiv = F02.aap(entries[i].aiv);
						}
						break;
					case 2:
						entries[i].aiv = F02.aap(entries[i].aiv);
						break;
					case 3:
						if ((long)entries[i].aiu <= 2L)
						{
							halves[0] = (short)(entries[i].aiv >> 16 & 65535);
							halves[1] = (short)(entries[i].aiv & 65535);
							F02.aan(halves);
							entries[i].aiv = (int)(halves[0] & 65535);
							entries[i].aiv = ((entries[i].aiv << 16 & -65536) | (int)(halves[1] & 65535));
						}
						else
						{
							entries[i].aiv = F02.aap(entries[i].aiv);
						}
						break;
					case 4:
					case 5:
						entries[i].aiv = F02.aap(entries[i].aiv);
						break;
					default:
						entries[i].aiv = F02.aap(entries[i].aiv);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Resets the record to defaults and folds one directory's entries into it; always returns
		/// 0. Every directory in a walk reuses the same L01, so fields this reset leaves alone,
		/// such as ri, f and g, keep earlier values when the current directory lacks their tags.
		/// </summary>
		private static int ParseTags(B00[] entries, L01 info, short byteOrder, int count, Supports.B01 stream)
		{
			int resolutionUnit = 0;
			info.rn = 0;
			info.ro = 0;
			// rp starts at -2, so a missing RowsPerStrip (278) can be recognised. The tail of this
			// method and ReadFax both test for it.
			info.rp = -2;
			info.rq = 0;
			info.rr = 0;
			info.rs = 0;
			info.rt = 1;
			info.ru = 1;
			info.rv = 1;
			info.a = 0;
			info.A = 0;
			info.b = 0;
			info.B = 0;
			info.c = 1;
			info.C = 1;
			info.d = 1;
			info.D = 0;
			info.e = 0;
			info.E = 0;
			info.G = 0;
			info.H = 0;
			info.i = 0;
			info.I = 0;
			info.j = 0;
			B06.orientationTag = 0;
			info.F = 0;
			info.K = 0;
			if (info.rv == 3 || info.rv == 4 || info.rv == 2 || info.rv == 45)
			{
				info.a = 1;
			}
			else
			{
				info.a = 0;
			}
			for (int i = 0; i < count; i++)
			{
				// Each entry's first value is read before the switch, even for ignored tags, and
				// ReadTagValue may call amn with that entry's offset.
				int value = B06.ReadTagValue(entries[i], byteOrder, stream, info);
				// An entry with tag 0 and count 0 ends the scan; entries after it are ignored.
				if (entries[i].ais == 0 && entries[i].aiu == 0)
				{
					break;
				}
				switch (entries[i].ais)
				{
				// Forcing the count to 1 makes ReadTagValue take the inline value instead of
				// following an offset, so only the first of several width values counts.
				case 256:
					if (entries[i].aiu != 1)
					{
						entries[i].aiu = 1;
						value = B06.ReadTagValue(entries[i], byteOrder, stream, info);
					}
					info.ro = value;
					break;
				// ImageLength (257) and TileLength (323) both land in rn.
				case 257:
				case 323:
					if (entries[i].aiu != 1)
					{
						entries[i].aiu = 1;
						value = B06.ReadTagValue(entries[i], byteOrder, stream, info);
					}
					info.rn = value;
					break;
				// TileWidth (322) replaces ro and sets H when it differs from the ImageWidth read
				// earlier. This relies on tag 256 coming first, as tag numbers ascend in a
				// directory.
				case 322:
					if (entries[i].aiu != 1)
					{
						entries[i].aiu = 1;
						value = B06.ReadTagValue(entries[i], byteOrder, stream, info);
					}
					if (value != info.ro)
					{
						info.H = 1;
					}
					info.ro = value;
					break;
				// For a multi-sample BitsPerSample (258) stored out of line, ReadTagValue returns
				// the first sample's value, for example 8 for 8,8,8.
				case 258:
					info.ru = value & 65535;
					break;
				case 259:
					info.rv = value;
					break;
				// PhotometricInterpretation (262) sets a and builds rl, whose entries are their
				// index with every bit inverted: 15 minus the low nibble plus 240 minus the high
				// nibble turns 0x3A into 0xC5.
				case 262:
					info.rl = new byte[256];
					info.a = value;
					for (int j = 0; j != 256; j++)
					{
						info.rl[j] = (byte)(15 - (j & 15) | (240 - (j & 240)));
					}
					break;
				case 266:
					info.c = value;
					break;
				// StripOffsets (273) and TileOffsets (324) keep the whole entry in ri, because
				// SeekStrip needs its type, count and raw field, not just the first offset.
				case 273:
				case 324:
					info.ri = entries[i];
					info.rq = value;
					break;
				// Orientation (274) becomes an angle in i: 0 and 1 give 0, 6 gives 90, 3 gives 180
				// and 8 gives 270. Any other value, such as 5, is kept as it is.
				case 274:
					info.i = value;
					B06.orientationTag = value;
					if (B06.orientationTag == 1 || B06.orientationTag == 0)
					{
						info.i = 0;
					}
					else if (B06.orientationTag == 6)
					{
						info.i = 90;
					}
					else if (B06.orientationTag == 3)
					{
						info.i = 180;
					}
					else if (B06.orientationTag == 8)
					{
						info.i = 270;
					}
					else
					{
						info.i = B06.orientationTag;
					}
					break;
				case 277:
					info.rt = value;
					break;
				case 278:
					info.rp = value;
					break;
				// StripByteCounts (279) keeps the raw field in rr and the type in rs. With one
				// count, rr is the byte count itself; with several, it is the offset of the table
				// ReadOldJpeg reads. ReadDeflate treats rr as a byte budget.
				case 279:
					info.rr = entries[i].aiv;
					info.rs = (int)entries[i].ait;
					break;
				// XResolution (282): value is the rational's numerator, and the next J() result,
				// converted by byte order, serves as the denominator. Integer division gives 7200
				// / 24 = 300, and a zero denominator leaves the numerator as it is.
				case 282:
					info.b = value;
					value = stream.J();
					value = B06.asl(value, byteOrder);
					if (value != 0)
					{
						info.b /= value;
					}
					break;
				case 283:
					info.B = value;
					value = stream.J();
					value = B06.asl(value, byteOrder);
					if (value != 0)
					{
						info.B /= value;
					}
					break;
				// PlanarConfiguration (284) counts only when SamplesPerPixel (277), read earlier,
				// is 3 or 4; otherwise C stays 1.
				case 284:
					if (info.rt == 3 || info.rt == 4)
					{
						info.C = value;
					}
					break;
				case 290:
					info.e = value;
					break;
				case 291:
					info.D = entries[i].aiv;
					break;
				// T4Options (292) with bit 0 set turns compression 3 into the internal value 45,
				// which sends ReadFax to L04.axy. This needs tag 259 to have been read first.
				case 292:
					if ((value & 1) != 0 && info.rv == 3)
					{
						info.rv = 45;
					}
					break;
				// ResolutionUnit (296) is held back until after the loop, when both resolutions
				// are known.
				case 296:
					resolutionUnit = value;
					break;
				// The Artist and DateTime text is read from the entry's offset plus rk for a fixed
				// length, whatever the entry's count.
				case 315:
					stream.amn((long)(entries[i].aiv + info.rk));
					if (artistBuffer == null)
					{
						artistBuffer = new byte[200];
					}
					stream.amq(artistBuffer, 0, 200);
					break;
				case 306:
					stream.amn((long)(entries[i].aiv + info.rk));
					if (dateTimeBuffer == null)
					{
						dateTimeBuffer = new byte[40];
					}
					stream.amq(dateTimeBuffer, 0, 40);
					break;
				case 317:
					info.d = value;
					break;
				// The raw fields of tags 320, 347, 519, 520 and 521 are stored as offsets without
				// being followed here.
				case 320:
					info.A = entries[i].aiv;
					break;
				case 347:
					info.K = entries[i].aiv;
					break;
				case 513:
					info.E = value;
					break;
				case 519:
					info.f = entries[i].aiv;
					break;
				case 520:
					info.F = entries[i].aiv;
					break;
				case 521:
					info.g = entries[i].aiv;
					break;
				case 530:
					info.G = value;
					break;
				}
			}
			// For compressions 2, 3, 4 and 45, a is flipped with XOR 1, so a tag-262 value of 0
			// becomes 1 and 1 becomes 0.
			if (info.rv == 3 || info.rv == 4 || info.rv == 2 || info.rv == 45)
			{
				info.a ^= 1;
			}
			// ResolutionUnit 3 scales both resolutions by 2.567 with truncation, so 118 becomes
			// 302.
			if (resolutionUnit == 3)
			{
				info.b = (int)((double)info.b * 2.567);
				info.B = (int)((double)info.B * 2.567);
			}
			// With a single strip offset or no RowsPerStrip tag, rp is raised to at least rn, so
			// the -2 default becomes rn, for example 1000.
			if (info.ri.aiu == 1 || info.rp < 0)
			{
				if (info.rp < info.rn)
				{
					info.rp = info.rn;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns an entry's first value as an int. A BYTE is the top byte of the inline field and
		/// a SHORT the high 16 bits. Larger data is fetched from offset plus rk and converted by
		/// byte order. RATIONAL yields only the numerator, ASCII with count up to 4 the raw field,
		/// and unknown types 0.
		/// </summary>
		private static int ReadTagValue(B00 entry, short byteOrder, Supports.B01 stream, L01 info)
		{
			switch (entry.ait)
			{
			case 1:
				if ((long)entry.aiu <= 4L)
				{
					return entry.aiv >> 24 & (int)byte.MaxValue;
				}
				stream.amn((long)(entry.aiv + info.rk));
				return (int)(stream.amn() & byte.MaxValue);
			case 2:
				if ((long)entry.aiu <= 4L)
				{
					return entry.aiv;
				}
				stream.amn((long)(entry.aiv + info.rk));
				int longValue = stream.J();
				longValue = B06.asl(longValue, info.rh);
				return longValue;
			case 3:
				// In an 'MM' file the SHORT 8 is stored inline as bytes 00 08 00 00, so the field
				// is 0x00080000 and the result is 8. Counts 0, 1 and 2 all take this path.
				if (entry.aiu == 2)
				{
					return entry.aiv >> 16 & 65535;
				}
				if ((long)entry.aiu <= 1L)
				{
					int inlineShort = (int)((short)(entry.aiv >> 16 & 65535)) & 65535;
					return inlineShort;
				}
				stream.amn((long)(entry.aiv + info.rk));
				short shortValue = stream.btc();
				shortValue = B06.asl(shortValue, info.rh);
				int shortResult = (int)shortValue & 65535;
				return shortResult;
			case 4:
				if (entry.aiu == 1L)
				{
					return entry.aiv;
				}
				stream.amn((long)(entry.aiv + info.rk));
				int firstLong = stream.J();
				firstLong = B06.asl(firstLong, info.rh);
				return firstLong;
			// ParseTags' resolution cases rely on the J() call right after this one yielding the
			// denominator.
			case 5:
			{
				stream.amn((long)(entry.aiv + info.rk));
				int numerator = stream.J();
				numerator = B06.asl(numerator, info.rh);
				return numerator;
			}
			}
			return 0;
		}

		/// <summary>
		/// Fills the page's D01 from info and sets h, which the row writer passes to aom as its
		/// stride. It also patches info, so later decoders see defaulted rn, rp and ru.
		/// </summary>
		private static void FillHeader(L01 info, Supports.D01 header)
		{
			// A width of 1728 with no height gets 1045 rows, and rp becomes 1045 when it is 0.
			if (info.rn == 0 && info.ro == 1728)
			{
				if (info.rp == 0)
				{
					info.rp = 1045;
				}
				info.rn = 1045;
			}
			if (info.ru == 0 && (info.rv == 2 || info.rv == 3 || info.rv == 4 || info.rv == 45))
			{
				info.ru = 1;
			}
			header.l = 40u;
			header.L = (uint)info.ro;
			header.m = (uint)info.rn;
			header.anh = 1;
			header.M = 0u;
			if (info.rt == 0)
			{
				info.rt = 1;
			}
			// ani starts as ru * rt and is then folded. Totals of 32 or 64, three, four or five or
			// more samples give 24; 2 and 3 become 4; 12 and 16 with one sample become 8. So ru 16
			// with rt 3 gives 24, and ru 8 with rt 1 stays 8.
			header.ani = (ushort)(info.ru * info.rt);
			// With two samples only ru counts, so 8-bit data with two samples stays at 8 bits.
			if (info.rt == 2)
			{
				header.ani = (ushort)info.ru;
			}
			if (header.ani == 32 || info.rt == 3)
			{
				header.ani = 24;
			}
			else if (header.ani == 64 || info.rt == 4)
			{
				header.ani = 24;
			}
			else if (header.ani > 1 && header.ani < 4)
			{
				header.ani = 4;
			}
			else if (header.ani == 12 && info.rt == 1)
			{
				header.ani = 8;
			}
			else if (header.ani == 16 && info.rt == 1)
			{
				header.ani = 8;
			}
			else if (info.ru == 4 && info.rt == 4)
			{
				header.ani = 24;
			}
			else if (info.rt >= 5)
			{
				header.ani = 24;
			}
			// n gets D00.amu(L, ani) times m, and h gets the same amu result without the
			// multiplication.
			header.n = (uint)(Supports.D00.amu((int)header.L, (int)((short)header.ani)) * (long)header.m);
			header.N = (uint)info.b;
			header.o = (uint)info.B;
			header.O = 0u;
			header.p = 0u;
			info.h = Supports.D00.amu((int)header.L, (int)header.ani);
		}

		/// <summary>
		/// Calls amn with the chosen strip's offset plus rk and returns the offset without rk, or
		/// -1 for an index outside the cached table. A non-zero H overrides strip. Inline offsets
		/// come straight from ri.aiv; any other table is loaded once into rj and reused until a
		/// caller sets rj to null.
		/// </summary>
		private static int SeekStrip(Supports.B01 stream, int strip, L01 info)
		{
			if (info.H != 0)
			{
				strip = info.H;
			}
			// With a single LONG offset, or up to four BYTE offsets, every strip index yields the
			// same ri.aiv.
			if (info.ri.aiu == 1 && info.ri.ait == 4)
			{
				stream.amn((long)(info.ri.aiv + info.rk));
				return info.ri.aiv;
			}
			if (info.ri.aiu <= 4 && info.ri.ait == 1)
			{
				stream.amn((long)(info.ri.aiv + info.rk));
				return info.ri.aiv;
			}
			// Up to two SHORT offsets sit inline: strip 0 takes the high half and every other
			// index the low half. For field 0x00100200, strip 0 gives 0x10 and strip 1 gives
			// 0x200.
			if (info.ri.aiu <= 2 && info.ri.ait == 3)
			{
				int shortOffset;
				if (strip == 0)
				{
					shortOffset = (info.ri.aiv >> 16 & 65535);
				}
				else
				{
					shortOffset = (info.ri.aiv & 65535);
				}
				stream.amn((long)(shortOffset + info.rk));
				return shortOffset;
			}
			// The table gets aiu + 200 slots, each read as SHORT or LONG per ri's type and
			// converted by byte order. Indices from aiu up to aiu + 199 therefore find 0.
			if (info.rj == null)
			{
				info.rj = new int[info.ri.aiu + 200];
				if (info.rj == null)
				{
					return -1;
				}
				stream.amn((long)(info.ri.aiv + info.rk));
				for (int i = 0; i < info.ri.aiu; i++)
				{
					if (info.ri.ait == 3)
					{
						info.rj[i] = (int)(B06.asl(stream.btc(), info.rh) & 65535);
					}
					else
					{
						info.rj[i] = B06.asl(stream.J(), info.rh);
					}
				}
			}
			// An index outside the table returns -1 without calling amn.
			if (strip < 0 || strip >= info.rj.Length)
			{
				return -1;
			}
			int offset = info.rj[strip];
			stream.amn((long)(offset + info.rk));
			return offset;
		}

		/// <summary>
		/// Reads uncompressed rows in blocks of whole rows from a large buffer and hands them one
		/// by one to the row writer. When rp rows of a strip are used up, the next strip is loaded;
		/// otherwise the buffer is refilled in the same strip. Planar data repeats the whole row
		/// loop once per plane with y restarting at 0, so the writer appends the planes to rm in
		/// order.
		/// </summary>
		private static int ReadUncompressed(L01 info, Supports.B01 stream, Supports.D02 page)
		{
			int rowBytes = 0;
			int passes;
			// Planar rows carry one sample (ro * ru bits), a non-zero G doubles ro * ru bytes, and
			// other rows take ro * ru * rt bits rounded up. ro 100, ru 8, rt 3 gives 300 bytes; ro
			// 1728 at 1 bit gives 216.
			if (info.C == 2)
			{
				rowBytes = (info.ro * info.ru + 7) / 8;
				passes = info.rt;
			}
			else
			{
				if (info.G == 0)
				{
					rowBytes = (info.ro * info.ru * info.rt + 7) / 8;
				}
				else
				{
					rowBytes = (info.ro * info.ru + 7) / 8;
					rowBytes *= 2;
				}
				passes = 1;
			}
			int rows = info.rn;
			int bufferSize;
			// The buffer holds at least 300000 bytes and always at least one row, plus 200 bytes
			// of slack.
			if (rowBytes > 300000)
			{
				bufferSize = rowBytes;
			}
			else
			{
				bufferSize = 300000;
			}
			byte[] buffer = new byte[bufferSize + 200];
			if (buffer == null)
			{
				return -1;
			}
			byte[] row = new byte[rowBytes + 100];
			if (row == null)
			{
				return -1;
			}
			int readSize;
			int rowsPerRead;
			// readSize is always a whole number of rows. rp at or above rows takes all rows that
			// fit, e.g. 1000 rows of 300 bytes. A small rp takes exactly one strip, e.g. 16 rows =
			// 4800 bytes, and a large rp falls back to what fits.
			if (info.rp >= rows)
			{
				readSize = bufferSize / rowBytes * rowBytes;
				rowsPerRead = bufferSize / rowBytes;
			}
			else if (info.rp * rowBytes < bufferSize)
			{
				readSize = info.rp * rowBytes;
				rowsPerRead = info.rp;
			}
			else
			{
				readSize = bufferSize / rowBytes * rowBytes;
				rowsPerRead = bufferSize / rowBytes;
			}
			int strip = -1;
			while (passes-- != 0)
			{
				// A strip is loaded on entry when strips are shorter than the image, on the first
				// pass, or for planar data. strip starts at -1, so the first increment gives strip
				// 0.
				if (info.rp != rows || strip == -1 || info.C == 2)
				{
					strip++;
					B06.SeekStrip(stream, strip, info);
					int read = stream.amq(buffer, 0, readSize);
					// An empty read here returns 12 before any row is written.
					if (read == 0)
					{
						return 12;
					}
				}
				int y = 0;
				int offset = 0;
				int rowsInStrip = 0;
				while (y < rows)
				{
					for (int k = 0; k < rowsPerRead; k++)
					{
						if (y >= rows || rowsInStrip >= info.rp)
						{
							break;
						}
						// FillOrder (266) value 2 passes h bytes of the current row through
						// L04.axw before the copy.
						if (info.c == 2)
						{
							for (int n = 0; n < info.h; n++)
							{
								buffer[offset + n] = L04.axw(buffer[offset + n]);
							}
						}
						Array.Copy(buffer, offset, row, 0, rowBytes);
						int status = B06.asl(row, y, info.h, page, info);
						if (status < 0)
						{
							buffer = null;
							return status;
						}
						offset += rowBytes;
						rowsInStrip++;
						y++;
					}
					// After rp rows the next strip is loaded from its own offset. Otherwise the
					// next block continues the same strip, and an empty refill while rows remain
					// returns -12.
					if (rowsInStrip >= info.rp)
					{
						if (y != rows)
						{
							strip++;
							B06.SeekStrip(stream, strip, info);
							stream.amq(buffer, 0, readSize);
						}
						rowsInStrip = 0;
						offset = 0;
					}
					else
					{
						int read = stream.amq(buffer, 0, readSize);
						if (read == 0 && y < rows)
						{
							return -12;
						}
						offset = 0;
					}
				}
			}
			buffer = null;
			return 0;
		}

		/// <summary>
		/// For compressions 34661, 9 and 32780, runs the compressed bytes through A03.jt with an
		/// F01 into one output array, then slices it into rows for the writer. Bytes are read from
		/// strip 0 onward up to rr in total, so the strips have to follow each other in the stream.
		/// </summary>
		private static int ReadDeflate(L01 info, Supports.B01 stream, Supports.D02 page)
		{
			int[] consumed = new int[1];
			F01 inflater = new F01();
			int windowLimit = int.MaxValue;
			int outputLimit = int.MaxValue;
			int prefix = 0;
			int rowBytes = (info.ro * info.ru + 7) / 8;
			int bufferSize;
			if (rowBytes > 300000)
			{
				bufferSize = rowBytes;
			}
			else
			{
				bufferSize = 300000;
			}
			byte[] buffer = new byte[bufferSize + 2000];
			if (buffer == null)
			{
				return -1;
			}
			stream.amn(0L);
			int[] tagValue = new int[1];
			// If directory 0 carries tag 34750, or failing that 33431, FindTag copies up to 20
			// bytes of its data to the start of buffer. Those 20 bytes lead the first block, and
			// rr grows by 20 so the budget still covers all strip data.
			int found = B06.FindTag(stream, 34750, tagValue, buffer, 20, 0);
			stream.amn(0L);
			if (found < 0)
			{
				found = B06.FindTag(stream, 33431, tagValue, buffer, 20, 0);
			}
			if (found < 0)
			{
				prefix = 0;
			}
			else
			{
				prefix = 20;
			}
			info.rr += prefix;
			// FindTag has moved the stream, so strip 0 has to be sought again.
			B06.SeekStrip(stream, 0, info);
			int total = 0;
			A03.jt(inflater);
			A03.jt(inflater, windowLimit, outputLimit);
			int state = 2;
			int read;
			do
			{
				read = stream.amq(buffer, prefix, bufferSize - prefix);
				if (read < 0)
				{
					return -12;
				}
				read += prefix;
				prefix = 0;
				// Each read is capped so the running total never passes rr: with rr 5000 and no
				// prefix, the first read is cut to 5000 and the loop ends.
				if (read + total > info.rr)
				{
					read = info.rr - total;
					total = info.rr;
				}
				else
				{
					total += read;
				}
				consumed[0] = 0;
				// A03.jt is called while input remains and state is 0 or 2. Any other state stops
				// reading, and whatever output exists so far is sliced.
				while (read > 0 && (state == 2 || state == 0))
				{
					state = A03.jt(inflater, buffer, read, consumed);
					read -= consumed[0];
				}
				if (state != 2 && state != 0)
				{
					break;
				}
			}
			while (total < info.rr);
			byte[] output = A03.jt(inflater, 0);
			for (int y = 0; y < info.rn; y++)
			{
				// With ru 2, consecutive rows start rowBytes / 2 bytes apart, and the last row
				// reuses the buffer from the row before. For ro 64, rowBytes is 16 and rows start
				// at 0, 8, 16. Other depths step by rowBytes.
				if (info.ru == 2)
				{
					if (y < info.rn - 1)
					{
						Array.Copy(output, rowBytes / 2 * y, buffer, 0, rowBytes);
					}
				}
				else
				{
					Array.Copy(output, rowBytes * y, buffer, 0, rowBytes);
				}
				int status = B06.asl(buffer, y, 0, page, info);
				if (status < 0)
				{
					buffer = null;
					return status;
				}
			}
			A03.bse(inflater);
			buffer = null;
			return 0;
		}

		/// <summary>
		/// Decodes compression 32773 runs into row and hands each finished row to the writer. For
		/// planar data rows is multiplied by rt, so the planes come through one after another with
		/// one sample per pixel.
		/// </summary>
		private static int ReadPackBits(L01 info, Supports.B01 stream, Supports.D02 page)
		{
			int readSize = 0;
			byte[] buffer = new byte[300200];
			if (buffer == null)
			{
				return -1;
			}
			byte[] row = new byte[300200];
			if (row == null)
			{
				return -1;
			}
			int rows = info.rn;
			int rowBytes = (info.ro * info.ru * info.rt + 7) / 8;
			if (info.C == 2)
			{
				if (info.rt == 3)
				{
					rows *= 3;
				}
				if (info.rt == 4)
				{
					rows *= 4;
				}
				rowBytes = (info.ro * info.ru + 7) / 8;
			}
			readSize = 300000;
			int y = 0;
			int strip = 0;
			int position = 0;
			int rowsInStrip = 0;
			B06.SeekStrip(stream, strip, info);
			int read = stream.amq(buffer, 0, readSize);
			if (read == 0)
			{
				return -12;
			}
			while (y < rows)
			{
				int filled = 0;
				while (filled < rowBytes)
				{
					// A control byte from 0 to 127 copies the next control + 1 bytes. From 128 to
					// 255 it repeats the following byte (control ^ 255) + 2 times, so 0xFD gives 4
					// copies and 0x80 gives 129. With FillOrder 2, control and literal bytes first
					// pass through L04.axw.
					int control = (int)(buffer[position++] & byte.MaxValue);
					if (info.c == 2)
					{
						control = (L04.axw((byte)control) & 255);
					}
					if ((control & 128) == 0)
					{
						control++;
						if (info.c == 2)
						{
							for (int i = 0; i < control; i++)
							{
								row[filled + i] = L04.axw(buffer[position + i]);
							}
						}
						else
						{
							Array.Copy(buffer, position, row, filled, control);
						}
						position += control;
						filled += control;
					}
					else
					{
						byte repeated = buffer[position++];
						control ^= 255;
						control += 2;
						for (int j = 0; j < control; j++)
						{
							row[filled + j] = repeated;
						}
						filled += control;
					}
				}
				int status = B06.asl(row, y, 0, page, info);
				if (status < 0)
				{
					row = null;
					buffer = null;
					return status;
				}
				y++;
				rowsInStrip++;
				// After rp rows the next strip is loaded from its start. Otherwise, once fewer
				// than two rows' worth of bytes remain before 300000, the unread tail moves to the
				// front and the rest is refilled: position 299500 moves 500 bytes and reads 299500
				// more.
				if (rowsInStrip >= info.rp)
				{
					strip++;
					B06.SeekStrip(stream, strip, info);
					stream.amq(buffer, 0, readSize);
					rowsInStrip = 0;
					position = 0;
				}
				else if (position + rowBytes * 2 >= 300000)
				{
					int remaining = readSize - position;
					Array.Copy(buffer, position, buffer, 0, remaining);
					stream.amq(buffer, remaining, readSize - remaining);
					position = 0;
				}
			}
			row = null;
			buffer = null;
			return 0;
		}

		/// <summary>
		/// Decodes the fax compressions strip by strip through L04: 4 uses axw, 45 uses axy, and 2
		/// and 3 use axx. Each call covers rowsInStrip rows starting at y, and the last strip gets
		/// the remainder: rn 1000 with rp 300 gives 300, 300, 300, 100.
		/// </summary>
		private static int ReadFax(L01 info, Supports.B01 stream, int compression, Supports.D02 page)
		{
			byte[] buffer = new byte[300300];
			if (buffer == null)
			{
				return -1;
			}
			int rows = info.rn;
			int y = 0;
			int strip = 0;
			B06.SeekStrip(stream, strip, info);
			int rowsInStrip;
			// rp at or above rn, or still at the -2 default, makes a single call cover the whole
			// image.
			if (info.rp >= info.rn || info.rp == -2)
			{
				rowsInStrip = rows;
			}
			else
			{
				rowsInStrip = info.rp;
			}
			int result = 0;
			while (y < rows && result >= 0)
			{
				if (compression == 4)
				{
					result = L04.axw(buffer, rowsInStrip, y, info, stream, page);
				}
				else if (compression == 45)
				{
					result = L04.axy(buffer, rowsInStrip, y, info, stream, page);
				}
				else
				{
					result = L04.axx(buffer, rowsInStrip, y, info, stream, page);
				}
				if (result < 0)
				{
					buffer = null;
					return result;
				}
				y += rowsInStrip;
				strip++;
				B06.SeekStrip(stream, strip, info);
				if (rows - y > rowsInStrip)
				{
					rowsInStrip = info.rp;
				}
				else
				{
					rowsInStrip = rows - y;
				}
			}
			buffer = null;
			return result;
		}

		/// <summary>
		/// Decodes compression 5 strips through C00. C00.arx(info) is called once first, and a
		/// negative status aborts. Then one C00.arx call per strip covers rowsInStrip rows from
		/// done onward. lineBuffer holds 10 row sizes for 1-bit data and 4 otherwise.
		/// </summary>
		private static int ReadLzw(L01 info, Supports.B01 stream, Supports.D02 page)
		{
			byte[] buffer = new byte[301000];
			if (buffer == null)
			{
				return -1;
			}
			int rows = info.rn;
			int rowBytes = (info.ro * info.ru * info.rt + 7) / 8;
			if (info.C == 2)
			{
				if (info.rt == 3)
				{
					rows *= 3;
				}
				if (info.rt == 4)
				{
					rows *= 4;
				}
				rowBytes = (info.ro * info.ru + 7) / 8;
			}
			byte[] lineBuffer;
			if (info.ru == 1)
			{
				lineBuffer = new byte[rowBytes * 10];
			}
			else
			{
				lineBuffer = new byte[rowBytes * 4];
			}
			if (lineBuffer == null)
			{
				return -1;
			}
			int done = 0;
			int strip = 0;
			int rowInPlane = 0;
			B06.SeekStrip(stream, strip, info);
			int status = C00.arx(info);
			if (status < 0)
			{
				return status;
			}
			int rowsInStrip;
			if (info.rp >= info.rn)
			{
				rowsInStrip = rows;
			}
			else
			{
				rowsInStrip = info.rp;
			}
			while (done < rows)
			{
				C00.arx(stream, buffer, done, rowBytes, lineBuffer, rowsInStrip, page, info);
				done += rowsInStrip;
				// rowInPlane wraps to 0 at rn, so strip sizes restart for each plane: rn 100, rp
				// 30 and three planes give 30, 30, 30, 10 per plane, 300 rows in all.
				rowInPlane += rowsInStrip;
				if (rowInPlane == info.rn)
				{
					rowInPlane = 0;
				}
				strip++;
				// No SeekStrip follows the final strip.
				if (done < rows)
				{
					B06.SeekStrip(stream, strip, info);
				}
				if (info.rn - rowInPlane > rowsInStrip)
				{
					rowsInStrip = info.rp;
				}
				else
				{
					rowsInStrip = info.rn - rowInPlane;
				}
			}
			lineBuffer = null;
			buffer = null;
			return 0;
		}

		/// <summary>
		/// Handles compressions 6 and 7 when the A03.sh path did not finish. Per-strip byte counts
		/// come from the table at rr + rk, as SHORTs when rs is 3 and as LONGs otherwise. Each
		/// strip is then read after an optional A03.sh call with K. rp must be positive, since the
		/// strip count (rn + rp - 1) / rp divides by it; rn 1000 with rp 300 gives 4.
		/// </summary>
		private static int ReadOldJpeg(L01 info, Supports.B01 stream, Supports.D02 page, int byteOrder)
		{
			int stripCount = (info.rn + info.rp - 1) / info.rp;
			int[] byteCounts = new int[stripCount * 4 + 1000];
			stream.amn((long)(info.rr + info.rk));
			if (info.rs == 3)
			{
				for (int i = 0; i < stripCount; i++)
				{
					byteCounts[i] = (int)(B06.asl(stream.btc(), (short)byteOrder) & 65535);
				}
			}
			else
			{
				for (int j = 0; j < stripCount; j++)
				{
					byteCounts[j] = B06.asl(stream.J(), (short)byteOrder);
				}
			}
			int rows = info.rn;
			int y = 0;
			int strip = 0;
			B06.SeekStrip(stream, strip, info);
			int rowsInStrip;
			if (info.rp >= info.rn)
			{
				rowsInStrip = rows;
			}
			else
			{
				rowsInStrip = info.rp;
			}
			while (y < rows)
			{
				// When a is 2, K changes sign on every strip, so A03.sh receives K and -K
				// alternately.
				if (info.a == 2)
				{
					info.K = -info.K;
				}
				if (info.K != 0)
				{
					Supports.A03.sh(info.K, stream);
				}
				// Each strip array gets 1000 bytes of slack beyond its byte count.
				byte[] stripData = new byte[byteCounts[strip] + 1000];
				stream.amq(stripData, 0, byteCounts[strip]);
				y += rowsInStrip;
				strip++;
				B06.SeekStrip(stream, strip, info);
				if (rows - y > rowsInStrip)
				{
					rowsInStrip = info.rp;
				}
				else
				{
					rowsInStrip = rows - y;
				}
			}
			return 0;
		}

		/// <summary>
		/// Shared row writer: converts one decoded row and passes it to aom at rowIndex. Fax rows
		/// go through untouched with the caller's stride, and planar rows are appended to rm for
		/// asn to merge. Other rows may be inverted, un-predicted, converted from CMYK, YCbCr, Lab,
		/// 4-bit, 1-bit or 16-bit samples, or compacted before their aom call.
		/// </summary>
		internal static int asl(byte[] row, int rowIndex, int stride, Supports.D02 page, L01 info)
		{
			if (info.rv == 2 || info.rv == 3 || info.rv == 4 || info.rv == 45)
			{
				return page.aom(row, rowIndex, stride);
			}
			// For non-fax rows the caller's stride is ignored and recomputed as GetStride(ro, ru).
			stride = B06.GetStride(info.ro, info.ru);
			if (info.C == 2)
			{
				stride = B06.GetStride(info.ro, info.ru);
				// rm is created on the first planar row, and each call appends exactly
				// GetStride(ro, ru) bytes, the stride asn's merge loop indexes with.
				if (info.rm == null)
				{
					info.rm = new System.IO.MemoryStream();
				}
				info.rm.Write(row, 0, stride);
				return 0;
			}
			// When a is 0, the first ceil(ro * ru * rt / 8) bytes are inverted. 1-bit bytes are
			// XORed with 255, 4-bit bytes are mapped through rl (which exists only if tag 262 was
			// seen), and 8- or 24-bit totals become 255 - x.
			if (info.a == 0)
			{
				int count = (info.ro * info.ru * info.rt + 7) / 8;
				if (info.ru == 1)
				{
					for (int i = 0; i != count; i++)
					{
						row[i] ^= byte.MaxValue;
					}
				}
				else if (info.ru == 4)
				{
					for (int j = 0; j != count; j++)
					{
						row[j] = info.rl[(int)row[j]];
					}
				}
				else if (info.ru * info.rt == 8)
				{
					for (int k = 0; k != count; k++)
					{
						row[k] = (byte)(255 - row[k]);
					}
				}
				else if (info.ru * info.rt == 24)
				{
					for (int l = 0; l < count; l++)
					{
						row[l] = (byte)(255 - row[l]);
					}
				}
			}
			// Predictor (317) value 2: each byte from index rt onward adds the byte rt positions
			// back, wrapping at 256. With rt 3, bytes 10, 20, 30, 1, 2, 3 become 10, 20, 30, 11,
			// 22, 33. Only the first rt * ro bytes are touched.
			if (info.d == 2)
			{
				for (int m = info.rt; m < info.rt * info.ro; m++)
				{
					row[m] = (byte)(row[m] + row[m - info.rt]);
				}
			}
			if (info.rt >= 3)
			{
				int sampleBytes = (info.ro * info.ru * info.rt + 7) / 8;
				// When a is 5, four samples per pixel are read as C, M, Y, K and written as three
				// bytes: 255 - (Y + K), 255 - (M + K), 255 - (C + K), each floored at 0. C 0, M
				// 100, Y 200, K 50 gives 5, 105, 205. For non-8-bit samples only the first byte of
				// each two-byte sample is used, and n advances by 2 * rt.
				if (info.a == 5)
				{
					stride = B06.GetStride(info.ro, 24);
					int target = 0;
					for (int n = 0; n < sampleBytes; n += info.rt)
					{
						int cyan;
						int magenta;
						int yellow;
						int black;
						if (info.ru == 8)
						{
							cyan = (row[n] & byte.MaxValue);
							magenta = (row[n + 1] & byte.MaxValue);
							yellow = (row[n + 2] & byte.MaxValue);
							black = (row[n + 3] & byte.MaxValue);
						}
						else
						{
							cyan = (row[n] & byte.MaxValue);
							magenta = (row[n + 2] & byte.MaxValue);
							yellow = (row[n + 4] & byte.MaxValue);
							black = (row[n + 6] & byte.MaxValue);
							n += info.rt;
						}
						row[target] = ((yellow + black < 255) ? (byte)(255 - (yellow + black)) : (byte)0);
						row[target + 1] = ((magenta + black < 255) ? (byte)(255 - (magenta + black)) : (byte)0);
						row[target + 2] = ((cyan + black < 255) ? (byte)(255 - (cyan + black)) : (byte)0);
						target += 3;
					}
				}
				else if (info.a == 6)
				{
					// When a is 6, each four bytes Y1, Y2, Cb, Cr become two pixels: blue = Y +
					// 1.772 Cb, green = Y - (0.34414 Cb + 0.71414 Cr), red = Y + 1.402 Cr. Cb and
					// Cr are centred on 128, and results are clamped to 0..255. Y 100, Cb 148, Cr
					// 128 gives 135, 94, 100.
					stride = B06.GetStride(info.ro, 24);
					byte[] rgb = new byte[stride + 100];
					int target = 0;
					// The loop covers ro * 2 input bytes in steps of 4, which is ro / 2 pairs and
					// so ro pixels.
					for (int n = 0; n < info.ro * 2; n += 4)
					{
						byte luma1 = row[n];
						byte luma2 = row[n + 1];
						int cb;
						if (row[n + 2] >= 128)
						{
							cb = (int)(row[n + 2] - 128);
						}
						else
						{
							cb = (int)(row[n + 2] - 128);
						}
						int cr;
						if (row[n + 3] >= 128)
						{
							cr = (int)(row[n + 3] - 128);
						}
						else
						{
							cr = (int)(row[n + 3] - 128);
						}
						int value = (int)(1.772 * (double)cb) + (int)luma1;
						if (value < 0)
						{
							value = 0;
						}
						else if (value > 255)
						{
							value = 255;
						}
						rgb[target++] = (byte)value;
						value = (int)luma1 - (int)(0.34414 * (double)cb + 0.71414 * (double)cr);
						if (value < 0)
						{
							value = 0;
						}
						else if (value > 255)
						{
							value = 255;
						}
						rgb[target++] = (byte)value;
						value = (int)(1.402 * (double)cr) + (int)luma1;
						if (value < 0)
						{
							value = 0;
						}
						else if (value > 255)
						{
							value = 255;
						}
						rgb[target++] = (byte)value;
						value = (int)(1.772 * (double)cb) + (int)luma2;
						if (value < 0)
						{
							value = 0;
						}
						else if (value > 255)
						{
							value = 255;
						}
						rgb[target++] = (byte)value;
						value = (int)luma2 - (int)(0.34414 * (double)cb + 0.71414 * (double)cr);
						if (value < 0)
						{
							value = 0;
						}
						else if (value > 255)
						{
							value = 255;
						}
						rgb[target++] = (byte)value;
						value = (int)(1.402 * (double)cr) + (int)luma2;
						if (value < 0)
						{
							value = 0;
						}
						else if (value > 255)
						{
							value = 255;
						}
						rgb[target++] = (byte)value;
					}
					int result = page.aom(rgb, rowIndex, stride);
					rgb = null;
					return result;
				}
				else if (info.a == 8)
				{
					// When a is 8, each three-byte sample is converted in place by LabToRgb, and
					// the row then leaves through the final aom call with h.
					stride = B06.GetStride(info.ro, 24);
					for (int n = 0; n < sampleBytes; n += 3)
					{
						B06.LabToRgb(row, n);
					}
				}
				else if (info.ru == 8)
				{
					// Other 8-bit colour is reordered in place. With three samples the first and
					// third bytes swap. With four or five samples only the first three are kept,
					// reversed, so 10, 20, 30, 255 becomes 30, 20, 10.
					if (info.rt == 3)
					{
						for (int n = 0; n < sampleBytes; n += 3)
						{
							byte swap = row[n + 2];
							row[n + 2] = row[n];
							row[n] = swap;
						}
					}
					else if (info.rt == 5)
					{
						int target = 0;
						for (int n = 0; n < sampleBytes; n += 5)
						{
							int first = (int)(row[n] & byte.MaxValue);
							int second = (int)(row[n + 1] & byte.MaxValue);
							int third = (int)(row[n + 2] & byte.MaxValue);
							row[target] = (byte)third;
							row[target + 1] = (byte)second;
							row[target + 2] = (byte)first;
							target += 3;
						}
					}
					else if (info.rt == 4)
					{
						int target = 0;
						for (int n = 0; n < sampleBytes; n += 4)
						{
							int first = (int)(row[n] & byte.MaxValue);
							int second = (int)(row[n + 1] & byte.MaxValue);
							int third = (int)(row[n + 2] & byte.MaxValue);
							row[target++] = (byte)third;
							row[target++] = (byte)second;
							row[target++] = (byte)first;
						}
					}
				}
				else if (info.ru == 4)
				{
					// 4-bit colour moves each nibble into the high nibble of an output byte, in
					// reversed order. With four samples, bytes 0xA5, 0x3C give 0x30, 0x50, 0xA0,
					// and the fourth nibble is dropped. With three samples, every three input
					// bytes make two pixels.
					stride = B06.GetStride(info.ro, 24);
					byte[] rgb = new byte[stride + 100];
					if (info.rt == 4)
					{
						int target = 0;
						int source = 0;
						while (target < stride)
						{
							rgb[target + 2] = (byte)(row[source] & 240);
							rgb[target + 1] = (byte)(row[source] << 4 & 240);
							rgb[target] = (byte)(row[source + 1] & 240);
							target += 3;
							source += 2;
						}
					}
					else
					{
						int target = 0;
						int source = 0;
						while (target < stride)
						{
							rgb[target + 2] = (byte)(row[source] & 240);
							rgb[target + 1] = (byte)(row[source] << 4 & 240);
							rgb[target] = (byte)(row[source + 1] & 240);
							rgb[target + 5] = (byte)(row[source + 1] << 4 & 240);
							rgb[target + 4] = (byte)(row[source + 2] & 240);
							rgb[target + 3] = (byte)(row[source + 2] << 4 & 240);
							target += 6;
							source += 3;
						}
					}
					int result = page.aom(rgb, rowIndex, stride);
					rgb = null;
					return result;
				}
				else if (info.ru == 1)
				{
					// 1-bit colour turns each input bit into its own output byte, 128 when set and
					// 0 otherwise, so input 0xA0 gives 128, 0, 128, 0, 0, 0, 0, 0.
					stride = B06.GetStride(info.ro, 24);
					byte[] rgb = new byte[stride + 100];
					int target = 0;
					int source = 0;
					while (target < stride)
					{
						rgb[target] = 0;
						if ((row[source] & 128) != 0)
						{
							rgb[target] = 128;
						}
						if ((row[source] & 64) != 0)
						{
							rgb[target + 1] = 128;
						}
						if ((row[source] & 32) != 0)
						{
							rgb[target + 2] = 128;
						}
						if ((row[source] & 16) != 0)
						{
							rgb[target + 3] = 128;
						}
						if ((row[source] & 8) != 0)
						{
							rgb[target + 4] = 128;
						}
						if ((row[source] & 4) != 0)
						{
							rgb[target + 5] = 128;
						}
						if ((row[source] & 2) != 0)
						{
							rgb[target + 6] = 128;
						}
						if ((row[source] & 1) != 0)
						{
							rgb[target + 7] = 128;
						}
						target += 8;
						source++;
					}
					int result = page.aom(rgb, rowIndex, stride);
					rgb = null;
					return result;
				}
			}
			// 12- and 16-bit samples keep one byte of each two-byte sample: the second byte for
			// 'II' files and the first otherwise, with colour written in reversed order. An 'II'
			// pixel 34 12 78 56 BC 9A gives 9A, 56, 12. The 'II' path steps over rt samples per
			// pixel; the other path always steps over three.
			if (info.ru == 16 || info.ru == 12)
			{
				stride = B06.GetStride(info.ro, 24);
				byte[] narrowed = new byte[stride + 100];
				if (info.rt == 1)
				{
					int source = 0;
					for (int n = 0; n < info.ro; n++)
					{
						narrowed[n] = row[(info.rh == 18761) ? source + 1 : source];
						source += 2;
					}
				}
				else if (info.rh == 18761)
				{
					int source = 0;
					for (int n = 0; n < info.ro * 3; n += 3)
					{
						narrowed[n + 2] = row[source + 1];
						narrowed[n + 1] = row[source + 3];
						narrowed[n] = row[source + 5];
						source += info.rt * 2;
					}
				}
				else
				{
					int source = 0;
					for (int n = 0; n < info.ro * 3; n += 3)
					{
						narrowed[n + 2] = row[source];
						narrowed[n + 1] = row[source + 2];
						narrowed[n] = row[source + 4];
						source += 6;
					}
				}
				return page.aom(narrowed, rowIndex, info.h);
			}
			// With two interleaved samples, only the first byte of each pair is kept, compacted in
			// place; row[n / 2] never overtakes row[n].
			if (info.rt == 2 && info.C == 1 && info.ru != 2)
			{
				for (int n = 0; n < info.ro * 2; n += 2)
				{
					row[n >> 1] = row[n];
				}
			}
			else
			{
				// For compression 34661, 2-bit single-sample rows combine two halves of ro / 8
				// bytes each. Every output nibble takes one bit from the first half into its bit 3
				// and the matching bit from the second half into bit 2, so values are 0, 4, 8 or
				// 12, and both bits set gives 12.
				if (info.ru == 2 && info.rt == 1 && info.rv == 34661)
				{
					stride = (info.ro * 4 + 7) / 8;
					byte[] expanded = new byte[stride + 100];
					int target = 0;
					for (int n = 0; n < info.ro / 8; n++)
					{
						expanded[target] = (byte)(row[n] & 128);
						expanded[target] |= (byte)(row[n + info.ro / 8] >> 1 & 64);
						expanded[target] |= (byte)(row[n] >> 3 & 8);
						expanded[target] |= (byte)(row[n + info.ro / 8] >> 4 & 4);
						expanded[target + 1] = (byte)(row[n] << 2 & 128);
						expanded[target + 1] |= (byte)(row[n + info.ro / 8] << 1 & 64);
						expanded[target + 1] |= (byte)(row[n] >> 1 & 8);
						expanded[target + 1] |= (byte)(row[n + info.ro / 8] >> 1 & 4);
						expanded[target + 2] = (byte)(row[n] << 4 & 128);
						expanded[target + 2] |= (byte)(row[n + info.ro / 8] << 3 & 64);
						expanded[target + 2] |= (byte)(row[n] << 1 & 8);
						expanded[target + 2] |= (byte)(row[n + info.ro / 8] & 4);
						expanded[target + 3] = (byte)(row[n] << 6 & 128);
						expanded[target + 3] |= (byte)(row[n + info.ro / 8] << 5 & 64);
						expanded[target + 3] |= (byte)(row[n] << 3 & 8);
						expanded[target + 3] |= (byte)(row[n + info.ro / 8] << 2 & 4);
						target += 4;
					}
					int result = page.aom(expanded, rowIndex, info.h);
					expanded = null;
					return result;
				}
				// Other 2-bit data with up to two samples expands each value v to the nibble v <<
				// 2: byte 0xE4 (3, 2, 1, 0) becomes 0xC8, 0x40.
				if (info.ru == 2 && info.rt <= 2)
				{
					byte[] expanded = new byte[stride + 100];
					int target = 0;
					for (int n = 0; n < info.ro / 4; n++)
					{
						expanded[target] = (byte)(row[n] & 192);
						expanded[target] |= (byte)(row[n] >> 2 & 12);
						expanded[target + 1] = (byte)(row[n] << 4 & 192);
						expanded[target + 1] |= (byte)(row[n] << 2 & 12);
						target += 2;
					}
					int result = page.aom(expanded, rowIndex, info.h);
					expanded = null;
					return result;
				}
			}
			// Rows converted in place above, and any row no branch handled, go out with h as the
			// stride.
			return page.aom(row, rowIndex, info.h);
		}

		/// <summary>
		/// Fills the palette from 3 * 2^ani sixteen-bit values, read at offset plus rk, or at D
		/// (tag 291) plus rk when D is set. The values are converted only for 'II' files. Returns 0
		/// once they are read.
		/// </summary>
		private static int ReadColorMap(int offset, Supports.D05 image, Supports.B01 stream, L01 info)
		{
			if (info.D != 0)
			{
				stream.amn((long)(info.D + info.rk));
			}
			else
			{
				stream.amn((long)(offset + info.rk));
			}
			int colors = 1 << (int)image.Header.ani;
			short[] values = new short[colors * 3];
			if (values == null)
			{
				return -1;
			}
			for (int i = 0; i < colors * 3; i++)
			{
				values[i] = stream.btc();
			}
			if (info.rh == 18761)
			{
				for (int j = 0; j < colors * 3; j++)
				{
					short value = values[j];
					values[j] = B06.asl(value, info.rh);
				}
			}
			// With D set, only the first colors values are used, as equal grey levels 255 * 10^(-v
			// / divisor) with divisor 2 * 10^e. e 2 gives a divisor of 200, and v 100 then gives
			// 80.
			if (info.D != 0)
			{
				int divisor = 2;
				for (int k = 0; k < info.e; k++)
				{
					divisor = (short)(divisor * 10);
				}
				for (int l = 0; l < colors; l++)
				{
					image.ColorTable[l].auz = 0;
					image.ColorTable[l].avc = (byte)(int)(255.0 * (1.0 / Math.Pow(10.0, (double)values[l] / (double)divisor)));
					image.ColorTable[l].avb = (byte)(int)(255.0 * (1.0 / Math.Pow(10.0, (double)values[l] / (double)divisor)));
					image.ColorTable[l].ava = (byte)(int)(255.0 * (1.0 / Math.Pow(10.0, (double)values[l] / (double)divisor)));
				}
			}
			else
			{
				// Otherwise the table holds all first values, then all second, then all third: the
				// first third goes to ava, the middle to avb and the last to avc. Values of 256 or
				// more are divided by 256, so 0xFFFF gives 255; smaller values are kept as they
				// are.
				for (int m = 0; m != colors; m++)
				{
					int component = (int)(values[m + (colors << 1)] & 65535);
					if (component >= 256)
					{
						component /= 256;
					}
					image.ColorTable[m].avc = (byte)component;
					component = (int)(values[m + colors] & 65535);
					if (component >= 256)
					{
						component /= 256;
					}
					image.ColorTable[m].avb = (byte)component;
					component = (int)(values[m] & 65535);
					if (component >= 256)
					{
						component /= 256;
					}
					image.ColorTable[m].ava = (byte)component;
					image.ColorTable[m].auz = 0;
				}
			}
			values = null;
			return 0;
		}

		/// <summary>
		/// Bytes per row for 1-, 4- or 24-bit widths, padded up to a multiple of 4; any other depth
		/// takes width as the byte count. Width 10 gives 4 at 1 bit, 8 at 4 bits, 32 at 24 bits and
		/// 12 otherwise.
		/// </summary>
		private static int GetStride(int width, int bitsPerPixel)
		{
			if (bitsPerPixel == 1)
			{
				width = (width + 7) / 8;
			}
			else if (bitsPerPixel == 4)
			{
				width = (width + 1) / 2;
			}
			else if (bitsPerPixel == 24)
			{
				width *= 3;
			}
			while ((width & 3) != 0)
			{
				width++;
			}
			return width;
		}

		/// <summary>
		/// Counts directories without parsing their tags, with every offset taken relative to rk,
		/// the value amn(0) returns. Returns -7 for an unknown byte-order mark and -3 when the
		/// first directory lists more than 550 entries.
		/// </summary>
		internal static int asn(Supports.B01 stream)
		{
			A08 header = new A08();
			L01 info = new L01();
			info.rk = stream.amn(0L);
			header.pk = stream.btc();
			header.pl = stream.btc();
			header.pm = stream.J();
			header.pm = B06.asl(header.pm, header.pk);
			if (header.pk != 19789 && header.pk != 18761)
			{
				return -7;
			}
			stream.amn((long)(header.pm + info.rk));
			short entryCount = stream.btc();
			entryCount = B06.asl(entryCount, header.pk);
			if (entryCount > 550)
			{
				return -3;
			}
			int capacity = (int)(-(int)entryCount);
			if (entryCount < 500)
			{
				capacity = 500;
			}
			info.rh = header.pk;
			B00[] entries = new B00[capacity];
			if (entries == null)
			{
				return -1;
			}
			for (int i = 0; i < capacity; i++)
			{
				entries[i] = new B00();
				if (entries[i] == null)
				{
					return -1;
				}
			}
			int previousOffset = 0;
			int pageCount = 0;
			int nextOffset;
			do
			{
				// Entries are read but not parsed; only the offset after them is used.
				B06.asl(stream, entries, (int)entryCount);
				nextOffset = stream.J();
				nextOffset = B06.asl(nextOffset, header.pk);
				// A directory naming the same next offset as the one before ends the walk with one
				// more counted, so chain A to B to B returns 2. A later entry count below 5 or
				// above 300 ends the chain like offset 0.
				if (previousOffset == nextOffset)
				{
					return pageCount + 1;
				}
				previousOffset = nextOffset;
				stream.amn((long)(nextOffset + info.rk));
				entryCount = stream.btc();
				entryCount = B06.asl(entryCount, header.pk);
				if (entryCount < 5 || entryCount > 300)
				{
					nextOffset = 0;
				}
				pageCount++;
			}
			while (nextOffset != 0 && info.H == 0);
			entries = null;
			return pageCount;
		}

		/// <summary>
		/// Builds one interleaved row from separate planes and always returns 0. 8-bit planes are
		/// interleaved red, green, blue per pixel. With fewer than four 1-bit planes, each bit
		/// becomes 255 or 0 in three bytes. Four 1-bit planes pack two pixels per byte, the first
		/// in bits 4 to 7 (red, green, blue, alpha) and the second in bits 0 to 3. Other depths
		/// leave output unchanged.
		/// </summary>
		private static int MergePlanes(L01 info, byte[] output, byte[] red, byte[] green, byte[] blue, byte[] alpha)
		{
			if (info.ru == 8)
			{
				int target = 0;
				for (int i = 0; i < info.ro; i++)
				{
					output[target++] = red[i];
					output[target++] = green[i];
					output[target++] = blue[i];
				}
			}
			else if (info.ru == 1 && info.rt != 4)
			{
				int source = 0;
				int mask = 128;
				for (int j = 0; j < info.ro * 3; j += 3)
				{
					if ((mask & (int)red[source]) != 0)
					{
						output[j] = byte.MaxValue;
					}
					else
					{
						output[j] = 0;
					}
					if ((mask & (int)green[source]) != 0)
					{
						output[j + 1] = byte.MaxValue;
					}
					else
					{
						output[j + 1] = 0;
					}
					if ((mask & (int)blue[source]) != 0)
					{
						output[j + 2] = byte.MaxValue;
					}
					else
					{
						output[j + 2] = 0;
					}
					mask >>= 1;
					if (mask == 0)
					{
						mask = 128;
						source++;
					}
				}
			}
			else if (info.ru == 1 && info.rt == 4)
			{
				// A first pixel with red and blue set gives 0x50, and a second pixel with all four
				// set adds 0x0F, giving 0x5F. The mask halves twice per output byte, so source
				// advances after every four output bytes.
				int source = 0;
				int mask = 128;
				for (int l = 0; l < (info.ro + 1 >> 1); l++)
				{
					if ((mask & (int)red[source]) != 0)
					{
						output[l] = 16;
					}
					else
					{
						output[l] = 0;
					}
					if ((mask & (int)green[source]) != 0)
					{
						output[l] |= 32;
					}
					if ((mask & (int)blue[source]) != 0)
					{
						output[l] |= 64;
					}
					if ((mask & (int)alpha[source]) != 0)
					{
						output[l] |= 128;
					}
					mask >>= 1;
					if ((mask & (int)red[source]) != 0)
					{
						output[l] |= 1;
					}
					if ((mask & (int)green[source]) != 0)
					{
						output[l] |= 2;
					}
					if ((mask & (int)blue[source]) != 0)
					{
						output[l] |= 4;
					}
					if ((mask & (int)alpha[source]) != 0)
					{
						output[l] |= 8;
					}
					mask >>= 1;
					if (mask == 0)
					{
						mask = 128;
						source++;
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Converts one three-byte sample in place. L is divided by 2.55 and mapped to p = (L + 16)
		/// / 25, while a and b are taken as unsigned 0..255. X, Y and Z come from cubes and go
		/// through a fixed 3x3 matrix. The results are clamped to 0..1, raised to the power 1/1.8
		/// and scaled to 255, with red written to offset + 2 and blue to offset. An L byte of 255
		/// gives p 4.64 and Y = 4.64^3 / 100, about 0.999.
		/// </summary>
		private static void LabToRgb(byte[] data, int offset)
		{
			double lightness = (double)(data[offset] & byte.MaxValue);
			lightness = (lightness / 2.55 + 16.0) / 25.0;
			double aValue = (double)data[offset + 1];
			double bValue = (double)data[offset + 2];
			double x = 0.982 * Math.Pow(aValue / 500.0 + 0.215443469 * lightness, 3.0);
			double y = Math.Pow(lightness, 3.0) / 100.0;
			double z = 1.183 * Math.Pow(0.215443469 * lightness - bValue / 200.0, 3.0);
			double red = 1.91 * x + -0.532 * y + -0.288 * z;
			double green = -0.985 * x + 2.0 * y + -0.028 * z;
			double blue = 0.058 * x + -0.118 * y + 0.898 * z;
			if (red < 0.0)
			{
				red = 0.0;
			}
			else if (red > 1.0)
			{
				red = 1.0;
			}
			if (green < 0.0)
			{
				green = 0.0;
			}
			else if (green > 1.0)
			{
				green = 1.0;
			}
			if (blue < 0.0)
			{
				blue = 0.0;
			}
			else if (blue > 1.0)
			{
				blue = 1.0;
			}
			red = Math.Pow(red, 0.5555555555555556);
			green = Math.Pow(green, 0.5555555555555556);
			blue = Math.Pow(blue, 0.5555555555555556);
			data[offset + 2] = (byte)(int)(red * 255.0);
			data[offset + 1] = (byte)(int)(green * 255.0);
			data[offset] = (byte)(int)(blue * 255.0);
		}

		/// <summary>
		/// Parses only the first directory and returns its orientation angle. Returns -7 for a bad
		/// byte-order mark and -3 for an entry count below 0 or above 550.
		/// </summary>
		private static int ReadOrientation(Supports.B01 stream)
		{
			int angle = 0;
			A08 header = new A08();
			L01 info = new L01();
			info.rj = null;
			info.rk = 0;
			stream.amn((long)info.rk);
			header.pk = stream.btc();
			header.pl = stream.btc();
			header.pm = stream.J();
			header.pm = B06.asl(header.pm, header.pk);
			if (header.pk != 19789 && header.pk != 18761)
			{
				return -7;
			}
			stream.amn((long)(header.pm + info.rk));
			short entryCount = stream.btc();
			entryCount = B06.asl(entryCount, header.pk);
			if (entryCount < 0 || entryCount > 550)
			{
				return -3;
			}
			info.rh = header.pk;
			B00[] entries = new B00[(int)entryCount];
			for (int i = 0; i < (int)entryCount; i++)
			{
				entries[i] = new B00();
				if (entries[i] == null)
				{
					return -1;
				}
			}
			B06.asl(stream, entries, (int)entryCount);
			// This J() call stands where the next-directory offset is read elsewhere; its result
			// is discarded.
			stream.J();
			B06.asl(entries, header.pk, entryCount);
			B06.ParseTags(entries, info, header.pk, (int)entryCount, stream);
			int orientation = info.i;
			if (orientation == 1 || orientation == 0)
			{
				angle = 0;
			}
			else if (orientation == 6)
			{
				angle = 90;
			}
			else if (orientation == 3)
			{
				angle = 180;
			}
			else if (orientation == 8)
			{
				angle = 270;
			}
			else
			{
				angle = orientation;
			}
			return angle;
		}

		/// <summary>
		/// Looks up tag in directory directoryIndex and copies its data out. Text, or more than
		/// four values, goes into data: at most maxLength bytes, read from the raw offset without
		/// rk. A single rational gives its 8 bytes; anything else gives its first value in
		/// value[0]. Returns 0 when found with count 1, 1 for other counts, and -31 when absent. It
		/// returns -11 when the chain is too short and -7 or -3 for a bad mark or count.
		/// </summary>
		private static int FindTag(Supports.B01 stream, int tag, int[] value, byte[] data, int maxLength, int directoryIndex)
		{
			A08 header = new A08();
			L01 info = new L01();
			info.rk = stream.amo(0L);
			header.pk = stream.btc();
			header.pl = stream.btc();
			header.pm = stream.J();
			header.pm = B06.asl(header.pm, header.pk);
			if (header.pk != 19789 && header.pk != 18761)
			{
				return -7;
			}
			stream.amn((long)(header.pm + info.rk));
			short entryCount = stream.btc();
			entryCount = B06.asl(entryCount, header.pk);
			info.rh = header.pk;
			if (entryCount < 0)
			{
				return -3;
			}
			// The array is sized from the first directory plus 20, so a later directory with more
			// entries returns -3.
			B00[] entries = new B00[(int)entryCount + 20];
			for (int i = 0; i < (int)(entryCount + 20); i++)
			{
				entries[i] = new B00();
				if (entries[i] == null)
				{
					return -1;
				}
			}
			int nextOffset = 1;
			int skipped = 0;
			// Skipping a directory passes 12 bytes per entry to amo before reading the next
			// offset, which is then given to amn without rk.
			while (skipped < directoryIndex && nextOffset != 0)
			{
				stream.amo((long)(12 * (int)entryCount));
				nextOffset = stream.J();
				nextOffset = B06.asl(nextOffset, header.pk);
				if (nextOffset != 0)
				{
					stream.amn((long)nextOffset);
					entryCount = stream.btc();
					entryCount = B06.asl(entryCount, header.pk);
					skipped++;
				}
			}
			if (nextOffset == 0 && skipped < directoryIndex)
			{
				return -11;
			}
			if (entryCount < 0 || (int)entryCount > entries.Length)
			{
				return -3;
			}
			B06.asl(stream, entries, (int)entryCount);
			B06.asl(entries, header.pk, entryCount);
			for (int j = 0; j < (int)entryCount; j++)
			{
				int entryValue = B06.ReadTagValue(entries[j], header.pk, stream, info);
				// Tags are compared as signed shorts, as they were read, so tags above 32767 match
				// in negative form: 34750 matches -30786.
				if (entries[j].ais == (short)tag)
				{
					if (entries[j].ait == 2 || entries[j].aiu > 4)
					{
						stream.amn((long)entries[j].aiv);
						int length;
						if (entries[j].aiu > maxLength)
						{
							length = maxLength;
						}
						else
						{
							length = entries[j].aiu;
						}
						stream.amq(data, 0, length);
					}
					else if (entries[j].ait == 5 && entries[j].aiu == 1)
					{
						stream.amn((long)entries[j].aiv);
						byte rationalLength = 8;
						stream.amq(data, 0, (int)rationalLength);
					}
					else
					{
						value[0] = entryValue;
					}
					int count = entries[j].aiu;
					entries = null;
					if (count != 1)
					{
						return 1;
					}
					return 0;
				}
			}
			entries = null;
			return -31;
		}

		/// <summary>
		/// Reads count entries in sequence through ReadEntry into existing slots, without any
		/// byte-order conversion, and returns 0. count must not exceed entries.Length.
		/// </summary>
		internal static int asl(Supports.B01 stream, B00[] entries, int count)
		{
			for (int i = 0; i < count; i++)
			{
				B06.ReadEntry(stream, entries[i]);
			}
			return 0;
		}

		/// <summary>
		/// The fields are filled in the order they follow each other in a directory entry: tag,
		/// type, count, value.
		/// </summary>
		private static void ReadEntry(Supports.B01 stream, B00 entry)
		{
			entry.ais = stream.btc();
			entry.ait = stream.btc();
			entry.aiu = stream.J();
			entry.aiv = stream.J();
		}

		/// <summary>
		/// Opposite test to asl: converts only for the 18761 ('II') mark and returns every other
		/// value unchanged.
		/// </summary>
		private static int SwapShortLittleEndian(short value, short byteOrder)
		{
			if (byteOrder != 18761)
			{
				return value;
			}
			return (short)(value >> 8 & 255 | value << 8);
		}

		/// <summary>
		/// Builds a standalone image for directory directoryIndex. It holds a header whose
		/// directory sits at offset 8, the copied entries, a zero next offset, then the out-of-line
		/// values and strip or tile data with offsets rewritten. A first pass sizes the array and a
		/// second writes it. status[0] receives 0, or an error code with null returned.
		/// </summary>
		private static byte[] ExtractDirectory(Supports.B01 stream, int directoryIndex, int[] status)
		{
			int[] byteCounts = null;
			int[] offsets = null;
			int size = 0;
			A08 header = new A08();
			header.pk = stream.btc();
			header.pl = stream.btc();
			header.pm = stream.J();
			// size counts 8 header bytes and 2 for the entry count; 12 bytes per entry and 4 for
			// the trailing offset are added later.
			size += 8;
			int firstOffset = B06.asl(header.pm, header.pk);
			if (header.pk != 19789 && header.pk != 18761)
			{
				status[0] = -7;
				return null;
			}
			stream.amn((long)firstOffset);
			short entryCount = stream.btc();
			entryCount = B06.asl(entryCount, header.pk);
			size += 2;
			if (entryCount < 0)
			{
				status[0] = -3;
				return null;
			}
			B00[] entries = new B00[(int)entryCount + 20];
			for (int i = 0; i < (int)(entryCount + 20); i++)
			{
				entries[i] = new B00();
				if (entries[i] == null)
				{
					status[0] = -1;
					return null;
				}
			}
			int nextOffset = 1;
			int skipped = 0;
			while (skipped < directoryIndex && nextOffset != 0)
			{
				stream.amo((long)(12 * (int)entryCount));
				nextOffset = stream.J();
				nextOffset = B06.asl(nextOffset, header.pk);
				if (nextOffset != 0)
				{
					stream.amn((long)nextOffset);
					entryCount = stream.btc();
					entryCount = B06.asl(entryCount, header.pk);
					skipped++;
				}
			}
			if (nextOffset == 0 && skipped < directoryIndex)
			{
				status[0] = -11;
				return null;
			}
			if (entryCount < 0 || (int)entryCount > entries.Length)
			{
				status[0] = -3;
				return null;
			}
			// Out-of-line data is counted with the same thresholds the entry-swapping asl and
			// ReadTagValue use: BYTE and ASCII above 4, SHORT above 2, LONG above 1, RATIONAL
			// always.
			size += (int)entryCount * 12;
			B06.asl(stream, entries, (int)entryCount);
			for (int j = 0; j < (int)entryCount; j++)
			{
				short tag = entries[j].ais;
				short type = entries[j].ait;
				int count = entries[j].aiu;
				int value = entries[j].aiv;
				tag = B06.asl(tag, header.pk);
				type = B06.asl(type, header.pk);
				count = B06.asl(count, header.pk);
				value = B06.asl(value, header.pk);
				switch (type)
				{
				case 1:
					if (count > 4)
					{
						size += count;
					}
					break;
				case 2:
					if (count > 4)
					{
						size += count;
					}
					break;
				case 3:
					if (count > 2)
					{
						size += count * 2;
					}
					break;
				case 4:
					if (count > 1)
					{
						size += count * 4;
					}
					break;
				case 5:
					size += count * 8;
					break;
				}
				// Byte counts (279 or 325) are kept for the second pass, and their sum is added to
				// size. A single count is the inline value itself.
				if (tag == 279 || tag == 325)
				{
					byteCounts = new int[count];
					if (count == 1)
					{
						byteCounts[0] = value;
						size += value;
					}
					else
					{
						stream.amn((long)value);
						for (int k = 0; k < count; k++)
						{
							if (type == 3)
							{
								byteCounts[k] = (int)(stream.btc() & 65535);
							}
							else
							{
								byteCounts[k] = stream.J();
							}
							byteCounts[k] = B06.asl(byteCounts[k], header.pk);
							size += byteCounts[k];
						}
					}
				}
				else if (tag == 273 || tag == 324)
				{
					// Several offsets are read from their table; a single offset is the inline
					// value.
					stream.amn((long)value);
					offsets = new int[count];
					if (count == 1)
					{
						offsets[0] = value;
					}
					else
					{
						for (int l = 0; l < count; l++)
						{
							if (type == 3)
							{
								offsets[l] = (int)(stream.btc() & 65535);
							}
							else
							{
								offsets[l] = stream.J();
							}
							offsets[l] = B06.asl(offsets[l], header.pk);
						}
					}
				}
			}
			// The final 4 bytes hold the next-directory offset, written as 0 at the end, so the
			// copy has exactly one directory.
			byte[] output = new byte[size += 4];
			int position = 0;
			int compression = 0;
			// Header and entry fields are written back as raw file-order values, so the copy keeps
			// the source byte order. New offsets go through asl first: offset 8 in an 'II' file
			// becomes 0x08000000 and is stored as 08 00 00 00.
			B06.WriteShort(output, header.pk, position);
			position += 2;
			B06.WriteShort(output, header.pl, position);
			position += 2;
			B06.WriteInt(output, B06.asl(8, header.pk), position);
			position += 4;
			B06.WriteShort(output, B06.asl(entryCount, header.pk), position);
			position += 2;
			// The data area starts after the 2-byte count, 12 bytes per entry and the 4-byte next
			// offset, so 10 entries put it at 10 + 120 + 4 = 134.
			int dataPosition = position + (int)entryCount * 12 + 4;
			for (int m = 0; m < (int)entryCount; m++)
			{
				short tag = entries[m].ais;
				short type = entries[m].ait;
				int count = entries[m].aiu;
				int value = entries[m].aiv;
				B06.WriteShort(output, entries[m].ais, position);
				position += 2;
				B06.WriteShort(output, entries[m].ait, position);
				position += 2;
				B06.WriteInt(output, entries[m].aiu, position);
				position += 4;
				tag = B06.asl(tag, header.pk);
				type = B06.asl(type, header.pk);
				count = B06.asl(count, header.pk);
				value = B06.asl(value, header.pk);
				switch (type)
				{
				case 2:
					if (count <= 4)
					{
						B06.WriteInt(output, entries[m].aiv, position);
						position += 4;
					}
					else
					{
						stream.amn((long)value);
						byte[] text = new byte[count];
						stream.amq(text, 0, count);
						Array.Copy(text, 0, output, dataPosition, count);
						B06.WriteInt(output, B06.asl(dataPosition, header.pk), position);
						dataPosition += count;
						position += 4;
					}
					break;
				case 1:
					if (count <= 4)
					{
						B06.WriteInt(output, entries[m].aiv, position);
						position += 4;
					}
					else
					{
						stream.amn((long)value);
						byte[] bytes = new byte[count];
						stream.amq(bytes, 0, count);
						Array.Copy(bytes, 0, output, dataPosition, count);
						B06.WriteInt(output, B06.asl(dataPosition, header.pk), position);
						dataPosition += count;
						position += 4;
					}
					break;
				case 3:
					if (count <= 2)
					{
						B06.WriteInt(output, entries[m].aiv, position);
						position += 4;
					}
					else
					{
						stream.amn((long)value);
						byte[] shorts = new byte[count * 2];
						stream.amq(shorts, 0, count * 2);
						Array.Copy(shorts, 0, output, dataPosition, count * 2);
						int swappedPosition = B06.asl(dataPosition, header.pk);
						B06.WriteInt(output, swappedPosition, position);
						dataPosition += count * 2;
						position += 4;
					}
					break;
				case 4:
					if (count <= 1)
					{
						B06.WriteInt(output, entries[m].aiv, position);
						position += 4;
					}
					else
					{
						stream.amn((long)value);
						byte[] longs = new byte[count * 4];
						stream.amq(longs, 0, count * 4);
						Array.Copy(longs, 0, output, dataPosition, count * 4);
						B06.WriteInt(output, B06.asl(dataPosition, header.pk), position);
						dataPosition += count * 4;
						position += 4;
					}
					break;
				case 5:
				{
					stream.amn((long)value);
					byte[] rationals = new byte[count * 8];
					stream.amq(rationals, 0, count * 8);
					Array.Copy(rationals, 0, output, dataPosition, count * 8);
					B06.WriteInt(output, B06.asl(dataPosition, header.pk), position);
					dataPosition += count * 8;
					position += 4;
					break;
				}
				}
				// compression comes from tag 259, which precedes the offset tags in an ascending
				// directory, so the strip handling below sees it.
				if (tag == 259)
				{
					compression = value;
				}
				if (tag == 273 || tag == 324)
				{
					// Strip or tile data is copied for every compression except 6. A single offset
					// is repointed at the copied data, with position stepping back 4 bytes to
					// overwrite the slot the type switch just filled.
					if (compression != 6)
					{
						if (count == 1)
						{
							stream.amn((long)value);
							byte[] stripData = new byte[byteCounts[0]];
							stream.amq(stripData, 0, byteCounts[0]);
							Array.Copy(stripData, 0, output, dataPosition, byteCounts[0]);
							position -= 4;
							B06.WriteInt(output, B06.asl(dataPosition, header.pk), position);
							dataPosition += byteCounts[0];
							position += 4;
						}
						else
						{
							// With several offsets, the type switch has just copied the old table
							// into the data area. dataPosition steps back over it, rewrites it
							// with new offsets, then appends the strips. A LONG table at 500 with
							// strips of 100, 200 and 50 bytes gets 512, 612 and 812.
							int tableSize;
							if (type == 3)
							{
								tableSize = count * 2;
							}
							else
							{
								tableSize = count * 4;
							}
							dataPosition -= tableSize;
							int stripOffset = dataPosition + tableSize;
							for (int n = 0; n < count; n++)
							{
								if (type == 3)
								{
									B06.WriteShort(output, B06.asl((short)(stripOffset & 65535), header.pk), dataPosition);
									dataPosition += 2;
								}
								else
								{
									B06.WriteInt(output, B06.asl(stripOffset, header.pk), dataPosition);
									dataPosition += 4;
								}
								stripOffset += byteCounts[n];
							}
							for (int s = 0; s < count; s++)
							{
								stream.amn((long)offsets[s]);
								byte[] stripData = new byte[byteCounts[s]];
								stream.amq(stripData, 0, byteCounts[s]);
								Array.Copy(stripData, 0, output, dataPosition, byteCounts[s]);
								dataPosition += byteCounts[s];
							}
						}
					}
				}
				else if (tag == 513 && compression == 6 && count == 1)
				{
					// For compression 6, the data at tag 513 is copied instead, using the first
					// byte count as its length, and the tag's slot is pointed at the copy.
					stream.amn((long)value);
					byte[] jpegData = new byte[byteCounts[0]];
					stream.amq(jpegData, 0, byteCounts[0]);
					Array.Copy(jpegData, 0, output, dataPosition, byteCounts[0]);
					position -= 4;
					B06.WriteInt(output, B06.asl(dataPosition, header.pk), position);
					dataPosition += byteCounts[0];
					position += 4;
				}
			}
			B06.WriteInt(output, 0, position);
			status[0] = 0;
			return output;
		}

		/// <summary>
		/// Writes data, an image laid out as ExtractDirectory builds it, into stream. Without a
		/// valid byte-order mark at the stream's start, all of data goes to amr after amn(0). With
		/// one, A09.px returns a shift, every pointer in data is moved by that shift minus 8, and
		/// data from byte 8 on goes to amr.
		/// </summary>
		private static int RelocateAndWrite(Supports.B01 stream, byte[] data)
		{
			A08 header = new A08();
			header.pk = 0;
			header.pk = stream.btc();
			header.pl = stream.btc();
			header.pm = stream.J();
			header.pm = F02.aap(header.pm);
			int shift;
			if (header.pk == 18761 || header.pk == 19789)
			{
				stream.amn((long)header.pm);
				shift = A09.px(stream, header.pm, header.pk);
				if (shift < 0)
				{
					return -3;
				}
			}
			else
			{
				stream.amn(0L);
				stream.amr(data, 0, data.Length);
				return 0;
			}
			int directoryOffset = B06.ReadInt(data, 4);
			directoryOffset = B06.asl(directoryOffset, header.pk);
			int position = directoryOffset;
			short entryCount = B06.ReadShort(data, position);
			entryCount = B06.asl(entryCount, header.pk);
			position += 2;
			// Offsets in data count from its own start, but its first 8 bytes are not passed to
			// amr, so offset o becomes o + shift - 8: with shift 5000, offset 134 becomes 5126.
			shift -= 8;
			for (int i = 0; i < (int)entryCount; i++)
			{
				short tag = B06.ReadShort(data, position);
				position += 2;
				short type = B06.ReadShort(data, position);
				position += 2;
				int count = B06.ReadInt(data, position);
				position += 4;
				int value = B06.ReadInt(data, position);
				position += 4;
				tag = B06.asl(tag, header.pk);
				type = B06.asl(type, header.pk);
				count = B06.asl(count, header.pk);
				value = B06.asl(value, header.pk);
				// The same count thresholds as ExtractDirectory decide which value fields are
				// pointers to shift.
				if (type == 1)
				{
					if (count > 4)
					{
						B06.WriteInt(data, B06.asl(value + shift, header.pk), position - 4);
					}
				}
				else if (type == 2)
				{
					if (count > 4)
					{
						B06.WriteInt(data, B06.asl(value + shift, header.pk), position - 4);
					}
				}
				else if (type == 3)
				{
					if (count > 2)
					{
						B06.WriteInt(data, B06.asl(value + shift, header.pk), position - 4);
					}
				}
				else if (type == 4)
				{
					if (count > 1)
					{
						B06.WriteInt(data, B06.asl(value + shift, header.pk), position - 4);
					}
				}
				else if (type == 5)
				{
					B06.WriteInt(data, B06.asl(value + shift, header.pk), position - 4);
				}
				// Tag 513 is always shifted, and a single strip offset (273) too. With several
				// offsets, the table inside data is patched entry by entry at the table's own
				// width.
				if (tag == 513)
				{
					B06.WriteInt(data, B06.asl(value + shift, header.pk), position - 4);
				}
				else if (tag == 273)
				{
					if (count == 1)
					{
						B06.WriteInt(data, B06.asl(value + shift, header.pk), position - 4);
					}
					else
					{
						for (int j = 0; j < count; j++)
						{
							if (type == 3)
							{
								short offset = B06.ReadShort(data, value);
								offset = B06.asl(offset, header.pk);
								offset = (short)((int)offset + shift);
								offset = B06.asl(offset, header.pk);
								B06.WriteShort(data, offset, value);
								value += 2;
							}
							else
							{
								int offset = B06.ReadInt(data, value);
								offset = B06.asl(offset, header.pk);
								offset += shift;
								offset = B06.asl(offset, header.pk);
								B06.WriteInt(data, offset, value);
								value += 4;
							}
						}
					}
				}
			}
			int result = stream.amr(data, 8, data.Length - 8);
			return result;
		}

		/// <summary>
		/// Writes the high byte first. Callers pass values already in file order, so 0x1234 lands
		/// as 12 34.
		/// </summary>
		private static void WriteShort(byte[] data, short value, int offset)
		{
			data[offset++] = (byte)(value >> 8 & (int)byte.MaxValue);
			data[offset] = (byte)(value & (int)byte.MaxValue);
		}

		/// <summary>
		/// Four-byte counterpart, high byte first: 0x00000086 lands as 00 00 00 86.
		/// </summary>
		private static void WriteInt(byte[] data, int value, int offset)
		{
			data[offset++] = (byte)(value >> 24 & (int)byte.MaxValue);
			data[offset++] = (byte)(value >> 16 & (int)byte.MaxValue);
			data[offset++] = (byte)(value >> 8 & (int)byte.MaxValue);
			data[offset] = (byte)(value & (int)byte.MaxValue);
		}

		/// <summary>
		/// Reads two bytes high byte first; the result is in file order, and callers convert it
		/// with asl.
		/// </summary>
		private static short ReadShort(byte[] data, int offset)
		{
			short value = (short)(data[offset++] & byte.MaxValue);
			value = (short)((int)value << 8);
			value |= (short)(data[offset++] & byte.MaxValue);
			return value;
		}

		/// <summary>
		/// Reads four bytes high byte first. FF 00 00 01 gives -16777215, because the top byte ends
		/// in the sign bit.
		/// </summary>
		private static int ReadInt(byte[] data, int offset)
		{
			int value = (short)(data[offset++] & byte.MaxValue);
			value <<= 8;
			value |= (int)(data[offset++] & byte.MaxValue);
			value <<= 8;
			value |= (int)(data[offset++] & byte.MaxValue);
			value <<= 8;
			return value | (int)(data[offset++] & byte.MaxValue);
		}
	}
}
