using GALDALIA.NetWinBarcodeGeneratorTrial.Native;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Summary description for I05.
    /// </summary>
    internal class I05 : I04
    {
        public I05()
        {
            this.bcp = 50;
            this.bcx = false;
            this.bdf = A00.bcm;
            this.bdg = A00.bcn;
            this.bdh = A00.bcm;
            this.bdi = A00.bcm;
            this.bdj = 0;
            this.bdk = 0;
        }

        /// <summary>
        /// The override method. The method is used for encoding the codeword sequence to barcodde symbol color values. It is used for 1D barcode object.
        /// </summary>
        /// <param name="codewordSeq">The codeword sequences.</param>
        /// <returns>The color values to fill for each module in barcode image object.</returns>
        public override E04[] translate(int[] codewordSeq)
        {
            return null;
        }

        /// <summary>
        /// The  method is used for encoding the codeword sequence to barcode symbol color values. It is used for 2D barcode object.
        /// </summary>
        /// <param name="codewordSeq">The codeword sequences.</param>
        /// <returns>The color values to fill for each module in barcode image object.</returns>
        public E04[][] translate2D(int[] codewordSeq)
        {
            E04[][] moduleMatrix = new E04[I05.maxRowModNum][];
            int[][] moduleMatrixSym = new int[I05.maxRowModNum][];
            int rowInd, colInd;
            for (rowInd = 0; rowInd < I05.maxRowModNum; rowInd++)
            {
                moduleMatrix[rowInd] = new E04[50];
                for (colInd = 0; colInd < moduleMatrix[rowInd].Length; colInd++)
                {
                    moduleMatrix[rowInd][colInd] = new E04();
                }
                moduleMatrixSym[rowInd] = new int[50];
            }

            int[] modulePatternEle = I01.getSymbolElementWidths(codewordSeq);
            I06.transformElementToModuleOmni(moduleMatrixSym, modulePatternEle);

            this.fillOmniLine(moduleMatrix[0], 0, moduleMatrixSym[0], false);
            this.fillOmniLine(moduleMatrix[1], 0, moduleMatrixSym[1], true);
            this.fillOmniLine(moduleMatrix[2], 0, moduleMatrixSym[2], true);
            this.fillOmniLine(moduleMatrix[3], 0, moduleMatrixSym[3], true);
            this.fillOmniLine(moduleMatrix[4], 0, moduleMatrixSym[4], false);
            return moduleMatrix;
        }

        /// <summary>
        /// The method is used to fill the module symbol values to barcode object (eg: image).
        /// </summary>
        /// <param name="moduleElements">The barcode module elements.</param>
        /// <param name="i">The starting index for the array elements.</param>
        /// <param name="symbols">The symbol elements values.</param>
        /// <param name="isEnd">If module element value is end or not.</param>
        /// <returns>The end index value.</returns>
        private int fillOmniLine(E04[] moduleElements, int i, int[] symbols, bool isEnd)
        {
            int k = i;
            for (int j = 0; j < symbols.Length; j++)
            {
                if (symbols[j] == 1)
                {
                    moduleElements[k].setType(0);
                }
                else
                {
                    moduleElements[k].setType(1);
                }

                moduleElements[k].setModuleWidth(1f);
                if (isEnd)
                {
                    moduleElements[k].setModuleHeight(1f);
                }
                moduleElements[k].setInterval(false);
                k++;
            }
            return k;
        }

        private static int maxRowModNum = 5;
    }
}
