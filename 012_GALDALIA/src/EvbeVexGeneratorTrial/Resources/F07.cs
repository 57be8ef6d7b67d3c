/*
 * Builds a three-row module grid from codewords. Element widths come from
 * I01.getSymbolElementWidths and go, together with a 3 × 50 element array, to
 * I06.transformElementToModule. Each row of that array is then turned into E04 modules. The
 * one-dimensional translate returns null.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class I07 : I04
    {
        public I07()
        {
            bcp = 49;
            bcx = false;
            bdf = Native.A00.bcm;
            bdg = Native.A00.bcn;
            bdh = Native.A00.bcm;
            bdi = Native.A00.bcm;
            bdj = 0;
            bdk = 0;
        }

        public override E04[] translate(int[] codewordSeq)
        {
            return null;
        }

        public E04[][] translate2D(int[] codewordSeq)
        {
            // Every row holds 50 modules and 50 elements. AddModsFromEleArray writes one module
            // per element starting at column 0, so the two sizes must match.
            E04[][] modSeq = new E04[ADD_LEN][];
            int[][] eleSeq = new int[ADD_LEN][];
            int i, j;
            for (i = 0; i < ADD_LEN; i++)
            {
                modSeq[i] = new E04[50];
                for (j = 0; j < modSeq[i].Length; j++)
                {
                    modSeq[i][j] = new E04();
                }
                eleSeq[i] = new int[50];
            }
            int[] curCodewordSeq = I01.getSymbolElementWidths(codewordSeq);
            I06.transformElementToModule(eleSeq, curCodewordSeq);
            AddModsFromEleArray(modSeq[0], 0, eleSeq[0], false);
            // Only the middle row is written with isBar true, and only isBar sets the module
            // height to 1.
            AddModsFromEleArray(modSeq[1], 0, eleSeq[1], true);
            AddModsFromEleArray(modSeq[2], 0, eleSeq[2], false);
            return modSeq;
        }

        private int AddModsFromEleArray(E04[] mods, int col, int[] eles, bool isBar)
        {
            int i;
            int curCol = col;
            for (i = 0; i < eles.Length; i++)
            {
                // Element 1 gives module type 0 and any other value gives type 1. Every module
                // gets width 1 and no interval.
                if (eles[i] == 1)
                {
                    mods[curCol].setType(0);
                }
                else
                {
                    mods[curCol].setType(1);
                }
                mods[curCol].setModuleWidth(1f);
                if (isBar)
                {
                    mods[curCol].setModuleHeight(1f);
                }
                mods[curCol].setInterval(false);
                curCol++;
            }
            return curCol;
        }
        private static int ADD_LEN = 3;
    }
}
