/*
 * Turns a message into character values and those values into one flat list of element widths with
 * fixed patterns between them. encodeMessage gets the values through D01.ckg and I03.
 * getSymbolElementWidths expands each value to eight widths and folds all widths into a weighted
 * check value. It then encodes that check value as one more character, which _encodeRows lays
 * first before alternating brc patterns with data characters. The brd row, chosen by the pattern
 * count, picks both the patterns and the check weights, so _encodeOutsideCheckSum and
 * _buildFinderPatterns must derive the same count.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class I02
    {
        private static int bra = 8;
        private static int brb = 4;
        /// <summary>
        /// Twelve five-width patterns, each summing to 15, listed in pairs where the second is the
        /// first reversed.
        /// </summary>
        private static int[][] brc = new int[12][]
        {
            new int[5] { 1, 8, 4, 1, 1 },
            new int[5] { 1, 1, 4, 8, 1 },
            new int[5] { 3, 6, 4, 1, 1 },
            new int[5] { 1, 1, 4, 6, 3 },
            new int[5] { 3, 4, 6, 1, 1 },
            new int[5] { 1, 1, 6, 4, 3 },
            new int[5] { 3, 2, 8, 1, 1 },
            new int[5] { 1, 1, 8, 2, 3 },
            new int[5] { 2, 6, 5, 1, 1 },
            new int[5] { 1, 1, 5, 6, 2 },
            new int[5] { 2, 2, 9, 1, 1 },
            new int[5] { 1, 1, 9, 2, 2 }
        };
        /// <summary>
        /// Row k gives, for k + 2 patterns, the brc pattern and the bre weight row for each
        /// position; the rows cover 2 to 11 patterns, that is 2 to 21 data characters.
        /// </summary>
        private static int[][] brd = new int[10][]
        {
            new int[2] { 0, 1 },
            new int[3]
            {
                0,
                3,
                2
            },
            new int[4]
            {
                0,
                5,
                2,
                7
            },
            new int[5]
            {
                0,
                9,
                2,
                7,
                4
            },
            new int[6]
            {
                0,
                9,
                2,
                7,
                6,
                11
            },
            new int[7]
            {
                0,
                9,
                2,
                7,
                8,
                11,
                10
            },
            new int[8]
            {
                0,
                1,
                2,
                3,
                4,
                5,
                6,
                7
            },
            new int[9]
            {
                0,
                1,
                2,
                3,
                4,
                5,
                6,
                9,
                8
            },
            new int[10]
            {
                0,
                1,
                2,
                3,
                4,
                5,
                6,
                9,
                10,
                11
            },
            new int[11]
            {
                0,
                1,
                2,
                3,
                4,
                7,
                6,
                9,
                8,
                11,
                10
            }
        };
        /// <summary>
        /// Two starting weights per row; character i takes column (i + 1) % 2.
        /// </summary>
        private static int[][] bre = new int[12][]
        {
            new int[2] { 0, 1 },
            new int[2] { 20, 189 },
            new int[2] { 193, 62 },
            new int[2] { 185, 113 },
            new int[2] { 150, 46 },
            new int[2] { 76, 43 },
            new int[2] { 16, 109 },
            new int[2] { 70, 134 },
            new int[2] { 148, 6 },
            new int[2] { 120, 79 },
            new int[2] { 103, 161 },
            new int[2] { 55, 45 }
        };
        private static int brf = 0;
        private static int brg = 1;
        private static int brh = 2;
        private static int bri = 3;
        private static int brj = 4;
        private static int brk = 5;
        private static int brl = 6;
        private static int brm = 7;
        /// <summary>
        /// One row per value range. brf is the range start and brg its inclusive end, and brm
        /// divides the offset into two parts. brh and brj go to getRSSwidths for the first part,
        /// and bri and brk for the second. The ranges run contiguously from 0 to 4191.
        /// </summary>
        private static int[][] brn = new int[5][]
        {
            new int[8]
            {
                0,
                347,
                12,
                5,
                7,
                2,
                87,
                4
            },
            new int[8]
            {
                348,
                1387,
                10,
                7,
                5,
                4,
                52,
                20
            },
            new int[8]
            {
                1388,
                2947,
                8,
                9,
                4,
                5,
                30,
                52
            },
            new int[8]
            {
                2948,
                3987,
                6,
                11,
                3,
                6,
                10,
                104
            },
            new int[8]
            {
                3988,
                4191,
                4,
                13,
                1,
                8,
                1,
                204
            }
        };

        /// <summary>
        /// Null comes back when D01.ckg gives nothing or I03 reports the input invalid.
        /// </summary>
        public static int[] encodeMessage(int[] msgValSeq)
        {
            Resources.D00 d00 = Resources.D01.ckg(msgValSeq);
            if (d00 == null)
                return null;
            I03 i03 = new I03(d00, false);
            if (!i03.isValid())
                return null;
            else
                return i03.getDataCharacters();
        }

        public static int[] getSymbolElementWidths(int[] codewordSeq)
        {
            int[][] numArray1 = _encodeDataCharacters(codewordSeq);
            int[] numArray2 = new int[1]
            {
                _encodeOutsideCheckSum(numArray1)
            };
            int[][] numArray3 = _encodeDataCharacters(numArray2);
            return _encodeRows(numArray1, numArray3);
        }

        /// <summary>
        /// Example: 400 lies in 348 to 1387, so the offset is 52, split by 20 into 2 and 12.
        /// getRSSwidths(2, 10, 4, 5, false) fills the even slots, and getRSSwidths(12, 7, 4, 4,
        /// true) fills the odd ones.
        /// </summary>
        private static int[][] _encodeDataCharacters(int[] codewordSeq)
        {
            int[][] numArray = new int[codewordSeq.Length][];
            for (int index = 0; index < codewordSeq.Length; ++index)
                numArray[index] = new int[8];
            for (int index = 0; index < codewordSeq.Length; ++index)
            {
                // A value above 4191 gets -1, and indexing brn with it throws
                // IndexOutOfRangeException.
                int maxElementWidth = _getMaxElementWidth(codewordSeq[index]);
                int num3 = I02.brn[maxElementWidth][brf];
                int num4 = (codewordSeq[index] - num3) / I02.brn[maxElementWidth][brm];
                int num5 = (codewordSeq[index] - num3) % I02.brn[maxElementWidth][brm];
                int[] rssWidths1 = I011.getRSSwidths(num4, I02.brn[maxElementWidth][brh], brb, I02.brn[maxElementWidth][brj], false);
                int[] rssWidths2 = I011.getRSSwidths(num5, I02.brn[maxElementWidth][bri], brb, I02.brn[maxElementWidth][brk], true);
                for (int index1 = 0; index1 < brb; ++index1)
                {
                    numArray[index][index1 * 2] = rssWidths1[index1];
                    numArray[index][index1 * 2 + 1] = rssWidths2[index1];
                }
            }
            return numArray;
        }

        /// <summary>
        /// Character i uses weight row brd[count - 2][(i + 1) / 2], where count = characters / 2 +
        /// 1, the same count _encodeRows derives. Each width is multiplied by a running weight that
        /// is tripled mod 211 after use. Example with four characters: brd[1] = 0,3,2 gives
        /// starting weights 1, 185, 113, 193, and the running weight from 1 goes
        /// 1,3,9,27,81,32,96,77.
        /// </summary>
        private static int _encodeOutsideCheckSum(int[][] widths)
        {
            int num = 0;
            int length = widths.Length / 2 + 1;
            for (int index = 0; index < widths.Length; ++index)
            {
                int index1 = I02.brd[length - 2][(index + 1) / 2];
                int int32 = I02.bre[index1][(index + 1) % 2];
                for (int index2 = 0; index2 < bra; ++index2)
                {
                    num += widths[index][index2] * int32;
                    int32 *= 3;
                    int32 %= 211;
                    num %= 211;
                }
            }
            // Adds 211 for every character beyond three, so four characters give sum + 211.
            int num1 = num + (widths.Length - 3) * 211;
            return num1;
        }

        /// <summary>
        /// Slot 0 takes the check character as is. After that, slots with index % 3 == 1 take
        /// pattern index / 3, those with % 3 == 2 take a data character reversed, and those with %
        /// 3 == 0 take the next one forward. Four data characters give check, F0, D0 reversed, D1,
        /// F1, D2 reversed, D3, F2, which is 5 * 8 + 3 * 5 = 55 widths, matching length3.
        /// </summary>
        private static int[] _encodeRows(int[][] widths, int[][] widths2)
        {
            int length1 = widths.Length + 1;
            int length2 = (length1 + 1) / 2;
            int length3 = length1 * 8 + length2 * 5;
            int[] numArray = new int[length3];
            int[][] widths3 = _buildFinderPatterns(length2);
            int index1 = 0;
            int index2 = 0;
            for (int index3 = 0; index3 < length1 + length2; ++index3)
            {
                if (index3 == 0)
                {
                    for (int index4 = 0; index4 < 8; ++index4)
                        numArray[index1++] = widths2[0][index4];
                }
                else if (index3 % 3 == 1)
                {
                    for (int index4 = 0; index4 < 5; ++index4)
                        numArray[index1++] = widths3[index3 / 3][index4];
                }
                else if (index3 % 3 == 0)
                {
                    for (int index4 = 0; index4 < 8; ++index4)
                        numArray[index1++] = widths[index2][index4];
                    ++index2;
                }
                else
                {
                    for (int index4 = 0; index4 < 8; ++index4)
                        numArray[index1++] = widths[index2][7 - index4];
                    ++index2;
                }
            }
            return numArray;
        }

        /// <summary>
        /// numPairs below 2 or above 11 has no brd row and throws.
        /// </summary>
        private static int[][] _buildFinderPatterns(int numPairs)
        {
            int[][] numArray1 = new int[numPairs][];
            for (int index = 0; index < numPairs; ++index)
                numArray1[index] = new int[5];
            for (int index = 0; index < numPairs; ++index)
            {
                int index1 = I02.brd[numPairs - 2][index];
                int[][] numArray2 = I02.brc;
                int index2 = index1;
                int[] numArray3 = numArray2[index2];
                for (int index3 = 0; index3 < 5; ++index3)
                    numArray1[index][index3] = numArray3[index3];
            }
            return numArray1;
        }

        /// <summary>
        /// Returns the first range whose inclusive end reaches val, so negative values land in
        /// range 0.
        /// </summary>
        private static int _getMaxElementWidth(int val)
        {
            for (int index = 0; index < I02.brn.Length; ++index)
            {
                if (val <= I02.brn[index][brg])
                    return index;
            }
            return -1;
        }
    }
}
