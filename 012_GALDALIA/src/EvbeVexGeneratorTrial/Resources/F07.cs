using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    internal class F07 : F04
    {
        public F07()
        {
            ej = 49;
            er = false;
            ez = Native.A00.eg;
            fa = Native.A00.eh;
            fb = Native.A00.eg;
            fc = Native.A00.eg;
            fd = 0;
            fe = 0;
        }

        public override C04[] translate(int[] codewordSeq)
        {
            return null;
        }

        public C04[][] translate2D(int[] codewordSeq)
        {
            C04[][] modSeq = new C04[ADD_LEN][];
            int[][] eleSeq = new int[ADD_LEN][];
            int i, j;
            for (i = 0; i < ADD_LEN; i++)
            {
                modSeq[i] = new C04[50];
                for (j = 0; j < modSeq[i].Length; j++)
                {
                    modSeq[i][j] = new C04();
                }
                eleSeq[i] = new int[50];
            }
            int[] curCodewordSeq = Resources.F01.getSymbolElementWidths(codewordSeq);
            Resources.F06.transformElementToModule(eleSeq, curCodewordSeq);
            AddModsFromEleArray(modSeq[0], 0, eleSeq[0], false);
            AddModsFromEleArray(modSeq[1], 0, eleSeq[1], true);
            AddModsFromEleArray(modSeq[2], 0, eleSeq[2], false);
            return modSeq;
        }

        private int AddModsFromEleArray(C04[] mods, int col, int[] eles, bool isBar)
        {
            int i;
            int curCol = col;
            for (i = 0; i < eles.Length; i++)
            {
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
