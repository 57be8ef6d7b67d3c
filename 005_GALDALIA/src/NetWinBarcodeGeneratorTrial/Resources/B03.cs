/*
 * Encodes a digit-only message as a flat sequence of bar elements with no check digit. translate
 * sizes the output with getModulesCount, then expressElementsValue writes the start pattern, one
 * five-element pattern per digit codeword and the stop pattern, each at the running counter it
 * returns. The human-readable text is the whole message as one string. No two-dimensional matrix
 * is produced.
 */
using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

using formatterHelper = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.F00;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    class B03 : A00
    {
        /// <summary>
        /// Fixes the base layout settings: narrow bar width 3, left margin scheme FORMAT_X and
        /// FORMAT_O for the other three sides.
        /// </summary>
        public B03()
            : base()
        {
            symbolModuleCount = 2;
            commonNarrowBarWidth = 3f;
            leftMarginLocationSchemeType = A00.FORMAT_X;
            rightMarginLocationSchemeType = A00.FORMAT_O;
            topMarginLocationSchemeType = A00.FORMAT_O;
            bottomMarginLocationSchemeType = A00.FORMAT_O;
            charNumMode = 2;
            defaultWebLabelHeight = 0;
        }

        //overwrite 取出输入中所有十进制字符
        protected override bool validate(int aCharVal)
        {
            // Character values are compared as UTF-16 codes, so only '0' to '9' pass.
            return aCharVal >= '0' && aCharVal <= '9';
        }

        public sealed override int[] validate (int[] srcValSeq)
        {
            return C01.filterFunctionCharacter (srcValSeq);
        }

        public override int[] convertCodeword(C01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// Returns the sequence unchanged, so this symbology never gains a check digit, even when
        /// one is requested.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }
        public override E04[] translate(int[] codewordSeq)
        {
            // For the message "12", this gives 3 start + 2×5 + 3 stop = 16 elements.
            int modulesNum = getModulesCount(codewordSeq); //总模块数
            E04[] barcodeModules = new E04[modulesNum];
            for (int i = 0; i < barcodeModules.Length; i++)
            {
                barcodeModules[i] = new E04();
            }

            // The counter is threaded through each call, so every pattern lands right after the
            // previous one.
            int barCounter = 0;
            //格式之前部分
            barCounter = expressElementsValue(barcodeModules, barCounter, SYMBOL_START, false);
            for (int i = 0; i < codewordSeq.Length; i++)
            {
                // Codewords are character codes, so '7' (55) becomes 7 and selects
                // NumberValues[7].
                int symbolVal = codewordSeq[i] - 48; //固定+48
                if (symbolVal >= 0 && symbolVal <= 9)
                {
                    barCounter = expressElementsValue(barcodeModules, barCounter, NumberValues[symbolVal], false);
                }
            }
            // isEnd is true only here, so the stop pattern's last element is the only one without
            // a trailing interval.
            expressElementsValue(barcodeModules, barCounter, SYMBOL_STOP, true);
            return barcodeModules;
        }

        /// <summary>
        /// Returns null because this encoder only produces a linear module sequence.
        /// </summary>
        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) { return null; }

        private int getModulesCount (int[] contents)
        {
            int modulesNum = SYMBOL_START.Length + SYMBOL_STOP.Length;
            // Each digit takes exactly SPACES_PER_SYMBOL elements, matching the five entries in
            // every NumberValues row.
            modulesNum += contents.Length * SPACES_PER_SYMBOL;
            return modulesNum;
        }
        //填写条码配置的相关条码参数
        private int expressElementsValue(E04[] moduleSeq, int barCounter, Int32[] subSeq, bool isEnd)
        {
            int totalCounter = barCounter;
            for (int i = 0; i < subSeq.Length; i++)
            {
                moduleSeq[totalCounter].setType(0);
                moduleSeq[totalCounter].setModuleWidth(subSeq[i]);
                // The interval flag is false only for the final element when isEnd is set.
                moduleSeq[totalCounter].setInterval(!isEnd || i < subSeq.Length - 1);
                totalCounter++;
            }
            return totalCounter;
        }

        /// <summary>
        /// hasChecksum is not read; the text is the message as given, placed marginEM below.
        /// </summary>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            E05[] messsageSeq = new E05[1];
            messsageSeq[0] = new E05();
            messsageSeq[0].textStr = formatterHelper.convertToString(msgSeqVal);
            messsageSeq[0].distanceY = marginEM;
            return messsageSeq;
        }

        static int WIDE_BAR = 2;    // 宽bar
        static int NARROW_BAR = 1;   // 窄bar
        static int SPACES_PER_SYMBOL = 5; //每个symbol里含5个透明空格
        static char[] digitTemplate =
                {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};
        static Int32[] SYMBOL_START = { WIDE_BAR, WIDE_BAR, NARROW_BAR };
        static Int32[] SYMBOL_STOP = { WIDE_BAR, NARROW_BAR, WIDE_BAR };
        /// <summary>
        /// Indexed by digit value; every row holds exactly two WIDE_BAR entries among five.
        /// </summary>
        static Int32[][] NumberValues =
                {
                    //特殊核心数据串
  	            new Int32[]{ NARROW_BAR, NARROW_BAR, WIDE_BAR, WIDE_BAR, NARROW_BAR},
                new Int32[]{ WIDE_BAR, NARROW_BAR, NARROW_BAR, NARROW_BAR, WIDE_BAR},
                new Int32[]{ NARROW_BAR, WIDE_BAR, NARROW_BAR, NARROW_BAR, WIDE_BAR},
                new Int32[]{ WIDE_BAR, WIDE_BAR, NARROW_BAR, NARROW_BAR, NARROW_BAR},
                new Int32[]{ NARROW_BAR, NARROW_BAR, WIDE_BAR, NARROW_BAR, WIDE_BAR},
                new Int32[]{ WIDE_BAR, NARROW_BAR, WIDE_BAR, NARROW_BAR, NARROW_BAR},
                new Int32[]{ NARROW_BAR, WIDE_BAR, WIDE_BAR, NARROW_BAR, NARROW_BAR},
                new Int32[]{ NARROW_BAR, NARROW_BAR, NARROW_BAR, WIDE_BAR, WIDE_BAR},
                new Int32[]{ WIDE_BAR, NARROW_BAR, NARROW_BAR, WIDE_BAR, NARROW_BAR},
                new Int32[]{ NARROW_BAR, WIDE_BAR, NARROW_BAR, WIDE_BAR, NARROW_BAR}
            };
    }
}
