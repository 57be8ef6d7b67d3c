/*
 * Encodes eleven decimal digits as a single-row bar symbol with a mod-10 check digit. validate
 * keeps exactly eleven values after function characters are filtered, and appendCheckSum adds the
 * check digit as a character code. translate then writes a start guard, six bmq digit patterns, a
 * middle guard, six bms digit patterns and an end guard into a pre-sized E04 array.
 * encodeCodewordsToBarMatrix wraps that row as a one-row matrix, and convertToHRI places the
 * twelve characters as four text labels under the matching bar ranges.
 */
using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
    internal class A011 : A00 {
        private static int dataLength = 11;

        public A011() {
            bcp = 40;
            bct = 0.932653f;
            bdf = Native.A00.bco;
            bdg = Native.A00.bco;
            bdh = Native.A00.bcn;
            bdi = Native.A00.bcn;

            bdj = 2;
            bdk = 0;
        }

        public override int[] validate(int[] srcValSeq) {
            srcValSeq = Native.C01.filterFunctionCharacter(srcValSeq);
            int[] validSeq = null;

            if (srcValSeq.Length == A011.dataLength) {
                validSeq = new int[A011.dataLength];
                Array.Copy(srcValSeq, 0, validSeq, 0, A011.dataLength);
            }

            return validSeq;
        }

        /// <summary>
        /// Weights digits 3, 1, 3, ... starting from the rightmost value and ignores values that
        /// are not '0'-'9'. Example: '1','2' gives 2*3 + 1*1 = 7, so the check is (10 - 7) % 10 =
        /// 3, appended as 51. A sum ending in 0 yields 0 rather than 10.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq) {
            int length = codewordSeq.Length;

            int checksum = 0;
            int val, weight;
            for (int i = 0; i < length; i++) {
                val = codewordSeq[length - 1 - i];
                weight = i % 2 == 0 ? 3 : 1;

                if (val >= 48 && val <= 57) {
                    checksum += (val - 48) * weight;
                }
            }

            checksum = (10 - checksum % 10) % 10;

            int[] newSeq = new int[codewordSeq.Length + 1];
            newSeq[codewordSeq.Length] = checksum + 48;
            Array.Copy(codewordSeq, 0, newSeq, 0, codewordSeq.Length);

            return newSeq;
        }

        /// <summary>
        /// Expects at least twelve digit codes (data plus check), because indices 0-11 are read
        /// without a length check. Non-digit values are skipped, which leaves their trailing slots
        /// as default E04 entries.
        /// </summary>
        public sealed override E04[] translate(int[] codewordSeq) {
            E04[] e = new E04[length(codewordSeq)];
            for (int k = 0; k < e.Length; k++) {
                e[k] = new E04();
            }

            int I = 0;
            int J = 0;
            I = bmw(e, I, A00.bml, false, true);
            J = I;
            for (int i = 0; i < 6; i++) {
                int d = (codewordSeq[i] - 48);
                if (d >= 0 && d <= 9) {
                    I = bmw(e, I, A00.bmq[d], false, false);
                }
            }

            bmw(e, J, I, 3, base.bct);

            I = bmw(e, I, A00.bmm, false, false);
            J = I;

            for (int i = 6; i < 12; i++) {
                int d = (codewordSeq[i] - 48);
                if (d >= 0 && d <= 9) {
                    I = bmw(e, I, A00.bms[d], false, true);
                }
            }

            bmw(e, J, I, 3, base.bct);

            bmw(e, I, A00.bml, true, true);
            return e;
        }

        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
            E04[] map = translate(codewordSeq);
            if (map == null) return null;

            E04[][] stream = new E04[1][];
            stream[0] = map;

            return stream;
        }

        /// <summary>
        /// Adds the start, middle and end guards (bml counted twice) to twelve digit patterns of
        /// bmj elements each, which matches what translate writes.
        /// </summary>
        private int length(int[] b) {
            int length = A00.bml.Length
                    + A00.bmm.Length
                    + A00.bml.Length;

            length += (A011.dataLength + 1) * bmj;

            return length;
        }

        /// <summary>
        /// Always recomputes the check digit from msgSeqVal, whatever hasChecksum says. Example:
        /// digits 03600029145 give check 2, so the labels are 36000, 29145, a bottom-left 0 and a
        /// bottom-right 2.
        /// </summary>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
            int[] withChecksum = appendCheckSum(msgSeqVal);
            String cs = F00.convertToString(withChecksum);

            E05[] attr = new E05[4];
            attr[0] = new E05();
            attr[0].textStr = cs.Substring(1, 5);
            // This label spans all six left digit patterns but shows only characters 1-5.
            // Character 0 goes to label 2, beside the start guard.
            attr[0].startBarId = A00.bml.Length;
            attr[0].stopBarId = attr[0].startBarId + 6 * bmj;
            attr[0].distanceX = 0; attr[0].distanceY = bdd;

            attr[1] = new E05();
            attr[1].textStr = cs.Substring(6, 5);
            attr[1].startBarId = A00.bml.Length + 6 * bmj + A00.bmm.Length;
            attr[1].stopBarId = attr[1].startBarId + 6 * bmj;
            attr[1].distanceX = 0; attr[1].distanceY = bdd;

            attr[2] = new E05();
            attr[2].textStr = cs.Substring(0, 1);
            attr[2].startBarId = 0;
            attr[2].stopBarId = A00.bml.Length;
            attr[2].position = E05.TEXT_POSITION_BOTTOMLEFT;
            attr[2].distanceX = 2; attr[2].distanceY = bdd;

            attr[3] = new E05();
            attr[3].textStr = cs.Substring(11, 1);
            // Starts one element before the end guard, at the start and middle guards plus twelve
            // digit patterns minus one, and spans the guard's length.
            attr[3].startBarId = A00.bml.Length + A00.bmm.Length + 12 * bmj - 1;
            attr[3].stopBarId = attr[3].startBarId + A00.bml.Length;
            attr[3].position = E05.TEXT_POSITION_BOTTOMRIGHT;
            attr[3].distanceX = 2; attr[3].distanceY = bdd;

            return attr;
        }
    }
}
