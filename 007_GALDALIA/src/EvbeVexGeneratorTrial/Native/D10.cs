using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class D10
    {
        static int[] ERROR_CODEWORD_BLOCK = { 3, 5, 4, 11, 9, 16, 14, 10 };
        static int[] GROUP_BLOCK = { 2, 5, 6, 6, 8, 8, 10, 14 };

        /// <summary>
        /// add dummy codeword into codesword sequence(til length of codewords equals the data codeword count of the version)
        /// </summary>
        /// <param name="codewords">codeword without dummy data</param>
        /// <param name="ver">symbol version</param>
        /// <returns>codeword with dummy data</returns>
        internal static int[] complementSymbolChar(int[] codewords, int ver)
        {
            // The ERROR_CODEWORD_BLOCK entry for ver is used as the data codeword count. ver must
            // be 0 to 7, and codewords may be no longer than that count.
            int dataCWLen = ERROR_CODEWORD_BLOCK[ver];
            int[] retval = new int[dataCWLen];
            for (int i = 0; i < codewords.Length; i++)
            {
                retval[i] = codewords[i];
            }
            // Padding alternates 236 and 17, starting right after the input. For versions 0, 3 and
            // 4 the final slot is 0 instead. Example: ver 0 with one codeword c gives {c, 236, 0};
            // ver 1 with two codewords gives {c0, c1, 236, 17, 236}.
            for (int i = codewords.Length; i < dataCWLen; i++)
            {
                if (i == dataCWLen - 1)
                {
                    if (ver == 0 || ver == 3 || ver == 4)
                    {
                        retval[i] = 0;
                        continue;
                    }
                }
                retval[i] = ((i - codewords.Length) % 2 == 0) ? 236 : 17;
            }
            return retval;
        }
        public static int[] addErrorCodewords(int[] codewords, int ver)
        {
            // The GROUP_BLOCK entry gives the number of error codewords. The array holds one slot
            // beyond the data and error codewords together.
            int errCWLen = GROUP_BLOCK[ver];
            int dataCWLen = ERROR_CODEWORD_BLOCK[ver];
            int[] allCWs = new int[codewords.Length + errCWLen + 1];
            for (int i = 0; i < codewords.Length; i++)
            {
                allCWs[i] = codewords[i];
            }
            ReedSolomon rs = new ReedSolomon();
            rs.process(allCWs, dataCWLen, errCWLen, 256, 285);
            return allCWs;
        }
        /// <summary>
        /// make module matrix from code word sequences 
        /// </summary>
        /// <param name="codewords">code word sequences</param>
        /// <param name="ver">symobol size</param>
        /// <returns>module matrix</returns>
        public static int[][] getModuleMatrix(int[] codewords, int ver)
        {

            //get pattern of mudle
            D02 mlp = new D02();
            mlp.setSize(TableVersion.sizeMatrix[ver]);
            mlp.setCodeword(codewords);

            int mtx = mlp.evaluate(ver);
            return mlp.getModuleMatrix(mtx, ver);
        }
    }
}
