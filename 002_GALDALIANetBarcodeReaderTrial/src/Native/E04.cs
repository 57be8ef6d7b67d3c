/*
 * Corrects Reed-Solomon errors over GF(256) by solving linear systems in the field. The
 * constructor builds antilog and log tables from one of two primitive polynomials. Per block, yy
 * and yz then compute syndromes, solve for the error locator, search its roots for error
 * positions, solve for the error values and XOR them into the codewords. The matrix, syndrome,
 * solution and location buffers and codewordCount are instance fields reused by every call, so one
 * instance serves one correction at a time.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// デコードエンジンの実装に用いられます
    /// </summary>
    internal class E04
    {
        /// <summary>
        /// Creates and initializes a new instance of RS.
        /// </summary>
        /// <param name="dmFlag">
        /// if <c>true</c> creates the instance for Data Matrix 
        /// otherwise for QR-Code.
        /// </param>
        public E04(bool dmFlag)
        {
            // 301 (0x12D) and 285 (0x11D) each reduce a doubled value back into eight bits in the
            // table loop below.
            if (dmFlag)
            {
                primitivePolynomial = 301; /* Prime degree polynomial 0100101101 */
            }
            else
            {
                primitivePolynomial = 285; /* Prime degree polynomial 100011101 */
            }

            // Row stride of the flattened matrix, so a system holds at most 36 unknowns plus its
            // right-hand column.
            matrixSize = 37;

            bufferSize = 256;
            expTable = new int[255];
            logTable = new int[256];

            // logTable[0] equals logTable[1], so Multiply, Divide and ComputeSyndromes test for
            // zero first.
            for (int i = 0; i < 256; i++)
                logTable[i] = 0;

            int pwr = 1;

            // For example, with 285, alpha^7 = 128 doubles to 256, and 256 ^ 285 = 29 = alpha^8.
            for (int i = 0; i < fieldOrder; i++)
            {
                expTable[i] = pwr;
                logTable[pwr] = i;
                pwr <<= 1;

                if (pwr >= fieldSize)
                    pwr ^= primitivePolynomial;
            }

            symbolExponents = new int[bufferSize];
            syndromes = new int[bufferSize];
            // Element (row r, column c) sits at c + 37 * r, and the column numbered size holds the
            // right-hand side.
            matrix = new int[matrixSize * (matrixSize + 10)];
            solution = new int[matrixSize];
            errorLocations = new int[matrixSize];
        }

        /// <summary>
        /// Corrects the interleaved codewords of the given version in place and
        /// returns the number of corrected errors, or -1 if they cannot be corrected.
        /// </summary>
        internal int yy(int[] codewords, int version)
        {
            // For example, version 14 has 102 data and 42 ECC codewords in each of 2 blocks, so
            // each block spans 144 codewords and up to 21 errors can be corrected in each.
            int ns = dataCodewords[version];
            int cs = eccCodewords[version];
            int blocks = blockCounts[version];

            int eccPerBlock = cs;
            int err = 0;

            for (int i = 0; i < blocks; i++)
            {
                // From the ninth block on, each block has one fewer data codeword.
                if (i == 8)
                    ns--;

                codewordCount = ns + cs;
                // Blocks are interleaved: codeword j of block i is codewords[i + j * blocks], so
                // with 2 blocks, block 1 uses indices 1, 3, 5 and so on.
                ComputeSyndromes(codewords, codewordCount, eccPerBlock / 2, blocks, i);
                // The rank of the syndrome system is taken as the error count; 0 means all
                // syndromes vanished and the block is left unchanged.
                int e = Eliminate(eccPerBlock / 2);

                if (e > 0)
                {
                    // A zero first pivot after elimination means the locator system has no
                    // solution here.
                    if (matrix[0] == 0)
                        return -1;

                    BackSubstitute(e);

                    // Fails unless e positions are found as roots.
                    if (FindErrorLocations(e) == 0)
                        return -1;

                    BuildValueMatrix(e);

                    // The value system must have full rank for the error values to be determined.
                    if (Eliminate(e) != e)
                        return -1;

                    BackSubstitute(e);

                    for (int j = 0; j < e; j++)
                    {
                        // Location p counts from the block's end, and a stored 0 means 255; for
                        // example, codewordCount 144 and p = 1 give ij = 143, the last codeword.
                        int ij = codewordCount - (errorLocations[j] != 0 ? errorLocations[j] : fieldOrder);
                        codewords[i + ij * blocks] ^= solution[j];
                    }
                }

                // If a later block returns -1, the blocks corrected so far stay changed in the
                // array.
                err += e;
            }

            return err;
        }

        /// <summary>
        /// Corrects a single block of codewords in place and returns the number of
        /// corrected errors, or -1 if they cannot be corrected.
        /// </summary>
        internal int yz(int[] codewords, int dataCount, int eccCount)
        {
            // Runs the same steps as yy for one block with caller-given sizes, so codeword j is
            // codewords[j] and up to eccCount / 2 errors are corrected.
            int blocks = 1;
            int ns = dataCount;
            int cs = eccCount;

            int eccPerBlock = cs;
            int err = 0;

            for (int i = 0; i < blocks; i++)
            {
                if (i == 8)
                    ns--;

                codewordCount = ns + cs;
                { ComputeSyndromes(codewords, codewordCount, eccPerBlock / 2, blocks, i); }
                int e = Eliminate(eccPerBlock / 2);

                if (e > 0)
                {
                    if (matrix[0] == 0)
                        return -1;

                    BackSubstitute(e);

                    if (FindErrorLocations(e) == 0)
                        return -1;

                    BuildValueMatrix(e);

                    if (Eliminate(e) != e)
                        return -1;

                    BackSubstitute(e);

                    for (int j = 0; j < e; j++)
                        codewords[i + (codewordCount - (errorLocations[j] != 0 ? errorLocations[j] : fieldOrder)) * blocks] ^= solution[j];
                }

                err += e;
            }

            return err;
        }

        /// <summary>
        /// Multiplies two elements of GF(256).
        /// </summary>
        private int Multiply(int a, int b)
        {
            // Adds logarithms mod 255, for example alpha^200 * alpha^100 = alpha^45; a zero
            // operand gives 0.
            return a == 0 || b == 0 ? 0 : expTable[(logTable[a] + logTable[b]) % fieldOrder];
        }

        private int Divide(int a, int b)
        {
            if (a == 0 || b == 0)
                return 0;

            // A zero divisor already returned 0 above; the difference lies in -254..254, so one
            // +255 at most brings it into range.
            int ls = logTable[a] - logTable[b];

            if (ls < 0)
                ls += fieldOrder;

            return expTable[ls % fieldOrder];
        }

        /// <summary>
        /// Computes the syndromes of one block and loads them into the matrix.
        /// </summary>
        private void ComputeSyndromes(int[] codewords, int length, int errorCount, int blockCount, int blockIndex)
        {
            int i, value, exponent;
            // symbolExponents[i] becomes log(c_i) + (length - i) mod 255, with 255 marking a zero
            // codeword; one subtraction suffices while length is at most 255.
            for (i = 0; i < length; i++)
            {
                value = codewords[blockIndex + i * blockCount];
                exponent = value != 0 ? logTable[value] : fieldOrder;

                if (exponent != fieldOrder)
                {
                    exponent += length - i;
                    exponent = exponent < fieldOrder ? exponent : exponent - fieldOrder;
                }

                symbolExponents[i] = exponent;
            }

            int k, l;
            // Syndrome k XORs c_l * alpha^((length - l)(k + 1)); for example, with length 144 the
            // last codeword, log 3, adds alpha^4 to S0 and alpha^5 to S1.
            for (k = 0; k < errorCount * 2; k++)
            {
                syndromes[k] = 0;

                for (l = 0; l < length; l++)
                {
                    if (symbolExponents[l] != fieldOrder)
                    {
                        syndromes[k] ^= expTable[symbolExponents[l]];
                        exponent = symbolExponents[l] + (length - l);
                        symbolExponents[l] = exponent < fieldOrder ? exponent : exponent - fieldOrder;
                    }
                }
            }

            int m;
            int n, o;
            // Row o gets S[o]..S[o + t - 1] as coefficients and S[o + t] as its right-hand side,
            // using syndromes up to index 2t - 1.
            for (n = o = 0; n < matrixSize * errorCount; n += matrixSize, o++)
            {
                for (m = 0; m <= errorCount; m++)
                    matrix[n + m] = syndromes[o + m];
            }
        }

        /// <summary>
        /// Reduces the matrix to row echelon form and returns its rank.
        /// </summary>
        private int Eliminate(int size)
        {
            int n, c;
            n = c = 0;

            // n walks columns and c walks rows; a column with no nonzero entry from row c down
            // holds c back, so the final c counts pivots, for example 0 for an all-zero matrix.
            while (n < size)
            {
                bool pivotFound = true;

                if (matrix[n + matrixSize * c] == 0)
                {
                    int k;
                    for (k = c + 1; k < size; k++)
                    {
                        if (matrix[n + matrixSize * k] != 0)
                        {
                            // Earlier columns are already zero in both rows, and the right-hand
                            // column is swapped too.
                            for (int l = n; l <= size; l++)
                            {
                                int t = matrix[l + matrixSize * k];
                                matrix[l + matrixSize * k] = matrix[l + matrixSize * c];
                                matrix[l + matrixSize * c] = t;
                            }
                            break;
                        }
                    }

                    if (k == size)
                    {
                        c--;
                        pivotFound = false;
                    }
                }

                if (pivotFound)
                {
                    for (int k = c + 1; k < size; k++)
                    {
                        if (matrix[n + matrixSize * k] != 0)
                        {
                            // Subtracting l times the pivot row is an XOR in GF(2^8).
                            int l = Divide(matrix[n + matrixSize * k], matrix[n + matrixSize * c]);
                            matrix[n + matrixSize * k] = 0;

                            for (int m = n + 1; m <= size; m++)
                                matrix[m + matrixSize * k] ^= Multiply(l, matrix[m + matrixSize * c]);
                        }
                    }
                }

                n++;
                c++;
            }

            return c;
        }

        /// <summary>
        /// Solves the reduced system by back substitution.
        /// </summary>
        private void BackSubstitute(int size)
        {
            // Solves upward from the last row, XORing out the unknowns already found; a zero
            // diagonal makes Divide give 0 for that unknown.
            for (int i = size - 1; i >= 0; i--)
            {
                int temp = matrix[size + matrixSize * i];

                for (int k = size - 1; k > i; k--)
                    temp ^= Multiply(solution[k], matrix[k + matrixSize * i]);

                solution[i] = Divide(temp, matrix[i + matrixSize * i]);
            }
        }

        /// <summary>
        /// Chien Search is an algorithm for finding roots of 
        /// polynomials over finite fields
        /// </summary>
        private int FindErrorLocations(int size)
        {
            int found, position;
            int sum, term;
            found = 0;
            int[] array = new int[matrixSize];
            for (position = 0; position < size; position++)
                array[position] = logTable[solution[size - 1 - position]];
            // Evaluates 1 + sum of coefficient_j * alpha^(-(j + 1)p) for p = 1..codewordCount by
            // lowering term j's exponent by j + 1 each step; for example, term 1 with log 10 gives
            // 8, 6, 4. One +255 restores the range.
            for (position = 1; position <= codewordCount; position++)
            {
                sum = 1;
                term = 0;
                while (term < size)
                {
                    bool wrapped = (array[term] -= term + 1) < 0;
                    if (wrapped)
                    {
                        array[term] += 255;
                    }
                    sum ^= expTable[array[term]];
                    term++;
                }
                if (sum == 0)
                {
                    // Positions of 255 or more are stored as 0, which yy and yz read as 255.
                    errorLocations[found] = ((position < 255) ? position : 0);
                    found++;
                    if (found >= size)
                    {
                        break;
                    }
                }
            }
            if (found >= size)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Builds the system of equations for the error values.
        /// </summary>
        private void BuildValueMatrix(int size)
        {
            int[] array = new int[matrixSize];
            int[] array2 = new int[matrixSize];
            int i;
            for (i = 0; i < size; i++)
            {
                array[i] = (array2[i] = errorLocations[i]);
            }
            // Row i, column j is alpha^((i + 1) * location_j), with syndrome i on the right; for
            // example, location 3 gives alpha^3, alpha^6, alpha^9 down its column, wrapping once
            // past 254.
            for (i = 0; i < size; i++)
            {
                int num = 0;
                while (num < size)
                {
                    matrix[num + matrixSize * i] = expTable[array2[num]];
                    bool overflow = (array2[num] += array[num]) > 254;
                    if (overflow)
                    {
                        array2[num] -= 255;
                    }
                    num++;
                }
                matrix[num + matrixSize * i] = syndromes[i];
            }
        }

        /// <summary>
        /// Indexed by the version passed to yy, with 30 entries each: data codewords per block, ECC
        /// codewords per block, and interleaved block count.
        /// </summary>
        private int[] dataCodewords = new int[] { 3, 5, 8, 12, 18, 22, 30, 36, 44, 62, 86, 114, 144, 174, 102, 140, 92, 114, 144, 174, 136, 175, 163, 156, 5, 10, 16, 22, 32, 49 };

        private int[] eccCodewords = new int[] { 5, 7, 10, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 68, 42, 56, 36, 48, 56, 68, 56, 68, 62, 62, 7, 11, 14, 18, 24, 28 };

        private int[] blockCounts = new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 4, 4, 4, 4, 6, 6, 8, 10, 1, 1, 1, 1, 1, 1 };

        private int fieldSize = 256;
        private int fieldOrder = 255;

        /// <summary>
        /// the primitive polynomial
        /// </summary>
        private int primitivePolynomial;

        /// <summary>
        /// A table of powers of the element alpha: expTable[e] is alpha^e in GF(2s).
        /// </summary>
        private int[] expTable;

        /// <summary>
        /// A table of logarithms for elements in GF(2s): logTable(a^e) contains the integer
        /// 'e'. logTable(0) is not defined.
        /// </summary>
        private int[] logTable;

        private int bufferSize;
        private int matrixSize;

        private int[] symbolExponents;
        private int[] syndromes;
        private int[] matrix;
        private int[] solution;
        private int[] errorLocations;
        /// <summary>
        /// Block length, set by yy or yz and read by FindErrorLocations as its search range.
        /// </summary>
        private int codewordCount;
    }
}
