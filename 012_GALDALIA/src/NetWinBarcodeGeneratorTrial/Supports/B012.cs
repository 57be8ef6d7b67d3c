/*
 * Maps every module of a small square symbol to the codeword bit it carries. GetBytePosMatrix
 * sizes the grid from B06.byq and marks all cells free with -1. It then lets the place helpers
 * write the fixed 0/1 modules, walks the remaining free cells in a zigzag and numbers them. The
 * helpers share the static matrix, rowCount and columnCount fields, so GetBytePosMatrix must set
 * these first, and each call replaces them.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class B012
    {
        public static int[][] GetBytePosMatrix(int nVer, int maskPattern, int nSize)
        {
            version = nVer;
            rowCount = B06.byq[version];
            columnCount = B06.byq[version];
            matrix = new int[rowCount][];
            for (int i = 0; i < rowCount; i++)
            {
                matrix[i] = new int[columnCount];
                for (int j = 0; j < columnCount; j++)
                {
                    matrix[i][j] = -1;
                }
            }
            // nVer*4+maskPattern indexes formatInfoBits, so maskPattern is expected in 0..3; e.g.
            // version 2 with mask 1 picks entry 9.
            B012.placeFormatInfo(nVer * 4 + maskPattern);
            B012.placeSeparators();
            // Timing runs after the separator, and the finder runs after timing, so the finder's
            // block over rows and columns 0..6 overwrites those timing cells.
            B012.placeTimingPatterns();
            B012.placeFinderPattern(3, 3);
            // num is the bit left in the current codeword, counting down from 8 (from 4 for a
            // short codeword); num2 is the 1-based codeword number.
            int num = 8;
            int num2 = 1;
            // Columns are taken in pairs from the right edge, the right one first. Rows run bottom
            // to top when k is a multiple of 4 and top to bottom otherwise, and the loop bound
            // keeps the walk off column 0.
            for (int k = 0; k < columnCount - 2; k += 2)
            {
                for (int l = 0; l < rowCount; l++)
                {
                    int num3 = (k % 4 == 0) ? (rowCount - l - 1) : l;
                    int num4 = columnCount - k - 1;
                    for (int m = 0; m < 2; m++)
                    {
                        if (matrix[num3][num4] == -1)
                        {
                            // Free cells get codeword*10+bit, e.g. 18 for the first cell of
                            // codeword 1 and 23 for bit 3 of codeword 2; cells after nSize
                            // codewords get 9.
                            matrix[num3][num4] = (num2 <= nSize) ? (num2 * 10 + num) : 9;
                            num--;
                            if (num == 0)
                            {
                                num = 8;
                                // Versions 0, 3 and 4 give one codeword only 4 cells: the 3rd,
                                // 11th and 9th codeword respectively.
                                if (nVer == 0 && num2 == 2)
                                {
                                    num = 4;
                                }
                                if (nVer == 3 && num2 == 10)
                                {
                                    num = 4;
                                }
                                if (nVer == 4 && num2 == 8)
                                {
                                    num = 4;
                                }
                                num2++;
                            }
                        }
                        num4--;
                    }
                }
            }
            return matrix;
        }

        private static void fillLine(int line, int from, int to, int value)
        {
            for (int i = from; i < to; i++)
            {
                matrix[line][i] = value;
                matrix[i][line] = value;
            }
        }

        private static void setMirrored(int row, int column, int value)
        {
            matrix[row][column] = value;
            matrix[column][row] = value;
        }

        /// <summary>
        /// Bits 0..7 of the masked table entry go down column 8 at rows 1..8, and bits 8..14 go
        /// along row 8 at columns 7..1.
        /// </summary>
        private static void placeFormatInfo(int formatIndex)
        {
            for (int i = 0; i < 8; i++)
            {
                matrix[i + 1][8] = ((B012.formatInfoBits[formatIndex] ^ 0x5412 ^ 0x4445) >> i & 1);
            }
            for (int i = 8; i < 15; i++)
            {
                matrix[8][15 - i] = ((B012.formatInfoBits[formatIndex] ^ 0x5412 ^ 0x4445) >> i & 1);
            }
        }

        private static void placeSeparators()
        {
            B012.fillLine(7, 0, 8, 0);
        }

        private static void placeTimingPatterns()
        {
            for (int i = 0; i < rowCount; i++)
            {
                matrix[0][i] = ((i % 2 != 0) ? 0 : 1);
                matrix[i][0] = ((i % 2 != 0) ? 0 : 1);
            }
        }

        /// <summary>
        /// Cells at Chebyshev distance 2 from the centre become 0; the centre 3x3 and the outer
        /// ring become 1.
        /// </summary>
        private static void placeFinderPattern(int centerRow, int centerColumn)
        {
            for (int i = centerRow - 3; i <= centerRow + 3; i++)
            {
                for (int j = centerColumn - 3; j <= centerColumn + 3; j++)
                {
                    int num = i - centerRow;
                    int num2 = j - centerColumn;
                    matrix[i][j] = ((((num == 2 || num == -2) && (num2 <= 2 && num2 >= -2)) || ((num2 == 2 || num2 == -2) && (num <= 2 && num >= -2))) ? 0 : 1);
                }
            }
        }

        private static void placeAlignmentPattern(int centerRow, int centerColumn)
        {
            for (int i = centerRow - 2; i <= centerRow + 2; i++)
            {
                for (int j = centerColumn - 2; j <= centerColumn + 2; j++)
                {
                    int num = i - centerRow;
                    int num2 = j - centerColumn;
                    matrix[i][j] = ((((num == 1 || num == -1) && (num2 <= 1 && num2 >= -1)) || ((num2 == 1 || num2 == -1) && (num <= 1 && num >= -1))) ? 0 : 1);
                }
            }
        }

        private static int[] formatInfoBits = new int[]
        {
            21522,
            20773,
            24188,
            23371,
            17913,
            16590,
            20375,
            19104,
            30660,
            29427,
            32170,
            30877,
            26159,
            25368,
            27713,
            26998,
            5769,
            5054,
            7399,
            6608,
            1890,
            597,
            3340,
            2107,
            13663,
            12392,
            16177,
            14854,
            9396,
            8579,
            11994,
            11245
        };

        private static int version;

        private static int[][] matrix;

        private static int rowCount;

        private static int columnCount;
    }
}
