/*
 * Builds a square matrix that gives each cell of a symbol either a fixed pattern value or a label
 * for the codeword bit it carries. GetBytePosMatrix takes the size from D06.zh for the version and
 * marks every cell -1 as unassigned. It then writes the format bits, separator, timing lines and a
 * 7×7 pattern in the top-left corner, and walks the remaining cells in two-column zigzag strips
 * starting from the right edge. All helpers write into the static matrix field, so they only work
 * after GetBytePosMatrix has allocated it, and each call replaces the previous result.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    /// <summary>
    /// 
    /// Set out code words in the symbol
    /// 
    /// </summary>
    internal class D12
   {		
        /// <summary>
        /// 版本编号
        /// </summary>
        private static int version;
        /// <summary>
        /// 像素位置数组
        /// </summary>
        private static int[][] matrix;
        /// <summary>
        /// 行数（高度）。
        /// </summary>
        private static int rowCount;
        /// <summary>
        /// 列数（宽度）。
        /// </summary>
        private static int columnCount;

        /// <summary>
        /// Indexed by nVer * 4 + maskPattern, so that sum must stay below 32; AddFormatInfo places
        /// only bits 0 to 14 of an entry.
        /// </summary>
        private static int[] formatInfoTable = new int[] { 21522, 20773, 24188, 23371,
			17913, 16590, 20375, 19104, 30660, 29427, 32170, 30877, 26159,
			25368, 27713, 26998, 5769, 5054, 7399, 6608, 1890, 597, 3340,
			2107, 13663, 12392, 16177, 14854, 9396, 8579, 11994, 11245 };

        /// <summary>
        /// 设置第i行及第i列中j到k的像素为值x
        /// </summary>
        /// <param name="i">
        /// 行列号
        /// </param>
        /// <param name="j">
        /// 起点
        /// </param>
        /// <param name="k">
        /// 结束点
        /// </param>
        /// <param name="x">
        /// 像素值
        /// </param>
        private static void SetLine(int i, int j, int k, int x)
        {
            // Cells j to k-1 of row i and of column i are written together, mirroring the line
            // across the diagonal; every index must fall inside the square matrix.
            for (int jj = j; jj < k; jj++) {
                matrix[i][jj] = x;
                matrix[jj][i] = x;
            }
        }
		
        /// <summary>
        /// 设置i,j及j,i位置像素的值为（x）
        /// </summary>
        /// <param name="i">
        /// 横坐标
        /// </param>
        /// <param name="j">
        /// 纵坐标
        /// </param>
        /// <param name="x">
        /// 像素值
        /// </param>
        private static void SetSymmetric(int i, int j, int x)
        {
            // Writing both (i, j) and (j, i) keeps the cell pair symmetric across the diagonal.
            matrix[i][j] = x;
            matrix[j][i] = x;	
        }

        /// <summary>
        /// 编码格式信息
        /// </summary>
        /// <param name="code">
        /// 格式（id）
        /// </param>
        private static void AddFormatInfo(int code) {
            // Bits 0 to 7 go down column 8 in rows 1 to 8, then bits 8 to 14 go along row 8 from
            // column 7 back to column 1; for bit 8 the column is 15 - 8 = 7.
            for (int i = 0; i < 8; i++) {
                matrix[i + 1][8] = (formatInfoTable[code] >> i) & 1;
            }
            for (int i = 8; i < 15; i++) {
                matrix[8][15 - i] = (formatInfoTable[code] >> i) & 1;
            }
        }

        /// <summary>
        /// 设置第7行及第7列中0到8的像素为0
        /// </summary>
        private static void AddSeparator()
        {
            // Row 7 and column 7, cells 0 to 7, become 0.
            SetLine(7, 0, 8, 0); // 第7行
        }

        /// <summary>
        /// 在第0行及第0列交替设置像素
        /// </summary>
        private static void AddTimingPattern()
        {
            // Row 0 and column 0 both get 1 at even indexes and 0 at odd ones; rowCount serves for
            // both because the matrix is square.
            for (int i = 0; i < rowCount; i++) { // 第i行
                matrix[0][i] = (i % 2 == 0) ? 1 : 0; // 从左向右
                matrix[i][0] = (i % 2 == 0) ? 1 : 0;    // 从上向下
            }
        }

        /// <summary>
        /// 设定大的格。
        /// 设置以i,j为中心的像素值
        /// </summary>
        /// <param name="i">
        /// 横坐标
        /// </param>
        /// <param name="j">
        /// 纵坐标
        /// </param>
        private static void AddBigPattern(int i, int j) {
            // 7×7的格的范围
            for (int m = i - 3; m <= i + 3; m++) {
                for (int n = j - 3; n <= j + 3; n++) {
                    int x = m - i;
                    int y = n - j;

                    // Cells at distance 2 from the center on either axis form a ring of 0s; the
                    // center 3×3 block and the outer ring at distance 3 are 1s. The center must be
                    // at least 3 cells from every edge.
                    matrix[m][n] = (((x == -2||x==2) && (y <= 2 &&y>=-2))||((y == -2||y==2) && (x <=2&&x>=-2))) ? 0 : 1;
                }
            }
        }

        /// <summary>
        /// 设定小的格
        /// 
        /// 设置以i,j为中心的像素值
        /// </summary>
        /// <param name="i">
        /// 横坐标
        /// </param>
        /// <param name="j">
        /// 纵坐标
        /// </param>
        private static void AddSmallPattern(int i, int j) {
            for (int m = i - 2; m <= i + 2; m++) {
                for (int n = j - 2; n <= j + 2; n++) {
                    int x = m - i;
                    int y = n - j;
                    // Only the ring at distance 1 becomes 0, so the center cell and the outer ring
                    // of the 5×5 block stay 1; the center must be at least 2 cells from every
                    // edge.
                    if ((x == -1 || x == 1) && (y <= 1 && y >= -1)
                            || (y == -1 || y == 1) && (x <= 1 && x >= -1)) {
                        matrix[m][n] = 0;
                    } else {
                        matrix[m][n] = 1;
                    }
                }
            }
        }
		
        /// <summary>
        /// 
        /// </summary>
        /// <param name="nVer">
        /// 版本编号
        /// </param>
        /// <param name="maskPattern">
        /// 掩码类型（id）
        /// </param>
        /// <param name="nSize">
        /// 编码长度
        /// </param>
        /// <returns>
        /// 矩阵
        /// </returns>
        public static int[][] GetBytePosMatrix(int nVer, int maskPattern,int nSize) {
            version = nVer;
            rowCount = D06.zh[version];
            columnCount = D06.zh[version];

            // Every cell starts at -1 so the placement loop can tell free cells from those already
            // taken by fixed patterns.
            matrix = new int[rowCount][];
            for (int i = 0; i < rowCount; i++) {
                matrix[i] = new int[columnCount];
                for (int j = 0; j < columnCount; j++) {
                    matrix[i][j] = -1;
                }
            }
			
            // 添加格式信息
            AddFormatInfo(nVer * 4+maskPattern);

            AddSeparator();
            // Timing goes in before the corner pattern, which then overwrites rows and columns 0
            // to 6, so that corner ends up holding the 7×7 pattern.
            AddTimingPattern();

            // 添加大框
            AddBigPattern(3, 3);

            // nBit counts down from 8 within codeword nCode, and each free cell gets nCode * 10 +
            // nBit: the first free cell reached gets 18 (codeword 1, bit 8), and bit 3 of codeword
            // 12 gets 123.
            int nBit = 8;
            int nCode = 1;
            // Each pass covers a pair of columns, right one first, starting at the last column;
            // pairs with i % 4 == 0 run from the bottom row up and the others run top down. With a
            // width of 11, i takes 0, 2, 4, 6 and 8, the pairs cover columns 10 down to 1, and
            // column 0 is left to the timing line.
            for (int i = 0; i < (columnCount - 2); i += 2) {
                for (int j = 0; j < rowCount; j++) {
                    int pos_x = (i%4==0) ? rowCount - j - 1 : j;
                    int pos_y = columnCount - i - 1;
                    for (int m = 0; m < 2; m++) {
                        // A cell holding a fixed pattern is skipped without using up a bit, while
                        // pos_y still moves on to the second column of the pair.
                        if (matrix[pos_x][pos_y] == -1) {
                            // Free cells beyond the last of the nSize codewords are marked 9
                            // instead of receiving a bit label.
                            if (nCode <= nSize)
                                matrix[pos_x ][pos_y] = nCode * 10 + nBit; // byte
											// num,
											// bit
											// num
                            else
                                matrix[pos_x ][pos_y] = 9;
							
                            nBit--;
                            if (nBit == 0) {
                                nBit = 8;
                                // After a codeword's last bit the next codeword normally starts at
                                // bit 8, but for these version and codeword pairs it gets only 4
                                // bits; in version 0, codeword 3 therefore spans 4 cells.
                                if (nVer == 0 && nCode == 2) {
                                    nBit = 4;
                                }
                                if (nVer == 3 && nCode == 10) {
                                    nBit = 4;
                                }
                                if (nVer == 4 && nCode == 8) {
                                    nBit = 4;
                                }

                                nCode++;
                            }
                        }
                        pos_y--;
                    }
                }
            }
            return matrix;
        }
	}
}
