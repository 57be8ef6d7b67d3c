using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Data Matrix ECC 200 (type 102).
    /// </summary>
    internal class E00 : Native.A00
    {
        /// <summary>
        /// The encodation: 0 auto, 1 ASCII, 2 C40, 3 Text, 4 X12, 5 EDIFACT, 6 Base256.
        /// </summary>
        public int dataMode;

        /// <summary>
        /// The symbol size: 0 to 23 the squares 10x10 to 144x144, 24 to 29 the rectangles 8x18 to 16x48.
        /// A size too small for the data gives the next larger one of the same shape.
        /// </summary>
        public int sizeMode;

        private int format;

        public E00()
        {
            this.bcp = 102;
            this.bcx = false;
            this.bdl = 3;
            this.bdm = 3;
            this.bdf = bco;
            this.bdg = BC_TYPE_FORCE_ON;
            this.bdh = bcm;
            this.bdi = bcm;
            this.bdj = 0;
            this.bdk = 0;

            this.dataMode = 0;
            this.sizeMode = 0;
        }

        protected override bool validate(int aCharVal)
        {
            return aCharVal >= 0 && aCharVal <= 255;
        }

        public override int[] validate(int[] srcValSeq)
        {
            return srcValSeq;
        }

        /// <summary>
        /// The method is used for converting the message into data codewords, pad codewords included.
        /// </summary>
        /// <param name="userInput">The bar code message.</param>
        /// <returns>The data codewords, or null when no symbol of the chosen shape holds them.</returns>
        public override int[] convertCodeword(Native.C01 userInput)
        {
            Resources.B09 mCodewordConvertor = new Resources.B09();
            mCodewordConvertor.sysMode = this.dataMode;
            mCodewordConvertor.processMessage(userInput);
            int length = mCodewordConvertor.getLength();

            this.format = this.sizeMode < 0 || this.sizeMode > 29 ? 0 : this.sizeMode;
            int last = this.format < 24 ? 23 : 29;
            while (this.format <= last && DATA_CODEWORDS[this.format] < length)
            {
                this.format++;
            }
            if (this.format > last)
            {
                return null;
            }

            int[] codewords = new int[length];
            System.Array.Copy(mCodewordConvertor.getValues(), 0, codewords, 0, length);
            return new E07().addPadCharacter(codewords, DATA_CODEWORDS[this.format]);
        }

        /// <summary>
        /// The method is used for appending the error correction codewords.
        /// </summary>
        /// <param name="codewords">The data codewords.</param>
        /// <returns>The data and error correction codewords, interleaved by block.</returns>
        public override int[] appendCheckSum(int[] codewords)
        {
            return new E07().addErrorCodewords(codewords, ERROR_CODEWORDS[this.format], BLOCK_COUNTS[this.format]);
        }

        public override E04[] translate(int[] codewordSeq)
        {
            return null;
        }

        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return null;
        }

        /// <summary>
        /// The method is used for placing the codewords and building the data regions with their finder and clock patterns.
        /// </summary>
        /// <param name="codewords">The codeword sequence.</param>
        /// <returns>The Bar code color module matrix.</returns>
        public E04[][] translate2D(int[] codewords)
        {
            int rows = SYMBOL_SIZES[this.format][0];
            int columns = SYMBOL_SIZES[this.format][1];
            int regionRows = REGION_SIZES[this.format][0];
            int regionColumns = REGION_SIZES[this.format][1];
            int[][] posMatrix = new E03().GetBytePosMatrix(
                rows / (regionRows + 2) * regionRows, columns / (regionColumns + 2) * regionColumns, codewords.Length);

            E04[][] moduleMatrix = new E04[rows][];
            for (int y = 0; y < rows; y++)
            {
                moduleMatrix[y] = new E04[columns];
                int inY = y % (regionRows + 2);
                for (int x = 0; x < columns; x++)
                {
                    int inX = x % (regionColumns + 2);
                    bool dark;
                    if (inX == 0 || inY == regionRows + 1)
                    {
                        dark = true;
                    }
                    else if (inY == 0)
                    {
                        dark = inX % 2 == 0;
                    }
                    else if (inX == regionColumns + 1)
                    {
                        dark = inY % 2 == 1;
                    }
                    else
                    {
                        int pos = posMatrix[y / (regionRows + 2) * regionRows + inY - 1][x / (regionColumns + 2) * regionColumns + inX - 1];
                        dark = pos >= 10 ? ((codewords[pos / 10 - 1] >> (8 - pos % 10)) & 1) == 1 : pos == 1;
                    }
                    moduleMatrix[y][x] = new E04();
                    moduleMatrix[y][x].setType(dark ? E04.TYPE_BAR : E04.TYPE_SPACE);
                }
            }
            return moduleMatrix;
        }

        private static readonly int[][] SYMBOL_SIZES = {
            new[] { 10, 10 }, new[] { 12, 12 }, new[] { 14, 14 }, new[] { 16, 16 }, new[] { 18, 18 }, new[] { 20, 20 },
            new[] { 22, 22 }, new[] { 24, 24 }, new[] { 26, 26 }, new[] { 32, 32 }, new[] { 36, 36 }, new[] { 40, 40 },
            new[] { 44, 44 }, new[] { 48, 48 }, new[] { 52, 52 }, new[] { 64, 64 }, new[] { 72, 72 }, new[] { 80, 80 },
            new[] { 88, 88 }, new[] { 96, 96 }, new[] { 104, 104 }, new[] { 120, 120 }, new[] { 132, 132 }, new[] { 144, 144 },
            new[] { 8, 18 }, new[] { 8, 32 }, new[] { 12, 26 }, new[] { 12, 36 }, new[] { 16, 36 }, new[] { 16, 48 } };

        private static readonly int[][] REGION_SIZES = {
            new[] { 8, 8 }, new[] { 10, 10 }, new[] { 12, 12 }, new[] { 14, 14 }, new[] { 16, 16 }, new[] { 18, 18 },
            new[] { 20, 20 }, new[] { 22, 22 }, new[] { 24, 24 }, new[] { 14, 14 }, new[] { 16, 16 }, new[] { 18, 18 },
            new[] { 20, 20 }, new[] { 22, 22 }, new[] { 24, 24 }, new[] { 14, 14 }, new[] { 16, 16 }, new[] { 18, 18 },
            new[] { 20, 20 }, new[] { 22, 22 }, new[] { 24, 24 }, new[] { 18, 18 }, new[] { 20, 20 }, new[] { 22, 22 },
            new[] { 6, 16 }, new[] { 6, 14 }, new[] { 10, 24 }, new[] { 10, 16 }, new[] { 14, 16 }, new[] { 14, 22 } };

        private static readonly int[] DATA_CODEWORDS = { 3, 5, 8, 12, 18, 22, 30, 36, 44, 62, 86, 114, 144, 174, 204, 280, 368, 456,
            576, 696, 816, 1050, 1304, 1558, 5, 10, 16, 22, 32, 49 };

        private static readonly int[] ERROR_CODEWORDS = { 5, 7, 10, 12, 14, 18, 20, 24, 28, 36, 42, 48, 56, 68, 84, 112, 144, 192,
            224, 272, 336, 408, 496, 620, 7, 11, 14, 18, 24, 28 };

        private static readonly int[] BLOCK_COUNTS = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2, 4, 4, 4, 4, 6, 6, 8, 10, 1, 1, 1, 1, 1, 1 };
    }
}
