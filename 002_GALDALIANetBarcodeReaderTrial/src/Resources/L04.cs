using System.Collections.Generic;
using GALDALIA.NetBarcodeReaderTrial.Native;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    /// <summary>
    /// CCITT fax decoding of TIFF strips for B06: axx reads modified Huffman rows (compression 2)
    /// and T.4 one-dimensional rows (3), axy T.4 two-dimensional rows (3 with T4Options bit 0),
    /// axw T.6 rows (4). Each reads the strip from the stream's position and hands rowCount rows,
    /// from row firstRow on, to B06.asl. A run of colour 0 (white) takes the bit value info.a, the
    /// value B06 sets from the photometric interpretation. axw(byte) reverses the bit order of a
    /// byte (FillOrder 2).
    /// </summary>
    internal class L04
    {
        private static readonly string[] WhiteTerminating = {
            "00110101", "000111", "0111", "1000", "1011", "1100", "1110", "1111", "10011", "10100", "00111", "01000",
            "001000", "000011", "110100", "110101", "101010", "101011", "0100111", "0001100", "0001000", "0010111",
            "0000011", "0000100", "0101000", "0101011", "0010011", "0100100", "0011000", "00000010", "00000011",
            "00011010", "00011011", "00010010", "00010011", "00010100", "00010101", "00010110", "00010111", "00101000",
            "00101001", "00101010", "00101011", "00101100", "00101101", "00000100", "00000101", "00001010", "00001011",
            "01010010", "01010011", "01010100", "01010101", "00100100", "00100101", "01011000", "01011001", "01011010",
            "01011011", "01001010", "01001011", "00110010", "00110011", "00110100" };

        private static readonly string[] WhiteMakeup = {
            "11011", "10010", "010111", "0110111", "00110110", "00110111", "01100100", "01100101", "01101000",
            "01100111", "011001100", "011001101", "011010010", "011010011", "011010100", "011010101", "011010110",
            "011010111", "011011000", "011011001", "011011010", "011011011", "010011000", "010011001", "010011010",
            "011000", "010011011" };

        private static readonly string[] BlackTerminating = {
            "0000110111", "010", "11", "10", "011", "0011", "0010", "00011", "000101", "000100", "0000100", "0000101",
            "0000111", "00000100", "00000111", "000011000", "0000010111", "0000011000", "0000001000", "00001100111",
            "00001101000", "00001101100", "00000110111", "00000101000", "00000010111", "00000011000", "000011001010",
            "000011001011", "000011001100", "000011001101", "000001101000", "000001101001", "000001101010",
            "000001101011", "000011010010", "000011010011", "000011010100", "000011010101", "000011010110",
            "000011010111", "000001101100", "000001101101", "000011011010", "000011011011", "000001010100",
            "000001010101", "000001010110", "000001010111", "000001100100", "000001100101", "000001010010",
            "000001010011", "000000100100", "000000110111", "000000111000", "000000100111", "000000101000",
            "000001011000", "000001011001", "000000101011", "000000101100", "000001011010", "000001100110",
            "000001100111" };

        private static readonly string[] BlackMakeup = {
            "0000001111", "000011001000", "000011001001", "000001011011", "000000110011", "000000110100",
            "000000110101", "0000001101100", "0000001101101", "0000001001010", "0000001001011", "0000001001100",
            "0000001001101", "0000001110010", "0000001110011", "0000001110100", "0000001110101", "0000001110110",
            "0000001110111", "0000001010010", "0000001010011", "0000001010100", "0000001010101", "0000001011010",
            "0000001011011", "0000001100100", "0000001100101" };

        private static readonly string[] ExtendedMakeup = {
            "00000001000", "00000001100", "00000001101", "000000010010", "000000010011", "000000010100",
            "000000010101", "000000010110", "000000010111", "000000011100", "000000011101", "000000011110",
            "000000011111" };

        // Two-dimensional mode codes: pass, horizontal, then vertical modes with offsets -3 .. 3.
        private const int Pass = 100;
        private const int Horizontal = 101;
        private static readonly string[] ModeCodes = { "0001", "001", "0000010", "000010", "010", "1", "011", "000011", "0000011" };

        private static readonly Dictionary<int, int> WhiteRuns = BuildRuns(WhiteTerminating, WhiteMakeup);
        private static readonly Dictionary<int, int> BlackRuns = BuildRuns(BlackTerminating, BlackMakeup);
        private static readonly Dictionary<int, int> Modes = BuildModes();

        private byte[] data;
        private int length;
        private int position;

        private static int Key(string code)
        {
            return code.Length << 16 | System.Convert.ToInt32(code, 2);
        }

        private static Dictionary<int, int> BuildRuns(string[] terminating, string[] makeup)
        {
            Dictionary<int, int> runs = new Dictionary<int, int>();
            for (int i = 0; i < terminating.Length; i++)
            {
                runs[Key(terminating[i])] = i;
            }
            for (int i = 0; i < makeup.Length; i++)
            {
                runs[Key(makeup[i])] = (i + 1) * 64;
            }
            for (int i = 0; i < ExtendedMakeup.Length; i++)
            {
                runs[Key(ExtendedMakeup[i])] = 1792 + i * 64;
            }
            return runs;
        }

        private static Dictionary<int, int> BuildModes()
        {
            Dictionary<int, int> modes = new Dictionary<int, int>();
            modes[Key(ModeCodes[0])] = Pass;
            modes[Key(ModeCodes[1])] = Horizontal;
            for (int i = 2; i < ModeCodes.Length; i++)
            {
                modes[Key(ModeCodes[i])] = i - 5;
            }
            return modes;
        }

        internal static byte axw(byte value)
        {
            int result = 0;
            for (int i = 0; i < 8; i++)
            {
                result = result << 1 | (value >> i & 1);
            }
            return (byte)result;
        }

        internal static int axw(byte[] buffer, int rowCount, int firstRow, L01 info, Supports.B01 stream, Supports.D02 page)
        {
            return new L04().Decode(buffer, rowCount, firstRow, info, stream, page, 4);
        }

        internal static int axx(byte[] buffer, int rowCount, int firstRow, L01 info, Supports.B01 stream, Supports.D02 page)
        {
            return new L04().Decode(buffer, rowCount, firstRow, info, stream, page, info.rv);
        }

        internal static int axy(byte[] buffer, int rowCount, int firstRow, L01 info, Supports.B01 stream, Supports.D02 page)
        {
            return new L04().Decode(buffer, rowCount, firstRow, info, stream, page, 45);
        }

        private int Decode(byte[] buffer, int rowCount, int firstRow, L01 info, Supports.B01 stream, Supports.D02 page, int compression)
        {
            data = buffer;
            length = stream.amq(buffer, 0, buffer.Length);
            if (length <= 0)
            {
                return -12;
            }
            if (info.c == 2)
            {
                for (int i = 0; i < length; i++)
                {
                    buffer[i] = axw(buffer[i]);
                }
            }
            int width = info.ro;
            byte[] row = new byte[info.h + 8];
            List<int> reference = new List<int>();
            for (int y = 0; y < rowCount; y++)
            {
                List<int> changes;
                if (compression == 2)
                {
                    changes = ReadRow1D(width);
                }
                else if (compression == 4)
                {
                    changes = ReadRow2D(width, reference);
                }
                else
                {
                    SkipEol();
                    if (compression == 45 && ReadBit() == 0)
                    {
                        changes = ReadRow2D(width, reference);
                    }
                    else
                    {
                        changes = ReadRow1D(width);
                    }
                }
                if (changes == null)
                {
                    return -1;
                }
                FillRow(row, changes, width, info.a & 1);
                int status = B06.asl(row, firstRow + y, info.h, page, info);
                if (status < 0)
                {
                    return status;
                }
                if (compression == 2)
                {
                    position = (position + 7) & ~7;
                }
                reference = changes;
            }
            return 0;
        }

        private int ReadBit()
        {
            if (position >= length * 8)
            {
                return -1;
            }
            int bit = data[position >> 3] >> (7 - (position & 7)) & 1;
            position++;
            return bit;
        }

        // Skips fill bits and an end-of-line code (eleven or more 0 bits, then a 1) if one follows.
        private void SkipEol()
        {
            int start = position;
            int zeros = 0;
            int bit;
            while ((bit = ReadBit()) == 0)
            {
                zeros++;
            }
            if (bit != 1 || zeros < 11)
            {
                position = start;
            }
        }

        private int ReadCode(Dictionary<int, int> table)
        {
            int code = 0;
            for (int bits = 1; bits <= 13; bits++)
            {
                int bit = ReadBit();
                if (bit < 0)
                {
                    return -1;
                }
                code = code << 1 | bit;
                int value;
                if (table.TryGetValue(bits << 16 | code, out value))
                {
                    return value;
                }
            }
            return -1;
        }

        private int ReadRun(bool white)
        {
            int total = 0;
            while (true)
            {
                int run = ReadCode(white ? WhiteRuns : BlackRuns);
                if (run < 0)
                {
                    return -1;
                }
                total += run;
                if (run < 64)
                {
                    return total;
                }
            }
        }

        // Returns the positions where the colour changes, the first from white to black.
        private List<int> ReadRow1D(int width)
        {
            List<int> changes = new List<int>();
            int a0 = 0;
            bool white = true;
            while (a0 < width)
            {
                int run = ReadRun(white);
                if (run < 0)
                {
                    return null;
                }
                a0 += run;
                changes.Add(a0);
                white = !white;
            }
            return changes;
        }

        private List<int> ReadRow2D(int width, List<int> reference)
        {
            List<int> changes = new List<int>();
            int a0 = -1;
            bool white = true;
            while (a0 < width)
            {
                int i = 0;
                while (i < reference.Count && (reference[i] <= a0 || (i & 1) != (white ? 0 : 1)))
                {
                    i++;
                }
                int b1 = i < reference.Count ? reference[i] : width;
                int b2 = i + 1 < reference.Count ? reference[i + 1] : width;
                int mode = ReadCode(Modes);
                if (mode == Pass)
                {
                    a0 = b2;
                }
                else if (mode == Horizontal)
                {
                    int first = ReadRun(white);
                    int second = first < 0 ? -1 : ReadRun(!white);
                    if (second < 0)
                    {
                        return null;
                    }
                    int a1 = System.Math.Max(a0, 0) + first;
                    a0 = a1 + second;
                    changes.Add(a1);
                    changes.Add(a0);
                }
                else if (mode >= -3 && mode <= 3)
                {
                    a0 = b1 + mode;
                    changes.Add(a0);
                    white = !white;
                }
                else
                {
                    return null;
                }
            }
            return changes;
        }

        private static void FillRow(byte[] row, List<int> changes, int width, int whiteBit)
        {
            System.Array.Clear(row, 0, row.Length);
            int start = 0;
            int bit = whiteBit;
            for (int i = 0; i <= changes.Count; i++)
            {
                int end = i < changes.Count ? System.Math.Min(changes[i], width) : width;
                if (bit == 1)
                {
                    for (int x = start; x < end; x++)
                    {
                        row[x >> 3] |= (byte)(128 >> (x & 7));
                    }
                }
                start = System.Math.Max(start, end);
                bit ^= 1;
            }
        }
    }
}
