namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// PDF417 codeword matrix: length descriptor, pad codewords, error correction codewords and row indicators.
    /// </summary>
    internal class F01
    {
        private const int MODULUS = 929;

        /// <summary>
        /// The method is used for building the codeword matrix of a PDF417 symbol.
        /// </summary>
        /// <param name="codewords">The data codewords.</param>
        /// <param name="nRow">The row count, 3 to 90.</param>
        /// <param name="nCol">The data column count, 1 to 30.</param>
        /// <param name="ecl">The error correction level, 0 to 8.</param>
        /// <returns>nRow rows of nCol + 2 codewords (left row indicator, data, right row indicator), or null when the data do not fit.</returns>
        public static int[][] generateCodewordMatrix(int[] codewords, int nRow, int nCol, int ecl)
        {
            int errLen = 2 << ecl;
            int dataLen = nRow * nCol - errLen;
            if (codewords.Length + 1 > dataLen)
            {
                return null;
            }

            int[] sequence = new int[nRow * nCol];
            sequence[0] = dataLen;
            System.Array.Copy(codewords, 0, sequence, 1, codewords.Length);
            for (int i = codewords.Length + 1; i < dataLen; i++)
            {
                sequence[i] = 900;
            }

            int[] coefficients = null;
            foreach (int[] candidate in C06.ERROR_COEFFICIENT)
            {
                if (candidate.Length == errLen)
                {
                    coefficients = candidate;
                }
            }
            int[] ecc = new int[errLen];
            for (int i = 0; i < dataLen; i++)
            {
                int factor = (sequence[i] + ecc[errLen - 1]) % MODULUS;
                for (int j = errLen - 1; j > 0; j--)
                {
                    ecc[j] = (ecc[j - 1] + MODULUS - factor * coefficients[j] % MODULUS) % MODULUS;
                }
                ecc[0] = (MODULUS - factor * coefficients[0] % MODULUS) % MODULUS;
            }
            for (int j = 0; j < errLen; j++)
            {
                sequence[dataLen + j] = (MODULUS - ecc[errLen - 1 - j]) % MODULUS;
            }

            int[][] matrix = new int[nRow][];
            for (int row = 0; row < nRow; row++)
            {
                int group = row / 3 * 30;
                int left, right;
                if (row % 3 == 0)
                {
                    left = group + (nRow - 1) / 3;
                    right = group + nCol - 1;
                }
                else if (row % 3 == 1)
                {
                    left = group + ecl * 3 + (nRow - 1) % 3;
                    right = group + (nRow - 1) / 3;
                }
                else
                {
                    left = group + nCol - 1;
                    right = group + ecl * 3 + (nRow - 1) % 3;
                }
                matrix[row] = new int[nCol + 2];
                matrix[row][0] = left;
                System.Array.Copy(sequence, row * nCol, matrix[row], 1, nCol);
                matrix[row][nCol + 1] = right;
            }
            return matrix;
        }
    }
}
