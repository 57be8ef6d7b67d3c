/*
 * Encodes text as Code 128 codewords behind start code 104. Characters 32 to 127 pass the
 * per-character check, function characters are filtered from the sequence, and each kept value is
 * shifted down by 32.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    /// <summary>
    /// A02. Code 128 Subset B (support Alphanumeric/Numerical/Some Characters)
    /// </summary>
    internal class A02 : A06 {

        /// <summary>
        /// public constructor.
        /// </summary>
        public A02() {
            bcp = 24;
        }

        protected override bool validate(int aCharVal) {
            return ((aCharVal >= 32 && aCharVal <= 127));
        }

        public override sealed int[] validate(int[] srcValSeq) {
            return C01.filterFunctionCharacter(srcValSeq);
        }

        public override sealed int[] convertCodeword(C01 userInput) {
            int[] valSeq = userInput.getValidMsgValSeq(true);

            int[] tmp = new int[valSeq.Length + 1];

            tmp[0] = 104; // start code b

            for (int index = 0; index < valSeq.Length; index++) {
                int val = valSeq[index];
                // Subtracting 32 maps the accepted range onto codewords 0 to 95, so 'A' (65)
                // becomes 33.
                tmp[index + 1] = val - 32;
            }

            return tmp;
        }
    }
}
