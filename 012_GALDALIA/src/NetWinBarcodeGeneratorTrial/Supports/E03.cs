/*
 * Builds a position map that assigns each cell of an nRow by nCol grid to a codeword bit, stored
 * as 10 * codeword number + bit number. Codewords are numbered from 1 and bits run 1-8.
 * GetBytePosMatrix sweeps the grid in alternating up-right and down-left diagonals, placing each
 * codeword as an eight-cell shape through placeCodeword, with four special corner shapes at set
 * positions. It stops once nSize codewords are placed or the sweep leaves the grid. placeBit wraps
 * coordinates that fall off the top or left edge, and cells left at 0 or set to 1 hold no codeword
 * bit.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
    class E03 {
        private int[][] bitMatrix;
        private int numRows;
        private int numCols;
        private int numCodewords;

        public E03() { }

        /// <summary>
        /// Wraps a negative row to the bottom with a column shift of 4 - (numRows + 4) % 8, and a
        /// negative column to the right with the matching row shift. Example: with numRows 10, (-1,
        /// 3) becomes (9, 1).
        /// </summary>
        private void placeBit(int x, int y, int code, int bit) {
            if (x < 0) {
                x += numRows;
                y += 4 - (numRows + 4) % 8;
            }

            if (y < 0) {
                y += numCols;
                x += 4 - (numCols + 4) % 8;
            }

            bitMatrix[x][y] = 10 * code + bit;
        }

        /// <summary>
        /// Bit 8 lands on (x, y) and bit 1 two rows up and two columns left; the other bits fill
        /// the shape between them.
        /// </summary>
        private void placeCodeword(int x, int y, int code) {
            placeBit(x - 2, y - 2, code, 1);
            placeBit(x - 2, y - 1, code, 2);
            placeBit(x - 1, y - 2, code, 3);
            placeBit(x - 1, y - 1, code, 4);
            placeBit(x - 1, y, code, 5);
            placeBit(x, y - 2, code, 6);
            placeBit(x, y - 1, code, 7);
            placeBit(x, y, code, 8);
        }

        private void placeCorner1(int code) {
            placeBit(numRows - 1, 0, code, 1);
            placeBit(numRows - 1, 1, code, 2);
            placeBit(numRows - 1, 2, code, 3);
            placeBit(0, numCols - 2, code, 4);
            placeBit(0, numCols - 1, code, 5);
            placeBit(1, numCols - 1, code, 6);
            placeBit(2, numCols - 1, code, 7);
            placeBit(3, numCols - 1, code, 8);
        }

        private void placeCorner2(int code) {
            placeBit(numRows - 3, 0, code, 1);
            placeBit(numRows - 2, 0, code, 2);
            placeBit(numRows - 1, 0, code, 3);
            placeBit(0, numCols - 4, code, 4);
            placeBit(0, numCols - 3, code, 5);
            placeBit(0, numCols - 2, code, 6);
            placeBit(0, numCols - 1, code, 7);
            placeBit(1, numCols - 1, code, 8);
        }

        private void placeCorner3(int code) {
            placeBit(numRows - 3, 0, code, 1);
            placeBit(numRows - 2, 0, code, 2);
            placeBit(numRows - 1, 0, code, 3);
            placeBit(0, numCols - 2, code, 4);
            placeBit(0, numCols - 1, code, 5);
            placeBit(1, numCols - 1, code, 6);
            placeBit(2, numCols - 1, code, 7);
            placeBit(3, numCols - 1, code, 8);
        }

        private void placeCorner4(int code) {
            placeBit(numRows - 1, 0, code, 1);
            placeBit(numRows - 1, numCols - 1, code, 2);
            placeBit(0, numCols - 3, code, 3);
            placeBit(0, numCols - 2, code, 4);
            placeBit(0, numCols - 1, code, 5);
            placeBit(1, numCols - 3, code, 6);
            placeBit(1, numCols - 2, code, 7);
            placeBit(1, numCols - 1, code, 8);
        }

        public int[][] GetBytePosMatrix(int nRow, int nCol, int nSize) {
            bitMatrix = new int[nRow][];

            for (int i = 0; i < nRow; i++) {
                bitMatrix[i] = new int[nCol];
            }

            numRows = nRow;
            numCols = nCol;

            numCodewords = nSize;

            int x = 4;
            int y = 0;
            int code = 1;

            for (int i = 0; i < nRow; i++) {
                for (int j = 0; j < nCol; j++) {
                    bitMatrix[i][j] = 0;
                }
            }

            // Each corner test fires only at one sweep position and column count. Since nCol % 8
            // == 4 implies nCol % 4 == 0, the third corner is reached only when the second test
            // fails.
            do {
                if (x == nRow && y == 0) {
                    placeCorner1(code++);
                } else if (x == nRow - 2 && y == 0 && nCol % 4 != 0) {
                    placeCorner2(code++);
                } else if (x == nRow - 2 && y == 0 && nCol % 8 == 4) {
                    placeCorner3(code++);
                } else if (x == nRow + 4 && y == 2 && nCol % 8 == 0) {
                    placeCorner4(code++);
                }

                if (code > numCodewords)
                    break;

                do {
                    // Only unfilled, in-range cells receive a codeword, so cells already taken by
                    // a corner shape or an earlier diagonal are skipped.
                    if (x < nRow && y >= 0 && x >= 0 && y < nCol && bitMatrix[x][y] == 0) {
                        placeCodeword(x, y, code++);
                    }
                    x -= 2;
                    y += 2;
                } while (code <= numCodewords && (x >= 0 && y < nCol));

                // Moves to the start of the next diagonal before the sweep reverses direction.
                x++;
                y += 3;

                do {
                    if (x >= 0 && y < nCol && x < nRow && y >= 0 && bitMatrix[x][y] == 0) {
                        placeCodeword(x, y, code++);
                    }
                    x += 2;
                    y -= 2;
                } while (code <= numCodewords && (x < nRow && y >= 0));

                x += 3;
                y++;

            } while (code <= numCodewords && (x < nRow || y < nCol));

            // If the bottom-right cell was never assigned, it and the cell diagonally up-left are
            // set to 1 as fixed modules.
            if (bitMatrix[nRow - 1][nCol - 1] == 0) {
                bitMatrix[nRow - 1][nCol - 1] = 1;
                bitMatrix[nRow - 2][nCol - 2] = 1;
            }

            return bitMatrix;
        }
    }
}
