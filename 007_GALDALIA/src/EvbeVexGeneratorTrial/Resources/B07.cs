/*
 * Pads a data codeword array to a target length and appends Reed-Solomon error codewords through
 * E00 over GF(256) with polynomial 0x12d, splitting the data round-robin into blocks and
 * interleaving the result.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    internal class B07
    {
        /// <summary>
        /// Equals 8×218 + 2×217, the output length of the ten-block case below; aak equals 8×156 +
        /// 2×155, the data codewords that case takes.
        /// </summary>
        private static int maxTotalCodewords = 2178;
        internal static int aak = 1558;

        internal static int aal = 129;
        internal static int aam = 230;
        internal static int aan = 231;
        internal static int aao = 232;
        internal static int aap = 233;
        internal static int aaq = 234;
        internal static int aar = 235;
        internal static int aas = 236;
        internal static int a = 237;
        internal static int A = 238;
        internal static int b = 239;
        internal static int B = 240;
        internal static int c = 241;
        
        /// <summary>
        /// Copies the data and fills up to size; size must be at least codewords.Length.
        /// </summary>
        public int[] addPadCharacter(int[] codewords, int size)
        {
            int[] result = new int[size];
            for (int i = 0; i < codewords.Length; i++)
            {
                result[i] = codewords[i];
            }
            for (int i = codewords.Length; i < size; i++)
            {
                if (i == codewords.Length)
                {
                    // The first pad position always gets 129, without the position-based formula.
                    result[i] = 129;
                }
                else
                {
                    // Later pads depend on position. Example: 3 data codewords, size 5: i=4 gives
                    // 149×5 % 253 + 1 = 240; 129+240 = 369 exceeds 254, so 240−125 = 115 is
                    // stored.
                    int tmpCodeword = 149 * (i + 1) % 253 + 1;
                    result[i] = ((129 + tmpCodeword) <= 254) ? (129 + tmpCodeword) : (tmpCodeword - 125);
                }
            }

            return result;
        }

        public int[] addErrorCodewords(int[] codewords, int errLen, int blockNum)
        {
            E00 rsc = new E00();
            int[] codewordsError = new int[codewords.Length + errLen];
            
            if (blockNum == 1)
            {
                // The work buffer is one longer than data plus errors; only the first
                // codewords.Length + errLen values are copied back.
                int[] newCodewords = new int[codewords.Length + errLen + 1];
                Array.Copy(codewords, 0, newCodewords, 0, codewords.Length);
                rsc.process(newCodewords, codewords.Length, errLen, 256, 0x12d);

                Array.Copy(newCodewords, 0, codewordsError, 0, codewordsError.Length);
                return codewordsError;
            }

            // A fixed layout: 1558 data codewords spread over ten blocks, the first eight holding
            // 156 and the last two 155, each getting 62 error codewords, so errLen must be 620.
            if (blockNum == 10)
            {
                int[][] codewordBlock = new int[10][];
                for (int i = 0; i < 10; i++)
                    codewordBlock[i] = new int[219];

                for (int i = 0; i < codewords.Length; i++)
                {
                    codewordBlock[i % blockNum][i / blockNum] = codewords[i];
                }

                for (int j = 0; j < blockNum; j++)
                {
                    if (j < 8)
                        rsc.process(codewordBlock[j], 156, 62, 256, 0x12d);
                    else
                        rsc.process(codewordBlock[j], 155, 62, 256, 0x12d);
                }

                int k = 0;
                for (int j = 0; j < 218; j++)
                {
                    for (int i = 0; i < blockNum; i++)
                    {
                        // Blocks 8 and 9 are one shorter, so their row 217 is skipped, giving 2178
                        // outputs in total.
                        if (i < 8 || j != 217)
                            codewordsError[k++] = codewordBlock[i][j];
                    }
                }

                return codewordsError;
            }

            // Integer division assumes data and errors split evenly. Example: 20 data, 14 errors,
            // 2 blocks gives 10 data plus 7 errors per block and 34 interleaved outputs, block 0
            // then block 1 at each position.
            int numPerBlock = codewords.Length / blockNum;
            int numError = errLen / blockNum;
            int[][] codewordBlockNew = new int[blockNum][];

            for (int i = 0; i < blockNum; i++)
            {
                codewordBlockNew[i] = new int[numPerBlock + numError + 1];
            }
            for (int i = 0; i < codewords.Length; i++)
            {
                codewordBlockNew[i % blockNum][i / blockNum] = codewords[i];
            }
            for (int i = 0; i < blockNum; i++)
            {
                rsc.process(codewordBlockNew[i], numPerBlock, numError, 256, 0x12d);
            }
            int index = 0;
            for (int i = 0; i < numPerBlock + numError; i++)
            {
                for (int j = 0; j < blockNum; j++)
                {
                    codewordsError[index++] = codewordBlockNew[j][i];
                }
            }

            return codewordsError;
        }
        
}
}
