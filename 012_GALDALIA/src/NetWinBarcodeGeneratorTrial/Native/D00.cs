/*
 * Turns a string of digit characters into a sequence of bar and space elements. Each digit is
 * drawn as four pairs of a narrow bar with a double space or a double bar with a narrow space,
 * following the digit's four-bit binary form, and the digits sit between a start pattern and a
 * stop pattern. appendCheckSum adds a modulo-11 check digit, and convertToHRI builds the printed
 * text from the same digits. Codewords stay as character codes 48 to 57 and become digits 0 to 9
 * only where they are weighted or drawn.
 */
using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    /// <summary>
    /// D00: Specifies UPC-E.
    /// </summary>
    internal class D00 : A00 {

        /* ---------- constant area start ------------------- */

        // ---- const for unit length ----------
        private static int barUnit = 1;

        private static int spaceUnit = 1;

        private static int barDoubleUnit = barUnit * 2;

        private static int spaceDoubleUnit = spaceUnit * 2;

        /// <summary>
        /// Each digit takes eight elements, four bars and four spaces, and calcSize uses this to
        /// size the result.
        /// </summary>
        private static int barAndSpaceUnit = 8;

        // --- cosnt for symbol-character bar element
        private static char[] encodableCodewordChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        // --- const for start/stop bar element ---------
        private static int[] startBar = new int[] { barDoubleUnit, spaceUnit };

        /// <summary>
        /// The stop pattern is a narrow bar, a double space and a narrow bar. The start pattern
        /// before it is a double bar followed by a narrow space.
        /// </summary>
        private static int[] stopBar = new int[] { barUnit, spaceDoubleUnit, barUnit };


        // --- const for symbol-character bar element ---------
        private static int[][] maxCodewordRepresentations = new int[][] {
           new int[]{barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit},   
           new int[]{barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit},   
           new int[]{barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit, barUnit, spaceDoubleUnit},   
           new int[]{barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit, barDoubleUnit, spaceUnit},   
           new int[]{barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit, barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit},   
           new int[]{barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit, barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit},   
           new int[]{barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit, barDoubleUnit, spaceUnit, barUnit, spaceDoubleUnit},   
           new int[]{barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit, barDoubleUnit, spaceUnit, barDoubleUnit, spaceUnit}, 
           new int[]{barDoubleUnit, spaceUnit, barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit}, 
           new int[]{barDoubleUnit, spaceUnit, barUnit, spaceDoubleUnit, barUnit, spaceDoubleUnit, barDoubleUnit, spaceUnit}  
        };

        /* ---------- constant area end ------------------- */

        public D00() {
            bcp = 31;
        }

        protected override bool validate(int aCharVal) {
            return ((aCharVal >= 48 && aCharVal <= 57));
        }

        public override sealed int[] validate(int[] srcValSeq) {
            return C01.filterFunctionCharacter(srcValSeq);
        }

        /// <summary>
        /// {@inheritDoc}
        /// </summary>
        public override int[] convertCodeword(C01 userInput) {
            // Codewords are the filtered character codes themselves, so '5' stays 53.
            return userInput.getValidMsgValSeq(true);
        }

        public override int[] appendCheckSum(int[] codewordSeq) {

            return bez(codewordSeq);
        }

        /// <summary>
        /// Computes a modulo-10 check digit, weighting digits 2, 1, 2, 1 and so on from the
        /// rightmost character. Non-digit characters are skipped but still advance the weight. For
        /// "1234" the sum is 8 + 3 + 4 + 1 = 16, giving (10 - 6) % 10 = 4, so '4' is appended.
        /// </summary>
        protected int[] bey(int[] a) {

            int aSize = a.Length;

            int aSum = 0;

            for (int r = 0; r < aSize; r++) {
                int preVal = (int)a[aSize - 1 - r];

                int test = 2;
                if ((r + 1) % 2 == 0) {
                    test = 1;
                }

                if (preVal >= 48 && preVal <= 57) {
                    int valToDo = (preVal - 48) * test;

                    // For products 10 to 18, value % 10 + 1 equals the sum of the product's
                    // digits; for example, 7 * 2 = 14 gives 5.
                    aSum += (valToDo > 9) ? (valToDo % 10 + 1) : valToDo;
                }
            }

            // The outer modulo turns a sum that is already a multiple of 10 into check digit 0
            // instead of 10.
            aSum = ((10 - aSum % 10) % 10);

            int[] tmp = new int[a.Length + 1];

            tmp[a.Length] = aSum + 48;

            System.Array.Copy(a, 0, tmp, 0, a.Length);

            return tmp;
        }

        /// <summary>
        /// Computes a modulo-11 check value with weights 2 to 7 repeating from the rightmost
        /// character, and non-digits still move the weight on. For "1234" the sum is 4*2 + 3*3 +
        /// 2*4 + 1*5 = 30, and (11 - 30 % 11) % 11 = 3, so '3' is appended.
        /// </summary>
        protected int[] bez(int[] a) {

            int aSize = a.Length;

            int aSum = 0;

            int baseVal = 2;

            for (int r = 0; r < aSize; r++) {
                int preVal = (int)a[aSize - 1 - r];

                if (preVal >= 48 && preVal <= 57) {
                    aSum += (preVal - 48) * baseVal;
                }

                baseVal++;
                if (baseVal > 7) {
                    baseVal = 2;
                }
            }

            aSum = ((11 - aSum % 11) % 11);

            // A check value of 10 does not fit in one digit, so it is written as the two
            // characters '1' and '0' and the array grows by two.
            int[] tmp = new int[a.Length + (aSum == 10 ? 2 : 1)];

            if (aSum == 10) {
                tmp[a.Length] = 1 + 48;
                tmp[a.Length + 1] = 0 + 48;
            } else {
                tmp[a.Length] = aSum + 48;
            }

            System.Array.Copy(a, 0, tmp, 0, a.Length);

            return tmp;
        }

        /// <summary>
        /// Fills a preallocated element array in order: the start pattern, then eight elements per
        /// digit, then the stop pattern. setBarToE04 returns the next free index after each step.
        /// </summary>
        public sealed override E04[] translate(int[] codewordSeq) {
            //1 - calculating correct length of resulting E04 array

            E04[] result = new E04[calcSize(codewordSeq)];

            for (int r = 0; r < result.Length; r++) {
                result[r] = new E04();
            }

            int rIndex = 0;

            //2 - add start element
            rIndex = setBarToE04(result, rIndex, startBar, false);

            //3 - add normal message
            for (int r = 0; r < codewordSeq.Length; r++) {

                int valTodo = (int)codewordSeq[r] - 48;

                if (valTodo >= 0 && valTodo <= 9) {
                    rIndex = setBarToE04(result, rIndex, maxCodewordRepresentations[valTodo], false);
                }

            }

            setBarToE04(result, rIndex, stopBar, true);


            return result;
        }

        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
            return null;
        }

        /// <summary>
        /// For four digits the length is 2 + 3 + 4 * 8 = 37 elements.
        /// </summary>
        private int calcSize(int[] codewordSeq) {
            int result = startBar.Length + stopBar.Length;

            result += codewordSeq.Length * barAndSpaceUnit;

            return result;
        }

        /// <summary>
        /// Writes one pattern's widths from dIndex onward, alternating type 0 and type 1 starting
        /// at type 0, which matches the bar-first order of every pattern here. Returns the index
        /// after the last element written.
        /// </summary>
        private int setBarToE04(E04[] dBar, int dIndex, int[] sBar, bool isColorful) {
            int result = dIndex;

            for (int r = 0; r < sBar.Length; r++) {
                if (r % 2 == 0) {
                    dBar[result].setType(0);
                } else {
                    dBar[result].setType(1);
                }

                dBar[result].setModuleWidth(sBar[r]);
                dBar[result].setInterval(false);

                result++;
            }

            return result;
        }

        /// <param name="msgSeqVal">Data to encode(Human Readable Interpretation)</param>
        /// <param name="hasChecksum">the last character is checksum?</param>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {

            // The appended check can add two characters when the check value is 10.
            if (hasChecksum) {
                msgSeqVal = appendCheckSum(msgSeqVal);
            }

            E05[] result = new E05[1];

            result[0] = new E05();

            result[0].textStr = F00.convertToString(msgSeqVal);

            result[0].distanceY = this.bdd;

            return result;
        }

    }
}
