/*
 * Corrects errors in codeword blocks with Reed-Solomon arithmetic over GF(64), built from exponent
 * and logarithm tables. zw computes syndromes for one block, then solves two linear systems by
 * Gaussian elimination: first for the error-locator coefficients, then, once FindErrorLocations
 * has found the locator's roots, for the error values. These values are XORed into the caller's
 * array. The solver steps share the instance's matrix, solution, syndromes and errorLocations
 * buffers, so they must run in the order zw uses, and one instance must not run two decodes at
 * once.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// デコードエンジンの実装に用いられます
    /// </summary>
    internal class ReedSolomonDecoder
    {
        /// <summary>
        /// Creates and initializes a new instance of RS.
        /// </summary>
        internal ReedSolomonDecoder()
        {
            primitivePolynomial = 67; /* Prime degree polynomial 1000011 */

            // Nonzero field elements have exponents 0..62, so exponent sums are reduced modulo 63.
            // fieldOrder (63) also serves as the exponent marker for a zero symbol, since no
            // element has that exponent.
            maxExponent = 62;
            fieldOrder = 63;
            fieldSize = 64;
            matrixSize = 4;
            bufferSize = fieldSize;

            expTable = new int[fieldOrder];
            logTable = new int[fieldSize];

            for (int i = 0; i < fieldSize; i++)
                logTable[i] = 0;

            int t = 1;

            // Multiplying by alpha is a left shift. When bit 6 becomes set, XOR with the
            // polynomial folds it back into six bits. For example, t=32 shifts to 64, and 64^67
            // gives expTable[6]=3.
            for (int i = 0; i < fieldOrder; i++)
            {
                expTable[i] = t;
                logTable[t] = i;
                t <<= 1;

                if (t > fieldOrder)
                    t ^= primitivePolynomial;
            }

            symbolExponents = new int[bufferSize];
            workBuffer = new int[bufferSize];
            syndromes = new int[bufferSize];
            matrix = new int[matrixSize * (matrixSize + 10)];
            solution = new int[matrixSize];
            errorLocations = new int[matrixSize];
        }

        /// <summary>
        /// Multiplies two elements of GF(64).
        /// </summary>
        private int Multiply(int b, int d)
        {
            if (b == 0 || d == 0)
                return 0;

            // Adds logarithms and reduces once, which is enough because each log is at most 62.
            // For example, 32*4 has logs 5+2=7, giving expTable[7]=6.
            int index = logTable[b] + logTable[d];

            if (index > maxExponent)
                index -= fieldOrder;

            return expTable[index];
        }

        /// <summary>
        /// Divides two elements of GF(64).
        /// </summary>
        private int Divide(int b, int d)
        {
            if (d == 0)
                return 0;

            if (b == 0)
                return 0;

            // The difference lies in -62..62, so adding 63 once brings a negative value into
            // range. In characteristic 2, subtraction is XOR, so no separate subtract helper is
            // needed.
            int index = logTable[b] - logTable[d];

            if (index < 0)
                index += fieldOrder;

            if (index > maxExponent)
                index -= fieldOrder;

            return expTable[index];
        }

        /// <summary>
        /// Corrects a block of codewords in place and returns the number of
        /// corrected errors, or -1 if they cannot be corrected.
        /// </summary>
        internal int zw(int[] codewords, int dataCount, int eccCount)
        {
            int blocks = 1;
            int ns = dataCount;
            int cs = eccCount;

            // The number of correctable errors is half the ECC count. This value sets the size of
            // the syndrome system.
            int eccPerBlock = cs;
            int err = 0;

            for (int i = 0; i < blocks; i++)
            {
                if (i == 8)
                    ns--;

                codewordCount = ns + cs;
                ComputeSyndromes(codewords, codewordCount, eccPerBlock / 2, blocks, i);
                // The rank of the syndrome matrix gives the number of errors. A rank of 0 means
                // every syndrome vanished, so the block is left as it is.
                int e2 = Eliminate(eccPerBlock / 2);

                if (e2 > 0)
                {
                    if (matrix[0] == 0)
                        return -1;

                    // Solves the locator system, leaving the coefficients in solution[0..e2-1] for
                    // FindErrorLocations.
                    BackSubstitute(e2);

                    if (FindErrorLocations(e2) == 0)
                        return -1;

                    BuildValueMatrix(e2);

                    // The error values are only solved for when the value system has full rank e2;
                    // otherwise the block is reported uncorrectable.
                    if (Eliminate(e2) != e2)
                        return -1;

                    BackSubstitute(e2);

                    for (int j = 0; j < e2; j++)
                        codewords[i + (codewordCount - (errorLocations[j] != 0 ? errorLocations[j] : fieldOrder)) * blocks] ^= solution[j];
                }

                err += e2;
            }

            return err;
        }

        /// <summary>
        /// Computes the syndromes of one block and loads them into the matrix.
        /// </summary>
        private void ComputeSyndromes(int[] codewords, int length, int errorCount, int blockCount, int blockIndex)
        {
            int temp;
            for (int i = 0; i < length; i++)
            {
                // Stores the exponent of c_i * alpha^(length-i), or the zero marker. length must
                // fit the 64-entry symbolExponents buffer.
                temp = codewords[blockIndex + i * blockCount] != 0 ? logTable[codewords[blockIndex + i * blockCount]] : fieldOrder;

                if (temp != fieldOrder)
                {
                    temp += length - i;
                    temp = temp <= maxExponent ? temp : temp - fieldOrder;
                }

                symbolExponents[i] = temp;
            }

            // Each pass XORs the current terms into syndrome s, then multiplies each term by
            // alpha^(length-j) again. So syndromes[s] is the sum of c_j * alpha^((s+1)(length-j)).
            for (int i = 0; i < errorCount * 2; i++)
            {
                syndromes[i] = 0;

                for (int j = 0; j < length; j++)
                {
                    if (symbolExponents[j] != fieldOrder)
                    {
                        syndromes[i] ^= expTable[symbolExponents[j]];
                        temp = symbolExponents[j] + (length - j);
                        symbolExponents[j] = temp <= maxExponent ? temp : temp - fieldOrder;
                    }
                }
            }

            int n;
            // Row n, with a stride of matrixSize, takes syndromes n..n+errorCount. Its last entry
            // is the right-hand side of the Hankel system.
            for (int u = n = 0; u < matrixSize * errorCount; u += matrixSize, n++)
            {
                for (int m = 0; m <= errorCount; m++)
                    matrix[u + m] = syndromes[n + m];
            }
        }

        /// <summary>
        /// Reduces the matrix to row echelon form and returns its rank.
        /// </summary>
        private int Eliminate(int cs)
        {
            int row, col, k;

            // When a column has no nonzero pivot at or below the current row, row is decremented
            // so the next column reuses that row. The final row count is therefore the rank.
            for (col = row = 0; col < cs; col++, row++)
            {
                if (matrix[col + matrixSize * row] == 0)
                {
                    for (k = row + 1; k < cs; k++)
                    {
                        if (matrix[col + matrixSize * k] != 0)
                        {
                            for (int i = col; i <= cs; i++)
                            {
                                int t = matrix[i + matrixSize * k];
                                matrix[i + matrixSize * k] = matrix[i + matrixSize * row];
                                matrix[i + matrixSize * row] = t;
                            }
                            break;
                        }
                    }

                    if (k == cs)
                    {
                        row--;
                        continue;
                    }
                }

                for (k = row + 1; k < cs; k++)
                {
                    if (matrix[col + matrixSize * k] != 0)
                    {
                        // Eliminates the entry by subtracting t times the pivot row, which in
                        // GF(64) is an XOR of products.
                        int t = Divide(matrix[col + matrixSize * k], matrix[col + matrixSize * row]);
                        matrix[col + matrixSize * k] = 0;

                        for (int j = col + 1; j <= cs; j++)
                            matrix[j + matrixSize * k] ^= Multiply(t, matrix[j + matrixSize * row]);
                    }
                }
            }

            return row;
        }

        /// <summary>
        /// Solves the reduced system by back substitution.
        /// </summary>
        private void BackSubstitute(int size)
        {
            for (int i = size - 1; i >= 0; i--)
            {
                // Column size holds the right-hand side. Rows are solved from the bottom up, using
                // the already solved values of later unknowns.
                int temp = matrix[size + matrixSize * i];

                for (int k = size - 1; k > i; k--)
                    temp ^= Multiply(solution[k], matrix[k + matrixSize * i]);

                solution[i] = Divide(temp, matrix[i + matrixSize * i]);
            }
        }

        /// <summary>
        /// Chien Search is an algorithm for finding roots of polynomials over finite fields
        /// </summary>
        private int FindErrorLocations(int size)
        {
            int k = 0;
            int[] finite = new int[matrixSize];

            // Reverses the coefficients so that finite[j] holds the log of the coefficient of
            // x^(j+1).
            for (int i = 0; i < size; i++)
                finite[i] = logTable[solution[size - 1 - i]];

            for (int i = 1; i <= codewordCount; i++)
            {
                int sum = 1;

                for (int j = 0; j < size; j++)
                {
                    // Each step lowers term j's exponent by j+1, so at step i the sum is 1 + Σ
                    // σ_(j+1)·alpha^(-i(j+1)). A zero sum marks i as an error location.
                    if ((finite[j] -= j + 1) < 0)
                        finite[j] += fieldOrder;

                    sum ^= expTable[finite[j]];
                }

                if (sum == 0)
                {
                    errorLocations[k] = i >= fieldOrder ? 0 : i;
                    k++;

                    if (k >= size)
                        break;
                }
            }

            // The search succeeds only when it finds as many roots as the locator degree; fewer
            // roots mean the errors cannot be placed.
            if (k >= size)
                return 1;

            return 0;
        }

        /// <summary>
        /// Builds the system of equations for the error values.
        /// </summary>
        private void BuildValueMatrix(int size)
        {
            int[] alphas = new int[matrixSize];
            int[] alphas_tmp = new int[matrixSize];

            int i;
            for (i = 0; i < size; i++)
                alphas[i] = alphas_tmp[i] = errorLocations[i];

            for (i = 0; i < size; i++)
            {
                int j = 0;

                for (; j < size; j++)
                {
                    // Entry (i,j) is alpha^((i+1)·loc_j), stepped by adding loc_j modulo 63 for
                    // each row. For example, loc 40 gives exponents 40, then 80-63=17.
                    matrix[j + matrixSize * i] = expTable[alphas_tmp[j]];

                    if ((alphas_tmp[j] += alphas[j]) > maxExponent)
                        alphas_tmp[j] -= fieldOrder;
                }

                // The syndrome becomes the right-hand side, so solving the system yields each
                // location's error value.
                matrix[j + matrixSize * i] = syndromes[i];
            }
        }

        private static int[] dataCodewords = new int[] { 3, 5, 8, 12, 18, 22, 30, 36, 44, 62, 86, 114, 144, 174, 102, 140, 92, 114, 144, 174, 136, 175, 163, 156, 5, 10, 16, 22, 32, 49 };

        private static int[] eccCodewords = new int[] { 5, 7, 10, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 68, 42, 56, 36, 48, 56, 68, 56, 68, 62, 62, 7, 11, 14, 18, 24, 28 };

        private static int[] blockCounts = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 4, 4, 4, 4, 6, 6, 8, 10, 1, 1, 1, 1, 1, 1 };

        /// <summary>
        /// A table of powers of the element alpha: expTable[e] is alpha^e in GF(2s).
        /// </summary>
        private int[] expTable;

        /// <summary>
        /// A table of logarithms for elements in GF(2s): logTable(a^e) contains the integer
        /// 'e'. logTable(0) is not defined.
        /// </summary>
        private int[] logTable;
        private int primitivePolynomial;
        private int maxExponent;
        private int fieldOrder;
        private int fieldSize;
        private int bufferSize;
        private int matrixSize;
        private int[] symbolExponents;
        private int[] workBuffer;
        private int[] syndromes;
        private int[] matrix;
        private int[] solution;
        private int[] errorLocations;
        /// <summary>
        /// Set by zw for each block and read by FindErrorLocations as the upper bound of the
        /// search.
        /// </summary>
        private int codewordCount;
    }
}
