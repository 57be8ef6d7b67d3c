using System;
using System.Windows.Forms;
using System.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using System.Drawing.Imaging;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// <b> Code 11.</b> Digits and dash, with the C and K check characters.
    /// </summary>
    internal class G00 : Native.A00
    {
        private static int narrowBar = 1;
        private static int narrowSpace = 1;
        private static int wideBar = 2;
        private static int wideSpace = 2;
        /// <summary>
        /// Number of elements in the pattern of one character.
        /// </summary>
        private static int elementsPerChar = 5;

        private static char[] characterSet = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '-' };
        /// <summary>
        /// Start pattern of the symbol.
        /// </summary>
        private static int[] startPattern = { narrowBar, narrowSpace, wideBar, wideSpace, narrowBar };

        /// <summary>
        /// Stop pattern of the symbol.
        /// </summary>
        private static int[] stopPattern = { narrowBar, narrowSpace, wideBar, wideSpace, narrowBar };
        /// <summary>
        /// Patterns of the digits 0 to 9.
        /// </summary>
        private static int[][] charPatterns;
        /// <summary>
        /// Pattern of the dash.
        /// </summary>
        private static int[] dashPattern;

        /// <summary>
        /// Set the basic parameter of the barcode.
        /// </summary>
        public G00()
        {
            bcp = 1;
            bdf = Native.A00.bco;
            bdg = Native.A00.bcn;
            bdh = Native.A00.bcn;
            bdi = Native.A00.bcn;
            bdj = 2;
            bdk = 0;
        }

        /// <summary>
        /// Validate a character of the source string: digits and dash are valid.
        /// </summary>
        /// <param name="aCharVal">The character.</param>
        /// <returns>True:validate success.<p>
        /// False:validate failed.</returns>
        protected override bool validate(int aCharVal)
        {
            return ((aCharVal >= 48) && (aCharVal <= 57)) || (aCharVal == (int)'-');
        }
        /// <summary>
        /// Validate the source code array of the barcode data.The result array
        /// contains the code can be used in generating legal barcode data.
        /// </summary>
        /// <param name="srcValSeq">The data string to be format. </param>
        /// <returns>The valid source code array of the barcode data.</returns>
        public sealed override int[] validate(int[] srcValSeq)
        {
            return C01.filterFunctionCharacter(srcValSeq);
        }
        /// <summary>
        /// Convert user input to the codewods that would be used to encode to
        /// barcode bar matrices.
        /// </summary>
        /// <param name="userInput">User input.Data or text to encode.</param>
        /// <returns>Codewods to encode to barcode bar matrices.</returns>
        public override int[] convertCodeword(C01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }
        /// <summary>
        /// Get new codes with checksum symbol.
        /// </summary>
        /// codewordSeq:The original codeword sequence.
        /// <returns>Codeword sequence with the checksum symbol.</returns>
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int[] cwsWithChecksum = F00.appendChecksum(codewordSeq, calculateChecksum(codewordSeq, 'C'));
            if (codewordSeq.Length > 9)
            {
                cwsWithChecksum = F00.appendChecksum(cwsWithChecksum, calculateChecksum(cwsWithChecksum, 'K'));
            }
            return cwsWithChecksum;
        }
        /// <summary>
        /// Calculate the checksum symbol based on source code array given.<p>
        /// </summary>
        /// <param name="a">The source code array.</param>
        /// <param name="b">'C' or 'K' check character.</param>
        /// <returns>The checksum symbol value.</returns>
        private int calculateChecksum(int[] a, char b)
        {
            int weightProd = 0;
            int weight = 1;
            int length = a.Length;

            for (int i = 0; i < length; i++)
            {
                int val = a[length - 1 - i];
                if ((val >= 48) && (val <= 57))
                {
                    weightProd += (val - 48) * weight;
                }
                else if (val == 45)
                {
                    weightProd += 10 * weight;
                }
                weight++;
                if ((b == 'C' && weight > 10) || ((b == 'K') && (weight > 9)))
                {
                    weight = 1;
                }
            }
            weightProd = weightProd % 11;

            if (weightProd != 10)
            {
                return (char)(48 + weightProd);
            }
            return (char)45; //'-'
        }
        /// <returns>The Array of Elememt of the barcode.</returns>
        public sealed override E04[] translate(int[] codewordSeq)
        {
            E04[] result = new E04[calElementStartLength(codewordSeq)];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new E04();
            }

            int tempId = 0;
            tempId = addProcess(result, tempId, startPattern, false);

            foreach (int t in codewordSeq)
            {
                int i = t - 48;
                if ((i < 0) | (i > 9))
                {
                    // Dash
                    tempId = addProcess(result, tempId, dashPattern, false);
                }
                else
                {
                    tempId = addProcess(result, tempId, charPatterns[i], false);
                }
            }
            addProcess(result, tempId, stopPattern, true);
            return result;
        }
        /// <summary>
        /// Encode the codewords to corresponding two dimentional codes bar matrices.
        /// </summary>
        /// <param name="codewordSeq">Codewords to encode.</param>
        /// <returns>Corresponding two dimentional lists of codes bar matrices
        /// or null for one dimentional barcode.</returns>
        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null; // 1D symbology
        }
        /// <summary>
        ///  Calculate the number of elements of the symbol.
        /// </summary>
        private int calElementStartLength(int[] codewordSeq)
        {
            int startSymbolLength = startPattern.Length + stopPattern.Length;
            startSymbolLength += codewordSeq.Length * elementsPerChar;
            return startSymbolLength;
        }
        /// <summary>
        /// Put every patterns into the barcode.
        /// </summary>
        private int addProcess(E04[] a, int b, int[] c, bool d)
        {
            int tempId = b;
            for (int bf = 0; bf < c.Length; bf++)
            {
                if ((bf % 2) == 0)
                {
                    a[tempId].setType(0);
                }
                else
                {
                    a[tempId].setType(1);
                }
                a[tempId].setModuleWidth(c[bf]);
                a[tempId].setInterval(((bf == (c.Length - 1)) && (!d)));
                tempId++;
            }
            return tempId;
        }
        /// <summary>
        /// Add a string under the barcode.
        /// </summary>
        /// <param name="msgSeqVal">The original msg sequence value.</param>
        /// <param name="hasChecksum">True: the Actual data displayed is prefixed with
        /// the check digit as per the specification.</param>
        /// <returns>A list of human readible information to display.</returns>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            E05[] humanReadableInfo = new E05[1];
            humanReadableInfo[0] = new E05();
            if (hasChecksum && this.bdc)
            {
                msgSeqVal = appendCheckSum(msgSeqVal);
            }
            humanReadableInfo[0].textStr = F00.convertToString(msgSeqVal);
            humanReadableInfo[0].distanceY = this.bdd;

            return humanReadableInfo;
        }

        static G00()
        {
            charPatterns = new int[][]{
				new int[] {narrowBar,narrowSpace,narrowBar,narrowSpace,wideBar},   //0
				new int[] {wideBar,narrowSpace,narrowBar,narrowSpace,wideBar},     //1
				new int[] {narrowBar,wideSpace,narrowBar,narrowSpace,wideBar},     //2
				new int[] {wideBar,wideSpace,narrowBar,narrowSpace,narrowBar},     //3
				new int[] {narrowBar,narrowSpace,wideBar,narrowSpace,wideBar},     //4
				new int[] {wideBar,narrowSpace,wideBar,narrowSpace,narrowBar},     //5
				new int[] {narrowBar,wideSpace,wideBar,narrowSpace,narrowBar},     //6
				new int[] {narrowBar,narrowSpace,narrowBar,wideSpace,wideBar},     //7
				new int[] {wideBar,narrowSpace,narrowBar,wideSpace,narrowBar},     //8
				new int[] {wideBar,narrowSpace,narrowBar,narrowSpace,narrowBar}    //9
			};

            dashPattern = new int[]{
				narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar
			};
        }
    }
}
