namespace GALDALIA.EvbeVexGeneratorTrial.Native {
  using System;
  using Supports;

  /// <summary>
  /// This class handles the encoding process for the ISSN symbology.
  /// </summary>
  internal class A09 : A03 {

        /// <summary>
        /// The constant for the message length.
        /// </summary>
        private static int ISSN_MESSAGE_LENGTH = 9;

        /// <summary>
        /// A flag indicating if the top text should be displayed.
        /// </summary>
        public bool showTopText;

        /// <summary>
        /// Initializes a new instance of the <c>A09</c> class.
        /// </summary>
        public A09() {
            moduleChar = 15;
            showTopText = true;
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
            if (srcValSeq.Length == ISSN_MESSAGE_LENGTH) {
                val = new int[ISSN_MESSAGE_LENGTH + 3];
                val[0] = 57;
                val[1] = 55;
                val[2] = 55;
                Array.Copy(srcValSeq, 0, val, 3, ISSN_MESSAGE_LENGTH);
            }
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
            string barcodeString = F07.convertToString(codewordSeq);

            HRITextInstruction[] val;
            if (showTopText) {
                val = new HRITextInstruction[4];
            } else {
                val = new HRITextInstruction[3];
            }

            // Char 1 - 6
            val[0] = new HRITextInstruction();
            val[0].textStr = barcodeString.Substring(1, 6);
            val[0].startBarId = A02.START_DATA.Length;
            val[0].stopBarId = val[0].startBarId + (6 * A02.CHARACTER_WIDTH);
            val[0].distanceX = 0;
            val[0].distanceY = characterSpaceYAxis;

            // Char 6 - Checksum - Char 7
            val[1] = new HRITextInstruction();
            val[1].textStr = barcodeString.Substring(7, 6);
            val[1].startBarId = A02.START_DATA.Length + (6 * A02.CHARACTER_WIDTH) + A02.MIDDLE_DATA.Length;
            val[1].stopBarId = val[1].startBarId + (6 * A02.CHARACTER_WIDTH);
            val[1].distanceX = 0;
            val[1].distanceY = characterSpaceYAxis;

            // EAN - UPC System Character
            val[2] = new HRITextInstruction();
            val[2].textStr = barcodeString.Substring(0, 1);
            val[2].startBarId = 0;
            val[2].stopBarId = A02.START_DATA.Length;
            val[2].position = HRITextInstruction.TEXT_POSITION_BOTTOMLEFT;
            val[2].distanceX = 2;
            val[2].distanceY = characterSpaceYAxis;

            // Additional String over bars
            if (showTopText) {
                val[3] = new HRITextInstruction();
                string tmpTopString = "ISSN ";
                tmpTopString += barcodeString.Substring(3, 4) + "-";
                tmpTopString += barcodeString.Substring(7, 3);
                tmpTopString += calculateIssnCheckSum(msgSeqVal);
                val[3].textStr = tmpTopString;
                val[3].position = HRITextInstruction.TEXT_POSITION_TOPCENTER;
                val[3].distanceX = 0;
                val[3].distanceY = 0;
                val[3].textType = 1;
            }
            return val;
        }
      
        /// <summary>
        /// A method to calculate the checksum of the ISSN message character sequence.
        /// </summary>
        /// <param name="baseMsgSeq">The message character sequence.</param>
        /// <returns>The checksum character.</returns>
        private char calculateIssnCheckSum(int[] baseMsgSeq) {
            int checksum = 0;
            int weighting = 8;
            for (int i = 3; i < 10; i++) {
                checksum += weighting * (baseMsgSeq[i] - 0x30);
                weighting -= 1;
            }

            checksum = (11 - (checksum % 11)) % 11;
            if (checksum != 10) {
                return (char)(checksum + 0x30);
            }
            return 'X';
        }
    }
}
