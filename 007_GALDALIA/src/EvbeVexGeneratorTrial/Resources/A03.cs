/*
 * Turns a digit sequence into bar lines: one WIDE start bar, five bars per digit from
 * LENGTH_TABLE, then one WIDE stop bar. validate accepts only 5, 9 or 11 values. appendCheckSum
 * adds one check digit, and convertToHRI uses it to build the human-readable text. translate sizes
 * its Line array with getNumberOfBars before filling it. Each storeBar call then returns the next
 * free index for the call after it.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    internal class A03 : A00
    {
        /// <summary>
        /// WIDE and NARROW are only compared with each other in storeBar to choose a bar's type or
        /// descender; they do not set its width, since every bar gets module width BAR_INTERVAL.
        /// </summary>
        private static int WIDE = 2;
        private static int NARROW = 1;
        private static int BAR_INTERVAL = 1;
        private static int CHAR_VAL_COUNT = 5;
        private static char[] VALIDCHAR = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        private static int[] STARTCODE = { WIDE };
        private static int[] STOPCODE = { WIDE };

        // code pattern for digit
        // each digit is represented by 5 bars, 2 of them are wide
        private static int[][] LENGTH_TABLE =
		{
			new int[]{WIDE, WIDE, NARROW, NARROW, NARROW},    //0
			new int[]{NARROW, NARROW, NARROW, WIDE, WIDE},    //1
			new int[]{NARROW, NARROW, WIDE, NARROW, WIDE},    //2
			new int[]{NARROW, NARROW, WIDE, WIDE, NARROW},    //3
			new int[]{NARROW, WIDE, NARROW, NARROW, WIDE},    //4
			new int[]{NARROW, WIDE, NARROW, WIDE, NARROW},    //5
			new int[]{NARROW, WIDE, WIDE, NARROW, NARROW},    //6
			new int[]{WIDE, NARROW, NARROW, NARROW, WIDE},    //7
			new int[]{WIDE, NARROW, NARROW, WIDE, NARROW},    //8
			new int[]{WIDE, NARROW, WIDE, NARROW, NARROW}     //9
		};

        public A03()
            : base()
        {
            ej = 38;
            em = 1.24f;
            eo = 0.4f;
            ez = A00.ei;
            fa = A00.eh;
            fb = A00.eh;
            fc = A00.eh;
            fd = 2;
            fe = 0;
        }

        protected override bool validate(int aCharVal)
        {
            // Accepts only the character codes of the ASCII digits '0' to '9'.
            return (aCharVal >= 0x30 && aCharVal <= 0x39);
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq);

            int[] outputValSeq = null;
            // Digits are not checked here, only the count after filtering; any other count,
            // including zero, returns null.
            if (srcValSeq.Length == 5 || srcValSeq.Length == 9 || srcValSeq.Length == 11)
            {
                outputValSeq = new int[srcValSeq.Length];
                System.Array.Copy(srcValSeq, 0, outputValSeq, 0, srcValSeq.Length);
            }
            return outputValSeq;
        }

        /// <summary>
        /// get the valid message values of the user input
        /// </summary>
        /// <param name="userInput">user input</param>
        /// <returns>valid message values</returns>
        public override int[] convertCodeword(A01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            int randDataLen = codewordSeq.Length;
            // Each value is read as an ASCII digit, and its digit value is added to the sum.
            int sum = 0;
            for (int i = 0; i < randDataLen; i++)
            {
                sum += codewordSeq[i] - 0x30;
            }
            int[] output = new int[codewordSeq.Length + 1];
            System.Array.Copy(codewordSeq, 0, output, 0, codewordSeq.Length);
            // The check digit is what lifts the sum to the next multiple of 10. For "12345" the
            // sum is 15, 15 % 10 = 5 and (10 - 5) % 10 = 5, so '5' is appended. For a sum of 20,
            // 10 - 0 = 10, and the outer % 10 turns it into 0.
            output[codewordSeq.Length] = (10 - sum % 10) % 10 + 0x30;
            return output;
        }

        public override Line[] translate(int[] codewordSeq)
        {
            // Each value reserves five lines plus one each for start and stop, so two digits give
            // 2 * 5 + 1 + 1 = 12 lines.
            Line[] retVal = new Line[getNumberOfBars(codewordSeq)];
            for (int i = 0; i < retVal.Length; i++)
            {
                retVal[i] = new Line();
            }

            int lineCount = 0;

            // lineCount is passed from one storeBar call to the next, and each call returns the
            // index after its last bar, so start, digit and stop bars follow each other without
            // gaps.
            lineCount = storeBar(retVal, lineCount, STARTCODE, false);

            for (int i = 0; i < codewordSeq.Length; i++)
            {
                int data = codewordSeq[i] - 48;
                // Values outside '0' to '9' are skipped and store no bars.
                if (data >= 0 && data <= 9)
                {
                    lineCount = storeBar(retVal, lineCount, LENGTH_TABLE[data]
                        , false);
                }
            }

            // Only this call passes hasInterval true, so the stop bar gets interval false while
            // every bar stored before it got true.
            storeBar(retVal, lineCount, STOPCODE, true);

            return retVal;
        }

        public override Line[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        /// <summary>
        /// calc the line num of bar format of codeword
        /// </summary>
        /// <param name="codewordSeq"></param>
        /// <returns></returns>
        private int getNumberOfBars(int[] codewordSeq)
        {
            return codewordSeq.Length * CHAR_VAL_COUNT +
                STARTCODE.Length + STOPCODE.Length;
        }

        /// <summary>
        /// save bar format data to retVal
        /// </summary>
        /// <param name="retVal">the code that is being drawn</param>
        /// <param name="offset">index of the first bar to store</param>
        /// <param name="barPattern">pattern of wide and narrow bars</param>
        /// <param name="hasInterval">if this call has interval at the end</param>
        /// <returns>index after the last stored bar</returns>
        private int storeBar(Line[] retVal, int offset, int[] barPattern, bool hasInterval)
        {
            int curOffset = offset;
            for (int j = 0; j < barPattern.Length; j++)
            {
                retVal[curOffset].setType(PAINT_BAR);
                // WIDE entries are marked TypeEx.BAR_LONG; every other entry instead gets
                // descender eo, which the constructor sets to 0.4f.
                if (barPattern[j] == WIDE)
                {
                    retVal[curOffset].setTypeEx(TypeEx.BAR_LONG);
                }
                else
                {
                    retVal[curOffset].setDescender(eo);
                }
                retVal[curOffset].setModuleWidth(BAR_INTERVAL);
                // The flag is false only for the last bar of a call made with hasInterval true;
                // every other bar gets true.
                retVal[curOffset].setInterval(j < barPattern.Length - 1 || !hasInterval);
                curOffset++;
            }
            return curOffset;
        }

        /// <summary>
        /// convert cw to hrl
        /// add checksum before convert
		/// </summary>
		public override Hrt[] convertToHRI(int[] msgSeqVal,bool hasChecksum)
        {
            // appendCheckSum runs on every call, so the text always ends with a check digit and is
            // one character longer than msgSeqVal.
            int[] data = appendCheckSum(msgSeqVal);
            Hrt[] hrlStruct = new Hrt[1];
            hrlStruct[0] = new Hrt();
            hrlStruct[0].textStr = F07.convertToString(data);
            hrlStruct[0].distanceY = ex;
            return hrlStruct;
        }

    }
}
