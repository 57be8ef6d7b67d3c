using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Summary description for I04.
    /// </summary>
    internal class I04 : Native.A00
    {
        public I04()
        {
            this.bcp = 48;
            this.bcx = false;
            this.bdf = A00.bcm;
            this.bdg = A00.bcn;
            this.bdh = A00.bcm;
            this.bdi = A00.bcn;
            this.bdj = 0;
            this.bdk = 0;
        }

        /// <summary>
        /// The override method. The method is used for validate input char (to be encoded) is valid or not.
        /// </summary>
        /// <param name="aCharVal">The char value to be encdoed.</param>
        /// <returns>If char is valid for specified version or not.</returns>
        protected override bool validate(int aCharVal)
        {
            return aCharVal >= '0' && aCharVal <= '9';
        }

        /// <summary>
        /// The override method. This method is used for validating the sequence is valid or not.
        /// </summary>
        /// <param name="srcValSeq">The char value sequence to be analyzed.</param>
        /// <returns>The validated char sequence.</returns>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            int[] btVal = null;
            if (srcValSeq.Length == I04.maxCharLen)
            {
                if (srcValSeq[0] == '0' || srcValSeq[0] == '1')
                {
                    btVal = new int[I04.maxCharLen];
                    Array.Copy(srcValSeq, 0, btVal, 0, I04.maxCharLen);
                }
            }
            return btVal;
        }

        /// <summary>
        /// The override method. This method is used for converting the codeword sequences to the bar/space symbol values.
        /// </summary>
        /// <param name="userInput">The bar code message.</param>
        /// <returns>The codeword sequence.</returns>
        public override int[] convertCodeword(C01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// The override method. The method is used for appending the check symbols.
        /// </summary>
        /// <param name="codewordSeq">The codeword sequences.</param>
        /// <returns>The codeword sequences.</returns>
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }

        /// <summary>
        /// The method is used for translating the module bar/space values to color values of Bar code object.
        /// </summary>
        /// <param name="codewordSeq">The codeword sequences.</param>
        /// <returns>The Bar code color module matrix.</returns>
        public override E04[] translate(int[] codewordSeq)
        {
            E04[] moduleElements = new E04[this.defModNum()];
            for (int i = 0; i < moduleElements.Length; i++)
                moduleElements[i] = new E04();

            int tempCount = 0;

            tempCount = this.fillFrameElementPattern(moduleElements, tempCount, I04.startFrame, false);

            int[] modulePatternEle = I01.getSymbolElementWidths(codewordSeq);

            tempCount = this.fillFrameElementPattern(moduleElements, tempCount, modulePatternEle, false);

            this.fillFrameElementPattern(moduleElements, tempCount, I04.endFrame, true);
            return moduleElements;
        }

        /// <summary>
        /// The override method. The method is used to encode the codeword sequences to the color values of barcload module object.
        /// </summary>
        /// <param name="codewordSeq">The codeword sequence.</param>
        /// <returns>The color values to fill for each module in barcode image object.</returns>
        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            E04[] moduleElements = translate(codewordSeq);

            if (moduleElements == null)
            {
                return null;
            }
            E04[][] moduleMatrix = new E04[1][];
            moduleMatrix[0] = moduleElements;
            return moduleMatrix;
        }

        /// <summary>
        /// The method is used for getting module elements.
        /// </summary>
        /// <returns>The value for module element length.</returns>
        private int defModNum()
        {
            return 46;
        }

        /// <summary>
        /// The method is used for filling the module elements for barcode image object.
        /// </summary>
        /// <param name="moduleElements">The barcode module elements.</param>
        /// <param name="i">The starting index for the array elements.</param>
        /// <param name="elementWidth">The element width value sequence.</param>
        /// <param name="isEnd">If module element value is end or not.</param>
        /// <returns>The end index value.</returns>
        private int fillFrameElementPattern(E04[] moduleElements, int i, int[] elementWidth, bool isEnd)
        {
            int k = i;
            for (int j = 0; j < elementWidth.Length; j++)
            {
                if (k % 2 == 1)
                {
                    moduleElements[k].setType(0);
                }
                else
                {
                    moduleElements[k].setType(1);
                }

                moduleElements[k].setModuleWidth(elementWidth[j]);
                moduleElements[k].setInterval(false);
                k++;
            }
            return k;
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            E05[] hriLines = new E05[1];
            hriLines[0] = new E05();
            if (hasChecksum && this.bdc)
            {
                msgSeqVal = this.appendCheckSum(msgSeqVal);
            }
            hriLines[0].textStr = F00.convertToString(msgSeqVal);
            hriLines[0].distanceY = this.bdd;
            return hriLines;
        }

        private static int maxCharLen = 14;

        private static int startFrameWid0 = 1;

        private static int startFrameWid1 = 1;

        private static int[] startFrame = { startFrameWid1, startFrameWid0 };

        private static int[] endFrame = { startFrameWid1, startFrameWid0 };
    }
}
