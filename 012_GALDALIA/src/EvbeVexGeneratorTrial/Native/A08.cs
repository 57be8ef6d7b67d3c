namespace GALDALIA.EvbeVexGeneratorTrial.Native {
    using System;
    using GALDALIA.EvbeVexGeneratorTrial.Supports;

    /// <summary>
    /// A class for the UPC-E Addon code.
    /// </summary>
    internal class A08 : A07 {

        /// <summary>
        /// The constant defining the message of the upc-e data.
        /// </summary>
        private static int UPCCODE_MESSAGE_LENGTH = 6;

        /// <summary>
        /// The constant defining the message of the addon data.
        /// </summary>
        private static int ADDON_MESSAGE_LENGTH = 2;

        /// <summary>
        /// Initializes a new instance of the <c>A08</c> class.
        /// </summary>
        public A08() {
            moduleChar = 44;
            hasAddOn = true;
        }

        /// <summary>
        /// A method to check and filter to create the valid message character sequence.
        /// </summary>
        /// <param name="srcValSeq">The user message character sequence.</param>
        /// <returns>The valid message character sequence containing the segment character, the upc-e and addon sequence, <c>null</c> on failures.</returns>
        public sealed override int[] validate(int[] srcValSeq) {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq, 2752513);
            int[] val = null;
            if (srcValSeq.Length == (UPCCODE_MESSAGE_LENGTH + 1 + ADDON_MESSAGE_LENGTH) && srcValSeq[UPCCODE_MESSAGE_LENGTH] == 2752513) {
                val = new int[UPCCODE_MESSAGE_LENGTH + 1 + ADDON_MESSAGE_LENGTH];
                Array.Copy(srcValSeq, 0, val, 0, val.Length);
            }
            return val;
        }

          /// <summary>
        /// A method to convert a sub segment of the entire message character sequence of the barcode into an instruction sequence for the specific segment of the symbology.
        /// </summary>
        /// <param name="codewordSeq">The entire message character sequence.</param>
        /// <param name="index">The index of the sub segment of the message character sequence.</param>
        /// <returns>The array of instructions array containing the bar data (width), <c>null</c> on failures.</returns>
        public SpaceBarInstruction[] translate(int[] codewordSeq, int index) {
            return insertTranslationInstructions(F07.convertToString(codewordSeq));
        }
    }
}
