using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    class B010
    {
        internal static int[] cfi(int[] a, int b)
        {
            int j = dataCapacity[b];
            int[] c = new int[j];
            for (int i = 0; i < a.Length; i++)
            {
                c[i] = a[i];
            }
            for (int i = a.Length; i < j; i++)
            {
                if (i == (j - 1) && (b == 0 || b == 3 || b == 4))
                {
                    c[i] = 0;
                    continue;
                }
                c[i] = ((i - a.Length) % 2 == 0) ? 236 : 17;
            }
            return c;
        }

        /// <summary>
        /// 加入Errors Codewords.
        /// </summary>
        public static int[] addErrorCodewords(int[] codewords, int ver)
        {
            //Error Codewords
            int errCount = errorCodewordCount[ver];

            //編碼資料長度,資料容量
            int amountOfCodewords = dataCapacity[ver];

            //加入檢查碼(errCount),資料容量加一
            int[] newCodewords = new int[codewords.Length + errCount + 1];
            int i;
            for (i = 0; i < codewords.Length; i++)
            {
                newCodewords[i] = codewords[i];
            }

            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.A00 reedSolomon = new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.A00();
            reedSolomon.process(newCodewords, amountOfCodewords, errCount, 256, 285);
            // M1/M3: the last data codeword has 4 bits, high for the error correction, low where B012 places them
            if (ver == 0 || ver == 3 || ver == 4) newCodewords[amountOfCodewords - 1] >>= 4;

            return newCodewords;
        }

        public static int[][] getModuleMatrix(int[] codewords, int ver)
        {
            B02 matrix = new B02();
            matrix.setSize(B06.byq[ver]);
            //設定儲存Codewords的陣列
            matrix.setCodeword(codewords);

            int mapingMatrix = matrix.evaluate(ver);

            return matrix.getModuleMatrix(mapingMatrix, ver);
        }

        //資料容量
        private static int[] dataCapacity = new int[]{
                                                3, 5, 4, 11, 9, 16, 14, 10
                                            };
        //檢查碼長度
        private static int[] errorCodewordCount = new int[]{
                                                2, 5, 6, 6, 8, 8, 10, 14
                                            };
    }
}
