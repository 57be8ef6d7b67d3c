namespace GALDALIA.EvbeVexGeneratorTrial.Native {
    using System;
    using Supports;

    /// <summary>
    /// This class handles the encoding process for a numeric symbology encoding pairs of digits.
    /// </summary>
    internal class F01 : F00 {

        /// <summary>
        /// Initializes a new instance of the <c>F01</c> class.
        /// </summary>
        public F01() {
            moduleChar = 25;
        }

        /// <summary>
        /// The abstract that indicates if the specified character value is valid for the symbology.
        /// </summary>
        /// <param name="aCharVal">A character value.</param>
        /// <returns><c>true</c> if and only if the character value is valid for the symbology, <c>false</c> otherwise.</returns>
        protected override bool validate(int aCharVal) {
            return (aCharVal >= 48 && aCharVal <= 57);
        }

        /// <summary>
        /// The method converting the user input to the valid input of the syymbology. 
        /// </summary>
        /// <param name="srcValSeq">The character sequence.</param>
        /// <returns>The valid message character sequence if applicable, <c>null</c> otherwise.</returns>
        public sealed override int[] validate(int[] srcValSeq) {
            // be aware that the srcValSeq can contain  non character
            srcValSeq = A01.filterFunctionCharacter(srcValSeq);
            int[] val = srcValSeq;

            // Padded Input Messages
            // - if the input length is odd pad it with a leading zero
            if (srcValSeq.Length % 2 != 0) {
                val = new int[srcValSeq.Length + 1];
                Array.Copy(srcValSeq, 0, val, 1, srcValSeq.Length);
                val[0] = 48;
            }
            return val;
        }

        /// <summary>
        /// A data structure determining the translation for the specific user input.
        /// </summary>
        /// <param name="userInput">The user input.</param>
        /// <returns>A data structure object containing the data for the translation process, null otherwise.</returns>
        public sealed override int[] convertCodeword(A01 userInput) {
            int[] checkedMsgSeqVal = userInput.getValidMsgValSeq(true);
            int[] codewordSeq = new int[((checkedMsgSeqVal.Length + 1) / 2) + 1];
            // set the start character
            codewordSeq[0] = 105;

            for (int i = 0; i < checkedMsgSeqVal.Length; i += 2) {
                int charVal = checkedMsgSeqVal[i] - 48;
                int charVal2 = 0;
                if (i + 1 < checkedMsgSeqVal.Length) {
                    charVal2 = checkedMsgSeqVal[i + 1] - 48;
                }
                codewordSeq[(i / 2) + 1] = (charVal * 10) + charVal2;
            }
            return codewordSeq;
        }
    }
}
