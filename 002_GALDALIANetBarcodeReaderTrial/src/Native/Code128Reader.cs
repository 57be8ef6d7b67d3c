using System;
using System.Collections;
using System.Text;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Code 128 reader. A symbol is a start character (A, B or C), the data, a check character and the
    /// stop character: each character 3 bars and 3 spaces over 11 modules, the stop 4 bars over 13.
    /// Characters are told apart by their edge-to-edge distances, so that bars printed too wide or too
    /// narrow still read.
    /// </summary>
    class Code128Reader : A01
    {
        private string[] patterns = new string[]
        {
            "212222", "222122", "222221", "121223", "121322", "131222", "122213", "122312", "132212", "221213",
            "221312", "231212", "112232", "122132", "122231", "113222", "123122", "123221", "223211", "221132",
            "221231", "213212", "223112", "312131", "311222", "321122", "321221", "312212", "322112", "322211",
            "212123", "212321", "232121", "111323", "131123", "131321", "112313", "132113", "132311", "211313",
            "231113", "231311", "112133", "112331", "132131", "113123", "113321", "133121", "313121", "211331",
            "231131", "213113", "213311", "213131", "311123", "311321", "331121", "312113", "312311", "332111",
            "314111", "221411", "431111", "111224", "111422", "121124", "121421", "141122", "141221", "112214",
            "112412", "122114", "122411", "142112", "142211", "241211", "221114", "413111", "241112", "134111",
            "111242", "121142", "121241", "114212", "124112", "124211", "411212", "421112", "421211", "212141",
            "214121", "412121", "111143", "111341", "131141", "114113", "114311", "411113", "411311", "113141",
            "114131", "311141", "411131", "211412", "211214", "211232", "2331112"
        };
        private const int StartA = 103;
        private const int StopCode = 106;
        private ArrayList codes;

        public Code128Reader()
        {
            codes = new ArrayList();
            ch = 0;
        }

        internal override int AonGa(int elementCount)
        {
            if (elementCount >= 25 && elementCount % 6 == 1)
            {
                return (elementCount - 7) / 6;
            }
            return -1;
        }

        internal override bool K5h61Z()
        {
            return true;
        }

        internal override double Ye4Gy()
        {
            return 0.0;
        }

        internal override double cl()
        {
            return 0.0;
        }

        internal override int ck(int x, int y, int count, int[] widths, int angle, int threshold)
        {
            int minWidth = Int16.MaxValue;
            for (int pos = widths[0] == 0 ? 3 : 1; pos + 6 <= count; pos += 2)
            {
                int total = 0;
                for (int i = 0; i < 6; i++)
                {
                    total += widths[pos + i];
                }
                if ((pos == 1 || widths[pos - 1] > total / 2) && widths[pos] > widths[pos + 1])
                {
                    int code = Decode(widths, pos, 6);
                    if (code >= StartA && code < StopCode)
                    {
                        cj(x, y, widths, pos, 6, angle, code, true, threshold);
                        if (total < minWidth)
                        {
                            minWidth = total;
                        }
                    }
                }
                if (pos + 7 <= count && (pos + 7 == count || widths[pos + 7] > (total + widths[pos + 6]) / 3))
                {
                    if (Decode(widths, pos, 7) == StopCode)
                    {
                        cj(x, y, widths, pos, 7, angle, StopCode, false, threshold);
                        if (total < minWidth)
                        {
                            minWidth = total;
                        }
                    }
                }
            }
            return minWidth;
        }

        internal override void e2PVZ(int count, int[] widths, EdgeLine start, EdgeLine stop)
        {
            if (widths == null)
            {
                return;
            }
            int length = AonGa(count);
            if (length == -1)
            {
                return;
            }
            codes.Clear();
            for (int i = 0; i < length; i++)
            {
                int code = Decode(widths, i * 6, 6);
                if (code < 0 || code >= StopCode || (i == 0) != (code >= StartA))
                {
                    return;
                }
                codes.Add(code);
            }
            if (Decode(widths, length * 6, 7) == StopCode)
            {
                cj(codes, start, stop);
            }
        }

        private int Decode(int[] widths, int offset, int elements)
        {
            return elements == 7 ? Decode(patterns, StopCode, widths, offset, 7, 13) : Decode(patterns, 0, widths, offset, 6, 11);
        }

        /// <summary>
        /// The first of patterns (bar and space widths in modules, from index first on) whose edge-to-edge
        /// distances, bar to next bar and space to next space, match those of the elements at offset; -1 if
        /// none does. Code93Reader reads Code 93 with it too.
        /// </summary>
        internal static int Decode(string[] patterns, int first, int[] widths, int offset, int elements, int modules)
        {
            int total = 0;
            for (int i = 0; i < elements; i++)
            {
                total += widths[offset + i];
            }
            if (total < modules)
            {
                return -1;
            }
            int[] edges = new int[elements - 2];
            for (int i = 0; i < edges.Length; i++)
            {
                edges[i] = ((widths[offset + i] + widths[offset + i + 1]) * modules * 2 + total) / (total * 2);
            }
            for (int code = first; code < patterns.Length; code++)
            {
                string pattern = patterns[code];
                int i = 0;
                while (i < edges.Length && edges[i] == pattern[i] - '0' + pattern[i + 1] - '0')
                {
                    i++;
                }
                if (i == edges.Length && pattern.Length == elements)
                {
                    return code;
                }
            }
            return -1;
        }

        /// <summary>
        /// Checks the check character and turns the character values into text, following the code set
        /// changes (99 to C, 100 to B, 101 to A) and single shifts (98); the function characters add nothing.
        /// </summary>
        internal override string fvNS5(string values)
        {
            if (values.Length < 2)
            {
                return null;
            }
            int sum = values[0];
            for (int i = 1; i < values.Length - 1; i++)
            {
                sum += values[i] * i;
            }
            if (sum % 103 != values[values.Length - 1])
            {
                return null;
            }
            StringBuilder text = new StringBuilder();
            int set = values[0] - StartA;
            bool shift = false;
            for (int i = 1; i < values.Length - 1; i++)
            {
                int value = values[i];
                int current = shift ? 1 - set : set;
                shift = false;
                if (current == 2 && value < 100)
                {
                    text.Append(value.ToString("00"));
                }
                else if (value < 96)
                {
                    text.Append(current == 1 || value < 64 ? (char)(value + 32) : (char)(value - 64));
                }
                else if (value == 98 && set < 2)
                {
                    shift = true;
                }
                else if (value == 99 || (value == 100 && set != 1) || (value == 101 && set != 0))
                {
                    set = 101 - value;
                }
            }
            return text.ToString();
        }
    }
}
