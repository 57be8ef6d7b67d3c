/*
 * Encodes 20, 25, 29 or 31 digits as a 65-bar symbol with four bar types. dbl turns the digits
 * into one big E01 integer, and computeKimod computes an 11-bit check value over 13 bytes of it.
 * The integer is then split by mixed radix into ten values, and each value picks a 13-bit pattern
 * from the CLUSTER_N1 or CLUSTER_N tables that the constructor fills. Patterns are inverted
 * according to check bits, and each bar reads two pattern bits chosen by LBL. convertToHRI groups
 * the digits with spaces for display.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    class A02 : GALDALIA.EvbeVexGeneratorTrial.Native.A00
    {
        /// <summary>
        /// Besides the layout fields, fills the shared static tables. CLUSTER_N gets all 78 13-bit
        /// values with two set bits (13 choose 2), and CLUSTER_N1 gets all 1287 with five (13
        /// choose 5). Each construction rewrites them with the same contents.
        /// </summary>
        public A02()
        {
            _checkSumAdd = 36;
            _valueSpaceWidth = 7.4f;
            _margin = 1.24f;
            _tracker = 0.333333f;
            _descender = 0.666666f;
            _ascender = 0.666666f;
            //------------------------------------------------
            _barcodePropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.ENABLED;
            _textminorPropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.DISABLED;
            _formatPropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.DISABLED;
            _paddingPropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.DISABLED;
            //------------------------------------------------
            _textMajorMaxLen = 2;
            _textMinorMaxLen = 0;
            _resetSymbol(CLUSTER_N, 2, CLUSTERS);
            _resetSymbol(CLUSTER_N1, 5, CLUSTER_N1_MAX);
        }
        /// <summary>
        /// Scans every 13-bit value i from 0 to 8191 that has exactly ones set bits, and computes
        /// j, which is i with its 13 bits reversed. When j &gt; i, the pair i, j goes to the front
        /// of ar. When i reads the same reversed, it goes to the back, filled from index num - 1
        /// downwards. When j &lt; i nothing is stored, because that value was already stored as a
        /// partner. Example with two ones: i = 3 gives j = 6144 (bits 12 and 11), so ar[0] = 3 and
        /// ar[1] = 6144.
        /// </summary>
        private void _resetSymbol(int[] ar, int ones, int num)
        {
            int k = 0, l = num - 1;
            for (int i = 0; i < 8192; i++)
            {
                // The scan stops early once the front part holds num values, and otherwise runs
                // through all 8192 values.
                if (k >= num) return;
                int cnt = 0;
                for (int shift = 0; shift < 13; shift++)
                {
                    if ((i & (1 << shift)) > 0) cnt++;
                }
                if (cnt == ones)
                {
                    int j = 0;
                    for (int shift = 0; shift < 13; shift++)
                    {
                        j |= ((i >> shift) & 1) << (12 - shift);
                    }
                    if (j > i)
                    {
                        ar[k++] = i;
                        ar[k++] = j;
                    }
                    else if (j == i)
                    {
                        ar[l--] = i;
                    }
                }
            }
        }//private void _resetSymbol(..)
        /// <summary>
        /// Only the characters '0' through '9' pass.
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            return (aCharVal >= '0' && aCharVal <= '9');
        }
        /// <summary>
        /// Returns null unless the filtered input has 20, 25, 29 or 31 values. These lengths match
        /// the tails of 0, 5, 9 and 11 digits that dbl handles.
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            /* Validate input message */
            srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq);
            int[] msgIntArr = null;
            if (srcValSeq.Length == 20 || srcValSeq.Length == 25 || srcValSeq.Length == 29 || srcValSeq.Length == 31)
            {
                msgIntArr = new int[srcValSeq.Length];
                Array.Copy(srcValSeq, 0, msgIntArr, 0, srcValSeq.Length);
            }
            return msgIntArr;
        }//validate()
        public override int[] convertCodeword(GALDALIA.EvbeVexGeneratorTrial.Supports.A01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }
        /// <summary>
        /// Returns the sequence unchanged; the check value is computed inside _translate instead.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }
        /// <summary>
        /// Subtracts '0' from every value so _translate works on digit values 0-9.
        /// </summary>
        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq)
        {
            int[] convert_charset = new int[codewordSeq.Length];
            for (int i = 0; i < codewordSeq.Length; i++) convert_charset[i] = codewordSeq[i] - '0';
            return _translate(convert_charset);
        }//translate()
        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }
        private GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] _translate(int[] numcwdseq)
        {
            int mlen = numcwdseq.Length;
            GALDALIA.EvbeVexGeneratorTrial.Supports.E01 X = dbl(numcwdseq);
            int[] L = new int[13];
            // Gathers 13 bytes for the check value: the low byte of X.getInt(1), then the high and
            // low bytes of getInt(2) through getInt(7). So j = 2 fills L[1] and L[2], and j = 7
            // fills L[11] and L[12].
            L[0] = X.getInt(1) & 255;
            for (int j = 2; j < 8; j++)
            {
                L[(j * 2) - 3] = (X.getInt(j) & 0xff00) >> 8;
                L[(j * 2) - 2] = X.getInt(j) & 255;
            }

            // r is an 11-bit value. Bit 10 later raises q[0], and bits 0-9 decide which patterns
            // are inverted.
            int r = computeKimod(L);

            // Splits X by mixed radix. q[9] is the remainder by 636, then q[8] down to q[1] are
            // successive remainders by 1365. q[0] takes what is left modulo 1365, with no final
            // division.
            int[] q = new int[10];
            q[9] = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mod(X, 636);
            X = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.div(X, 636);
            for (int j = 8; j > 0; j--)
            {
                q[j] = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mod(X, 1365);
                X = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.div(X, 1365);
            }
            q[0] = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mod(X, 1365);
            /* End of transformation, q0-q9 */

            q[9] = q[9] * 2;
            // q[9] has just been doubled, so it is even. q[0] is raised by 659 only when bit 10 of
            // r is set, which folds that check bit into the values.
            q[0] = (r & 1024) != 0 ? q[0] + 659 : q[0];

            int[] b = new int[10];

            // Values below 1287 index the five-ones table. Larger values index the two-ones table
            // after subtracting 1287, so the largest remainder, 1364, reaches index 77, the last
            // of the 78 entries.
            for (int j = 0; j < 10; j++)
            {
                if (q[j] < CLUSTER_N1_MAX)
                    b[j] = CLUSTER_N1[q[j]];
                else
                    b[j] = CLUSTER_N[q[j] - CLUSTER_N1_MAX];
            }

            // For each j from 0 to 9 whose bit is set in r, all 13 bits of b[j] are inverted by
            // XOR with 8191.
            for (int j = 0; j < 10; j++)
            {
                if ((r >> j & 1) != 0) b[j] = b[j] ^ 8191;
            }

            int max = BARMATRIX_N;
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] pdf417part = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[max];

            // Each LBL row holds two pairs of (pattern selector, bit number); a selector of 65-74,
            // minus 65, picks b[0]-b[9]. The two bits form k + 2l: 0 gives space, 1 black, 2
            // ascender and 3 descender. Example: row 0 reads bit 2 of b[7] and bit 3 of b[4]. Only
            // the last bar gets no trailing interval.
            for (int j = 0; j < max; j++)
            {
                pdf417part[j] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04();
                int k = (b[LBL[j][0] - 65] >> LBL[j][1]) & 1;
                int l = (b[LBL[j][2] - 65] >> LBL[j][3]) & 1;
                if ((k + (l << 1)) == 0) _setBar(pdf417part, j, BAR_SPACE, j >= max - 1);
                if ((k + (l << 1)) == 1) _setBar(pdf417part, j, BAR_BLACK, j >= max - 1);
                if ((k + (l << 1)) == 2) _setBar(pdf417part, j, BAR_ASCENDER, j >= max - 1);
                if ((k + (l << 1)) == 3) _setBar(pdf417part, j, BAR_DESCENDER, j >= max - 1);
            }
            return pdf417part;
        }
        /// <summary>
        /// Builds the big integer from the digit values. Any tail after the first 20 digits is read
        /// as a decimal number and offset by a start that depends on its length, so tails of
        /// different lengths never overlap. No tail contributes 0, 5 digits give 1-100000, 9 digits
        /// give 100001-1000100000, and 11 digits start at 1000100001. The first 20 digits are then
        /// folded in, most significant first: times 10 plus v[0], times 5 plus v[1], then times 10
        /// plus each of v[2]-v[19].
        /// </summary>
        private GALDALIA.EvbeVexGeneratorTrial.Supports.E01 dbl(int[] v)
        {
            int mlen = v.Length;
            int i = mlen - 20;
            GALDALIA.EvbeVexGeneratorTrial.Supports.E01 his;
            switch (i)
            {
                case 0: his = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01("0"); break;
                case 5: his = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01("1"); break;
                case 9: his = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01("100001"); break;
                case 11: his = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01("1000100001"); break;
                case 10: his = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(); break;
                default: his = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(); break;
            }

            // i > 0 only when there are digits past index 19. mid is their decimal value, built
            // from v[20] onward.
            if (i > 0)
            {
                GALDALIA.EvbeVexGeneratorTrial.Supports.E01 mid = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(v[20]);
                for (int j = 21; j < mlen; j++)
                {
                    mid = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mul(mid, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(10));
                    mid = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.add(mid, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(v[j]));
                }
                his = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.add(his, mid);
            }

            his = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mul(his, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(10));
            his = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.add(his, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(v[0]));
            his = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mul(his, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(5));
            his = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.add(his, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(v[1]));

            for (int j = 2; j < 20; j++)
            {
                his = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mul(his, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(10));
                his = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.add(his, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(v[j]));
            }
            return his;
        }
        /// <summary>
        /// Runs an 11-bit shift register over 102 input bits, starting at 2047 with feedback value
        /// 3893. The first byte is shifted left 5 and starts at step 2, so only its bits 5-0 are
        /// fed. Each later byte is shifted left 3 and feeds all of bits 7-0, most significant
        /// first. At each step, when bit 10 of the register differs from the current input bit,
        /// 3893 is XORed in after the shift. Masking to 11 bits keeps the result in 0-2047.
        /// </summary>
        private int computeKimod(int[] s)
        {
            int r = 3893, q = 2047;
            int t, L, m, i, b, j, z;
            for (j = 0; j < 13; j++)
            {
                L = j == 0 ? 2 : 0;
                z = j == 0 ? 5 : 3;
                t = s[j] << z;
                for (m = L; m < 8; m++)
                {
                    if ((((q ^ t) & 1024) != 0))
                    {
                        q = (q << 1) ^ r;
                    }
                    else
                    {
                        q = (q << 1);
                    }
                    q = q & 2047;
                    t = t << 1;
                }
            }
            return q;
        }
        /// <summary>
        /// Every bar becomes LINNER with module width 1, and the bar type selects one extra
        /// setting. Descender uses setTypeEx, ascender uses setAscender(_ascender), black uses
        /// setDescender(_descender), and space uses setTracker(_tracker). Returns the index after
        /// the bar.
        /// </summary>
        private int _setBar(GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] barr, int ind, int barType, bool lastElement)
        {
            int i = ind;
            barr[i].setType(GALDALIA.EvbeVexGeneratorTrial.Supports.C04.LINNER);
            if (barType == BAR_DESCENDER) barr[i].setTypeEx(GALDALIA.EvbeVexGeneratorTrial.Supports.C04.DESCENDER);
            if (barType == BAR_ASCENDER) barr[i].setAscender(_ascender);
            if (barType == BAR_BLACK) barr[i].setDescender(_descender);
            if (barType == BAR_SPACE) barr[i].setTracker(_tracker);
            barr[i].setModuleWidth(BAR_MODULUS);
            barr[i].setInterval(!lastElement);
            return ++i;
        }
        /// <summary>
        /// Formats the digits as groups of 2, 3 and 15 separated by spaces, plus a fourth group
        /// holding any digits past the 20th; for example, 25 digits print as 2, 3, 15 and 5.
        /// hasChecksum is not read. Fewer than 20 characters make Substring throw.
        /// </summary>
        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] txt = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05[1];
            txt[0] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            string str = GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(msgSeqVal);
            txt[0].textStr = str.Substring(0, 2) + " ";
            txt[0].textStr += str.Substring(2, 3) + " ";
            txt[0].textStr += str.Substring(5, 15);
            if (str.Length > 20)
            {
                txt[0].textStr += " " + str.Substring(20);
            }
            txt[0].distanceY = GALDALIA.EvbeVexGeneratorTrial.Native.A00.TBL_DISTANCE_Y;
            return txt;
        }
        private static int BAR_DESCENDER = 4;
        private static int BAR_ASCENDER = 2;
        private static int BAR_BLACK = 3;
        private static int BAR_SPACE = 1;
        private static int BAR_MODULUS = 1;
        /// <summary>
        /// Number of bars in a symbol, equal to the number of rows in LBL.
        /// </summary>
        private static int BARMATRIX_N = 65;
        private static int CLUSTER_N_MAX = 31;
        /// <summary>
        /// The two table sizes are the binomial counts 13 choose 2 = 78 and 13 choose 5 = 1287, and
        /// the constructor fills both tables.
        /// </summary>
        private static int CLUSTERS = 78;
        private static int[] CLUSTER_N = new int[CLUSTERS];
        private static int CLUSTER_N1_MAX = 1287;
        private static int[] CLUSTER_N1 = new int[CLUSTER_N1_MAX];
        private static int[][] LBL = new int[][]{ new int[]{72,2,69,3},
												 new int[]{66,10,65,0},
												 new int[]{74,12,67,8},
												 new int[]{70,5,71,11},
												 new int[]{73,9,68,1},
												 new int[]{65,1,70,12},
												 new int[]{67,5,66,8},
												 new int[]{69,4,74,11},
												 new int[]{71,3,73,10},
												 new int[]{68,9,72,6},
												 new int[]{70,11,66,4},
												 new int[]{73,5,67,12},
												 new int[]{74,10,65,2},
												 new int[]{72,1,71,7},
												 new int[]{68,6,69,9},
												 new int[]{65,3,73,6},
												 new int[]{71,4,67,7},
												 new int[]{66,1,74,9},
												 new int[]{72,10,70,2},
												 new int[]{69,0,68,8},
												 new int[]{71,2,65,4},
												 new int[]{73,11,66,0},
												 new int[]{74,8,68,12},
												 new int[]{67,6,72,7},
												 new int[]{70,1,69,10},
												 new int[]{66,12,71,9},
												 new int[]{72,3,73,0},
												 new int[]{70,8,74,7},
												 new int[]{69,6,67,10},
												 new int[]{68,4,65,5},
												 new int[]{73,4,70,7},
												 new int[]{72,11,66,9},
												 new int[]{71,0,74,6},
												 new int[]{65,6,69,8},
												 new int[]{67,1,68,2},
												 new int[]{70,9,73,12},
												 new int[]{69,11,71,1},
												 new int[]{74,5,72,4},
												 new int[]{68,3,66,2},
												 new int[]{65,7,67,0},
												 new int[]{66,3,69,1},
												 new int[]{71,10,68,5},
												 new int[]{73,7,74,4},
												 new int[]{67,11,70,6},
												 new int[]{65,8,72,12},
												 new int[]{69,2,73,1},
												 new int[]{70,10,68,0},
												 new int[]{74,3,65,9},
												 new int[]{71,5,67,4},
												 new int[]{72,8,66,7},
												 new int[]{70,0,69,5},
												 new int[]{67,3,65,10},
												 new int[]{71,12,74,2},
												 new int[]{68,11,66,6},
												 new int[]{73,8,72,9},
												 new int[]{70,4,65,11},
												 new int[]{66,5,67,2},
												 new int[]{74,1,69,12},
												 new int[]{73,3,71,6},
												 new int[]{72,0,68,7},
												 new int[]{69,7,72,5},
												 new int[]{65,12,66,11},
												 new int[]{67,9,74,0},
												 new int[]{71,8,70,3},
												 new int[]{68,10,73,2} }; // 65
    }
}
