namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Position matrix of a QR Code symbol: the function patterns, the format and version information
    /// and where each data bit goes.
    /// </summary>
    internal class B09
    {
        /// <summary>
        /// The method is used for building the position matrix of a QR Code symbol.
        /// A value of 0 or 1 is a fixed light or dark module, 10 * (codeword + 1) + bit a data bit
        /// (bit 8 is the most significant) and 9 a remainder bit.
        /// </summary>
        /// <param name="ver">The QR Code version.</param>
        /// <param name="ecl">The error correction level (0 L, 1 M, 2 Q, 3 H).</param>
        /// <param name="maskPattern">The mask pattern reference.</param>
        /// <param name="nSize">The total codeword count.</param>
        /// <returns>The position matrix, [row][column].</returns>
        public int[][] GetBytePosMatrix(int ver, int ecl, int maskPattern, int nSize)
        {
            this.size = 17 + 4 * ver;
            this.matrix = new int[this.size][];
            for (int i = 0; i < this.size; i++)
            {
                this.matrix[i] = new int[this.size];
                for (int j = 0; j < this.size; j++)
                {
                    this.matrix[i][j] = -1;
                }
            }

            placeFinderPattern(0, 0);
            placeFinderPattern(0, this.size - 7);
            placeFinderPattern(this.size - 7, 0);
            placeAlignmentPatterns(ver);
            for (int i = 8; i < this.size - 8; i++)
            {
                this.matrix[6][i] = (i + 1) % 2;
                this.matrix[i][6] = (i + 1) % 2;
            }
            placeFormatInfo(ecl, maskPattern);
            placeVersionInfo(ver);

            int code = 1;
            int bit = 8;
            bool upward = true;
            for (int right = this.size - 1; right >= 1; right -= 2)
            {
                if (right == 6)
                {
                    right = 5;
                }
                for (int step = 0; step < this.size; step++)
                {
                    int row = upward ? this.size - 1 - step : step;
                    for (int k = 0; k < 2; k++)
                    {
                        int column = right - k;
                        if (this.matrix[row][column] != -1)
                        {
                            continue;
                        }
                        if (code > nSize)
                        {
                            this.matrix[row][column] = 9;
                            continue;
                        }
                        this.matrix[row][column] = code * 10 + bit;
                        bit--;
                        if (bit == 0)
                        {
                            bit = 8;
                            code++;
                        }
                    }
                }
                upward = !upward;
            }
            return this.matrix;
        }

        private void placeFinderPattern(int top, int left)
        {
            for (int i = -1; i <= 7; i++)
            {
                for (int j = -1; j <= 7; j++)
                {
                    int row = top + i;
                    int column = left + j;
                    if (row < 0 || column < 0 || row >= this.size || column >= this.size)
                    {
                        continue;
                    }
                    bool ring = i == 0 || i == 6 || j == 0 || j == 6;
                    bool centre = i >= 2 && i <= 4 && j >= 2 && j <= 4;
                    bool inside = i >= 0 && i <= 6 && j >= 0 && j <= 6;
                    this.matrix[row][column] = inside && (ring || centre) ? 1 : 0;
                }
            }
        }

        private void placeAlignmentPatterns(int ver)
        {
            if (ver == 1)
            {
                return;
            }
            int count = ver / 7 + 2;
            int step = ver == 32 ? 26 : (ver * 4 + count * 2 + 1) / (count * 2 - 2) * 2;
            int[] centres = new int[count];
            centres[0] = 6;
            for (int i = count - 1, position = ver * 4 + 10; i > 0; i--, position -= step)
            {
                centres[i] = position;
            }
            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < count; j++)
                {
                    if (this.matrix[centres[i]][centres[j]] != -1)
                    {
                        continue;
                    }
                    for (int y = -2; y <= 2; y++)
                    {
                        for (int x = -2; x <= 2; x++)
                        {
                            bool dark = y == -2 || y == 2 || x == -2 || x == 2 || (x == 0 && y == 0);
                            this.matrix[centres[i] + y][centres[j] + x] = dark ? 1 : 0;
                        }
                    }
                }
            }
        }

        private void placeFormatInfo(int ecl, int maskPattern)
        {
            int data = (ECL_BITS[ecl] << 3) | maskPattern;
            int info = ((data << 10) | getBCHRemainder(data << 10, 0x537, 14, 10)) ^ 0x5412;
            for (int i = 0; i < 15; i++)
            {
                int bit = (info >> i) & 1;
                if (i < 6)
                {
                    this.matrix[i][8] = bit;
                }
                else if (i < 8)
                {
                    this.matrix[i + 1][8] = bit;
                }
                else if (i == 8)
                {
                    this.matrix[8][7] = bit;
                }
                else
                {
                    this.matrix[8][14 - i] = bit;
                }

                if (i < 8)
                {
                    this.matrix[8][this.size - 1 - i] = bit;
                }
                else
                {
                    this.matrix[this.size - 15 + i][8] = bit;
                }
            }
            this.matrix[this.size - 8][8] = 1;
        }

        private void placeVersionInfo(int ver)
        {
            if (ver < 7)
            {
                return;
            }
            int info = (ver << 12) | getBCHRemainder(ver << 12, 0x1F25, 17, 12);
            for (int i = 0; i < 18; i++)
            {
                int bit = (info >> i) & 1;
                this.matrix[i / 3][this.size - 11 + i % 3] = bit;
                this.matrix[this.size - 11 + i % 3][i / 3] = bit;
            }
        }

        private static int getBCHRemainder(int value, int generator, int high, int low)
        {
            for (int i = high; i >= low; i--)
            {
                if (((value >> i) & 1) != 0)
                {
                    value ^= generator << (i - low);
                }
            }
            return value;
        }

        /// <summary>
        /// Format information bits of the error correction levels L, M, Q and H.
        /// </summary>
        private static readonly int[] ECL_BITS = { 1, 0, 3, 2 };

        private int size;

        private int[][] matrix;
    }
}
