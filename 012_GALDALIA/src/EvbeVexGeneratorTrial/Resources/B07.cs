using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	internal class B07
    {
        private static int maxTotalCodewords = 2178;

        internal static int xq = 1558;
        internal static int xr = 129;

        internal static int xs = 0xE6;
        internal static int xt = xs + 1;
        internal static int xu = xs + 2;
        internal static int xv = xs + 3;
        internal static int xw = xs + 4;
        internal static int xx = xs + 5;

        internal static int xy = 0xEC;
        internal static int a = 0xED;
        internal static int A = 0xEE;
        internal static int b = 0xEF;
        internal static int B = 0xF0;
        internal static int c = 0xF1;

        public int[] addPadCharacter(int[] codewords, int size)
        {
            int[] filledCodewords = new int[size];
            for (int i = 0; i < codewords.Length; i++)
            {
                filledCodewords[i] = codewords[i];
            }

            for (int i = codewords.Length; i < size; i++)
            {
                if (i == codewords.Length)
                {
                    filledCodewords[i] = 129;
                }
                else
                {
                    int tmp = (149 * (i + 1) % 253) + 1;
                    filledCodewords[i] = (129 + tmp <= 254) ? 129 + tmp : tmp - 125;
                }
            }

            return filledCodewords;
        }

        public int[] addErrorCodewords(int[] codewords, int errLen, int blockNum)
        {
            E00 reedSolomon = new E00();

            int[] newCodewords = new int[codewords.Length + errLen];
            if (blockNum == 1)
            {
                int[] tmpCodewords = new int[codewords.Length + errLen + 1];
                System.Array.Copy(codewords, 0, tmpCodewords, 0, codewords.Length);
                reedSolomon.process(tmpCodewords, codewords.Length, errLen, 0x100, 0x12D);
                System.Array.Copy(tmpCodewords, 0, newCodewords, 0, newCodewords.Length);
                return newCodewords;
            }
            else if (blockNum == 10)
            {
                int[][] tmp = new int[10][];
                for (int i = 0; i < 10; i++)
                {
                    tmp[i] = new int[219];
                }

                for (int i = 0; i < codewords.Length; i++)
                {
                    tmp[i % blockNum][i / blockNum] = codewords[i];
                }

                for (int i = 0; i < blockNum; i++)
                {
                    if (i < 8)
                    {
                        reedSolomon.process(tmp[i], 156, 62, 0x100, 0x12D);
                    }
                    else
                    {
                        reedSolomon.process(tmp[i], 155, 62, 0x100, 0x12D);
                    }
                }

                int c = 0;
                for (int i = 0; i < 218; i++)
                {
                    for (int j = 0; j < blockNum; j++)
                    {
                        if (!(i == 217 && j >= 8))
                        {
                            newCodewords[c++] = tmp[j][i];
                        }
                    }
                }

                return newCodewords;
            }
            else
            {
                int normalDataLen = codewords.Length / blockNum;
                int normalErrLen = errLen / blockNum;
                
                int[][] tmp = new int[blockNum][];
                for (int i = 0; i < blockNum; i++)
                {
                    tmp[i] = new int[normalDataLen + normalErrLen + 1];
                }

                for (int i = 0; i < codewords.Length; i++)
                {
                    tmp[i % blockNum][i / blockNum] = codewords[i];
                }

                for (int i = 0; i < blockNum; i++)
                {
                    reedSolomon.process(tmp[i], normalDataLen, normalErrLen, 0x100, 0x12D);
                }

                int c = 0;
                for (int i = 0; i < normalDataLen + normalErrLen; i++)
                {
                    for (int j = 0; j < blockNum; j++)
                    {
                        newCodewords[c++] = tmp[j][i];
                    }
                }

                return newCodewords;
            }
        }
    }
}
