using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    namespace Resources
    {
        class B07
        {
            public int[] addPadCharacter(int[] codewords, int size)
            {
                int[] newcodewords = new int[size];
                for (int i = 0; i < codewords.Length; i++)
                {
                    newcodewords[i] = codewords[i];
                }

                for (int i = codewords.Length; i < size; i++)
                {
                    if (i == codewords.Length)
                    {
                        newcodewords[i] = 129;
                    }
                    else
                    {
                        int tmp = 149 * (i + 1) % 253 + 1;
                        newcodewords[i] = (129 + tmp) <= 254 ? (129 + tmp) : (tmp - 125);
                    }
                }

                return newcodewords;
            }

	        public int[] addErrorCodewords(int[] codewords, int errLen, int blockNum)
            {
		        GALDALIA.EvbeVexGeneratorTrial.Supports.E00 solver = new Supports.E00();
		        int[] errCodewords = new int[codewords.Length + errLen];

		        if (blockNum == 1){

                    int[] codewordsAll = new int[codewords.Length + errLen + 1];
                    Array.Copy(codewords, 0, codewordsAll, 0, codewords.Length);
			        solver.process(codewordsAll, codewords.Length, errLen, 256, 301);
                    
			        Array.Copy(codewordsAll, 0, errCodewords, 0, errCodewords.Length);
			        return errCodewords;
		        }

		        if (blockNum == 10){
			        int [][] codewordAry = new int[10][];
			        for (int i = 0; i < 10; i++){
				        codewordAry[i] = new int[219];
			        }

			        for (int i = 0; i < codewords.Length; i++){
				        codewordAry[i % blockNum][i / blockNum] = codewords[i];
			        }

			        for (int i = 0; i < blockNum; i++){
				        if (i < 8){
					        solver.process(codewordAry[i], 156, 62, 256, 301);
				        }
				        else{
					        solver.process(codewordAry[i], 155, 62, 256, 301);
				        }
			        }

			        int a = 0;
			        for (int i = 0; i < 218; i++){
				        for (int j = 0; j < blockNum; j++){
					        if (j < 8 || i != 217){
						        errCodewords[a++] = codewordAry[j][i];
					        }
				        }
			        }

			        return errCodewords;
		        }

		        int N = codewords.Length / blockNum;
		        int E = errLen / blockNum;
		        int [][] codewordGalois = new int[blockNum][];
		        for (int i = 0; i < blockNum; i++){
			        codewordGalois[i] = new int[N + E + 1];
		        }

		        for (int i = 0; i < codewords.Length; i++){
			        codewordGalois[i % blockNum][i / blockNum] = codewords[i];
		        }

		        for (int i = 0; i < blockNum; i++){
			        solver.process(codewordGalois[i], N, E, 256, 301);
		        }

		        int n = 0;
		        for (int i = 0; i < N + E; i++)
                {
			        for (int j = 0; j < blockNum; j++)
                    {
				        errCodewords[n++] = codewordGalois[j][i];
			        }
		        }

		        return errCodewords;
	        }

            #region fields

            static int MAXICON = 2178;

            internal static int XWVALUE = 1558;

            internal static int PAD = 129;
            internal static int MODEMARK = 230;
            internal static int ANSIXMARK = 238;
            internal static int EDIFACTMARK = 240;
            internal static int ECIMARK = 241;
            internal static int STRUCTUREDAPPENDMARK = 233;
            internal static int FNC1MARK = 232;
            internal static int FNC2MARK = 234;
            internal static int FNC3MARK = 235;
            internal static int FNC4MARK = 236;
            internal static int SHIFTAMARK = 239;
            internal static int SHIFTBMARK = 231;
            internal static int SHIFTCMARK = 237;

            #endregion

        }

    }
}
