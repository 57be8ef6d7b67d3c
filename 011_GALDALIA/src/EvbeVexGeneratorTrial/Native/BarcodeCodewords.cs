/*
 * Turns data codewords into a module matrix in three steps, each keyed by a version index from 0
 * to 7. PadCodewords fills the data out to that version's codeword count, addErrorCodewords passes
 * the array to ReedSolomonEncoder with that version's error codeword count, and getModuleMatrix
 * lays the result out through ModuleMatrixBuilder at the size SizeTable.ws gives.
 */
using EvbeVexGeneratorTrial.Native;
using EvbeVexGeneratorTrial.Supports;


namespace EvbeVexGeneratorTrial.Native
{
    class BarcodeCodewords
    {
        /// <summary>
        /// Both tables are indexed by version: cwCount holds the data slots per version and
        /// eccCount the error codewords.
        /// </summary>
        static int[] cwCount = { 3, 5, 4, 11, 9, 16, 14, 10 };
        static int[] eccCount = { 2, 5, 6, 6, 8, 8, 10, 14 };

        internal static int[] PadCodewords(int[] cwNoPadded, int ver)
        {
            int aCount = cwCount[ver];
            int[] cw = new int[aCount];

            for (int i = 0; i < cwNoPadded.Length; i++)
            {
                cw[i] = cwNoPadded[i];
            }

            // Free slots alternate 236 and 17, starting with 236. Example: version 0 with one data
            // codeword gives [d, 236, 0], because the last slot of versions 0, 3 and 4 is set to
            // 0.
            for (int i = cwNoPadded.Length; i < aCount; i++)
            {
                if (i == aCount - 1 && (ver == 0 || ver == 3 || ver == 4))
                {
                    cw[i] = 0;
                    continue;
                }
                cw[i] = (i - cwNoPadded.Length) % 2 == 0 ? 236 : 17;
            }
            return cw;
        }

        public static int[] addErrorCodewords(int[] codewords, int ver)
        {
            int errorECC = eccCount[ver];
            int numCodewords = cwCount[ver];
            int[] aCode = new int[codewords.Length + errorECC + 1];

            for (int i = 0; i < codewords.Length; i++)
                aCode[i] = codewords[i];

            ReedSolomonEncoder rseDecoding = new ReedSolomonEncoder();
            rseDecoding.process(aCode, numCodewords, errorECC, 256, 285);

            return aCode;
        }

        public static int[][] getModuleMatrix(int[] codewords, int ver)
        {
            ModuleMatrixBuilder astring = new ModuleMatrixBuilder();
            astring.setSize(SizeTable.ws[ver]);
            astring.setCodeword(codewords);

            // The value evaluate returns for this version is passed straight back into
            // getModuleMatrix.
            int meniri = astring.evaluate(ver);

            return astring.getModuleMatrix(meniri, ver);
        }


    }
}
