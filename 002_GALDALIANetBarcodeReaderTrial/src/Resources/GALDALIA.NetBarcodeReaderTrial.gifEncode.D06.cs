/*
 * Encodes a palette bitmap of at most 8 bits per pixel as a single-image GIF. aut writes the
 * header, the logical screen descriptor, the global color table, an optional graphic control
 * extension and the image descriptor. WriteImageData then LZW-compresses the pixel indices row by
 * row. It keeps a 4096-entry dictionary through FindEntry and AddEntry. WriteCode packs
 * variable-width codes into a buffer of at most 255 bytes that is flushed as sub-blocks;
 * ReverseBits and ReverseByte make that packing low-bit-first. Codes 0 or -1 signal success or an
 * unsupported depth, and -9 signals a failure in the image data.
 */
using System;

using GALDALIA.NetBarcodeReaderTrial;

using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    internal class D06
    {


        internal static int aut(Supports.D02 sourceBitmap, Supports.B01 writer)
        {
            // only up to 8 bits per pixel are supported.
            if (sourceBitmap.aoj().ani > 8) return -1;
            Supports.D01 temp1 = sourceBitmap.aoj();

            D04 file = new D04();
            file.amd = new byte[8];
            file.amd[0] = 71; 
            file.amd[1] = 73; 
            file.amd[2] = 70; 
            file.amd[3] = 56;
            // The fifth signature byte gives version 89a when bit 0x1000 of O is set, which is
            // also when the control extension below is written; otherwise it gives 87a.
            file.amd[4] = (temp1.O & 0x1000) != 0 ? (byte)57 : (byte)55;
            file.amd[5] = 97;

            file.ame = (short)temp1.L;
            file.amf = (short)temp1.m;

            // The global table flag 0x80 plus size bits ani - 1 declares 1 << ani colors; one-bit
            // images declare 7, a 256-entry table.
            if (temp1.ani == 1)
                file.amg = 0x87;
            else
                file.amg = (byte)(0x80 | (temp1.ani - 1));

            file.amh = 0;
            file.ami = 0;

            writer.amr(file.amd, 0, 6);
            writer.amn(file.ame, false);
            writer.amn(file.amf, false);
            writer.amn(file.amg);
            writer.amn(file.amh);
            writer.amn(file.ami);

            Supports.D04[] palette = sourceBitmap.aol();
            byte[] buf = new byte[768];
            int i;
            int p = 0;
            int n;

            // One-bit images write 256 entries: black, then white, then zeros from the new buffer.
            // Other depths copy 1 << ani palette entries as ava, avb, avc.
            if (temp1.ani == 1)
            {
                n = 256;
                buf[0] = 0;
                buf[1] = 0;
                buf[2] = 0;
                buf[3] = 255;
                buf[4] = 255;
                buf[5] = 255;
            }
            else
            {
                n = 1 << temp1.ani;
                int q = 0;
                for (i = 0; i != n; i++)
                {
                    buf[q++] = palette[i].ava;
                    buf[q++] = palette[i].avb;
                    buf[q++] = palette[i].avc;
                }
            }
            writer.amr(buf, 0, n * 3);

            // 判断有没有控制扩展块。
            if ((temp1.O & 0x1000) != 0)
            {
                writer.amn((byte)0x21);//Extension Introducer, fixed value 0x21
                writer.amn((byte)0xf9);//Graphic Control Label, fixed value 0xf9
                D05 encodeStream = new D05();

                encodeStream.auq = 0;
                encodeStream.aus = 0;
                encodeStream.aup = 0x04;//Block size, fixed value 0x04
                // Packed value 0x01 sets only the transparent color flag; the index comes from the
                // low byte of O.
                encodeStream.auq = 0x01;// Packed fields, consist of Reserved 3 bits, Disposal Method 3 bits, User Input Flag 1 bit, Transparent Color Flag 1 bit
                encodeStream.aur = 0;// Delay time

                encodeStream.aus = (byte)(temp1.O & 0xff);// --Transparent Color Index

                writer.amn(encodeStream.aup);
                writer.amn(encodeStream.auq);
                writer.amn(encodeStream.aur);
                writer.amn(encodeStream.aus);
                writer.amn((byte)0x00);//Block Terminator, Fixed value 0x00
            }

            writer.amn((byte)0x2c);
            D02 gifImageDescriptor = new D02();
            gifImageDescriptor.Left = 0;
            gifImageDescriptor.Top = 0;
            gifImageDescriptor.Width = (short)temp1.L;
            gifImageDescriptor.Height = (short)temp1.m;
            // The low three bits plus one equal the high byte, so WriteImageData's ClearCode of 1
            // << ((Flags & 7) + 1) matches it. For example, ani 4 gives 0x0403 and ClearCode 16,
            // and one-bit images get 0x0807 and ClearCode 256.
            if (temp1.ani == 1)
                gifImageDescriptor.Flags = 0x0807;
            else
                gifImageDescriptor.Flags = (short)((temp1.ani - 1) | (temp1.ani << 8));

            // we need to save this value for later
            short PACKED_FIELDS = gifImageDescriptor.Flags;

            writer.amn(gifImageDescriptor.Left, false);
            writer.amn(gifImageDescriptor.Top, false);
            writer.amn(gifImageDescriptor.Width, false);
            writer.amn(gifImageDescriptor.Height, false);
            writer.amn(gifImageDescriptor.Flags, false);

            int iRetNum = WriteImageData(sourceBitmap, writer, (int)temp1.L, (int)temp1.m, PACKED_FIELDS);
            if (iRetNum < 0)
                return -9;
            return 0;
        }

        private static int WriteImageData(Supports.D02 sourceBitmap, Supports.B01 writer, int ImageW, int ImageH, int PACKED_FIELDS)
        {
            short st = 0;
            // In the LZW dictionary, aco is a code's first longer string, acp is the next string
            // sharing the same prefix and acq is the appended pixel; -1 ends a chain.
            D03[] table = new D03[4096];
            if (table == null)
                return -1;
            Supports.D01 temp5 = sourceBitmap.aoj();
            int i;
            for (i = 0; i < 4096; i++)
            {
                table[i] = new D03();
                table[i].aco = -1;
                table[i].acp = -1;
                table[i].acq = 255;
            }
            byte[] reverseBits = new byte[256];
            for (i = 0; i != 256; i++)
            {
                reverseBits[i] = ReverseByte(i);
            }

            // With s = (Flags & 7) + 1, ClearCode is 1 << s and EOF follows it. New codes start at
            // ClearCode + 2, and written codes begin s + 1 bits wide; 8-bit data gives ClearCode
            // 256 and width 9.
            int ClearCode = 1 << ((PACKED_FIELDS & 7) + 1);
            int EOFCode = ClearCode + 1;
            int numBits = (PACKED_FIELDS & 7) + 1;
            int QuitFlag = ImageW;
            int Widthb = Supports.D00.amu((int)temp5.L, (int)temp5.ani);
            int Width = (int)temp5.L;
            int Height = ImageH;
            int avail = ClearCode + 2;
            D00 gifBitFile = new D00();
            gifBitFile.kd = 0x00;
            gifBitFile.kc = (short)(numBits + 1);
            int bump = (1 << gifBitFile.kc);

            byte[] indexBuf = new byte[Widthb * 4 + (uint)temp5.L];
            if (indexBuf == null)
                return -1;
            byte[] Ibuffer = new byte[Widthb * 4];
            if (Ibuffer == null)
                return -1;
            byte[] tempBuf = new byte[300];
            if (tempBuf == null)
                return -1;
            for (i = 0; i < 300; i++)
                tempBuf[i] = 0x00;


            int Y = 0, X = 0;
            int readPos = sourceBitmap.aon(Ibuffer, Y, Widthb);
            if (readPos < 0) return readPos;
            // Rows are unpacked to one index per byte. With 4-bit pixels, even x takes the high
            // nibble and odd x the low one, so pixel 5 is the low nibble of byte 2. With 1-bit
            // pixels a mask walks down from 0x80 and moves to the next byte after 8 pixels.
            if (temp5.ani == 4)
            {
                int pT = 0;
                for (QuitFlag = 0; QuitFlag != Width; QuitFlag++)
                {
                    if ((QuitFlag & 1) != 0)
                        indexBuf[QuitFlag] = (byte)(Ibuffer[QuitFlag + pT >> 1] & 0xf);
                    else
                        indexBuf[QuitFlag] = (byte)(Ibuffer[QuitFlag + pT >> 1] >> 4);
                }
            }
            else if (temp5.ani == 1)
            {
                int tit = 0x80;
                int pT = 0;
                for (QuitFlag = 0; QuitFlag != Width; QuitFlag++)
                {
                    if ((Ibuffer[pT] & tit) != 0)
                        indexBuf[QuitFlag] = 0x01;
                    else
                        indexBuf[QuitFlag] = 0x00;
                    tit >>= 1;
                    if (tit == 0)
                    {
                        tit = 0x80;
                        pT++;
                    }
                }
            }
            else
                Array.Copy(Ibuffer, 0, indexBuf, 0, Width);

            readPos = WriteCode(tempBuf, ClearCode, gifBitFile, writer, reverseBits);
            if (readPos < 0)
                return -9;
            short CurCode = (short)(indexBuf[X++] & 0xff);
            short prefix_;
            int spr;
            int add;

            // prefix_ holds the next pixel. If CurCode followed by it is already in the table, the
            // string grows. Otherwise CurCode is written, the new string is added and the pixel
            // starts the next string.
            while (Y < Height)
            {
                prefix_ = (short)((int)indexBuf[X++] & 0xff);
                // Reaching Width loads the next row before the lookup. After the last row, Y is
                // pushed past Height, so the loop ends once this pixel is handled.
                if (X == Width)
                {
                    if (++Y < Height)
                    {
                        readPos = sourceBitmap.aon(Ibuffer, Y, Widthb);
                        if (readPos < 0) return readPos;
                    }
                    else
                        Y++;
                    if (temp5.ani == 4)
                    {
                        spr = 0;
                        for (QuitFlag = 0; QuitFlag != Width; QuitFlag++)
                        {
                            if ((QuitFlag & 1) != 0)
                                indexBuf[QuitFlag] = (byte)(Ibuffer[QuitFlag + spr >> 1] & 0xf);
                            else
                                indexBuf[QuitFlag] = (byte)(Ibuffer[QuitFlag + spr >> 1] >> 4);
                        }
                    }
                    else if (temp5.ani == 1)
                    {
                        int ti = 0x80;
                        add = 0;
                        for (QuitFlag = 0; QuitFlag != Width; QuitFlag++)
                        {
                            if ((Ibuffer[add] & ti) != 0)
                                indexBuf[QuitFlag] = 0x01;
                            else
                                indexBuf[QuitFlag] = 0x00;
                            ti >>= 1;
                            if (ti == 0)
                            {
                                ti = 0x80;
                                add++;
                            }
                        }
                    }
                    else
                        Array.Copy(Ibuffer, 0, indexBuf, 0, Width); /*  复制一行数据 */

                    X = 0;
                }
                st = FindEntry(CurCode, prefix_, table);
                if (st < 0)
                {
                    readPos = WriteCode(tempBuf, CurCode, gifBitFile, writer, reverseBits);
                    if (readPos < 0) return -9;

                    avail = AddEntry(st, CurCode, prefix_, (short)avail, table);
                    // The width grows once code bump has been assigned. For 8-bit data it goes
                    // from 9 to 10 at avail 513, to 11 at 1025 and to 12 at 2049. At width 12,
                    // bump is capped at 4080, so at avail 4081 a clear code is written and the
                    // width, next code and table are reset, which keeps codes under 4096.
                    if (avail == bump + 1)
                    {
                        if (gifBitFile.kc != 12)
                            gifBitFile.kc++;
                        else
                        {
                            readPos = WriteCode(tempBuf, ClearCode, gifBitFile, writer, reverseBits);
                            if (readPos < 0) return -9;
                            gifBitFile.kc = (short)(numBits + 1);

                            avail = ClearCode + 2;
                            spr = 0;
                            for (; spr < 4096; spr++)
                            {
                                table[spr].aco = -1;
                                table[spr].acp = -1;
                                table[spr].acq = 255;
                            }
                        }
                        bump = (1 << gifBitFile.kc);
                        if (bump == 4096)
                            bump = 4080;
                    }
                    CurCode = prefix_;
                }
                else
                    CurCode = st;
            }

            {
                // The pending string and the EOF code are written. The partial buffer is then
                // bit-reversed and sent as a last sub-block with its count, followed by a zero
                // terminator and the 0x3B trailer.
                readPos = WriteCode(tempBuf, CurCode, gifBitFile, writer, reverseBits);
                if (readPos < 0) return -9;
            }
            readPos = WriteCode(tempBuf, EOFCode, gifBitFile, writer, reverseBits);
            if (readPos < 0) return -9;

            spr = gifBitFile.kd >> 3;
            if ((gifBitFile.kd & 7) != 0)
                spr++;
            for (readPos = 0; readPos != spr; readPos++)
                tempBuf[readPos] = reverseBits[tempBuf[readPos] & 0xff];

            byte num = (byte)spr;
            writer.amn(num);
            writer.amr(tempBuf, 0, spr);
            writer.amn((byte)0x00);

            writer.amn((byte)0x3B);
            return 0;
        }

        /// <summary>
        /// kd counts the bits buffered in chPtr and kc is the code width. Each code is reversed and
        /// packed from the top bit of each byte down; reversing every byte on output then gives
        /// GIF's low-bit-first order. For example, with kd 0 and kc 9, byte 0 takes the first eight
        /// reversed bits and the top bit of byte 1 takes the last, leaving kd at 9.
        /// </summary>
        private static int WriteCode(byte[] chPtr, int code, D00 gifFile, Supports.B01 writer, byte[] reverBits)
        {
            int i;
            // Once 253 whole bytes are buffered, they are sent as one sub-block with its count
            // byte. Since a call adds at most 12 bits, no more than 255 bytes are ever buffered.
            // The top kd & 7 bits of the partial byte then move to the front.
            if ((gifFile.kd >> 3) >= 253)            /* Dump out full packets */
            {
                i = gifFile.kd >> 3;
                for (int j = 0; j != i; j++)
                    chPtr[j] = reverBits[chPtr[j] & 0xff];
                byte b1 = (byte)i;
                writer.amn(b1);
                writer.amr(chPtr, 0, i);
                for (int j = 0; j < i; j++)
                    chPtr[j] = 0x00;

                chPtr[0] = (byte)(chPtr[i] & (0xff00 >> (gifFile.kd & 7)));
                gifFile.kd &= 7;
            }

            int temp1 = gifFile.kd >> 3;
            code = ReverseBits((short)code, (int)gifFile.kc, reverBits);

            int remain_temp1 = gifFile.kd & 7;
            // The first byte is ORed so earlier bits survive; the second byte, and a third for a
            // code spanning three bytes, are assigned outright, which clears stale bits.
            chPtr[temp1] |= (byte)((code << (16 - gifFile.kc)) >> (remain_temp1 + 8));
            temp1++;

            remain_temp1 = 8 - (gifFile.kd & 7);
            chPtr[temp1] = (byte)((code << 16 - gifFile.kc + remain_temp1) >> 8);

            if ((remain_temp1 += 8) < gifFile.kc)
            {
                temp1++;
                chPtr[temp1] = (byte)((code << (16 - gifFile.kc + remain_temp1)) >> 8);
            }

            gifFile.kd = (short)(gifFile.kd + gifFile.kc);
            return 0;
        }

        /// <summary>
        /// 对一个存储区域内的多个bit进行翻转
        /// </summary>
        private static short ReverseBits(short v, int n, byte[] p)
        {
            // Mirrors the low n bits for n from 4 to 12, using table p when n is 8; n 4 turns
            // 0b0001 into 0b1000. Any other n returns v unchanged.
            short vt=v;
            if (n == 4)
            {
                vt = (short)(((vt << 3) & 0x8) | ((vt << 1) & 0x4) | ((vt >> 3) & 0x1) | ((vt >> 1) & 0x2));
            }
            else
            if (n == 5)
            {
                vt = (short)(((vt << 4) & 0x10) | ((vt << 2) & 0x8) | ((vt >> 4) & 0x1) | ((vt >> 2) & 0x2) |
                    (vt & 0x4));
            }
            else
            if (n == 6)
            {
                vt = (short)(((vt << 5) & 0x20) | ((vt << 3) & 0x10) | ((vt << 1) & 0x8) | ((vt >> 5) & 0x1) |
                    ((vt >> 3) & 0x2) | ((vt >> 1) & 0x4));
            }
            else
            if (n == 7)
            {
                vt = (short)(((vt << 6) & 0x40) | ((vt << 4) & 0x20) | ((vt << 2) & 0x10) | ((vt >> 6) & 0x1) |
                    ((vt >> 4) & 0x2) | ((vt >> 2) & 0x4) | (vt & 0x8));
            }
            else
            if (n == 8)
            {
                vt = (short)(p[vt & 0xff]);
            }
            else
            if (n == 9)
            {
                vt = (short)(((vt << 8) & 0x100) | ((vt << 6) & 0x80) | ((vt << 4) & 0x40) | ((vt << 2) & 0x20) |
                    ((vt >> 8) & 0x1) | ((vt >> 6) & 0x2) | ((vt >> 4) & 0x4) | ((vt >> 2) & 0x8) | (vt & 0x10));
            }
            else
            if (n == 10)
            {
                vt = (short)(((vt << 9) & 0x200) | ((vt << 7) & 0x100) | ((vt << 5) & 0x80) | ((vt << 3) & 0x40) |
                    ((vt << 1) & 0x20) | ((vt >> 9) & 0x1) | ((vt >> 7) & 0x2) | ((vt >> 5) & 0x4) |
                    ((vt >> 3) & 0x8) | ((vt >> 1) & 0x10));
            }
            else
            if (n == 11)
            {
                vt = (short)(((vt << 10) & 0x400) | ((vt << 8) & 0x200) | ((vt << 6) & 0x100) | ((vt << 4) & 0x80) |
                    ((vt << 2) & 0x40) | ((vt >> 10) & 0x1) | ((vt >> 8) & 0x2) | ((vt >> 6) & 0x4) |
                    ((vt >> 4) & 0x8) | ((vt >> 2) & 0x10) | (vt & 0x20));
            }
            else
            if (n == 12)
            {
                vt = (short)(((vt << 11) & 0x800) | ((vt << 9) & 0x400) | ((vt << 7) & 0x200) | ((vt << 5) & 0x100) |
                    ((vt << 3) & 0x80) | ((vt << 1) & 0x40) | ((vt >> 11) & 0x1) | ((vt >> 9) & 0x2) |
                    ((vt >> 7) & 0x4) | ((vt >> 5) & 0x8) | ((vt >> 3) & 0x10) | ((vt >> 1) & 0x20));
            }

            return vt;
        }

        private static byte ReverseByte(int i)
        {
            // Mirrors all 8 bits, e.g. 0x01 becomes 0x80 and 0x0F becomes 0xF0.
            i = ((i << 7) & 0x80) | ((i << 5) & 0x40) | ((i << 3) & 0x20) | ((i << 1) & 0x10) | ((i >> 7) & 0x1) |
                    ((i >> 5) & 0x2) | ((i >> 3) & 0x4) | ((i >> 1) & 0x8);

            return (byte)i;
        }

        /// <summary>
        /// v is FindEntry's result. -1 makes the new code the first extension of shortPrefix, and a
        /// negated code links the new one after that code. A code of 4096 or more stores no pixel;
        /// avail plus one is returned.
        /// </summary>
        private static short AddEntry(short v, short shortPrefix, short ch, short avail, D03[] table)
        {
            if (v == -1)
                table[shortPrefix].aco = avail;    /* 写入新串 ,  添加词条 */
            else
                table[-v].acp = avail;               /*  写入后继码 */
            if (avail < 4096)
                table[avail].acq = (byte)ch;       /* 存入一个字符 */
            avail++;
            return avail;
        }

        /// <summary>
        /// Returns the code for string v followed by pixel ch, or -1 if v has no extensions, or the
        /// negated last code of the chain for AddEntry to link after. Chained codes are at least
        /// ClearCode + 2, so that negation is always below zero.
        /// </summary>
        private static short FindEntry(short v, short ch, D03[] table)
        {
            short avals = table[v].aco;
            if (avals < 0)    /* 查检一个词是否存在 */
                return -1;
            while (true)
            {
                if (table[avals].acq == (byte)ch)
                {    /* 存在 */
                    return avals;
                }
                short shTemp1 = avals;
                avals = table[avals].acp;        /* 读取后一继续查找 */
                if (avals < 0)
                {
                    return (short)(-shTemp1);
                }
            }
        }
    }

}
