namespace GALDALIA.EvbeVexGeneratorTrial.Native {
    using System;
    using Supports;

    /// <summary>
    /// This class handles the encoding process for the UPC-E symbology.
    /// </summary>
    internal class A07 : A02 {

        /// <summary>
        /// The constant for the message length.
        /// </summary>
        private static int MESSAGE_LENGTH = 6;

        /// <summary>
        /// The constant for the PARITY_EVEN.
        /// </summary>
        private static int PARITY_EVEN = 1;

        /// <summary>
        /// The constant for the PARITY_ODD.
        /// </summary>
        private static int PARITY_ODD = 0;

        /// <summary>
        /// A 2-dimensional array for parity option 0.
        /// </summary>
        protected static int[][] PARITY_NUMBERSYS_0;

        /// <summary>
        /// A 2-dimensional array for parity option 1.
        /// </summary>
        protected static int[][] PARITY_NUMBERSYS_1;

        /// <summary>
        /// The current number system.
        /// </summary>
        private int upceNumberSystem;

        /// <summary>
        /// Initializes a new instance of the <c>A07</c> class.
        /// </summary>
        public A07() {
            moduleChar = 43;
            whiteBarWidth = (float)0.932653;
            startBarSurrounding = AbstractCode.DATA_BLACK;
            startSpaceSurrounding = AbstractCode.DATA_BLACK;
            stopBarSurrounding = AbstractCode.DATA_WHITE;
            stopSpaceSurrounding = AbstractCode.DATA_WHITE;
            characterWidth = 2;
            characterSpaces = 0;
            upceNumberSystem = 0;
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
            int[] codewordExpanded = generateUPCEMessage(codewordSeq);
            int length = codewordExpanded.Length;

            int checkval = 0;
            for (int i = 0; i < length; i++) {
                int charVal = codewordExpanded[length - 1 - i];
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
        /// A method to generate the UPC-E message.
        /// </summary>
        /// <param name="baseMsgSeq">The base message character sequence.</param>
        /// <returns>The UPC-E character sequence.</returns>
        private int[] generateUPCEMessage(int[] baseMsgSeq) {
            // 01234567890
            int[] msgSeq = new int[11];
            msgSeq[0] = (upceNumberSystem == 0) ? 48 : 49;
            if ((baseMsgSeq[5] == 48) || (baseMsgSeq[5] == 49) || (baseMsgSeq[5] == 50)) {
                msgSeq[1] = baseMsgSeq[0];
                msgSeq[2] = baseMsgSeq[1];
                msgSeq[3] = baseMsgSeq[5];
                msgSeq[4] = msgSeq[5] = msgSeq[6] = msgSeq[7] = 48;
                msgSeq[8] = baseMsgSeq[2];
                msgSeq[9] = baseMsgSeq[3];
                msgSeq[10] = baseMsgSeq[4];
            } else if (baseMsgSeq[5] == 51) {
                msgSeq[1] = baseMsgSeq[0];
                msgSeq[2] = baseMsgSeq[1];
                msgSeq[3] = baseMsgSeq[2];
                msgSeq[4] = 48;
                msgSeq[5] = msgSeq[6] = msgSeq[7] = msgSeq[8] = 48;
                msgSeq[9] = baseMsgSeq[3];
                msgSeq[10] = baseMsgSeq[4];
            } else if (baseMsgSeq[5] == 52) {
                msgSeq[1] = baseMsgSeq[0];
                msgSeq[2] = baseMsgSeq[1];
                msgSeq[3] = baseMsgSeq[2];
                msgSeq[4] = baseMsgSeq[3];
                msgSeq[5] = 48;
                msgSeq[6] = msgSeq[7] = msgSeq[8] = msgSeq[9] = 48;
                msgSeq[10] = baseMsgSeq[4];
            } else {
                msgSeq[1] = baseMsgSeq[0];
                msgSeq[2] = baseMsgSeq[1];
                msgSeq[3] = baseMsgSeq[2];
                msgSeq[4] = baseMsgSeq[3];
                msgSeq[5] = baseMsgSeq[4];
                msgSeq[6] = msgSeq[7] = msgSeq[8] = msgSeq[9] = 48;
                msgSeq[10] = baseMsgSeq[5];
            }
            return msgSeq;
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

            // Start
            count = insertTranslationInstructions(val, count, A02.START_DATA, false, true);
            int messageStart = count;

            // Numbers
            int checkDigit = codewordSeq[MESSAGE_LENGTH] - 48;

            for (int i = 0; i < MESSAGE_LENGTH; i++) {
                // Check for numeric data
                int dataIndex = codewordSeq[i] - 48;
                if ((dataIndex >= 0) && (dataIndex <= 9)) {
                    int parityBit = (upceNumberSystem == 0) ? PARITY_NUMBERSYS_0[checkDigit][i] : PARITY_NUMBERSYS_1[checkDigit][i];
                    if (parityBit == PARITY_ODD) {
                        count = insertTranslationInstructions(val, count, A02.NUMBERS_ODD[dataIndex], false, false);
                    } else {
                        count = insertTranslationInstructions(val, count, A02.NUMBERS_EVEN[dataIndex], false, false);
                    }
                }
            }
            // Middle Guard
            insertTranslationInstructions(val, messageStart, count, 3, whiteBarWidth);
            insertTranslationInstructions(val, count, A02.STOP_DATA, true, false);
            return val;
        }

        /// <summary>
        /// A method to return the number of required spaces for the instructions for the translation of the specified codeword.
        /// </summary>
        /// <param name="codewordSeq">The message character sequence.</param>
        /// <returns>The number of required spaces for the instructions for the translation.</returns>
        private int getTranslationSpaceCount(int[] codewordSeq) {
            int val = A02.START_DATA.Length + A02.STOP_DATA.Length;
            val += MESSAGE_LENGTH * A02.CHARACTER_WIDTH;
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

            HRITextInstruction[] val = new HRITextInstruction[3];

            // Char 1 - 6
            val[0] = new HRITextInstruction();
            val[0].textStr = barcodeString.Substring(0, 6);
            val[0].startBarId = A02.START_DATA.Length;
            val[0].stopBarId = val[0].startBarId + (6 * A02.CHARACTER_WIDTH);
            val[0].distanceX = 0;
            val[0].distanceY = characterSpaceYAxis;

            // Number System
            val[1] = new HRITextInstruction();
            val[1].textStr = (upceNumberSystem % 10).ToString();
            val[1].startBarId = 0;
            val[1].stopBarId = A02.START_DATA.Length;
            val[1].position = HRITextInstruction.TEXT_POSITION_BOTTOMLEFT;
            val[1].distanceX = 2;
            val[1].distanceY = characterSpaceYAxis;

            // Check Sum
            val[2] = new HRITextInstruction();
            val[2].textStr = barcodeString.Substring(6, 1);
            val[2].startBarId = A02.START_DATA.Length + (6 * A02.CHARACTER_WIDTH) - 1;
            val[2].stopBarId = val[2].startBarId + A02.STOP_DATA.Length;
            val[2].position = HRITextInstruction.TEXT_POSITION_BOTTOMRIGHT;
            val[2].distanceX = 2;
            val[2].distanceY = characterSpaceYAxis;
            return val;
        }

        /// <summary>
        /// A method to return the number system.
        /// </summary>
        /// <returns>The number system.</returns>
        public int getUpceNumberSystem() {
            return upceNumberSystem;
        }

        /// <summary>
        /// A method to set the number system.
        /// </summary>
        /// <param name="upceNumberSystem">The number system.</param> 
        public void setUpceNumberSystem(int upceNumberSystem) {
            this.upceNumberSystem = upceNumberSystem;
        }

        /// <summary>
        /// The static constructor of the <c>A07</c> class.
        /// </summary>
        static A07() {
            PARITY_NUMBERSYS_0 = new int[][] {
                new int[]{PARITY_EVEN, PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_ODD},
                new int[]{PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_ODD},
                new int[]{PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_ODD},
                new int[]{PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_ODD, PARITY_EVEN},
                new int[]{PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_ODD},
                new int[]{PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_ODD},
                new int[]{PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_EVEN},
                new int[]{PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_ODD},
                new int[]{PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_EVEN},
                new int[]{PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_EVEN}};
            PARITY_NUMBERSYS_1 = new int[][] {
                new int[]{PARITY_ODD, PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_EVEN},
                new int[]{PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_EVEN},
                new int[]{PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_EVEN},
                new int[]{PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_EVEN, PARITY_ODD},
                new int[]{PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_EVEN, PARITY_EVEN},
                new int[]{PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_ODD, PARITY_EVEN},
                new int[]{PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_ODD},
                new int[]{PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_EVEN},
                new int[]{PARITY_ODD, PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_ODD},
                new int[]{PARITY_ODD, PARITY_EVEN, PARITY_EVEN, PARITY_ODD, PARITY_EVEN, PARITY_ODD}};
        }
    }
}
