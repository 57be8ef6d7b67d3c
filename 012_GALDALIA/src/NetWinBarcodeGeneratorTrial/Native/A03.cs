/*
 * Encodes values 0 to 95 as Code 128 codewords behind start code 103, after function characters
 * are filtered out. Control values and printable values are moved into separate codeword ranges.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    /// <summary>
    /// A03. Code 128 Subset A (support : Alphanumeric/Numerical/All character)
    /// </summary>
    internal class A03 : A06 {

        /// <summary>
        /// public constructor.
        /// </summary>
        public A03() {
            bcp = 23;
        }

        protected override bool validate(int aCharVal) {
            return ((aCharVal >= 0 && aCharVal <= 95));
        }

        public override sealed int[] validate(int[] srcValSeq) {
            return C01.filterFunctionCharacter(srcValSeq);
        }

        public override sealed int[] convertCodeword(C01 userInput) {
            int[] valSeq = userInput.getValidMsgValSeq(true);

            int[] tmp = new int[valSeq.Length + 1];

            tmp[0] = 103; // start code a

            for (int index = 0; index < valSeq.Length; index++) {
                int val = valSeq[index];
                // Values below 32 go to codewords 64 to 95 and the rest go to 0 to 63, so tab (9)
                // becomes 73 and 'A' (65) becomes 33.
                tmp[index + 1] = (val < 32) ? (val + 64) : (val - 32);
            }

            return tmp;
        }
    }
}
