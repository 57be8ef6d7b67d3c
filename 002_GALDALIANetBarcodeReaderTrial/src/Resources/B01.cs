/*
 * Compresses rows of bytes with LZW-style dictionary coding and writes the packed codes to stream
 * a. ue reads each row through f.aon, swaps bytes inside some pixel groups, and feeds bytes
 * through FindEntry and AddEntry over table g. In g, cs, ct and cu form first-child and
 * next-sibling chains. WriteCode packs codes most significant bit first, with the bit position in
 * state.axt and the width in state.axs, flushing at 1000 bytes. Codes grow from 9 to 12 bits; 256
 * resets the table and 257 ends the stream.
 */
using System;
using GALDALIA.NetBarcodeReaderTrial.Supports;
using GALDALIA.NetBarcodeReaderTrial.Native;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    internal class B01
    {
        /// <summary>
        /// Codes d rows starting at line e, each taking rowBytes bytes from offset b of what aon
        /// returns. Returns 0 on success, aon's negative status, or -9 when a write falls short. g
        /// needs at least 4097 entries, as ue() provides.
        /// </summary>
        internal static int ue(GALDALIA.NetBarcodeReaderTrial.Supports.B01 a, int b, int c, int d, int e, GALDALIA.NetBarcodeReaderTrial.Supports.D02 f, A01[] g)
        {
            GALDALIA.NetBarcodeReaderTrial.Supports.D01 info = f.aoj();
            C04 state = new C04();
            ResetTable(g);
            int rowSize = GALDALIA.NetBarcodeReaderTrial.Supports.D00.amu((int)info.L, (int)info.ani);
            int index = c;
            int rowBytes = 0;
            // rowBytes scales L by ani: ani 1 gives (L + 7) / 8, so L = 100 gives 13, while ani 24
            // gives 300. Any other ani leaves it at 0.
            if (info.ani == 1)
            {
                rowBytes = (int)(info.L + 7U) / 8;
            }
            else if (info.ani == 4)
            {
                rowBytes = (int)(info.L + 1U) / 2;
            }
            else if (info.ani == 8)
            {
                rowBytes = (int)info.L;
            }
            else if (info.ani == 16)
            {
                rowBytes = (int)(info.L * 2U);
            }
            else if (info.ani == 24)
            {
                rowBytes = (int)(info.L * 3U);
            }
            else if (info.ani == 32)
            {
                rowBytes = (int)(info.L * 4U);
            }
            int rowCount = d;
            int nextCode = 258;
            state.axt = 0;
            state.axs = 9;
            int maxCode = 1 << (int)state.axs;
            byte[] row = new byte[rowSize * 6];
            byte[] buffer = new byte[rowSize * 6];
            byte[] output = new byte[2100];
            GALDALIA.NetBarcodeReaderTrial.Native.F02.aao(output, 0, 2000);
            int line = e;
            int position = 0;
            int status = f.aon(buffer, line, rowSize);
            if (status < 0)
            {
                return status;
            }
            // Within each 3-byte group the first and third bytes are swapped; for ani 32 this
            // happens only when M is 200, on 4-byte groups.
            if (info.ani == 24)
            {
                index = 0;
                while (index < rowSize)
                {
                    byte swap = buffer[index + 2];
                    buffer[index + 2] = buffer[index];
                    buffer[index] = swap;
                    index += 3;
                }
            }
            if (info.M == 200u && info.ani == 32)
            {
                index = 0;
                while (index < rowSize)
                {
                    byte swap = buffer[index + 2];
                    buffer[index + 2] = buffer[index];
                    buffer[index] = swap;
                    index += 4;
                }
            }
            Array.Copy(buffer, b, row, 0, rowBytes);
            status = WriteCode(output, 256, state, a);
            if (status < 0)
            {
                return -9;
            }
            // prefix holds the code for the longest matched string so far, starting as the first
            // byte itself.
            short prefix = (short)(row[position++] & 255);
            while (line < rowCount + e)
            {
                short current = (short)(row[position++] & 255);
                // The byte at rowBytes - 1 triggers loading the next row. The loop ends once line
                // passes the last row, after that byte has been coded.
                if (position >= rowBytes)
                {
                    if (++line < rowCount + e)
                    {
                        status = f.aon(buffer, line, rowSize);
                        if (status < 0)
                        {
                            return status;
                        }
                        if (info.ani == 24)
                        {
                            index = 0;
                            while (index < rowSize)
                            {
                                byte swap = buffer[index + 2];
                                buffer[index + 2] = buffer[index];
                                buffer[index] = swap;
                                index += 3;
                            }
                        }
                        if (info.M == 200u && info.ani == 32)
                        {
                            index = 0;
                            while (index < rowSize)
                            {
                                byte swap = buffer[index + 2];
                                buffer[index + 2] = buffer[index];
                                buffer[index] = swap;
                                index += 4;
                            }
                        }
                    }
                    Array.Copy(buffer, b, row, 0, rowBytes);
                    position = 0;
                }
                // A match extends the string. Otherwise prefix is emitted, prefix + current
                // becomes entry nextCode, and current starts a new string.
                short found = FindEntry(prefix, current, g);
                if (found >= 0)
                {
                    prefix = found;
                }
                else
                {
                    status = WriteCode(output, prefix, state, a);
                    if (status < 0)
                    {
                        return -9;
                    }
                    nextCode = AddEntry(found, prefix, current, (short)nextCode, g);
                    // Reaching maxCode widens codes by one bit, up to 12. At 12, code 256 is
                    // emitted and the table restarts at 9 bits with 258. With 12 bits, maxCode is
                    // held at 4080 rather than 4096.
                    if (nextCode >= maxCode)
                    {
                        if (state.axs != 12)
                        {
                            state.axs += 1;
                        }
                        else
                        {
                            status = WriteCode(output, 256, state, a);
                            if (status < 0)
                            {
                                return -9;
                            }
                            state.axs = 9;
                            nextCode = 258;
                            ResetTable(g);
                        }
                        maxCode = 1 << (int)state.axs;
                        if (maxCode == 4096)
                        {
                            maxCode = 4080;
                        }
                    }
                    prefix = current;
                }
            }
            status = WriteCode(output, prefix, state, a);
            if (status < 0)
            {
                return -9;
            }
            // After the final prefix, the width may grow once more before 257 closes the stream.
            if ((nextCode = nextCode + 1) == maxCode && state.axs != 12)
            {
                state.axs += 1;
            }
            status = WriteCode(output, 257, state, a);
            if (status < 0)
            {
                return -9;
            }
            index = state.axt >> 3;
            if ((state.axt & 7) != 0)
            {
                index++;
            }
            int written = a.amr(output, 0, index);
            if (written != index)
            {
                return -9;
            }
            return 0;
        }

        /// <summary>
        /// Appends code, state.axs bits wide, at bit state.axt of buffer, most significant bit
        /// first; returns -9 if a flush to stream falls short.
        /// </summary>
        private static int WriteCode(byte[] buffer, short code, C04 state, GALDALIA.NetBarcodeReaderTrial.Supports.B01 stream)
        {
            int count;
            // At 1000 full bytes they are flushed and a partial byte moves to buffer[0]: with 3
            // leftover bits, the mask 0xFF00 >> 3 keeps 0xE0, the top three. Bytes 1 to 1000 are
            // zeroed before reuse.
            if ((int)(state.axt >> 3) >= 1000)
            {
                count = (int)(state.axt >> 3);
                int written = stream.amr(buffer, 0, count);
                if (written != count)
                {
                    return -9;
                }
                state.axt &= 7;
                if (state.axt != 0)
                {
                    buffer[0] = buffer[count];
                    buffer[0] &= (byte)(65280 >> (int)state.axt);
                }
                else
                {
                    buffer[0] = 0;
                }
                for (int i = 1; i < 1001; i++)
                {
                    buffer[i] = 0;
                }
            }
            int byteIndex = (int)(state.axt >> 3);
            int bitIndex = (int)(state.axt & 7);
            // The high bits go into the partial byte with OR, and the rest are assigned to the
            // following bytes. With axt 0, axs 9 and code 256: buffer[0] |= 0x80, buffer[1] =
            // 0x00, and axt becomes 9.
            buffer[byteIndex] |= (byte)((int)code << 16 - (int)state.axs >> bitIndex + 8);
            byteIndex++;
            bitIndex = 8 - (int)(state.axt & 7);
            buffer[byteIndex] = (byte)((int)code << 16 - (int)state.axs + bitIndex >> 8);
            if ((bitIndex += 8) < (int)state.axs)
            {
                byteIndex++;
                buffer[byteIndex] = (byte)((int)code << 16 - (int)state.axs + bitIndex >> 8);
            }
            state.axt += state.axs;
            return 0;
        }

        /// <summary>
        /// Entries 0 to 4096 get fresh A01 nodes, the range that ResetTable and the coder index.
        /// </summary>
        internal static A01[] ue()
        {
            A01[] table = new A01[4197];
            for (int i = 0; i < 4097; i++)
            {
                table[i] = new A01();
            }
            return table;
        }

        internal static void ue(A01[] a)
        {
            a = null;
        }

        /// <summary>
        /// Links code as a child of prefix. found -1 means prefix had no children, so code becomes
        /// its first (cs); a negative found is the negated last sibling, which gets ct. The new
        /// node stores value in cu, and the method returns code + 1.
        /// </summary>
        private static short AddEntry(short found, short prefix, short value, short code, A01[] table)
        {
            if (found == -1)
            {
                table[(int)prefix].cs = code;
            }
            else
            {
                table[-(int)found].ct = code;
            }
            if (code < 4096)
            {
                table[(int)code].cu = (byte)value;
            }
            code++;
            return code;
        }

        /// <summary>
        /// Searches prefix's children (cs, then the ct chain) for one whose cu equals value and
        /// returns its code. Returns -1 if there are no children, otherwise the negated last child
        /// so AddEntry can append. Child codes are 258 or more, so that result never equals -1.
        /// </summary>
        private static short FindEntry(short prefix, short value, A01[] table)
        {
            short entry = table[(int)prefix].cs;
            if (entry < 0)
            {
                return -1;
            }
            short last;
            do
            {
                if (table[(int)entry].cu == (byte)value)
                {
                    return entry;
                }
                last = entry;
                entry = table[(int)entry].ct;
            }
            while (entry >= 0);
            return (short)(-last);
        }

        private static void ResetTable(A01[] table)
        {
            for (int i = 0; i < 4097; i++)
            {
                table[i].cs = -1;
                table[i].ct = -1;
                table[i].cu = byte.MaxValue;
            }
        }

        private static int clearCode = 256;

        private static int endCode = 257;

        private static int bitsPerByte = 8;

        private static int flushLimit = 1000;
    }
}
