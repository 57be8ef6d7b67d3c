namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    using System;

    /// <summary>
    /// Class for processing symbol element widths from codewords (RSS-14).
    /// </summary>
    internal class F01
    {
        /// <summary>
        /// The elements per character group
        /// </summary>
        private static int ELEMENTPERCHARGROUP = 8;

        /// <summary>
        /// The number of widths of a checksum character
        /// </summary>
        private static int GROUPLEN = 5;

        /// <summary>
        /// The start group value index
        /// </summary>
        private static int XSTARTGROUP = 0;

        /// <summary>
        /// The end group value index
        /// </summary>
        private static int XENDGROUP = 1;

        /// <summary>
        /// Odd modules index
        /// </summary>
        private static int XODDMODULO = 2;

        /// <summary>
        /// Even modules index
        /// </summary>
        private static int XEVENMODULO = 3;

        /// <summary>
        /// Odd wide index
        /// </summary>
        private static int XODDWIDE = 4;

        /// <summary>
        /// Even wide index
        /// </summary>
        private static int XEVENWIDE = 5;

        /// <summary>
        /// Odd remainder
        /// </summary>
        private static int XODDREMAIN = 6;

        /// <summary>
        /// Even remainder
        /// </summary>
        private static int XEVENREMAIN = 7;

        /// <summary>
        /// Group table for the odd groups
        /// </summary>
        private static int[][] RSS_LTD_CHECKSUM_H_ODD_OFFSETS =
                                                             {
                                                                 new int[] {0, 160, 12, 4, 8, 1, 161, 1},
                                                                 new int[] {161, 960, 10, 6, 6, 3, 80, 10},
                                                                 new int[] {961, 2014, 8, 8, 4, 5, 31, 34},
                                                                 new int[] {2015, 2714, 6, 10, 3, 6, 10, 70},
                                                                 new int[] {2715, 2840, 4, 12, 1, 8, 1, 126}
                                                             };

        /// <summary>
        /// Group table for the even groups
        /// </summary>
        private static int[][] RSS_LTD_CHECKSUM_H_EVEN_OFFSETS =
                                                             {
                                                                 new int[] {0, 335, 5, 10, 2, 7, 4, 84},
                                                                 new int[] {336, 1035, 7, 8, 4, 5, 20, 35},
                                                                 new int[] {1036, 1515, 9, 6, 6, 3, 48, 10},
                                                                 new int[] {1516, 1596, 11, 4, 8, 1, 81, 1}
                                                             };

        /// <summary>
        /// The number of widths per odd or even part
        /// </summary>
        private static int XRSSWIDTH = 4;

        /// <summary>
        /// The number of widths in the pattern
        /// </summary>
        private static int TOTALWIDTH = 42;

        /// <summary>
        /// The checksum character widths
        /// </summary>
        private static int[][] checksumChars = new int[][]
                                                    {
                                                        new int[] { 3, 8, 2, 1, 1 },
                                                        new int[] { 3, 5, 5, 1, 1 },
                                                        new int[] { 3, 3, 7, 1, 1 },
                                                        new int[] { 3, 1, 9, 1, 1 },
                                                        new int[] { 2, 7, 4, 1, 1 },
                                                        new int[] { 2, 5, 6, 1, 1 },
                                                        new int[] { 2, 3, 8, 1, 1 },
                                                        new int[] { 1, 5, 7, 1, 1 },
                                                        new int[] { 1, 3, 9, 1, 1 }
                                                    };

        /// <summary>
        /// The number of character groups.
        /// </summary>
        private static int MAX_GROUPS = 4;

        /// <summary>
        /// The divisor splitting the value into two halves
        /// </summary>
        private static String CHECK_SYMBOL_EIGHTCHARS = "4537077";

        /// <summary>
        /// The divisor splitting each half into two groups
        /// </summary>
        private static int CHECK_SYMBOL_NINETYSEVEN = 1597;

        /// <summary>
        /// Return the widths as an alternating sequence of space and bar widths (RSS14)
        /// </summary>
        /// <param name="codewordSeq">the codewordSeq</param>
        /// <returns>
        /// an array of widths
        /// </returns>
        public static int[] getSymbolElementWidths(int[] codewordSeq)
        {
            // convert codewords to values
            long[] values = convertToValues(codewordSeq);

            // split these into groups
            int[][] groups = convertBinFromValue(values);

            // get the checksum value
            int checksum = computeCheckSumValueRSS(groups);

            // encode it
            int[] pattern = formatRssOmniData(groups, checksum);
            return pattern;
        }

        /// <summary>
        /// Convert the codewords to values
        /// </summary>
        /// <param name="codewordSeq">the codewords</param>
        /// <returns>
        /// the values
        /// </returns>
        private static long[] convertToValues(int[] codewordSeq)
        {
            string digitString = string.Empty;
            for (int i = 0; i < codewordSeq.Length; i++)
            {
                digitString = digitString + (char)codewordSeq[i];
            }

            Supports.E02 fraVal = new Supports.E02(digitString);
            Supports.E02 mutaVal = Supports.E02.div(fraVal, new Supports.E02(CHECK_SYMBOL_EIGHTCHARS));
            Supports.E02 mod = Supports.E02.mod(fraVal, new Supports.E02(CHECK_SYMBOL_EIGHTCHARS));
            long wideVal = mutaVal.longValue();
            long narrowVal = mod.longValue();

            // split these into 4 groups of value
            long[] longs = new long[MAX_GROUPS];
            longs[0] = wideVal / CHECK_SYMBOL_NINETYSEVEN;
            longs[1] = wideVal % CHECK_SYMBOL_NINETYSEVEN;
            longs[2] = narrowVal / CHECK_SYMBOL_NINETYSEVEN;
            longs[3] = narrowVal % CHECK_SYMBOL_NINETYSEVEN;
            return longs;
        }

        /// <summary>
        /// Convert the value to bin data
        /// </summary>
        /// <param name="values">the values</param>
        /// <returns>
        /// the bin
        /// </returns>
        private static int[][] convertBinFromValue(long[] values)
        {
            int[][] bin = new int[MAX_GROUPS][];
            for (int i = 0; i < MAX_GROUPS; i++)
            {
                bin[i] = new int[ELEMENTPERCHARGROUP];
            }

            for (int i = 0; i < MAX_GROUPS; i++)
            {
                // split the group in two
                long wideVal = 0L;
                long narrowVal = 0L;
                int[] widths1, widths2;
                if (isOddGroup(i))
                {
                    // get the odd index
                    int index = getOddIndex(values[i], i);
                    long value = RSS_LTD_CHECKSUM_H_ODD_OFFSETS[index][XSTARTGROUP];
                    wideVal = (values[i] - value) / RSS_LTD_CHECKSUM_H_ODD_OFFSETS[index][XEVENREMAIN];
                    narrowVal = (values[i] - value) % RSS_LTD_CHECKSUM_H_ODD_OFFSETS[index][XEVENREMAIN];
                    widths1 = F10.getRSSwidths((int)wideVal, RSS_LTD_CHECKSUM_H_ODD_OFFSETS[index][XODDMODULO], XRSSWIDTH, RSS_LTD_CHECKSUM_H_ODD_OFFSETS[index][XODDWIDE], true);
                    widths2 = F10.getRSSwidths((int)narrowVal, RSS_LTD_CHECKSUM_H_ODD_OFFSETS[index][XEVENMODULO], XRSSWIDTH, RSS_LTD_CHECKSUM_H_ODD_OFFSETS[index][XEVENWIDE], false);
                }
                else
                {
                    int index = getOddIndex(values[i], i);
                    long value = RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[index][XSTARTGROUP];
                    narrowVal = (values[i] - value) % RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[index][XODDREMAIN];
                    wideVal = (values[i] - value) / RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[index][XODDREMAIN];
                    widths1 = F10.getRSSwidths((int)narrowVal, RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[index][XODDMODULO], XRSSWIDTH, RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[index][XODDWIDE], false);
                    widths2 = F10.getRSSwidths((int)wideVal, RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[index][XEVENMODULO], XRSSWIDTH, RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[index][XEVENWIDE], true);
                }

                for (int j = 0; j < XRSSWIDTH; j++)
                {
                    bin[i][j * 2] = widths1[j];
                    bin[i][j * 2 + 1] = widths2[j];
                }
            }

            return bin;
        }

        /// <summary>
        /// Determines whether this instance is odd group the specified value.
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>
        /// true or false
        /// </returns>
        private static bool isOddGroup(int value)
        {
            return value == 0 || value == 2;
        }

        /// <summary>
        /// Return the odd index for the supplied value
        /// </summary>
        /// <param name="value">the value</param>
        /// <param name="index">the index</param>
        /// <returns>
        /// the odd index
        /// </returns>
        private static int getOddIndex(long value, int index)
        {
            if (isOddGroup(index))
            {
                for (int i = 0; i < RSS_LTD_CHECKSUM_H_ODD_OFFSETS.Length; i++)
                {
                    if (value <= RSS_LTD_CHECKSUM_H_ODD_OFFSETS[i][XENDGROUP])
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (int j = 0; j < RSS_LTD_CHECKSUM_H_EVEN_OFFSETS.Length; j++)
                {
                    if (value <= RSS_LTD_CHECKSUM_H_EVEN_OFFSETS[j][XENDGROUP])
                    {
                        return j;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Computes the check sum value RSS
        /// </summary>
        /// <param name="bin">int[][] containing the bin value</param>
        /// <returns>
        /// the checksum value
        /// </returns>
        private static int computeCheckSumValueRSS(int[][] bin)
        {
            int checksum = 0;
            int m = 1;

            // weight the values
            for (int i = 0; i < MAX_GROUPS; i++)
            {
                for (int j = 0; j < ELEMENTPERCHARGROUP; j++)
                {
                    checksum += bin[i][j] * m;
                    m *= 3;
                    m %= 79;
                    checksum %= 79;
                }
            }

            if (checksum >= 8)
            {
                checksum++;
            }

            if (checksum >= 72)
            {
                checksum++;
            }

            return checksum;
        }

        /// <summary>
        /// Format the groups and the checksum into the width pattern.
        /// </summary>
        /// <param name="bin">the bin array</param>
        /// <param name="checksum">the checksum value</param>
        /// <returns>
        /// the pattern
        /// </returns>
        private static int[] formatRssOmniData(int[][] bin, int checksum)
        {
            int[] pattern = new int[TOTALWIDTH];
            int runId = 0;

            // the first group
            for (int i = 0; i < ELEMENTPERCHARGROUP; i++)
            {
                pattern[runId++] = bin[0][i];
            }

            // followed by the left checksum character
            for (int i = 0; i < GROUPLEN; i++)
            {
                pattern[runId++] = checksumChars[checksum / 9][i];
            }

            // followed by the second group in reverse order
            for (int i = 0; i < ELEMENTPERCHARGROUP; i++)
            {
                pattern[runId++] = bin[1][ELEMENTPERCHARGROUP - i - 1];
            }

            // followed by the fourth group
            for (int i = 0; i < ELEMENTPERCHARGROUP; i++)
            {
                pattern[runId++] = bin[3][i];
            }

            // followed by the right checksum character in reverse order
            for (int i = 0; i < GROUPLEN; i++)
            {
                pattern[runId++] = checksumChars[checksum % 9][GROUPLEN - i - 1];
            }

            // followed by the third group in reverse order
            for (int i = 0; i < ELEMENTPERCHARGROUP; i++)
            {
                pattern[runId++] = bin[2][ELEMENTPERCHARGROUP - i - 1];
            }

            return pattern;
        }
    }
}
