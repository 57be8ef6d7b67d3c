using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Summary description for B06.
    /// </summary>
    internal class B06 : B05
    {
        public B06()
        {
            this.bcp = 105;
            this.bdl = 3;
            this.bdm = 3;
            this.bdf = A00.bco;
            this.bdg = A00.BC_TYPE_FORCE_ON;
            this.bdh = A00.bcm;
            this.bdi = A00.bcm;
            this.bdj = 0;
            this.bdk = 0;

            this.dataMode = 0;
        }

        /// <summary>
        /// The overrided method. This method is used for converting the codeword sequences to the bar/space symbol values.
        /// </summary>
        /// <param name="userInput">The bar code message.</param>
        /// <returns>The codeword sequence.</returns>
        public override int[] convertCodeword(C01 userInput)
        {
            B03 mCodewordConvertor = new B03();
            mCodewordConvertor.sysMode = this.dataMode;
            mCodewordConvertor.version = this.version;
            mCodewordConvertor.processMessage(userInput);
            int[] codewords;
            codewords = mCodewordConvertor.getValues();
            if (codewords == null)
            {
                return null;
            }
            codewords = B010.cfi(codewords, this.version);
            return codewords;
        }

        /// <summary>
        /// The sealed method. This method is used for appending the check symbols. Sealed method in C# is equivelant to final method in other language. The 
        /// method is handled by sub classes which derive this builder class. It is used to add check sum values into data symbol for encoding.
        /// </summary>
        /// <param name="codewords">The codeword sequences.</param>
        /// <returns>The codeword sequences.</returns>
        public sealed override int[] appendCheckSum(int[] codewords)
        {
            codewords = B010.addErrorCodewords(codewords, this.version);
            return codewords;
        }

        /// <summary>
        /// The method is used for translating the module bar/space values to color values of Bar code object.
        /// </summary>
        /// <param name="codewords">The codeword sequences.</param>
        /// <returns>The Bar code color module matrix.</returns>
        public E04[][] translate2D(int[] codewords)
        {
            int[][] moduleMatrixFirst = B010.getModuleMatrix(codewords, this.version);

            int mWidth = B06.byq[this.version];
            int mHeight = B06.byq[this.version];

            E04[][] moduleMatrix = new E04[mHeight][];

            for (int i = 0; i < moduleMatrix.Length; i++)
            {
                moduleMatrix[i] = new E04[mWidth];

                for (int j = 0; j < moduleMatrix[i].Length; j++)
                {
                    moduleMatrix[i][j] = new E04();
                    this.fillCodeModule(moduleMatrix[i][j], moduleMatrixFirst[i][j]);
                }
            }
            return moduleMatrix;
        }

        /// <summary>
        /// Summary description for byq.
        /// </summary>
        internal static int[] byq = { 11, 13, 13, 15, 15, 17, 17, 17 };

        /// <summary>
        /// Summary description for byr.
        /// </summary>
        internal static int[] byr = { 5, 10, 10, 17, 17, 24, 24, 24 };
    }
}
