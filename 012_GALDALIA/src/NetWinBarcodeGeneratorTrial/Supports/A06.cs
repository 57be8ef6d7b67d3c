/*
 * Extends A05 so that validate accepts nine filtered entries with 2752513 at index 6, and adds a
 * translate overload that hands the sequence, as a string, to an inherited bmw overload.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class A06 : A05
    {
        private static int bqs = 6;
        private static int bqt = 2;

        public A06()
        {
            bcp = 44;
            bdb = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq, 2752513);
            int[] array = null;
            if (srcValSeq.Length == bqs + 1 + bqt && srcValSeq[bqs] == 2752513)
            {
                array = new int[bqs + 1 + bqt];
                System.Array.Copy(srcValSeq, 0, array, 0, array.Length);
            }
            return array;
        }

        /// <summary>
        /// An overload, not an override: single-argument translate calls still reach A05, and index
        /// is not read.
        /// </summary>
        public E04[] translate(int[] codewordSeq, int index)
        {
            return this.bmw(F00.convertToString(codewordSeq));
        }
    }
}
