namespace GALDALIA.EvbeVexGeneratorTrial.Native {
    using System;
    using Supports;

    /// <summary>
    /// This class handles the encoding process for the EAN-8 symbology.
    /// </summary>
    internal class A10 : A02 {

        /// <summary>
        /// The constant for the message length.
        /// </summary>
        private static int MESSAGE_LENGTH = 7;

        /// <summary>
        /// Initializes a new instance of the <c>A10</c> class.
        /// </summary>
        public A10() {
            moduleChar = 7;
            whiteBarWidth = (float)0.932653;
            startBarSurrounding = AbstractCode.DATA_BLACK;
            startSpaceSurrounding = AbstractCode.DATA_BLACK;
            stopBarSurrounding = AbstractCode.DATA_WHITE;
            stopSpaceSurrounding = AbstractCode.DATA_WHITE;
            characterWidth = 2;
            characterSpaces = 0;
        }

        /// <summary>
        /// A method to check and filter the message string into the valid message string.
        /// </summary>
        /// <param name="srcValSeq">The character sequence.</param>
        /// <returns>The valid message character sequence if applicable, <c>null</c> otherwise.</returns>
        public override int[] validate(int[] srcValSeq) {
            // be aware that the srcValSeq can contain  non character
            srcValSeq = A01.filterFunctionCharacter(srcValSeq);
            int[] val = null;
            if (srcValSeq.Length == MESSAGE_LENGTH) {
                val = new int[MESSAGE_LENGTH];
                Array.Copy(srcValSeq, 0, val, 0, MESSAGE_LENGTH);
            }
            return val;
        }

        /// <summary>
        /// A method to generate and append the check sum character sequence for the specific symbology.
        /// </summary>
        /// <param name="codewordSeq">The message character sequence.</param>
        /// <returns>The expanded character sequence whose last characters are check sum characters, <c>null</c> otherwise.</returns>
        public sealed override int[] appendCheckSum(int[] codewordSeq) {
            int length = codewordSeq.Length;

            int checkval = 0;
            for (int i = 0; i < length; i++) {
                int charVal = codewordSeq[length - 1 - i];
                int module = (((i % 2) == 0)) ? 3 : 1;

                if ((charVal >= 48) && (charVal <= 57)) {
                    checkval += (charVal - 48) * module;
                }
            }

            // calculate the check character
            // the message can be empty, so we need a modulo => % 10 
            checkval = (10 - (checkval % 10)) % 10;

            int[] val = new int [codewordSeq.Length + 1];
            // Append the check character
            val[codewordSeq.Length] = checkval + 48;
            Array.Copy(codewordSeq, 0, val, 0, codewordSeq.Length);
            return val;
        }

        /// <summary>
        /// A method to convert the specified message character sequence into the instruction sequence for the specific symbology.
        /// </summary>
        /// <param name="codewordSeq">The message character sequence.</param>
        /// <returns>The array of instructions array containing the bar data (width).</returns>
        public sealed override SpaceBarInstruction[] translate(int[] codewordSeq) {
            SpaceBarInstruction[] val = new SpaceBarInstruction[getTranslationSpaceCount(codewordSeq)];
            for (int i = 0; i < val.Length; ++i) {
                val[i] = new SpaceBarInstruction();
            }
            int count = 0;
            int segmentStart = 0;

            // Start
            count = insertTranslationInstructions(val, count, A02.START_DATA, false, true);
            segmentStart = count;

            // Numbers
            for (int i = 0; i < 4; i++) {
                int dataIndex = codewordSeq[i] - 48;
                if ((dataIndex >= 0) && (dataIndex <= 9)) {
                    // left
                    count = insertTranslationInstructions(val, count, A02.NUMBERS_ODD[dataIndex], false, false);
                }
            }
            insertTranslationInstructions(val, segmentStart, count, 3, whiteBarWidth);

            // Middle Guard
            count = insertTranslationInstructions(val, count, A02.MIDDLE_DATA, false, false);
            segmentStart = count;

            for (int i = 4; i < 8; i++) {
                int dataIndex = codewordSeq[i] - 48;
                if ((dataIndex >= 0) && (dataIndex <= 9)) {
                    // right
                    count = insertTranslationInstructions(val, count, A02.NUMBERSTWO[dataIndex], false, true);
                }
            }
            insertTranslationInstructions(val, segmentStart, count, 3, whiteBarWidth);

            // Stop
            insertTranslationInstructions(val, count, A02.START_DATA, true, true);
            return val;
        }

        /// <summary>
        /// A method to convert the message character sequence into a 2-dimensional boolean array representing the space and bars of the barcode.
        /// </summary>
        /// <param name="codewordSeq">The message character sequence.</param>
        /// <returns>The 2-dimensional boolean array of the barcode, true representing the barcode, <c>null</c> on failures.</returns>
        public override SpaceBarInstruction[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
            SpaceBarInstruction[] val = translate(codewordSeq);
            if (val == null) {
                return null;
            }
            SpaceBarInstruction[][] val2 = new SpaceBarInstruction[1][];
            val2[0] = val;
            return val2;
        }

        /// <summary>
        /// A method to return the number of required spaces for the instructions for the translation of the specified codeword.
        /// </summary>
        /// <param name="codewordSeq">The message character sequence.</param>
        /// <returns>The number of required spaces for the instructions for the translation.</returns>
        private int getTranslationSpaceCount(int[] codewordSeq) {
            int val = A02.START_DATA.Length + A02.MIDDLE_DATA.Length + A02.START_DATA.Length;
            val += (MESSAGE_LENGTH + 1) * A02.CHARACTER_WIDTH;
            return val;
        }

        /// <summary>
        /// A method to return the HRI data of the specified message character sequence.
        /// </summary>
        /// <param name="msgSeqVal">The message character sequence.</param>
        /// <param name="hasChecksum">Indicates if the message has checksum.</param>
        /// <returns>The HRI string array containing the display messages.</returns>
        public override HRITextInstruction[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
            int[] codewordSeq = appendCheckSum(msgSeqVal);
            // 0123 456 7
            string barcodeString = F07.convertToString(codewordSeq);

            HRITextInstruction[] val = new HRITextInstruction[2];

            // Char 1 - 4
            val[0] = new HRITextInstruction();
            val[0].textStr = barcodeString.Substring(0, 4);
            val[0].startBarId = A02.START_DATA.Length;
            val[0].stopBarId = val[0].startBarId + (4 * A02.CHARACTER_WIDTH);
            val[0].distanceX = 0;
            val[0].distanceY = characterSpaceYAxis;

            // Char 4 - 7
            val[1] = new HRITextInstruction();
            val[1].textStr = barcodeString.Substring(4, 4);
            val[1].startBarId = A02.START_DATA.Length + (4 * A02.CHARACTER_WIDTH) + A02.MIDDLE_DATA.Length;
            val[1].stopBarId = val[1].startBarId + (4 * A02.CHARACTER_WIDTH);
            val[1].distanceX = 0;
            val[1].distanceY = characterSpaceYAxis;
            return val;
        }
    }
}
