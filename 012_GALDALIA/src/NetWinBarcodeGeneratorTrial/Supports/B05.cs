using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// QR Code (type 103).
    /// </summary>
    internal class B05 : Native.A00
    {
        /// <summary>
        /// The encoding mode: 0 auto, 1 alphanumeric, 2 byte, 3 numeric, 4 kanji.
        /// </summary>
        public int dataMode;

        /// <summary>
        /// The version, 1 to 40.
        /// </summary>
        public int version;

        /// <summary>
        /// The error correction level: 0 L, 1 M, 2 Q, 3 H.
        /// </summary>
        public int ecl;

        /// <summary>
        /// The mask pattern, 0 to 7; any other value lets the encoder choose.
        /// </summary>
        public int maskPattern;

        public B05()
        {
            this.bcp = 103;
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
            this.version = 1;
            this.ecl = 1;
            this.maskPattern = -1;
        }

        protected override bool validate(int aCharVal)
        {
            return B01.bnf(aCharVal) || B015.cgq(aCharVal);
        }

        public override int[] validate(int[] srcValSeq)
        {
            return srcValSeq;
        }

        /// <summary>
        /// The method is used for converting the message into data codewords, terminator and pad codewords included.
        /// </summary>
        /// <param name="userInput">The bar code message.</param>
        /// <returns>The data codewords, or null when the message does not fit the version.</returns>
        public override int[] convertCodeword(Native.C01 userInput)
        {
            int capacity = getDataCodewordCount();
            B04 mCodewordConvertor = new B04();
            mCodewordConvertor.sysMode = this.dataMode;
            mCodewordConvertor.version = this.version;
            mCodewordConvertor.processMessage(userInput);
            mCodewordConvertor.appendTerminator(capacity);
            int[] codewords = mCodewordConvertor.getValues();
            if (codewords == null || codewords.Length > capacity)
            {
                return null;
            }

            int[] result = new int[capacity];
            System.Array.Copy(codewords, 0, result, 0, codewords.Length);
            for (int i = codewords.Length; i < capacity; i++)
            {
                result[i] = (i - codewords.Length) % 2 == 0 ? 236 : 17;
            }
            return result;
        }

        /// <summary>
        /// The method is used for appending the error correction codewords, block by block, and interleaving the blocks.
        /// </summary>
        /// <param name="codewords">The data codewords.</param>
        /// <returns>The final codeword sequence.</returns>
        public override int[] appendCheckSum(int[] codewords)
        {
            int[] blockInfo = BLOCKS[this.version - 1][this.ecl];
            int errLen = blockInfo[0];
            int blockCount = blockInfo[1] + blockInfo[3];
            int[][] blocks = new int[blockCount][];
            int[] dataLen = new int[blockCount];
            Resources.A00 encoder = new Resources.A00();
            int offset = 0;
            for (int i = 0; i < blockCount; i++)
            {
                dataLen[i] = i < blockInfo[1] ? blockInfo[2] : blockInfo[4];
                blocks[i] = new int[dataLen[i] + errLen + 1];
                System.Array.Copy(codewords, offset, blocks[i], 0, dataLen[i]);
                encoder.process(blocks[i], dataLen[i], errLen, 256, 285);
                offset += dataLen[i];
            }

            int[] result = new int[B05.bym[this.version - 1]];
            int n = 0;
            for (int j = 0; j < dataLen[blockCount - 1]; j++)
            {
                for (int i = 0; i < blockCount; i++)
                {
                    if (j < dataLen[i])
                    {
                        result[n++] = blocks[i][j];
                    }
                }
            }
            for (int j = 0; j < errLen; j++)
            {
                for (int i = 0; i < blockCount; i++)
                {
                    result[n++] = blocks[i][dataLen[i] + j];
                }
            }
            return result;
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
        /// The method is used for translating the codewords into the masked module matrix.
        /// </summary>
        /// <param name="codewords">The final codeword sequence.</param>
        /// <returns>The Bar code color module matrix.</returns>
        public E04[][] translate2D(int[] codewords)
        {
            int size = 17 + 4 * this.version;
            B07 mMatrixBuilder = new B07();
            mMatrixBuilder.setSize(size);
            mMatrixBuilder.setCodeword(codewords);
            int mask = this.maskPattern;
            if (mask < 0 || mask > 7)
            {
                mask = mMatrixBuilder.evaluate(this.version, this.ecl);
            }
            int[][] moduleMatrixFirst = mMatrixBuilder.getModuleMatrix(mask, this.version, this.ecl);

            E04[][] moduleMatrix = new E04[size][];
            for (int i = 0; i < size; i++)
            {
                moduleMatrix[i] = new E04[size];
                for (int j = 0; j < size; j++)
                {
                    moduleMatrix[i][j] = new E04();
                    this.fillCodeModule(moduleMatrix[i][j], moduleMatrixFirst[i][j]);
                }
            }
            return moduleMatrix;
        }

        /// <summary>
        /// The method is used for setting a module dark (1) or light.
        /// </summary>
        protected void fillCodeModule(E04 module, int value)
        {
            module.setType(value == 1 ? E04.TYPE_BAR : E04.TYPE_SPACE);
        }

        private int getDataCodewordCount()
        {
            int[] blockInfo = BLOCKS[this.version - 1][this.ecl];
            return blockInfo[1] * blockInfo[2] + blockInfo[3] * blockInfo[4];
        }

        /// <summary>
        /// Total codewords of each version.
        /// </summary>
        internal static int[] bym = { 26, 44, 70, 100, 134, 172, 196, 242, 292, 346, 404, 466, 532, 581, 655, 733, 815, 901, 991, 1085,
            1156, 1258, 1364, 1474, 1588, 1706, 1828, 1921, 2051, 2185, 2323, 2465, 2611, 2761, 2876, 3034, 3196, 3362, 3532, 3706 };

        /// <summary>
        /// Error correction blocks of each version and level L, M, Q, H:
        /// { error codewords per block, blocks of group 1, data codewords each, blocks of group 2, data codewords each }.
        /// </summary>
        private static readonly int[][][] BLOCKS = {
            new[] { new[] { 7, 1, 19, 0, 0 }, new[] { 10, 1, 16, 0, 0 }, new[] { 13, 1, 13, 0, 0 }, new[] { 17, 1, 9, 0, 0 } },
            new[] { new[] { 10, 1, 34, 0, 0 }, new[] { 16, 1, 28, 0, 0 }, new[] { 22, 1, 22, 0, 0 }, new[] { 28, 1, 16, 0, 0 } },
            new[] { new[] { 15, 1, 55, 0, 0 }, new[] { 26, 1, 44, 0, 0 }, new[] { 18, 2, 17, 0, 0 }, new[] { 22, 2, 13, 0, 0 } },
            new[] { new[] { 20, 1, 80, 0, 0 }, new[] { 18, 2, 32, 0, 0 }, new[] { 26, 2, 24, 0, 0 }, new[] { 16, 4, 9, 0, 0 } },
            new[] { new[] { 26, 1, 108, 0, 0 }, new[] { 24, 2, 43, 0, 0 }, new[] { 18, 2, 15, 2, 16 }, new[] { 22, 2, 11, 2, 12 } },
            new[] { new[] { 18, 2, 68, 0, 0 }, new[] { 16, 4, 27, 0, 0 }, new[] { 24, 4, 19, 0, 0 }, new[] { 28, 4, 15, 0, 0 } },
            new[] { new[] { 20, 2, 78, 0, 0 }, new[] { 18, 4, 31, 0, 0 }, new[] { 18, 2, 14, 4, 15 }, new[] { 26, 4, 13, 1, 14 } },
            new[] { new[] { 24, 2, 97, 0, 0 }, new[] { 22, 2, 38, 2, 39 }, new[] { 22, 4, 18, 2, 19 }, new[] { 26, 4, 14, 2, 15 } },
            new[] { new[] { 30, 2, 116, 0, 0 }, new[] { 22, 3, 36, 2, 37 }, new[] { 20, 4, 16, 4, 17 }, new[] { 24, 4, 12, 4, 13 } },
            new[] { new[] { 18, 2, 68, 2, 69 }, new[] { 26, 4, 43, 1, 44 }, new[] { 24, 6, 19, 2, 20 }, new[] { 28, 6, 15, 2, 16 } },
            new[] { new[] { 20, 4, 81, 0, 0 }, new[] { 30, 1, 50, 4, 51 }, new[] { 28, 4, 22, 4, 23 }, new[] { 24, 3, 12, 8, 13 } },
            new[] { new[] { 24, 2, 92, 2, 93 }, new[] { 22, 6, 36, 2, 37 }, new[] { 26, 4, 20, 6, 21 }, new[] { 28, 7, 14, 4, 15 } },
            new[] { new[] { 26, 4, 107, 0, 0 }, new[] { 22, 8, 37, 1, 38 }, new[] { 24, 8, 20, 4, 21 }, new[] { 22, 12, 11, 4, 12 } },
            new[] { new[] { 30, 3, 115, 1, 116 }, new[] { 24, 4, 40, 5, 41 }, new[] { 20, 11, 16, 5, 17 }, new[] { 24, 11, 12, 5, 13 } },
            new[] { new[] { 22, 5, 87, 1, 88 }, new[] { 24, 5, 41, 5, 42 }, new[] { 30, 5, 24, 7, 25 }, new[] { 24, 11, 12, 7, 13 } },
            new[] { new[] { 24, 5, 98, 1, 99 }, new[] { 28, 7, 45, 3, 46 }, new[] { 24, 15, 19, 2, 20 }, new[] { 30, 3, 15, 13, 16 } },
            new[] { new[] { 28, 1, 107, 5, 108 }, new[] { 28, 10, 46, 1, 47 }, new[] { 28, 1, 22, 15, 23 }, new[] { 28, 2, 14, 17, 15 } },
            new[] { new[] { 30, 5, 120, 1, 121 }, new[] { 26, 9, 43, 4, 44 }, new[] { 28, 17, 22, 1, 23 }, new[] { 28, 2, 14, 19, 15 } },
            new[] { new[] { 28, 3, 113, 4, 114 }, new[] { 26, 3, 44, 11, 45 }, new[] { 26, 17, 21, 4, 22 }, new[] { 26, 9, 13, 16, 14 } },
            new[] { new[] { 28, 3, 107, 5, 108 }, new[] { 26, 3, 41, 13, 42 }, new[] { 30, 15, 24, 5, 25 }, new[] { 28, 15, 15, 10, 16 } },
            new[] { new[] { 28, 4, 116, 4, 117 }, new[] { 26, 17, 42, 0, 0 }, new[] { 28, 17, 22, 6, 23 }, new[] { 30, 19, 16, 6, 17 } },
            new[] { new[] { 28, 2, 111, 7, 112 }, new[] { 28, 17, 46, 0, 0 }, new[] { 30, 7, 24, 16, 25 }, new[] { 24, 34, 13, 0, 0 } },
            new[] { new[] { 30, 4, 121, 5, 122 }, new[] { 28, 4, 47, 14, 48 }, new[] { 30, 11, 24, 14, 25 }, new[] { 30, 16, 15, 14, 16 } },
            new[] { new[] { 30, 6, 117, 4, 118 }, new[] { 28, 6, 45, 14, 46 }, new[] { 30, 11, 24, 16, 25 }, new[] { 30, 30, 16, 2, 17 } },
            new[] { new[] { 26, 8, 106, 4, 107 }, new[] { 28, 8, 47, 13, 48 }, new[] { 30, 7, 24, 22, 25 }, new[] { 30, 22, 15, 13, 16 } },
            new[] { new[] { 28, 10, 114, 2, 115 }, new[] { 28, 19, 46, 4, 47 }, new[] { 28, 28, 22, 6, 23 }, new[] { 30, 33, 16, 4, 17 } },
            new[] { new[] { 30, 8, 122, 4, 123 }, new[] { 28, 22, 45, 3, 46 }, new[] { 30, 8, 23, 26, 24 }, new[] { 30, 12, 15, 28, 16 } },
            new[] { new[] { 30, 3, 117, 10, 118 }, new[] { 28, 3, 45, 23, 46 }, new[] { 30, 4, 24, 31, 25 }, new[] { 30, 11, 15, 31, 16 } },
            new[] { new[] { 30, 7, 116, 7, 117 }, new[] { 28, 21, 45, 7, 46 }, new[] { 30, 1, 23, 37, 24 }, new[] { 30, 19, 15, 26, 16 } },
            new[] { new[] { 30, 5, 115, 10, 116 }, new[] { 28, 19, 47, 10, 48 }, new[] { 30, 15, 24, 25, 25 }, new[] { 30, 23, 15, 25, 16 } },
            new[] { new[] { 30, 13, 115, 3, 116 }, new[] { 28, 2, 46, 29, 47 }, new[] { 30, 42, 24, 1, 25 }, new[] { 30, 23, 15, 28, 16 } },
            new[] { new[] { 30, 17, 115, 0, 0 }, new[] { 28, 10, 46, 23, 47 }, new[] { 30, 10, 24, 35, 25 }, new[] { 30, 19, 15, 35, 16 } },
            new[] { new[] { 30, 17, 115, 1, 116 }, new[] { 28, 14, 46, 21, 47 }, new[] { 30, 29, 24, 19, 25 }, new[] { 30, 11, 15, 46, 16 } },
            new[] { new[] { 30, 13, 115, 6, 116 }, new[] { 28, 14, 46, 23, 47 }, new[] { 30, 44, 24, 7, 25 }, new[] { 30, 59, 16, 1, 17 } },
            new[] { new[] { 30, 12, 121, 7, 122 }, new[] { 28, 12, 47, 26, 48 }, new[] { 30, 39, 24, 14, 25 }, new[] { 30, 22, 15, 41, 16 } },
            new[] { new[] { 30, 6, 121, 14, 122 }, new[] { 28, 6, 47, 34, 48 }, new[] { 30, 46, 24, 10, 25 }, new[] { 30, 2, 15, 64, 16 } },
            new[] { new[] { 30, 17, 122, 4, 123 }, new[] { 28, 29, 46, 14, 47 }, new[] { 30, 49, 24, 10, 25 }, new[] { 30, 24, 15, 46, 16 } },
            new[] { new[] { 30, 4, 122, 18, 123 }, new[] { 28, 13, 46, 32, 47 }, new[] { 30, 48, 24, 14, 25 }, new[] { 30, 42, 15, 32, 16 } },
            new[] { new[] { 30, 20, 117, 4, 118 }, new[] { 28, 40, 47, 7, 48 }, new[] { 30, 43, 24, 22, 25 }, new[] { 30, 10, 15, 67, 16 } },
            new[] { new[] { 30, 19, 118, 6, 119 }, new[] { 28, 18, 47, 31, 48 }, new[] { 30, 34, 24, 34, 25 }, new[] { 30, 20, 15, 61, 16 } },
        };
    }
}
