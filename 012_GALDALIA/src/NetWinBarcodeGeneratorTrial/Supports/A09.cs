/*
 * Extends A08 so that validate accepts ten filtered entries with 2752513 at index 7, and adds a
 * translate overload that hands the sequence, as a string, to an inherited bmw overload;
 * single-argument translate is still A08's.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class A09 : A08
    {
        private static int bqy = 7;
        private static int bqz = 2;

        public A09()
        {
            bcp = 8;
            bdb = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq, 2752513);
            int[] array = null;
            if (srcValSeq.Length == bqy + 1 + bqz && srcValSeq[bqy] == 2752513)
            {
                array = new int[bqy + 1 + bqz];
                System.Array.Copy(srcValSeq, 0, array, 0, array.Length);
            }
            return array;
        }

        public E04[] translate(int[] codewordSeq, int index)
        {
            return this.bmw(F00.convertToString(codewordSeq));
        }
    }
}
