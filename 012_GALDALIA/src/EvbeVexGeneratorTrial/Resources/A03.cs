/*
 * Encodes 5, 9 or 11 digits plus a check digit as a row of two kinds of bar element. validate
 * fixes the length, and appendCheckSum adds a digit that brings the digit sum to a multiple of 10.
 * translate emits one start element, five elements per digit taken from NUMERIC_LIST, and one stop
 * element. convertToHRI shows the digits with the check digit appended.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    class A03 : GALDALIA.EvbeVexGeneratorTrial.Native.A00
    {
        public A03()
            : base()
        {
            // Set user property
            _checkSumAdd = 38;
            _margin = 1.24f;
            // This height is applied to every BAR_STYLE element in setNumBars.
            _descender = 0.4f;
            //------------------------------------------------
            _barcodePropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.READONLY;
            _textminorPropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.DISABLED;
            _formatPropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.DISABLED;
            _paddingPropt = GALDALIA.EvbeVexGeneratorTrial.Native.A00.DISABLED;
            //------------------------------------------------
            _textMajorMaxLen = 2;
            _textMinorMaxLen = 0;
        }
        protected override bool validate(int aCharVal)
        {
            return (aCharVal >= '0' && aCharVal <= '9');
        }

        // Validate the input message and stuff it.
        public sealed override int[] validate(int[] srcValSeq)
        {
            /* Validate input message */
            srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq);
            int[] msgIntArr = null;
            // Any other length after filtering yields null.
            if (srcValSeq.Length == 5 || srcValSeq.Length == 9 || srcValSeq.Length == 11)
            {
                msgIntArr = new int[srcValSeq.Length];
                Array.Copy(srcValSeq, 0, msgIntArr, 0, srcValSeq.Length);
            }
            return msgIntArr;
        }
        // convert to INT_SEQ_VAL_ARR
        public override int[] convertCodeword(GALDALIA.EvbeVexGeneratorTrial.Supports.A01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        //appendCheckSum(int[] codewordSeq)
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            // Sums the digit values and appends ((10 - sum % 10) % 10) as a character. For
            // example, 1,2,3,4,5 sums to 15 and gets '5', while a sum of 20 gets '0' because of
            // the outer % 10. The input array is copied, not changed.
            int mlen = codewordSeq.Length;
            int ckch = 0;
            for (int i = 0; i < mlen; i++)
            {
                ckch += codewordSeq[i] - 48;
            }

            /* Checksum */
            int[] msgNumArr = new int[codewordSeq.Length + 1];
            Array.Copy(codewordSeq, 0, msgNumArr, 0, codewordSeq.Length);
            msgNumArr[codewordSeq.Length] = ((10 - (ckch % 10)) % 10) + '0';

            return msgNumArr;
        }//appendCheckSum(int[] codewordSeq)

        // translate()
        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq)
        {
            /* Translate int[] checkSumedMsgStr to Bar unit sequence */
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] barColorElementSeq = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[getNumBarMatrixWidth(codewordSeq)];
            // The array is sized by getNumBarMatrixWidth as length × 5 + 2, so a six-value input
            // gives 32 elements. Each element is created here before setNumBars configures it.
            for (int i = 0; i < barColorElementSeq.Length; i++) { barColorElementSeq[i] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04(); }

            int count = 0;
            count = setNumBars(barColorElementSeq, count, START_NUMERIC_STYLE, false);
            // count passes through setNumBars, which returns the index after the elements it
            // wrote. A value outside 0-9 writes nothing and does not advance count.
            for (int i = 0; i < codewordSeq.Length; i++)
            {
                int v = codewordSeq[i] - '0';
                if (v >= 0 && v <= 9) count = setNumBars(barColorElementSeq, count, NUMERIC_LIST[v], false);
            }
            // lastElement set to true makes the final stop element the only one without a trailing
            // interval.
            setNumBars(barColorElementSeq, count, STOP_NUMERIC_STYLE, true);
            return barColorElementSeq;
        }//translate()

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }
        
        /// <summary>
        /// Recomputes the check digit from msgSeqVal instead of reading hasChecksum, so the
        /// displayed text is the message plus one check digit.
        /// </summary>
        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] msgIntSeq = appendCheckSum(msgSeqVal);
            GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] tbl = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05[1];
            tbl[0] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            tbl[0].textStr = GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(msgIntSeq);
            tbl[0].distanceY = GALDALIA.EvbeVexGeneratorTrial.Native.A00.TBL_DISTANCE_Y;
            return tbl;
        }

        private int getNumBarMatrixWidth(int[] srcCkValIntArr)
        {
            // One start element, five per value, and one stop element.
            return srcCkValIntArr.Length * sizeNumModule + START_NUMERIC_STYLE.Length + STOP_NUMERIC_STYLE.Length;
        }
        /// <summary>
        /// SPACE_STYLE elements get setTypeEx(DESCENDER), and all others get
        /// setDescender(_descender). Every element has module width 1.
        /// </summary>
        private int setNumBars(GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] barr, int ind, int[] barStyle, bool lastElement)
        {
            int i = ind;
            for (int j = 0; j < barStyle.Length; j++)
            {
                barr[i].setType(GALDALIA.EvbeVexGeneratorTrial.Supports.C04.LINNER);
                if (barStyle[j] == SPACE_STYLE) barr[i].setTypeEx(GALDALIA.EvbeVexGeneratorTrial.Supports.C04.DESCENDER);
                else barr[i].setDescender(_descender);

                barr[i].setModuleWidth(unitSizeModule);
                barr[i++].setInterval(!(j == barStyle.Length - 1 && lastElement));
            }
            return i;
        }

        private static char[] PATTERN_CHARARY = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        private static int SPACE_STYLE = 2;
        private static int BAR_STYLE = 1;
        private static int unitSizeModule = 1;
        static int sizeNumModule = 5;
        private static int[] START_NUMERIC_STYLE = { SPACE_STYLE };
        private static int[] STOP_NUMERIC_STYLE = { SPACE_STYLE };
        /// <summary>
        /// Indexed by digit value; each row's five entries hold exactly two SPACE_STYLE and three
        /// BAR_STYLE.
        /// </summary>
        private static int[][] NUMERIC_LIST = new int[][] {
											new int[] {SPACE_STYLE,SPACE_STYLE,BAR_STYLE,BAR_STYLE,BAR_STYLE},
											new int[] {BAR_STYLE,BAR_STYLE,BAR_STYLE,SPACE_STYLE,SPACE_STYLE},
											new int[] {BAR_STYLE,BAR_STYLE,SPACE_STYLE,BAR_STYLE,SPACE_STYLE},
											new int[] {BAR_STYLE,BAR_STYLE,SPACE_STYLE,SPACE_STYLE,BAR_STYLE},
											new int[] {BAR_STYLE,SPACE_STYLE,BAR_STYLE,BAR_STYLE,SPACE_STYLE},
											new int[] {BAR_STYLE,SPACE_STYLE,BAR_STYLE,SPACE_STYLE,BAR_STYLE},
											new int[] {BAR_STYLE,SPACE_STYLE,SPACE_STYLE,BAR_STYLE,BAR_STYLE},
											new int[] {SPACE_STYLE,BAR_STYLE,BAR_STYLE,BAR_STYLE,SPACE_STYLE},
											new int[] {SPACE_STYLE,BAR_STYLE,BAR_STYLE,SPACE_STYLE,BAR_STYLE},
											new int[] {SPACE_STYLE,BAR_STYLE,SPACE_STYLE,BAR_STYLE,BAR_STYLE}
										};
    }

}
