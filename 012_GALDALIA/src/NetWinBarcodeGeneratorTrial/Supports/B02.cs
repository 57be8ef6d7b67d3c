/*
 * Chooses and applies one of four data masks to a square module matrix. The caller must set size
 * and codeword first, because evaluate and getModuleMatrix both run the same pipeline on them.
 * That pipeline fetches a position matrix from B012 for the version and mask, decodes each cell
 * into orgBitMatrix, builds the mask pattern, and inverts masked data cells into
 * modifiedBitMatrix. evaluate scores each mask with getPenalty and returns the lowest-scoring
 * index, and getModuleMatrix rebuilds the matrix for a given mask. Every intermediate matrix lives
 * in a field, so each step relies on the previous one having just run.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
    class B02 {
        private int mode;
        private int size;
        private int[] codeword;
        private bool[][] maskMatrix;
        private int[][] syncMatrix;
        private int[][] orgBitMatrix;
        private int[][] modifiedBitMatrix;

        public B02() {
            mode = -1;
            size = 0;
            codeword = null;
            maskMatrix = null;
            syncMatrix = null;
            orgBitMatrix = null;
            modifiedBitMatrix = null;
        }

        public int evaluate(int ver) {
            int retMode = 0;
            long min = -1;

            // After this loop the mode field holds 3, so callers must use the returned index
            // rather than getMode. Ties keep the earlier mask because the comparison is strict.
            for (int i = 0; i < 4; i++) {
                mode = i;

                syncMatrix = B012.GetBytePosMatrix(ver, mode, B05.bym[ver]);
                addOrgMatrix(ver);
                addTemplateMatrix();
                andOperation();
                long score = getPenalty();

                if (score < min || min == -1) {
                    retMode = i;
                    min = score;
                }
            }

            return retMode;
        }

        public int[][] getModuleMatrix(int modeType, int ver) {
            this.mode = modeType;
            syncMatrix = B012.GetBytePosMatrix(ver, mode, B05.bym[ver]);

            addOrgMatrix(ver);
            addTemplateMatrix();
            andOperation();

            return modifiedBitMatrix;
        }

        private void addTemplateMatrix() {
            maskMatrix = new bool[size][];

            for (int i = 0; i < size; i++) {
                maskMatrix[i] = new bool[size];

                for (int j = 0; j < size; j++) {
                    // Cells below 2 are fixed modules and are never masked. Example for mask 1:
                    // cell (3, 4) gives 3/2 + 4/3 = 2, which is even, so it is masked.
                    if (syncMatrix[i][j] < 2) {
                        maskMatrix[i][j] = false;
                    } else if (mode == 0) {
                        maskMatrix[i][j] = (i % 2 == 0);
                    } else if (mode == 1) {
                        maskMatrix[i][j] = ((i / 2 + j / 3) % 2 == 0);
                    } else if (mode == 2) {
                        maskMatrix[i][j] = (((i * j) % 2 + (i * j) % 3) % 2 == 0);
                    } else if (mode == 3) {
                        maskMatrix[i][j] = (((i * j) % 3 + (i + j) % 2) % 2 == 0);
                    }
                }
            }
        }

        private void addOrgMatrix(int a) {
            orgBitMatrix = new int[size][];

            for (int i = 0; i < size; i++) {
                orgBitMatrix[i] = new int[size];

                for (int j = 0; j < size; j++) {
                    // Position values are decoded three ways. A 0 or 1 is copied as the module
                    // value; 10 or more is read as codeword index value/10 - 1 and bit number
                    // value%10; values 2-9 become 0. Example: 23 reads (codeword[1] >> 2) & 1,
                    // which is bit 3 of codeword[1].
                    if (syncMatrix[i][j] < 2) {
                        orgBitMatrix[i][j] = (syncMatrix[i][j] % 10);
                    } else if (syncMatrix[i][j] >= 10) {
                        int hex = syncMatrix[i][j];
                        int index = hex / 10 - 1;
                        int bit = hex % 10;

                        int sign = (codeword[index] >> ((bit - 1)) & 1);
                        orgBitMatrix[i][j] = sign == 1 ? 1 : 0;
                    } else {
                        orgBitMatrix[i][j] = 0;
                    }
                }
            }
        }

        private void andOperation() {
            modifiedBitMatrix = new int[size][];

            for (int i = 0; i < size; i++) {
                modifiedBitMatrix[i] = new int[size];

                for (int j = 0; j < size; j++) {
                    // Only data cells (10 or more) are flipped where the mask is set; fixed cells
                    // and values 2-9 pass through unchanged.
                    if (syncMatrix[i][j] < 2) {
                        modifiedBitMatrix[i][j] = orgBitMatrix[i][j];
                    } else if (syncMatrix[i][j] >= 10) {
                        if (maskMatrix[i][j]) {
                            modifiedBitMatrix[i][j] = orgBitMatrix[i][j] == 1 ? 0 : 1;
                        } else {
                            modifiedBitMatrix[i][j] = orgBitMatrix[i][j];
                        }
                    } else {
                        modifiedBitMatrix[i][j] = orgBitMatrix[i][j];
                    }
                }
            }
        }

        /// <summary>
        /// Counts dark modules in the last column (x) and last row (y), skipping index 0, then
        /// weights the smaller count by 16. Example: x = 3 and y = 5 give 3*16 + 5 = 53, and
        /// evaluate prefers the lowest score.
        /// </summary>
        private long getPenalty() {
            int bitSz = modifiedBitMatrix.Length;

            int x = 0;
            int y = 0;

            for (int i = 1; i < bitSz; i++) {
                if (modifiedBitMatrix[i][bitSz - 1] > 0) {
                    x++;
                }

                if (modifiedBitMatrix[bitSz - 1][i] > 0) {
                    y++;
                }
            }

            if (x <= y) {
                return x * 16 + y;
            } else {
                return y * 16 + x;
            }
        }

        public int getMode() {
            return mode;
        }

        public void setMode(int mode) {
            this.mode = mode;
        }

        public int GetSize() {
            return size;
        }

        public void setSize(int size) {
            this.size = size;
        }

        public int[] getCodeword() {
            return codeword;
        }

        public void setCodeword(int[] codeword) {
            this.codeword = codeword;
        }

        public int[][] getPosMatrix() {
            return syncMatrix;
        }

        public void setPosMatrix(int[][] posMatrix) {
            this.syncMatrix = posMatrix;
        }
    }
}
