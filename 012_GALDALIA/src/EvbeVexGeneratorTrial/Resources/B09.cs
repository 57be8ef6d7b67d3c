/*
 * Turns a message value sequence into a codeword array, either in one forced mode or by splitting
 * it into segments whose mode comes from a cost estimate. processMessage strips some control
 * values, stores the control manager and calls one of the two encodeMessage overloads. Both
 * overloads first write any group, macro and reader-feature codewords, then the segment data. In
 * automatic mode, a count method measures each segment in the current base and may set m_curBase
 * for the next segment, using getEstimatedBase to choose it; the matching setup method then
 * appends the segment. All output goes through addCodeToCIF into m_codewordSeq, with m_codeLen as
 * the fill level.
 */
using System;
using B07 = GALDALIA.NetWinBarcodeGeneratorTrial.Supports.E07;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    internal class B09
    {
        /// <summary>
        /// These are the mode numbers. getEstimatedBase also returns them as the literals 1 to 6,
        /// so the two must stay in step.
        /// </summary>
        private const int EMPTY = 0;
        private const int RAW = 1;
        private const int TEXT = 2;
        private const int NUMERIC = 3;
        private const int BINARY = 4;
        private const int BINARY_INT = 5;
        private const int BINARY_HEX = 6;

        /// <summary>
        /// processMessage drops the value ranges COMMON_FNC1 to COMMON_FNC6 and PDF_FLAG_CPT to
        /// PDF_FLAG_BEDCP. It keeps CUR_MAP_FNC1, which lies outside both ranges. The three GROUP
        /// values are looked up in the control manager.
        /// </summary>
        private const int COMMON_FNC1 = 1704194;
        private const int COMMON_FNC6 = 1704199;
        private const int PDF_FLAG_CPT = 1704210;
        private const int PDF_FLAG_BEDCP = 1704215;
        private const int CUR_MAP_FNC1 = 1704224;
        private const int GROUP_FLAG_CW = 2760704;
        private const int EC_GROUP_FLAG_CW = 2760705;
        private const int ECM_GROUP_FLAG_CW = 2760706;

        /// <summary>
        /// EMPTY selects automatic segmentation in processMessage. Any other value forces that
        /// single mode for the whole message.
        /// </summary>
        public int sysMode;
        private int[] m_codewordSeq;
        private int m_codeLen;
        private int[] m_valSeq;
        /// <summary>
        /// The base of the segment being counted in automatic mode. Count methods change it to pick
        /// the base of the next segment.
        /// </summary>
        private int m_curBase;
        private Native.C02 m_ctrlFuncMgr;

        public B09()
        {
            sysMode = EMPTY;
            // Sized once by B07.xq. addCodeToCIF has no limit of its own, so writing more
            // codewords than that raises IndexOutOfRangeException.
            m_codewordSeq = new int[B07.xq];
            initCIF();
        }

        /// <summary>
        /// Only the constructor calls this, so m_codeLen is cleared once per instance and a second
        /// processMessage appends after the first one's codewords. Any sysMode outside RAW to
        /// BINARY_HEX, EMPTY included, starts at RAW.
        /// </summary>
        private void initCIF()
        {
            m_codeLen = 0;
            m_valSeq = null;
            m_ctrlFuncMgr = null;
            switch (sysMode)
            {
                case RAW:
                case TEXT:
                case NUMERIC:
                case BINARY:
                case BINARY_INT:
                case BINARY_HEX:
                    m_curBase = sysMode;
                    break;
                default:
                    m_curBase = RAW;
                    break;
            }
        }

        /// <summary>
        /// Returns the backing array itself, untrimmed; only the first getLength() entries are
        /// output.
        /// </summary>
        public int[] getValues()
        {
            return m_codewordSeq;
        }

        public int getLength()
        {
            return m_codeLen;
        }

        public void processMessage(Native.C01 userInput)
        {
            int[] tmpValSeq = userInput.getValidMsgValSeq(true);
            int[] valtmpValSeq = new int[tmpValSeq.Length];
            int realLen = 0;
            // Keeps every value except the two dropped ranges, packing the kept values into
            // valtmpValSeq, which is then trimmed to realLen.
            for (int i = 0; i < tmpValSeq.Length; i++)
            {
                if (tmpValSeq[i] >= COMMON_FNC1 && tmpValSeq[i] <= COMMON_FNC6)
                {
                    continue;
                }
                if (tmpValSeq[i] >= PDF_FLAG_CPT && tmpValSeq[i] <= PDF_FLAG_BEDCP)
                {
                    continue;
                }
                else if (tmpValSeq[i] == CUR_MAP_FNC1)
                {
                    valtmpValSeq[realLen++] = CUR_MAP_FNC1;
                }
                else
                {
                    valtmpValSeq[realLen++] = tmpValSeq[i];
                }
            }
            m_valSeq = new int[realLen];
            System.Array.Copy(valtmpValSeq, 0, m_valSeq, 0, realLen);
            // The manager must be stored before encoding. setupGroup and setupMacroPDFCore
            // dereference m_ctrlFuncMgr, and the raw, text and numeric converters receive it.
            m_ctrlFuncMgr = userInput.getCtrlFuncMgr();
            if (sysMode == EMPTY)
            {
                encodeMessage(m_valSeq, 0, m_valSeq.Length, userInput);
            }
            else
            {
                encodeMessage(m_valSeq, 0, m_valSeq.Length, sysMode, userInput);
            }
        }

        /// <summary>
        /// Forced mode writes the header codewords, then encodes the whole range as one segment. An
        /// unknown mode writes only the headers.
        /// </summary>
        private void encodeMessage(int[] valSeq, int sPos, int len, int mode, Native.C01 userInput)
        {
            // Header order is the group flag, then the macro block, then the reader feature
            // codeword.
            setupGroup();
            setupMacroPDFCore();
            setupReaderFeatureCW(userInput);
            switch (mode)
            {
                case RAW:
                    setupRaw(valSeq, sPos, len);
                    break;
                case TEXT:
                    setupText(valSeq, sPos, len);
                    break;
                case NUMERIC:
                    setupNum(valSeq, sPos, len);
                    break;
                case BINARY:
                    setupBin(valSeq, sPos, len);
                    break;
                case BINARY_INT:
                    setupBinInt(valSeq, sPos, len);
                    break;
                case BINARY_HEX:
                    setupBinHex(valSeq, sPos, len);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Automatic mode starts in RAW. It repeatedly lets the count method for m_curBase measure
        /// the next segment, then encodes that segment with the matching setup method.
        /// </summary>
        private void encodeMessage(int[] valSeq, int sPos, int len, Native.C01 userInput)
        {
            int curPos = 0;
            setupGroup();
            setupMacroPDFCore();
            setupReaderFeatureCW(userInput);
            m_curBase = RAW;
            while (curPos < len)
            {
                // The count methods treat len as an absolute end index, so this relies on sPos
                // being 0, which is what processMessage passes.
                int tmpPos = sPos + curPos;
                int curLen = 0;
                switch (m_curBase)
                {
                    case RAW:
                        curLen = countRaw(valSeq, tmpPos, len);
                        setupRaw(valSeq, tmpPos, curLen);
                        break;
                    case TEXT:
                        curLen = countText(valSeq, tmpPos, len);
                        setupText(valSeq, tmpPos, curLen);
                        break;
                    case NUMERIC:
                        curLen = countNum(valSeq, tmpPos, len);
                        setupNum(valSeq, tmpPos, curLen);
                        break;
                    case BINARY:
                        curLen = countBin(valSeq, tmpPos, len);
                        setupBin(valSeq, tmpPos, curLen);
                        break;
                    case BINARY_INT:
                        curLen = countBinInt(valSeq, tmpPos, len);
                        setupBinInt(valSeq, tmpPos, curLen);
                        break;
                    case BINARY_HEX:
                        curLen = countBinHex(valSeq, tmpPos, len);
                        setupBinHex(valSeq, tmpPos, curLen);
                        break;
                    default:
                        break;
                }
                // A count method that switches base at its first value returns 0, so the loop
                // retries the same position in the new base. The setup call for the zero-length
                // segment still runs.
                curPos += curLen;
            }
        }

        /// <summary>
        /// Emits at most one codeword: the first of the GROUP, EC_GROUP and ECM_GROUP items, in
        /// that order, found at position 0.
        /// </summary>
        private void setupGroup()
        {
            Native.C00 tmpCtrlItem = m_ctrlFuncMgr.getCtrlItem(GROUP_FLAG_CW);
            if (tmpCtrlItem != null && tmpCtrlItem.getPos() == 0)
            {
                addCodeToCIF(B07.xw);
                return;
            }
            tmpCtrlItem = m_ctrlFuncMgr.getCtrlItem(EC_GROUP_FLAG_CW);
            if (tmpCtrlItem != null && tmpCtrlItem.getPos() == 0)
            {
                addCodeToCIF(B07.xy);
                return;
            }
            tmpCtrlItem = m_ctrlFuncMgr.getCtrlItem(ECM_GROUP_FLAG_CW);
            if (tmpCtrlItem != null && tmpCtrlItem.getPos() == 0)
            {
                addCodeToCIF(B07.a);
                return;
            }
        }

        private void setupMacroPDFCore()
        {
            Native.C00 tmpCtrlItem = m_ctrlFuncMgr.getMacroCtrlItem();
            if (tmpCtrlItem != null)
            {
                // The item value packs two 16-bit halves. With a high half of 3 and fileNum 5, (3
                // % 16) << 4 = 48 plus 16 - 4 = 12, so last is 60. fileNum 0 gives (-1) % 16 = -1
                // in C#, so the low part becomes 17.
                int tmpVal = (tmpCtrlItem.getValue() >> 16) & 0xFFFF;
                int fileNum = tmpCtrlItem.getValue() & 0xFFFF;
                int last = ((tmpVal % 16) << 4) + (16 - (fileNum - 1) % 16);
                addCodeToCIF(B07.xv);
                addCodeToCIF(last);
                Native.C00 fileIdCw = m_ctrlFuncMgr.getFileIdCtrlItem();
                int fileId = 0;
                if (fileIdCw != null)
                {
                    fileId = fileIdCw.getValue();
                }
                // Writes the file id as two base-254 digits, each plus one: fileId 600 writes 3
                // and 93. With no file id item, both codewords are 1.
                addCodeToCIF(fileId / 254 + 1);
                addCodeToCIF(fileId % 254 + 1);
            }
        }

        private void setupReaderFeatureCW(Native.C01 userInput)
        {
            if (userInput.getFeatureSupport().isFNC1In1stPos())
            {
                addCodeToCIF(B07.xu);
            }
        }

        private void setupRaw(int[] valSeq, int sPos, int len)
        {
            // RAW segments get no mode codeword before their data, unlike every other setup
            // method.
            int[] tmpCodewordSeq = Supports.Encodation.E04.convert(valSeq, sPos, len, m_ctrlFuncMgr);
            addCodewordArrayToCIFNoLen(tmpCodewordSeq, false);
        }

        private void setupText(int[] valSeq, int sPos, int len)
        {
            int[] tmpCodewordSeq = B10.hs(valSeq, sPos, len, m_ctrlFuncMgr);
            addCodeToCIF(B07.xs);
            addCodewordArrayToCIFNoLen(tmpCodewordSeq, false);
        }

        private void setupNum(int[] valSeq, int sPos, int len)
        {
            int[] tmpCodewordSeq = B10.afb(valSeq, sPos, len, m_ctrlFuncMgr);
            addCodeToCIF(B07.b);
            addCodewordArrayToCIFNoLen(tmpCodewordSeq, false);
        }

        private void setupBin(int[] valSeq, int sPos, int len)
        {
            int[] tmpCodewordSeq = B10.dbi(valSeq, sPos, len);
            addCodeToCIF(B07.A);
            addCodewordArrayToCIFNoLen(tmpCodewordSeq, false);
        }

        private void setupBinInt(int[] valSeq, int sPos, int len)
        {
            int[] tmpCodewordSeq = Supports.Encodation.E05.dce(valSeq, sPos, len);
            addCodeToCIF(B07.B);
            addCodewordArrayToCIFNoLen(tmpCodewordSeq, false);
        }

        private void setupBinHex(int[] valSeq, int sPos, int len)
        {
            // The index just after the B07.xt codeword appended below, passed to the converter.
            int tmpLen = getLength() + 1;
            int[] tmpCodewordSeq = Supports.E06.bwc(valSeq, sPos, len, tmpLen);
            addCodeToCIF(B07.xt);
            addCodewordArrayToCIFNoLen(tmpCodewordSeq, false);
        }

        /// <summary>
        /// Two adjacent digits are passed over together without an estimate. Any other value asks
        /// getEstimatedBase about the rest of the message, and the segment ends there if the answer
        /// differs from m_curBase.
        /// </summary>
        private int countRaw(int[] valSeq, int sPos, int len)
        {
            int curPos = sPos;
            while (curPos < len)
            {
                if ((curPos < len - 1) && isCommonNumeric(valSeq[curPos]) && isCommonNumeric(valSeq[curPos + 1]))
                {
                    curPos++;
                }
                else
                {
                    int tmpBase = getEstimatedBase(valSeq, curPos, len);
                    if (tmpBase != m_curBase)
                    {
                        m_curBase = tmpBase;
                        break;
                    }
                }
                curPos++;
            }
            return curPos - sPos;
        }

        /// <summary>
        /// Any value from 0 to 255, and CUR_MAP_FNC1, stays in the segment. Only a value outside
        /// that range can end it, and only when the estimate picks another base.
        /// </summary>
        private int countText(int[] valSeq, int sPos, int len)
        {
            int curPos = sPos;
            while (curPos < len)
            {
                if (valSeq[curPos] == CUR_MAP_FNC1)
                {
                    // Ignore FNC1;
                }
                else if (valSeq[curPos] < 0 || valSeq[curPos] > 255)
                {
                    int tmpBase = getEstimatedBase(valSeq, curPos, len);
                    if (tmpBase != m_curBase)
                    {
                        m_curBase = tmpBase;
                        break;
                    }
                }
                curPos++;
            }
            return curPos - sPos;
        }

        /// <summary>
        /// Same rule as countText: values from 0 to 255 and CUR_MAP_FNC1 continue the segment.
        /// </summary>
        private int countNum(int[] valSeq, int sPos, int len)
        {
            int curPos = sPos;
            while (curPos < len)
            {
                if (valSeq[curPos] == CUR_MAP_FNC1)
                {
                    // Ignore FNC1;
                }
                else if (valSeq[curPos] < 0 || valSeq[curPos] > 255)
                {
                    int tmpBase = getEstimatedBase(valSeq, curPos, len);
                    if (tmpBase != m_curBase)
                    {
                        m_curBase = tmpBase;
                        break;
                    }
                }
                curPos++;
            }
            return curPos - sPos;
        }

        /// <summary>
        /// Ends at the first value that fails isBinInt, even when the estimate keeps BINARY; in
        /// that case the next segment is RAW.
        /// </summary>
        private int countBin(int[] valSeq, int sPos, int len)
        {
            int curPos = sPos;
            while (curPos < len)
            {
                if (!isBinInt(valSeq[curPos]))
                {
                    int tmpBase = getEstimatedBase(valSeq, curPos, len);
                    if (tmpBase != m_curBase)
                    {
                        m_curBase = tmpBase;
                        break;
                    }
                    m_curBase = RAW;
                    break;
                }
                curPos++;
            }
            return curPos - sPos;
        }

        /// <summary>
        /// Same shape as countBin, with isNum deciding which values stay.
        /// </summary>
        private int countBinInt(int[] valSeq, int sPos, int len)
        {
            int curPos = sPos;
            while (curPos < len)
            {
                if (!isNum(valSeq[curPos]))
                {
                    int tmpBase = getEstimatedBase(valSeq, curPos, len);
                    if (tmpBase != m_curBase)
                    {
                        m_curBase = tmpBase;
                        break;
                    }
                    m_curBase = RAW;
                    break;
                }
                curPos++;
            }
            return curPos - sPos;
        }

        /// <summary>
        /// Same shape as countBin, keeping values from 0 to 255.
        /// </summary>
        private int countBinHex(int[] valSeq, int sPos, int len)
        {
            int curPos = sPos;
            while (curPos < len)
            {
                if (valSeq[curPos] < 0 || valSeq[curPos] > 255)
                {
                    int tmpBase = getEstimatedBase(valSeq, curPos, len);
                    if (tmpBase != m_curBase)
                    {
                        m_curBase = tmpBase;
                        break;
                    }
                    m_curBase = RAW;
                    break;
                }
                curPos++;
            }
            return curPos - sPos;
        }

        /// <summary>
        /// Estimates the cost of continuing in each base from sPos to the end: f0 is RAW, f1 TEXT,
        /// f2 NUMERIC, f3 BINARY, f4 BINARY_INT and f5 BINARY_HEX. The current base starts at 0 and
        /// the others carry a switch cost. After four values, a base wins early when its cost plus
        /// one beats all the others. Otherwise the truncated totals are compared at the end, with
        /// TEXT as the fallback.
        /// </summary>
        private int getEstimatedBase(int[] valSeq, int sPos, int len)
        {
            float f0 = 0f;
            float f1 = 1f;
            float f2 = 1f;
            float f3 = 1f;
            float f4 = 1f;
            float f5 = 1.25f;
            // Outside RAW, every base costs one more to reach, and the switch below then sets the
            // current base's starting cost to 0.
            if (m_curBase != RAW)
            {
                f0 = 1f;
                f1 = 2f;
                f2 = 2f;
                f3 = 2f;
                f4 = 2f;
                f5 = 2.25f;
            }
            switch (m_curBase)
            {
                case TEXT:
                    f1 = 0f;
                    break;
                case NUMERIC:
                    f2 = 0f;
                    break;
                case BINARY:
                    f3 = 0f;
                    break;
                case BINARY_INT:
                    f4 = 0f;
                    break;
                case BINARY_HEX:
                    f5 = 0f;
                    break;
                default:
                    break;
            }
            // Example from RAW over 1, 2, 3, 4: f0 = 2, f1 = f2 = f3 = 1 + 4 x 0.6666667 ≈ 3.67,
            // f4 = 4 and f5 = 5.25. After the fourth value, 2 + 1 = 3 is within all the others, so
            // RAW is returned.
            int curPos = sPos;
            while (curPos < len)
            {
                int curVal = valSeq[curPos++];
                if (isCommonNumeric(curVal))
                {
                    f0 += 0.5f;
                }
                else if (isBinHex(curVal))
                {
                    // A value from 128 to 255 rounds RAW's fractional digit cost up, then adds 2;
                    // any other non-digit adds 1.
                    f0 = (float)Math.Ceiling(f0) + 2f;
                }
                else
                {
                    f0 = (float)Math.Ceiling(f0) + 1f;
                }
                if (isText(curVal))
                {
                    f1 += 0.6666667f;
                }
                else if (isBinHex(curVal))
                {
                    f1 += 2.6666667f;
                }
                else
                {
                    f1 += 1.3333334f;
                }
                if (isBin(curVal))
                {
                    f2 += 0.6666667f;
                }
                else if (isBinHex(curVal))
                {
                    f2 += 2.6666667f;
                }
                else
                {
                    f2 += 1.3333334f;
                }
                if (isBinInt(curVal))
                {
                    f3 += 0.6666667f;
                }
                else if (isBinHex(curVal))
                {
                    f3 += 4.3333335f;
                }
                else
                {
                    f3 += 3.3333333f;
                }
                if (isNum(curVal))
                {
                    f4 += 0.75f;
                }
                else if (isBinHex(curVal))
                {
                    f4 += 4.25f;
                }
                else
                {
                    f4 += 3.25f;
                }
                // For f5, the three B07 mask codes and CUR_MAP_FNC1 cost 4 each, and every other
                // value costs 1.
                if (isTextMask(curVal))
                {
                    f5 += 4f;
                }
                else if (curVal == CUR_MAP_FNC1)
                {
                    f5 += 4f;
                }
                else
                {
                    f5 += 1f;
                }
                // Ties decide the order. RAW wins on <=, BINARY_HEX may tie only with RAW and TEXT
                // only with BINARY, while the rest need strict wins.
                if (curPos - sPos >= 4)
                {
                    float tmpF0 = f0 + 1f;
                    if (tmpF0 <= f1 && tmpF0 <= f2 && tmpF0 <= f3 && tmpF0 <= f4 && tmpF0 <= f5)
                    {
                        return RAW;
                    }
                    tmpF0 = f5 + 1f;
                    if (tmpF0 <= f0 && tmpF0 < f1 && tmpF0 < f2 && tmpF0 < f3 && tmpF0 < f4)
                    {
                        return BINARY_HEX;
                    }
                    tmpF0 = f4 + 1f;
                    if ((tmpF0 < f0 && tmpF0 < f1) && tmpF0 < f2 && tmpF0 < f3 && tmpF0 < f5)
                    {
                        return BINARY_INT;
                    }
                    tmpF0 = f2 + 1f;
                    if (tmpF0 < f0 && tmpF0 < f1 && tmpF0 < f3 && tmpF0 < f4 && tmpF0 < f5)
                    {
                        return NUMERIC;
                    }
                    tmpF0 = f3 + 1f;
                    if (tmpF0 < f0 && tmpF0 < f1 && tmpF0 < f2 && tmpF0 < f4 && tmpF0 < f5)
                    {
                        return BINARY;
                    }
                    tmpF0 = f1 + 1f;
                    if (tmpF0 < f0 && tmpF0 < f2 && tmpF0 < f4 && tmpF0 < f5 && tmpF0 <= f3)
                    {
                        return TEXT;
                    }
                }
            }
            // Without an early exit, the costs are truncated to ints and compared without the +1
            // margin. The literals 1, 6, 5, 3 and 4 are RAW, BINARY_HEX, BINARY_INT, NUMERIC and
            // BINARY, and 2 (TEXT) is returned when none of them wins.
            int[] calcArray = new int[6];
            calcArray[0] = (int)f0;
            calcArray[1] = (int)f1;
            calcArray[2] = (int)f2;
            calcArray[3] = (int)f3;
            calcArray[4] = (int)f4;
            calcArray[5] = (int)f5;
            int[] chooseCalcArray = calcArray;
            if (chooseCalcArray[0] <= chooseCalcArray[1] && chooseCalcArray[0] <= chooseCalcArray[2]
                && chooseCalcArray[0] <= chooseCalcArray[3] && chooseCalcArray[0] <= chooseCalcArray[4]
                && chooseCalcArray[0] <= chooseCalcArray[5])
            {
                return 1;
            }
            if (chooseCalcArray[5] < chooseCalcArray[0] && chooseCalcArray[5] < chooseCalcArray[1]
                && chooseCalcArray[5] < chooseCalcArray[2] && chooseCalcArray[5] < chooseCalcArray[3]
                && chooseCalcArray[5] < chooseCalcArray[4])
            {
                return 6;
            }
            if (chooseCalcArray[4] < chooseCalcArray[0] && chooseCalcArray[4] < chooseCalcArray[1]
                && chooseCalcArray[4] < chooseCalcArray[2] && chooseCalcArray[4] < chooseCalcArray[3]
                && chooseCalcArray[4] < chooseCalcArray[5])
            {
                return 5;
            }
            if (chooseCalcArray[2] < chooseCalcArray[0] && chooseCalcArray[2] < chooseCalcArray[1]
                && chooseCalcArray[2] < chooseCalcArray[3] && chooseCalcArray[2] < chooseCalcArray[4]
                && chooseCalcArray[2] < chooseCalcArray[5])
            {
                return 3;
            }
            if (chooseCalcArray[3] < chooseCalcArray[0] && chooseCalcArray[3] < chooseCalcArray[1]
                && chooseCalcArray[3] < chooseCalcArray[2] && chooseCalcArray[3] < chooseCalcArray[4]
                && chooseCalcArray[3] < chooseCalcArray[5])
            {
                return 4;
            }
            return 2;
        }

        private bool isCommonNumeric(int value_Renamed)
        {
            return value_Renamed >= '0' && value_Renamed <= '9';
        }

        private bool isBinHex(int value_Renamed)
        {
            return value_Renamed >= 128 && value_Renamed <= 255;
        }

        /// <summary>
        /// Digits, A to Z and space; used for TEXT's cost f1.
        /// </summary>
        private bool isText(int value_Renamed)
        {
            if (value_Renamed < '0' || value_Renamed > '9')
            {
                if (value_Renamed < 'A' || value_Renamed > 'Z')
                {
                    return value_Renamed == ' ';
                }
            }
            return true;
        }

        /// <summary>
        /// Digits, a to z and space; used for NUMERIC's cost f2.
        /// </summary>
        private bool isBin(int value_Renamed)
        {
            if (value_Renamed < '0' || value_Renamed > '9')
            {
                if (value_Renamed < 'a' || value_Renamed > 'z')
                {
                    return value_Renamed == ' ';
                }
            }
            return true;
        }

        /// <summary>
        /// Digits, A to Z, space, carriage return, '*' and '&gt;'; used for BINARY's cost f3 and by
        /// countBin.
        /// </summary>
        private bool isBinInt(int value_Renamed)
        {
            if (value_Renamed < '0' || value_Renamed > '9')
            {
                if (value_Renamed < 'A' || value_Renamed > 'Z')
                {
                    if (value_Renamed != ' ' && value_Renamed != '\r' && value_Renamed != '*')
                    {
                        return value_Renamed == '>';
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Codes 32 to 94, space through '^'; used for BINARY_INT's cost f4 and by countBinInt.
        /// </summary>
        private bool isNum(int value_Renamed)
        {
            return value_Renamed >= ' ' && value_Renamed <= '^';
        }

        private bool isTextMask(int value_Renamed)
        {
            return value_Renamed == B07.xu
                || value_Renamed == B07.xv
                || value_Renamed == B07.xw;
        }

        /// <summary>
        /// Appends one codeword and advances m_codeLen, with no check against the array length.
        /// </summary>
        private void addCodeToCIF(int value_Renamed)
        {
            m_codewordSeq[m_codeLen++] = value_Renamed;
        }

        /// <summary>
        /// When bIncludeLength is false, the array is length-prefixed: element 0 holds the count
        /// and elements 1 to count are appended, so [3, a, b, c] adds a, b and c. Every caller here
        /// passes false.
        /// </summary>
        private void addCodewordArrayToCIFNoLen(int[] codewordSeq, bool bIncludeLength)
        {
            if (bIncludeLength)
            {
                int i;
                for (i = 0; i < codewordSeq.Length; i++)
                {
                    addCodeToCIF(codewordSeq[i]);
                }
            }
            else
            {
                for (int i = 1; i <= codewordSeq[0]; i++)
                {
                    addCodeToCIF(codewordSeq[i]);
                }
            }
        }
    }
}
