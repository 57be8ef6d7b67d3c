/*
 * Draws a composite symbol: a 2D part sized by the CCBVersion index into CCBTABLE_ECL and C04's
 * tables, above a linear part from the generator for the current LinearType. translate2D builds
 * the 2D rows from ccMessageSeq, which convertCodeword must have set, then the linear rows, and
 * joins them with F08 built with the value 1. An empty part gives null. Each 2D row has a left
 * pattern, codeword patterns with a centre pattern before the second-to-last one, a right pattern
 * and a one-element stop. The side and centre patterns step through 52 table rows as the row
 * number grows.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

using A00 = GALDALIA.NetWinBarcodeGeneratorTrial.Native.A00;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class F04 : F02
    {
        public F04()
            : base()
        {
            this.bcp = 202;
            this.bcx = false;
            this.bdf = A00.bcn;
            this.bdg = A00.bcn;
            this.bdh = A00.bcm;
            this.bdi = A00.bcn;
            this.bdj = 0;
            this.bdk = 0;
        }

        public override sealed int[] appendCheckSum(int[] codewordSeq)
        {
            // Same delegation as in F03: the type's generator appends the checksum, or the
            // codewords return unchanged.
            Native.A00 gen = createLinearGenerator(this.LinearType);
            if (gen == null)
            {
                return codewordSeq;
            }

            return gen.appendCheckSum(codewordSeq);
        }
        public Native.E04[][] translate2D(int[] codewordSeq)
        {
            //2D Component
            Native.E04[][] cccBarMixImg = translateCCC(this.ccMessageSeq);
            if (cccBarMixImg == null || cccBarMixImg.Length <= 0 || cccBarMixImg[0].Length <= 0)
            {
                return null;
            }

            //linear Component
            Native.E04[][] linearMtx = translateCCB(this.LinearType, codewordSeq);
            if (linearMtx == null || linearMtx.Length <= 0 || linearMtx[0].Length <= 0)
            {
                return null;
            }

            float linearBarWidth = 0;
            int i;
            for (i = 0; i < linearMtx[0].Length; ++i)
            {
                linearBarWidth += linearMtx[0][i].getModuleWidth();
            }

            return connect(cccBarMixImg, linearMtx);
        }

        //2D Component
        private Native.E04[][] translateCCC(int[] aCCCseq)
        {
            byte[] CCCcodeword = null;

            // Only a check that the type is supported; the column count used below comes from
            // C04.MICROPDF417_SIZE.
            int sysMode = getColumnCount(this.LinearType);
            if (sysMode == 0)
            {
                return null; // not support
            }

            // ccbVersion indexes CCBTABLE_ECL and the C04 tables unchecked, so it must be a valid
            // index, 0–33 for CCBTABLE_ECL.
            int begin = this.ccbVersion;

            // get codeword
            int rowM = (CCBTABLE_ECL[begin] - 1) * 8;
            // Example: version 0 gives a budget of (3 − 1) × 8 = 16 bits.
            CCCcodeword = F00.boo(aCCCseq, rowM);
            if (CCCcodeword == null)
            {
                return null;
            }

            int[] bitStream = F09.conversion(CCCcodeword);

            int nCol = C04.MICROPDF417_SIZE[begin][0];
            int nRow = C04.MICROPDF417_SIZE[begin][1];
            int[][] cwMatrix = F09.generateCodewordMatrix(bitStream, nRow, nCol, begin);
            if (cwMatrix == null)
            {
                return null;
            }

            int barWordCount = getStringCharacterWordCount(nCol);
            if (barWordCount == -1)
            {
                return null;
            }

            Native.E04[][] retMatrix = new Native.E04[nRow][];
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
                // Table start for the version plus the row number, wrapping at 52. Example: a
                // start of 51 gives rows 50, 51, then 0.
                int ciRowL = (C04.RAP_LEFT[begin] - 1 + i) % 52;
                int[] RAP_L = assign(C04.ENCODE_RAP_LR[ciRowL]);
                startIndex = assign(retMatrix[i], startIndex, RAP_L, false);

                for (j = 0; j < cwMatrix[i].Length; ++j)
                {
                    // The centre pattern goes before the second-to-last codeword only when that is
                    // not the first, so 2-codeword rows get none; with 4 codewords it goes before
                    // index 2.
                    if (j == (cwMatrix[i].Length - 2) && j != 0)
                    { //RAP center
                        int ciRowC = (C04.RAP_CENTER[begin] - 1 + i) % 52;
                        int[] RAP_C = assign(C04.ENCODE_RAP_C[ciRowC]);
                        startIndex = assign(retMatrix[i], startIndex, RAP_C, false);
                    }

                    // The cluster follows the left pattern's row index mod 3, not the row number.
                    if (ciRowL % 3 == 0)
                    {
                        startIndex = assign(retMatrix[i], startIndex, assign(C03.EncodeChar(0, cwMatrix[i][j])), false);
                    }
                    else if (ciRowL % 3 == 1)
                    {
                        startIndex = assign(retMatrix[i], startIndex, assign(C03.EncodeChar(3, cwMatrix[i][j])), false);
                    }
                    else
                    {
                        startIndex = assign(retMatrix[i], startIndex, assign(C03.EncodeChar(6, cwMatrix[i][j])), false);
                    }
                }

                //RAP Right
                int ciRowR = (C04.RAP_RIGHT[begin] - 1 + i) % 52;

                int[] RAP_R = assign(C04.ENCODE_RAP_LR[ciRowR]);
                startIndex = assign(retMatrix[i], startIndex, RAP_R, false);

                //Append the stop image
                startIndex = assign(retMatrix[i], startIndex, new int[] { 1 }, true);

                //next loop
                startIndex = 0;
            }

            return retMatrix;
        }
        //Linear Component
        private Native.E04[][] translateCCB(int aSysMode, int[] codewordSeq)
        {
            Native.A00 gen = createLinearGenerator(aSysMode);
            if (gen == null)
            {
                return null;
            }

            if (gen is I00)
            {
                ((I00)gen).setCompositeSymbol(true);
            }

            return gen.encodeCodewordsToBarMatrix(codewordSeq);
        }
        private Native.E04[][] connect(Native.E04[][] mtx1, Native.E04[][] mtx2)
        {
            F08 ccx = new F08(this.LinearType, 1);
            return ccx.cda(mtx1, mtx2);
        }

        /// <summary>
        /// Elements per row for 2, 3 or 4 columns; any other count gives −1 and so a null 2D part.
        /// </summary>
        private int getStringCharacterWordCount(int aCol)
        {
            if (aCol == 2)
            {
                return 29;
            }
            if (aCol == 3)
            {
                return 43;
            }
            if (aCol == 4)
            {
                return 51;
            }

            return -1;
        }

        /// <summary>
        /// Last 6 decimal digits, most significant first, zero-padded, for the side and centre
        /// patterns. Example: 1234 gives {0,0,1,2,3,4}.
        /// </summary>
        private int[] assign(int n)
        {
            int[] number = new int[6];
            int i = n;

            for (int j = 0; j < 6; ++j)
            {
                number[6 - j - 1] = i % 10;
                i /= 10;
            }

            return number;
        }

        /// <summary>
        /// The 8-digit form of the same split, for a long value.
        /// </summary>
        private int[] assign(long value)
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

        /// <summary>
        /// Same writer as in F03: types 0 and 1 in turn from each pattern's start, width from each
        /// digit, height 1 / CCXtoYRatio, and the next free position returned.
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

        public int CCBVersion
        {
            set { this.ccbVersion = value; }
            get { return this.ccbVersion; }
        }

        /// <summary>
        /// Indexed by CCBVersion; each entry minus one, times 8, is the bit budget of the 2D part.
        /// </summary>
        private static readonly int[] CCBTABLE_ECL = { 3, 7, 10, 13, 18, 22, 8, 14, 21, 27, 33, 38, 43, 6, 10, 15, 20, 27, 39, 54, 68, 82, 97, 8, 13, 20, 27, 34, 45, 63, 85, 106, 128, 150 };
        
        private int ccbVersion;
    }
}
