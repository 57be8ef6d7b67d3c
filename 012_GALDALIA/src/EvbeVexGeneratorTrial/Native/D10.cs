/*
 * Turns data codewords into a symbol for version index ver, which indexes two eight-entry tables:
 * MAX_CODEWORDS_IN_HEADER gives the data capacity and SYMBOL_ERROR_LENGTH the error codeword
 * count. PAD_CODEWORDS fills the data to capacity and addErrorCodewords lets E00 process an
 * enlarged copy. getModuleMatrix sets up a D02 with the size from D06.BARMATRIX and returns its
 * module matrix.
 */
using GALDALIA.EvbeVexGeneratorTrial.Native;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    class D10
    {
        static int[] MAX_CODEWORDS_IN_HEADER = new int[] { 3, 5, 4, 11, 9, 16, 14, 10 };
        static int[] SYMBOL_ERROR_LENGTH = new int[] { 2, 5, 6, 6, 8, 8, 10, 14 };
        /// <summary>
        /// Copies a, then fills the rest up to capacity with alternating 236 and 17, starting with
        /// 236. For ver 0, 3 and 4 the final slot is 0 instead. Example: ver 0 has capacity 3, so
        /// one data value x gives [x, 236, 0]. Input longer than capacity throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static int[] PAD_CODEWORDS(int[] a, int ver)
        {
            int kc = D10.MAX_CODEWORDS_IN_HEADER[ver];
            int[] padcodewords = new int[kc];
            for (int i = 0; i < a.Length; i++)
                padcodewords[i] = a[i];

            for (int i = a.Length; i < kc; i++)
            {
                if (i == kc - 1 && (ver == 0 || ver == 3 || ver == 4)) padcodewords[i] = (int)('\0');
                else if ((i - a.Length) % 2 == 0) padcodewords[i] = 236;
                else padcodewords[i] = 17;
            }
            return padcodewords;
        }

        public static int[] addErrorCodewords(int[] codewords, int ver)
        {
            int ec = D10.SYMBOL_ERROR_LENGTH[ver];
            int n = D10.MAX_CODEWORDS_IN_HEADER[ver];
            int[] rcodewords = new int[codewords.Length + ec + 1];
            for (int i = 0; i < codewords.Length; i++)
                rcodewords[i] = codewords[i];
            GALDALIA.EvbeVexGeneratorTrial.Supports.E00 reed_sol = new GALDALIA.EvbeVexGeneratorTrial.Supports.E00();
            // The array passed to process is the one returned, so error codewords appear only as
            // process writes them into it. The values 256 and 285 are passed along with capacity n
            // and error count ec.
            reed_sol.process(rcodewords, n, ec, 256, 285);
            return rcodewords;
        }

        public static int[][] getModuleMatrix(int[] codewords, int ver)
        {
            GALDALIA.EvbeVexGeneratorTrial.Native.D02 __datamatrix = new GALDALIA.EvbeVexGeneratorTrial.Native.D02();
            __datamatrix.setSize(GALDALIA.EvbeVexGeneratorTrial.Native.D06.BARMATRIX[ver]);
            __datamatrix.setCodeword(codewords);
            int nc = __datamatrix.evaluate(ver);
            return __datamatrix.getModuleMatrix(nc, ver);
        }
    }
}
