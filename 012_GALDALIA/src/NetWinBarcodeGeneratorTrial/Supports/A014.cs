/*
 * Validates a message of 12 values, then the value 0x2a0002, then 5 add-on values, 18 in all. C01
 * first filters function characters, with 0x2a0002 passed in. Any other shape yields null.
 * translate turns the codewords into a string and renders it with the inherited bmx.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class A014 : A01
    {
        private static int dataLength = 12;
        private static int addOnLength = 5;
        
        public A014(): base()
        {
            bcp = 12;
            bdb = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq, 0x2a0002);
            int[] destSeq = null;
            if (srcValSeq.Length == (dataLength + 1 + addOnLength)
                && srcValSeq[dataLength] == 0x2a0002)
            {
                destSeq = new int[dataLength + 1 + addOnLength];
                System.Array.Copy(srcValSeq, 0, destSeq, 0, destSeq.Length);
            }
            return destSeq;
        }

        public E04[] translate(int[] codewordSeq, int index)
        {
            return this.bmx(F00.convertToString(codewordSeq));
        }
    }
}
