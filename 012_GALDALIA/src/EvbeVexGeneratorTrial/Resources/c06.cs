/*
 * Turns a bit sequence into base-928 codewords and lays them out with error correction codewords,
 * computed by polynomial division modulo 929, in a codeword matrix. base928RadixConversion
 * converts the bits in blocks of 69. It uses a shared table of powers of two in base 928, which
 * initDimLookupTable rebuilds under a lock on every call. generateCodewordMatrix calls
 * generateErrorCorrectionCodeword, whose coefficients come from E06.ERROR_COEFFICIENT, and fills
 * the matrix from its last cell backwards.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    using System;

    using GALDALIA.EvbeVexGeneratorTrial.Native;
    internal class C06
    {
        /// <summary>
        /// Modulus of the error correction arithmetic; every final codeword lies in 0..928.
        /// </summary>
        private static int NEW_BASE = 929;
        /// <summary>
        /// Row i will hold 2^i in base 928 as seven digits, most significant first; 69 rows cover
        /// one 69-bit block.
        /// </summary>
        private static int[][] dimLookupTable = new int[69][];
        /// <summary>
        /// Error correction codeword count per version, indexed like the version constants of C05.
        /// </summary>
        private static int[] numCodeBVerify = { 4, 4, 5, 5, 6, 6, 7, 4, 5, 6, 7, 7, 4, 5, 6, 7, 8 };

        /// <summary>
        /// Convert a bit sequence to base-928 codewords
        /// </summary>
        /// <param name="bStr">bit sequence, one bit per byte</param>
        /// <returns>integer array, codeword sequence in base-928</returns>
        public static int[] base928RadixConversion(byte[] bStr)
        {
            int j, k, n;
            int count, loops, blockLen;
            int resultIndex = 0;
            int[][] table;
            lock (dimLookupTable)
            {
                initDimLookupTable();
                table = (int[][])dimLookupTable.Clone();
            }
            // Each block gets a stride of 7 slots. Only the last block can be shorter than 69
            // bits, so the codewords written stay contiguous and the first count entries form the
            // result.
            int[] result = new int[(bStr.Length / 69 + 2) * 7];

            k = 0;
            count = 0;
            while (k < bStr.Length)
            {
                loops = Math.Min(bStr.Length - k, 69);
                // A block of b bits needs b/10 + 1 codewords: 69 bits give 7, and 10 bits give 2,
                // since 1023 = 1*928 + 95 yields {1, 95}.
                blockLen = loops / 10 + 1;
                count += blockLen;
                for (j = 0; j < blockLen; ++j)
                {
                    result[resultIndex + j] = 0;
                }
                // Bit j counted from the block's end has weight 2^j, so the first bit of the block
                // is the most significant. The base-928 digits of each set bit's power are summed
                // column by column, without carry, into the low blockLen digits.
                for (j = 0; j < loops; ++j)
                {
                    if (bStr[k + loops - j - 1] == 1)
                    {
                        for (n = 0; n < blockLen; ++n)
                            result[resultIndex + n] += table[j][n + 7 - blockLen];
                    }
                }
                // Carries then move from the least significant digit toward index 0.
                for (j = blockLen - 1; j > 0; --j)
                {
                    result[resultIndex + j - 1] += (int)(result[resultIndex + j] / 928);
                    result[resultIndex + j] %= 928;
                }
                k += 69;
                resultIndex += 7;
            }
            int[] totalBase928Data = new int[count];
            Array.Copy(result, 0, totalBase928Data, 0, count);
            return totalBase928Data;
        }


        /// <summary>
        /// Fill the dimensional mapping table
        /// </summary>
        private static void initDimLookupTable()
        {
            int i;
            for (i = 0; i < dimLookupTable.Length; i++)
            {
                dimLookupTable[i] = new int[7];
            }
            int[] tmp = new int[7];
            tmp[6] = 1;
            for (i = 5; i >= 0; i--)
            {
                tmp[i] = 0;
            }
            for (i = 0; i < 7; i++)
            {
                dimLookupTable[0][i] = tmp[i];
            }
            // Each row doubles the previous one digit by digit from index 6 down, passing
            // carry/928 to the next digit; index 0 takes the last carry without reduction.
            for (i = 1; i < 69; i++)
            {
                int j;
                int carry = 0;
                for (j = 6; j >= 1; j--)
                {
                    carry = (2 * tmp[j] + carry / 928);
                    tmp[j] = carry % 928;
                    dimLookupTable[i][j] = tmp[j];
                }
                tmp[0] = (2 * tmp[0] + (int)(carry / 928));
                dimLookupTable[i][0] = tmp[0];
            }
        }

        /// <summary>
        /// Generate codeword matrix
        /// </summary>
        /// <param name="codewordSeq">Data codewords.</param>
        /// <param name="nRow">Total row number in codeword matrix</param>
        /// <param name="nCol">Total column number in codeword matrix</param>
        /// <param name="ver">Determines the number of error correction codewords.</param>
        /// <returns>a nRow*nCol matrix of codeword</returns>
        public static int[][] generateCodewordMatrix(int[] codewordSeq, int nRow, int nCol, int ver)
        {
            int i, j;
            // The data is reversed here, and the error correction step reads its input from the
            // end, so codewords are still processed in their original order.
            int[] tmpS = new int[codewordSeq.Length];
            for (i = 0; i < codewordSeq.Length; i++)
            {
                tmpS[i] = codewordSeq[codewordSeq.Length - 1 - i];
            }

            int[] errorCorrectionCodewordSeq = generateErrorCorrectionCodeword(tmpS, ver);
            int j2 = 0;
            int j3 = 0;

            int[][] codewordMatrix = new int[nRow][];
            for (i = 0; i < nRow; i++)
            {
                codewordMatrix[i] = new int[nCol];
            }

            // Cells are filled backwards from the bottom-right in row-major order, first with
            // numCodeBVerify[ver] error correction codewords and then with the reversed data. Read
            // forwards, this gives any unfilled zero cells, then the data in original order, then
            // the error correction codewords last to first.
            for (i = 0; i < nRow; i++)
            {
                for (j = 0; j < nCol; j++)
                {
                    if (j2 < numCodeBVerify[ver])
                    {
                        codewordMatrix[nRow - 1 - i][nCol - 1 - j] = errorCorrectionCodewordSeq[j2++];
                    }
                    else if (j3 < tmpS.Length)
                    {
                        codewordMatrix[nRow - 1 - i][nCol - 1 - j] = tmpS[j3++];
                    }
                }
            }
            return (codewordMatrix);
        }


        /// <summary>
        /// Returns null when no coefficient set in E06.ERROR_COEFFICIENT has exactly the needed
        /// length.
        /// </summary>
        private static int[] generateErrorCorrectionCodeword(int[] dataCodewordSequence, int ver)
        {
            int numCorrectionCodeword = numCodeBVerify[ver];
            int[] errorCorrectionCodewordArry = null;
            int j;
            for (j = 0; j < E06.ERROR_COEFFICIENT.Length; j++)
            {
                if (numCorrectionCodeword == E06.ERROR_COEFFICIENT[j].Length)
                {
                    errorCorrectionCodewordArry = E06.ERROR_COEFFICIENT[j];
                    break;
                }
            }
            if (errorCorrectionCodewordArry == null)
            {
                return null;
            }

            int[] result = new int[numCorrectionCodeword];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = 0;
            }

            for (int i = 0; i < dataCodewordSequence.Length; i++)
            {
                // Feedback term: the next data codeword plus the highest register cell, mod 929.
                int tmp2 = (dataCodewordSequence[dataCodewordSequence.Length - 1 - i] + result[numCorrectionCodeword - 1]) % NEW_BASE;


                for (int j2 = 0; j2 < result.Length - 1; j2++)
                {

                    int tmp4 = errorCorrectionCodewordArry[result.Length - 1 - j2] * tmp2;
                    // Subtraction mod 929 is written as adding 929 minus the product's remainder.
                    // When that remainder is 0 the term is 929, which the following % NEW_BASE
                    // folds back to 0.
                    int tmp5 = NEW_BASE - (tmp4 % NEW_BASE);
                    result[result.Length - 1 - j2] = (result[result.Length - 2 - j2] + tmp5) % NEW_BASE;

                }
                int tmp3 = errorCorrectionCodewordArry[0] * tmp2;
                result[0] = NEW_BASE - (tmp3 % NEW_BASE);
                result[0] = (result[0]) % NEW_BASE;
            }

            // Nonzero cells are negated mod 929 at the end; zero stays zero.
            for (int j2 = 0; j2 < result.Length; j2++)
            {
                if (result[j2] != 0)
                {
                    result[j2] = NEW_BASE - result[j2];
                }
            }
            return result;
        }

    }
}
