/*
 * Draws a composite symbol: a 2D part sized by CCCRowCount, CCCColumnCount and CCCECL above a
 * linear part always made by the type-11 generator. translate2D builds the 2D rows from
 * ccMessageSeq, which convertCodeword must have set, then the linear rows from the given
 * codewords, and joins both with F08 built with the value 2. An empty part gives null. Each 2D row
 * holds a linkage pattern, one 8-element pattern per codeword from a cluster table picked by row
 * number mod 3, and a stop pattern.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

using A00 = GALDALIA.NetWinBarcodeGeneratorTrial.Native.A00;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class F03 : F02
    {
        public F03()
            : base()
        {
            this.bcp = 203;
            this.bcx = false;
            this.bdf = A00.bcn;
            this.bdg = A00.bcn;
            this.bdh = A00.bcm;
            this.bdi = A00.bcn;
            this.bdj = 0;
            this.bdk = 0;

            // Rows and columns of 0 send translateCCC to its default size.
            this.eccLevel = 2;
            this.rowCount = 0;
            this.columnCount = 0;
        }

        public override sealed int[] appendCheckSum(int[] codewordSeq)
        {
            // Replaces the base checksum: the generator for the current type computes it, and
            // without one the codewords come back unchanged.
            Native.A00 gen = createLinearGenerator(this.LinearType);
            if (gen == null)
            {
                return codewordSeq;
            }

            return gen.appendCheckSum(codewordSeq);
        }
        public Native.E04[][] translate2D(int[] codewordSeq)
        {
            //CCC Component
            Native.E04[][] cccMatrix = translateCCC(this.ccMessageSeq);
            if (cccMatrix == null || cccMatrix.Length <= 0 || cccMatrix[0].Length <= 0)
            {
                return null;
            }

            //linear Component
            Native.E04[][] linearMatrix = translateCCA(codewordSeq);
            if (linearMatrix == null || linearMatrix.Length <= 0 || linearMatrix[0].Length <= 0)
            {
                return null;
            }

            float linearWidth = 0;
            int i;
            for (i = 0; i < linearMatrix[0].Length; ++i)
            {
                linearWidth += linearMatrix[0][i].getModuleWidth();
            }

            return connect(cccMatrix, linearMatrix);
        }

        //CCC 
        private Native.E04[][] translateCCC(int[] aCCCseq)
        {
            // Without a size set, the symbol takes 5 rows of 6 columns at level 2.
            if (rowCount == 0 || columnCount == 0)
            {
                // This fallback also sets the error level to 2 over any CCCECL value.
                eccLevel = 2;
                columnCount = 6;
                rowCount = 5;
            }

            // Accepted ranges are 3–90 rows, 1–30 columns and error level 0–8; anything else gives
            // null.
            if (rowCount < 3 || rowCount > 90)
            {
                return null;
            }
            else
            {
                if (columnCount < 1 || columnCount > 30)
                {
                    return null;
                }
            }

            if (eccLevel < 0 || eccLevel > 8)
            {
                return null;
            }

            //get codeword
            byte[] codeword = null;
            // Capacity is all cells minus the level's error codewords; one fewer than that, times
            // 8, is the bit budget. Example: the default 5×6 at level 2 gives 30 − 8 = 22, so 21 ×
            // 8 = 168 bits.
            int rowM = rowCount * columnCount - CCCTABLE_ECL[eccLevel];
            int length = (rowM - 1) * 8;
            codeword = F00.boo(aCCCseq, length);
            if (codeword == null)
            {
                return null;
            }

            //calculate
            int[] bitStream = F01.conversion(codeword);
            int[][] cwMatrix = F01.generateCodewordMatrix(bitStream, rowCount, columnCount, eccLevel);
            if (cwMatrix == null)
            {
                return null;
            }

            int barWordCount = getStringCharacterWordCount(columnCount);
            if (barWordCount == -1)
            {
                return null;
            }

            Native.E04[][] retMatrix = new Native.E04[rowCount][];
            int i, j;
            for (i = 0; i < retMatrix.Length; ++i)
            {
                retMatrix[i] = new Native.E04[barWordCount];
                for (j = 0; j < barWordCount; ++j)
                {
                    retMatrix[i][j] = new Native.E04();
                }
            }

            int startIndex = 0;

            for (i = 0; i < cwMatrix.Length; ++i)
            {
                //append linkage
                startIndex = assign(retMatrix[i], startIndex, CCC_LINKAGEPATTERN, false);

                for (j = 0; j < cwMatrix[i].Length; ++j)
                {
                    // Rows cycle through cluster tables 0, 3 and 6 by row number mod 3.
                    if (i % 3 == 0)
                    {
                        startIndex = assign(retMatrix[i], startIndex, Integer2Char(C03.ENCODE_CHAR_CLUSTER0[cwMatrix[i][j]]), false);
                    }
                    else if (i % 3 == 1)
                    {
                        startIndex = assign(retMatrix[i], startIndex, Integer2Char(C03.ENCODE_CHAR_CLUSTER3[cwMatrix[i][j]]), false);
                    }
                    else
                    {
                        startIndex = assign(retMatrix[i], startIndex, Integer2Char(C03.ENCODE_CHAR_CLUSTER6[cwMatrix[i][j]]), false);
                    }
                }

                //append stop
                startIndex = assign(retMatrix[i], startIndex, CCC_STOPPATTERN, true);

                //next loop
                startIndex = 0;
            }

            return retMatrix;
        }
        private Native.E04[][] translateCCA(int[] codewordSeq)
        {
            // Always uses type 11 (TYPE_EAN128), whatever LinearType holds, unlike appendCheckSum
            // and connect.
            Native.A00 gen = createLinearGenerator(11); //EAN128
            if (gen == null)
            {
                return null;
            }

            //input original codeword
            return gen.encodeCodewordsToBarMatrix(codewordSeq);
        }
        private Native.E04[][] connect(Native.E04[][] mtx1, Native.E04[][] mtx2)
        {
            F08 cca = new F08(this.LinearType, 2);
            return cca.cda(mtx1, mtx2);
        }

        /// <summary>
        /// Room for the 8-element linkage, 9 more elements and 8 for each of aCol + 2 codewords; 6
        /// columns give 8 + 9 + 64 = 81.
        /// </summary>
        private int getStringCharacterWordCount(int aCol)
        {
            int wordCount = 8;

            wordCount += 9;
            wordCount += (aCol + 2) * 8;

            return wordCount;
        }
        /// <summary>
        /// Writes one pattern from position begin, giving type 0 and 1 in turn from the pattern's
        /// first element, with width from each digit and height 1 / CCXtoYRatio, and returns the
        /// next free position. The linkage and codeword patterns have 8 elements, so the types
        /// still alternate across pattern boundaries.
        /// </summary>
        private int assign(Native.E04[] aMatrix, int begin, int[] moduleSeq, bool reverse)
        {
            int end = begin;

            int i;
            for (i = 0; i < moduleSeq.Length; ++i)
            {
                if (i % 2 == 0)
                {
                    aMatrix[end].setType(0);
                }
                else
                {
                    aMatrix[end].setType(1);
                }

                aMatrix[end].setModuleWidth(moduleSeq[i]);
                aMatrix[end].setModuleHeight(1 / this.CCXtoYRatio);

                aMatrix[end].setInterval(false);

                ++end;
            }

            return end;
        }

        /// <summary>
        /// Splits a value into its last 8 decimal digits, most significant first, with leading
        /// zeros. Example: 12345 gives {0,0,0,1,2,3,4,5}.
        /// </summary>
        private int[] Integer2Char(long value)
        {
            int[] resultString = new int[8];
            long i = value;

            for (int j = 0; j < 8; ++j)
            {
                resultString[8 - j - 1] = (int)(i % 10);
                i /= 10;
            }

            return resultString;
        }

        public int CCCRowCount
        {
            set
            {
                this.rowCount = value;
            }
            get
            {
                return this.rowCount;
            }
        }
        public int CCCColumnCount
        {
            set
            {
                this.columnCount = value;
            }
            get
            {
                return this.columnCount;
            }
        }
        public int CCCECL
        {
            set
            {
                this.eccLevel = value;
            }
            get
            {
                return this.eccLevel;
            }
        }

        private static readonly int[] CCC_LINKAGEPATTERN = { 8, 1, 1, 1, 1, 1, 1, 3 };
        private static readonly int[] CCC_STOPPATTERN = { 7, 1, 1, 3, 1, 1, 1, 2, 1 };
        /// <summary>
        /// Error codewords for levels 0–8, indexed by eccLevel.
        /// </summary>
        internal static readonly int[] CCCTABLE_ECL = { 2, 4, 8, 16, 32, 64, 128, 256, 512 };

        private int eccLevel;
        private int rowCount;
        private int columnCount;
    }
}
