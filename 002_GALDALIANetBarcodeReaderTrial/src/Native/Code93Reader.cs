using System;
using System.Collections;
using System.Text;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Code 93 reader. A symbol is the start character, the data, the check characters C and K, the stop
    /// character and a termination bar: each character 3 bars and 3 spaces over 9 modules. Characters
    /// 43 to 46 are the shifts ($), (%), (/) and (+) of full ASCII.
    /// </summary>
    class Code93Reader : A01
    {
        private string[] patterns = new string[]
        {
            "131112", "111213", "111312", "111411", "121113", "121212", "121311", "111114", "131211", "141111",
            "211113", "211212", "211311", "221112", "221211", "231111", "112113", "112212", "112311", "122112",
            "132111", "111123", "111222", "111321", "121122", "131121", "212112", "212211", "211122", "211221",
            "221121", "222111", "112122", "112221", "122121", "123111", "121131", "311112", "311211", "321111",
            "112131", "113121", "211131", "121221", "312111", "311121", "122211", "111141"
        };
        private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
        private const int StartStopCode = 47;
        private ArrayList codes;
        private bool checksum;

        public Code93Reader(bool checkSumFlag)
        {
            codes = new ArrayList();
            checksum = checkSumFlag;
            ch = 10;
        }

        internal override int AonGa(int elementCount)
        {
            if (elementCount >= 31 && elementCount % 6 == 1)
            {
                return (elementCount - 7) / 6;
            }
            return -1;
        }

        internal override bool K5h61Z()
        {
            return checksum;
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
                if (Decode(widths, pos) != StartStopCode)
                {
                    continue;
                }
                if (pos == 1 || widths[pos - 1] > total / 2)
                {
                    cj(x, y, widths, pos, 6, angle, StartStopCode, true, threshold);
                    if (total < minWidth)
                    {
                        minWidth = total;
                    }
                }
                if (pos + 7 <= count && widths[pos + 6] < total / 4 && (pos + 7 == count || widths[pos + 7] > total / 2))
                {
                    cj(x, y, widths, pos, 7, angle, StartStopCode, false, threshold);
                    if (total < minWidth)
                    {
                        minWidth = total;
                    }
                }
            }
            return minWidth;
        }

        internal override void e2PVZ(int count, int[] widths, EdgeLine start, EdgeLine stop)
        {
            int length = AonGa(count);
            if (length == -1 || Decode(widths, 0) != StartStopCode)
            {
                return;
            }
            codes.Clear();
            for (int i = 1; i < length; i++)
            {
                int code = Decode(widths, i * 6);
                if (code < 0 || code == StartStopCode)
                {
                    return;
                }
                codes.Add(code);
            }
            if (Decode(widths, length * 6) == StartStopCode)
            {
                cj(codes, start, stop);
            }
        }

        private int Decode(int[] widths, int offset)
        {
            return Code128Reader.Decode(patterns, 0, widths, offset, 6, 9);
        }

        private static int CheckValue(string values, int end, int maxWeight)
        {
            int sum = 0;
            for (int i = end - 1, weight = 1; i >= 0; i--, weight = weight % maxWeight + 1)
            {
                sum += values[i] * weight;
            }
            return sum % 47;
        }

        /// <summary>
        /// Checks C and K when the check flag is set, drops them and turns the shifted pairs into ASCII.
        /// </summary>
        internal override string fvNS5(string values)
        {
            int length = values.Length - 2;
            if (length < 0 || (checksum && (CheckValue(values, length, 20) != values[length] || CheckValue(values, length + 1, 15) != values[length + 1])))
            {
                return null;
            }
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                int value = values[i];
                if (value < 43)
                {
                    text.Append(Characters[value]);
                    continue;
                }
                if (++i >= length || values[i] < 10 || values[i] > 35)
                {
                    return null;
                }
                int letter = values[i] - 10;
                if (value == 43)
                {
                    text.Append((char)(letter + 1));
                }
                else if (value == 45)
                {
                    text.Append((char)(letter + 33));
                }
                else if (value == 46)
                {
                    text.Append((char)(letter + 97));
                }
                else
                {
                    text.Append("\u001b\u001c\u001d\u001e\u001f;<=>?[\\]^_{|}~\u007f\0@`\u007f\u007f\u007f"[letter]);
                }
            }
            return text.ToString();
        }
    }
}
