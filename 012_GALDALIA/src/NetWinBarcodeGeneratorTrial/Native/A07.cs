/*
 * Packs digit characters two at a time into Code 128 codewords behind start code 105. The
 * sequence-level validate drops function characters and left-pads an odd-length run with '0' so
 * the digits pair evenly. convertCodeword then turns each pair into one value from 0 to 99.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {

    /// <summary>
    /// A07. Code 128 Subset C (support Numerical Only)
    /// </summary>
    internal class A07 : A06 {

        /// <summary>
        /// public constructor.
        /// </summary>
        public A07() {
            bcp = 25;
        }

        protected override bool validate(int aCharVal) {
            return ((aCharVal >= 48 && aCharVal <= 57));
        }

        public override sealed int[] validate(int[] srcValSeq) {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);

            // An odd count gets a leading 48 ('0'), so "123" becomes "0123" without changing its
            // numeric value.
            if (srcValSeq.Length % 2 != 0) {
                int[] tmp = new int[srcValSeq.Length + 1];

                System.Array.Copy(srcValSeq, 0, tmp, 1, srcValSeq.Length);

                tmp[0] = 48;

                return tmp;

            } else {
                return srcValSeq;
            }
        }

        public override sealed int[] convertCodeword(C01 userInput) {
            int[] valSeq = userInput.getValidMsgValSeq(true);

            // One slot holds the start code, plus one slot per pair rounded up: 4 digits give 3
            // slots and 5 digits give 4.
            int[] tmp = new int[((valSeq.Length + 1) / 2) + 1];

            tmp[0] = 105; // start code c

            for (int index = 0; index < valSeq.Length; index += 2) {
                int first = (int)valSeq[index] - 48;
                int second = 0;
                // With an odd length the last digit has no partner and second stays 0, so a lone
                // trailing '7' yields 70.
                if (index + 1 < valSeq.Length) {
                    second = (int)valSeq[index + 1] - 48;
                }
                tmp[index / 2 + 1] = first * 10 + second;

            }

            return tmp;
        }
    }
}
