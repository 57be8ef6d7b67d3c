using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Element widths of a RSS-14 symbol: data characters and finder patterns.
    /// </summary>
    class I01
    {

        public static int[] getSymbolElementWidths(int[] codewordSeq)
        {
            long[] ce = calculateValues(codewordSeq);
            int[][] fo = calculateWidths(ce);

            int d = calculateChecksum(fo);
            return buildElementWidths(fo, d);
        }
        /// <summary>
        /// Split the data into the values of the four data characters.
        /// </summary>
        private static long[] calculateValues(int[] c)
        {
            string digits = "";
            for (int i = 0; i < c.Length; i++)
            {
                digits = digits + (char)c[i];
            }

            Resources.A01 BSource = new Resources.A01(digits);
            Resources.A01 BlGroup1 = Resources.A01.div(BSource, new Resources.A01(divisor));
            Resources.A01 BlGroup2 = Resources.A01.mod(BSource, new Resources.A01(divisor));

            long lValue1 = BlGroup1.longValue();
            long lValue2 = BlGroup2.longValue();

            long[] data = new long[characterCount];

            data[0] = lValue1 / characterModulus;
            data[1] = lValue1 % characterModulus;
            data[2] = lValue2 / characterModulus;
            data[3] = lValue2 % characterModulus;
            return data;
        }
        /// <summary>
        /// Calculate the element widths of the data characters.
        /// </summary>
        /// <param name="c">The values of the data characters.</param>
        /// <returns>The element widths of every data character.</returns>
        private static int[][] calculateWidths(long[] c)
        {
            int[][] widths = new int[characterCount][];
            for (int i = 0; i < characterCount; i++)
            {
                widths[i] = new int[characterWidthLen];
            }
            for (int i = 0; i < characterCount; i++)
            {
                long a;
                long b;
                int[] p1;
                int[] p2;

                if (isOuterCharacter(i) == true)
                {
                    int a1 = findGroup(c[i], i);
                    int[] f = outerGroups[a1];

                    a = (c[i] - f[groupStart]) / f[evenCombinations];
                    b = (c[i] - f[groupStart]) % f[evenCombinations];

                    p1 = I011.getRSSwidths((int)a, f[oddModules], halfWidthLen, f[oddWidest], true);
                    p2 = I011.getRSSwidths((int)b, f[evenModules], halfWidthLen, f[evenWidest], false);
                }
                else
                {
                    int a1 = findGroup(c[i], i);
                    int[] f = innerGroups[a1];

                    a = (c[i] - f[groupStart]) % f[oddCombinations];
                    b = (c[i] - f[groupStart]) / f[oddCombinations];

                    p1 = I011.getRSSwidths((int)a, f[oddModules], halfWidthLen, f[oddWidest], false);
                    p2 = I011.getRSSwidths((int)b, f[evenModules], halfWidthLen, f[evenWidest], true);

                }
                for (int j = 0; j < halfWidthLen; j++)
                {
                    widths[i][j * 2] = p1[j];
                    widths[i][j * 2 + 1] = p2[j];
                }
            }
            return widths;
        }
        /// <param name="icPart">The serial number of the data character.</param>
        /// <returns>True for the outer data characters.</returns>
        private static bool isOuterCharacter(int icPart)
        {
            return icPart == 0 || icPart == 2;
        }
        /// <returns>The group of the value, or -1.</returns>
        private static int findGroup(long c, int p)
        {
            if (isOuterCharacter(p))
            {
                for (int i = 0; i < outerGroups.Length; i++)
                {
                    if (c <= outerGroups[i][groupEnd])
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (int i = 0; i < innerGroups.Length; i++)
                {
                    if (c <= innerGroups[i][groupEnd])
                    {
                        return i;
                    }
                }
            }

            return -1; // error
        }
        /// <summary>
        /// Calculate the check symbol.
        /// </summary>
        /// <param name="c">The element widths of the data characters.</param>
        /// <returns>The check symbol of the barcode data.</returns>
        private static int calculateChecksum(int[][] c)
        {
            int checksum = 0;
            int weight = 1;
            for (int i = 0; i < characterCount; i++)
            {
                for (int j = 0; j < characterWidthLen; j++)
                {
                    checksum = checksum + c[i][j] * weight;
                    weight = weight * 3;
                    weight = weight % 79;
                    checksum %= (79);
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
        /// Get the element widths of a RSS-14 symbology.
        /// </summary>
        /// <param name="c">The element widths of the data characters.</param>
        /// <param name="d">The check symbol of the barcode data.</param>
        /// <returns>The element widths of a RSS-14 symbology.</returns>
        private static int[] buildElementWidths(int[][] c, int d)
        {
            int[] result = new int[elementCount];
            int tempIPart = 0;

            for (int i = 0; i < characterWidthLen; i++)
            {
                result[tempIPart++] = c[0][i];
            }

            for (int i = 0; i < FoundFingerRectWidthLen; i++)
            {
                result[tempIPart++] = FingerRecgWidthsArr[d / 9][i];
            }

            for (int i = 0; i < characterWidthLen; i++)
            {
                result[tempIPart++] = c[1][characterWidthLen - i - 1];
            }
            for (int i = 0; i < characterWidthLen; i++)
            {
                result[tempIPart++] = c[3][i];
            }
            for (int i = 0; i < FoundFingerRectWidthLen; i++)
            {
                result[tempIPart++] = FingerRecgWidthsArr[d % 9][FoundFingerRectWidthLen - i - 1];
            }
            for (int i = 0; i < characterWidthLen; i++)
            {
                result[tempIPart++] = c[2][characterWidthLen - i - 1];
            }
            return result;
        }
        /// <summary>
        /// The number of element widhs in the symbol.
        /// </summary>
        private static int elementCount = 42;
        /// <summary>
        /// The number of element widths of a data character.
        /// </summary>
        private static int characterWidthLen = 8;
        /// <summary>
        /// The number of odd or even element widths of a data character.
        /// </summary>
        private static int halfWidthLen = 4;
        private static int FoundFingerRectWidthLen = 5;
        /// <summary>
        /// <c>9</c> Different finder patterns in all,<c>5</c> widths in every finder pattern.
        /// </summary>
        private static int[][] FingerRecgWidthsArr = {   
			new int[] {3, 8, 2, 1, 1},
			new int[] {3, 5, 5, 1, 1},
			new int[] {3, 3, 7, 1, 1},
			new int[] {3, 1, 9, 1, 1},
			new int[] {2, 7, 4, 1, 1},
			new int[] {2, 5, 6, 1, 1},
			new int[] {2, 3, 8, 1, 1},
			new int[] {1, 5, 7, 1, 1},
			new int[] {1, 3, 9, 1, 1}
		};
        /// <summary>
        /// Value 0: first value of the group
        /// </summary>
        private static int groupStart = 0;
        /// <summary>
        /// Value 1: last value of the group
        /// </summary>
        private static int groupEnd = 1;
        /// <summary>
        /// Value 2: odd modules
        /// </summary>
        private static int oddModules = 2;
        /// <summary>
        /// Value 3: even modules
        /// </summary>
        private static int evenModules = 3;
        /// <summary>
        /// Value 4: widest odd element
        /// </summary>
        private static int oddWidest = 4;
        /// <summary>
        /// Value 5: widest even element
        /// </summary>
        private static int evenWidest = 5;
        /// <summary>
        /// Value 6: odd combinations
        /// </summary>
        private static int oddCombinations = 6;
        /// <summary>
        /// Value 7: even combinations
        /// </summary>
        private static int evenCombinations = 7;
        private static int[][] outerGroups = {   //[outerGroups.length][8]
			new int[] {0, 160, 12, 4, 8, 1, 161, 1},
			new int[] {161, 960, 10, 6, 6, 3, 80, 10},
			new int[] {961, 2014, 8, 8, 4, 5, 31, 34},
			new int[] {2015, 2714, 6, 10, 3, 6, 10, 70},
			new int[] {2715, 2840, 4, 12, 1, 8, 1, 126}
		};
        private static int[][] innerGroups = {   //[innerGroups.length][8]
			new int[] {0, 335, 5, 10, 2, 7, 4, 84},
			new int[] {336, 1035, 7, 8, 4, 5, 20, 35},
			new int[] {1036, 1515, 9, 6, 6, 3, 48, 10},
			new int[] {1516, 1596, 11, 4, 8, 1, 81, 1}
		};
        private static int characterCount = 4;
        private static string divisor = "4537077";
        private static int characterModulus = 1597;
    }
}
