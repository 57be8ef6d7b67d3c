using System;
using System.Text;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// <b>  RSS-14 Omnidirectional (GS1 DataBar-14 Omnidirectional)</b>
    /// <p> Encoder for RSS14OMNIDIRECTIONAL
    /// </summary>
    internal class I00 : Native.A00
    {
        private static int dataLength = 13;

        private static int guardBarWidth = 1;

        private static int guardSpaceWidth = 1;

        /// <summary>
        /// The guard patterns at the start and at the end of the symbol.
        /// </summary>
        private static int[] startGuard = { guardSpaceWidth, guardBarWidth };
        private static int[] endGuard = { guardSpaceWidth, guardBarWidth };
        private bool compositeSymbol;

        public I00()
        {
            bcp = 51;
            bcx = false;
            bdf = Native.A00.bcm;
            bdg = Native.A00.bcn;
            bdh = Native.A00.bcm;
            bdi = Native.A00.bcn;
            bdj = 0;
            bdk = 0;
            this.compositeSymbol = false;


        }
        /// <summary>
        /// Validate a character of the source string: only digits are valid.
        /// </summary>
        /// <param name="aCharVal">The character.</param>
        /// <returns>True:validate success.<p>
        /// False:validate failed.</returns>
        protected override bool validate(int aCharVal)
        {
            return (aCharVal >= 48) && (aCharVal <= 57);
        }
        /// <summary>
        /// Validate the source code array.
        /// </summary>
        /// <param name="srcValSeq">The data string to be format. </param>
        /// <returns>The valid source code array of the barcode data.</returns>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            int[] validMsgSeqVal = null;
            if (srcValSeq.Length == dataLength)
            {
                if (srcValSeq[0] >= '0' && srcValSeq[0] <= '9')
                {
                    validMsgSeqVal = new int[dataLength];
                    Array.Copy(srcValSeq, 0, validMsgSeqVal, 0, dataLength);
                }
            }
            return validMsgSeqVal;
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
            return codewordSeq;
        }
        /// <summary>
        /// Translate the codes to bar.
        /// </summary>
        /// <param name="codewordSeq">Codes to translate</param>
        /// <returns>The bar array of the barcode data.</returns>
        public override E04[] translate(int[] codewordSeq)
        {
            E04[] result = new E04[generateBar()];

            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new E04();
            }

            int tempId = 0;
            tempId = generateBar(result, tempId, startGuard, false);
            //Element widths of the symbol characters
            int[] data = I08.getSymbolElementWidths(codewordSeq, compositeSymbol);

            tempId = generateBar(result, tempId, data, false);
            generateBar(result, tempId, endGuard, true);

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
            E04[] codeWords = translate(codewordSeq);
            if (codeWords == null)
            {
                return null;
            }
            else
            {
                E04[][] barMatrix = new E04[1][];
                barMatrix[0] = codeWords;
                return barMatrix;
            }
        }
        /// <summary>
        /// Total number of elements of the symbol.
        /// </summary>
        /// <returns></returns>
        private int generateBar()
        {
            return 46;
        }
        /// <summary>
        /// Put the element widths into the barcode.
        /// </summary>
        /// <param name="bcJL">The elements of the barcode.</param>
        /// <param name="tempId">The index of the next element.</param>
        /// <param name="msgBars">The element widths.</param>
        /// <param name="isBSupply">True for the end guard.</param>
        /// <returns>The index of the next element.</returns>
        private int generateBar(E04[] bcJL, int tempId, int[] msgBars, bool isBSupply)
        {
            for (int i = 0; i < msgBars.Length; i++)
            {
                if ((tempId % 2) == 1)
                {
                    bcJL[tempId].setType(0);
                }
                else
                {
                    bcJL[tempId].setType(1);
                }
                bcJL[tempId].setModuleWidth(msgBars[i]);
                bcJL[tempId].setInterval(false);
                tempId = tempId + 1;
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
        public bool getCompositeSymbol()
        {
            return this.compositeSymbol;
        }
        public void setCompositeSymbol(bool compositeSymbol)
        {
            this.compositeSymbol = compositeSymbol;
        }
    }
}
