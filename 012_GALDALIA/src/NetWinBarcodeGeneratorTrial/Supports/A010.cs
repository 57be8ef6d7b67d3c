/*
 * Narrows the parent's validation to a seventeen-value input: eleven primary values, one marker
 * value at index 11 and five add-on values. The checksum and bar layout come from the parent.
 */
using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
    internal class A010 : A011 {
        private static int primaryLength = 11;
        private static int addOnLength = 5;

        public A010() {
            bcp = 42;

            bdb = true;
        }

        /// <summary>
        /// Filters with the marker value first. It then accepts only a sequence of exactly 17 whose
        /// index 11 still holds that marker; any other shape returns null.
        /// </summary>
        public sealed override int[] validate(int[] srcValSeq) {
            srcValSeq = Native.C01.filterFunctionCharacter(srcValSeq, 2752514);

            int[] validSeq = null;

            if (srcValSeq.Length == A010.primaryLength + 1 + addOnLength) {
                if (srcValSeq[A010.primaryLength] == 2752514) {
                    validSeq = new int[A010.primaryLength + 1 + addOnLength];
                    Array.Copy(srcValSeq, 0, validSeq, 0, validSeq.Length);
                }
            }

            return validSeq;
        }

        public E04[] translate(int[] codewordSeq, int index) {
            return bmx(F00.convertToString(codewordSeq));
        }
    }
}
