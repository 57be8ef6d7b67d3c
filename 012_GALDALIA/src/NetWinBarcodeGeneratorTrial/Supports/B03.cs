/*
 * Turns a validated message into a bit stream of mode segments. processMessage can segment the
 * input automatically, starting in numeric mode and letting each count method scan one run and set
 * curMode for the next. Otherwise it encodes everything in the single mode given by sysMode. Each
 * segment writes a mode indicator, a character count and the converted data into bitBuffer, with
 * field widths taken from version. A terminator of version-dependent length closes the stream, and
 * getValues packs the buffer into codewords.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
    class B03 {
        /// <summary>
        /// These are the indicator values written into the stream. curMode and sysMode use a
        /// different numbering: 1 numeric, 2 alphanumeric, 3 kanji, 4 byte.
        /// </summary>
        private const int MODE_KANJI = 0;
        private const int MODE_NUMERIC = 1;
        private const int MODE_ALPHANUMERIC = 2;
        private const int MODE_BYTE = 3;

        private const int SYS_MODE_AUTO = 0;

        public int sysMode;
        public int version;

        private B011 bitBuffer;
        private int[] msgSeq;

        private int curMode;
        private Native.C02 ctrlFuncMgr;

        /// <summary>
        /// Both tables are indexed by version, so version must be 0-7. Example: version 3 writes a
        /// 2-bit indicator and a 7-bit terminator, while version 0 writes no indicator bits.
        /// </summary>
        private int[] modeIndicatorLength = { 0, 1, 1, 2, 2, 3, 3, 3 };
        private int[] terminatorLength = { 3, 5, 5, 7, 7, 9, 9, 9 };

        public B03() {
            sysMode = 0;
            version = 1;
            bitBuffer = new B011();

            init();
        }

        private void init() {
            bitBuffer.reset();
            msgSeq = null;
            ctrlFuncMgr = null;

            // sysMode 1-4 forces that segment mode; any other value, including automatic 0, starts
            // in numeric mode.
            switch (sysMode) {
                case 1:
                case 2:
                case 3:
                case 4:
                    curMode = sysMode;
                    break;
                default:
                    curMode = 1;
                    break;
            }
        }

        public int[] getValues() {
            return bitBuffer.buildCodewords();
        }

        public void processMessage(Native.C01 userInput) {
            msgSeq = userInput.getValidMsgValSeq(true);
            ctrlFuncMgr = userInput.getCtrlFuncMgr();

            if (sysMode == SYS_MODE_AUTO) {
                encodeAuto(msgSeq, 0, msgSeq.Length, userInput);
            } else {
                encodeWithMode(msgSeq, 0, msgSeq.Length, sysMode, userInput);
            }
        }

        private void encodeWithMode(int[] srcSeq, int pos, int len, int sysMode, Native.C01 userInput) {
            int segMode = sysMode;

            switch (segMode) {
                case 1:
                    encodeNumeric(srcSeq, pos, len, false);
                    break;
                case 2:
                    encodeAlphanumeric(srcSeq, pos, len, false);
                    break;
                case 3:
                    encodeKanji(srcSeq, pos, len);
                    break;
                case 4:
                    encodeByte(srcSeq, pos, len);
                    break;
            }

            bitBuffer.assign(0, terminatorLength[version]);
        }

        /// <summary>
        /// len serves as the end index for the count methods, which is why processMessage passes
        /// pos 0. A zero count only switches curMode, so the next pass scans the same position in
        /// the new mode.
        /// </summary>
        private void encodeAuto(int[] srcSeq, int pos, int len, Native.C01 userInput) {
            int i = 0;
            curMode = 1;

            int start;
            int count;

            while (i < len) {
                start = pos + i;
                count = 0;

                switch (curMode) {
                    case 1:
                        count = countNumeric(srcSeq, start, len);
                        if (count > 0) {
                            encodeNumeric(srcSeq, start, count, false);
                        }
                        break;
                    case 2:
                        count = countAlphanumeric(srcSeq, start, len);
                        if (count > 0) {
                            encodeAlphanumeric(srcSeq, start, count, false);
                        }
                        break;
                    case 3:
                        count = countKanji(srcSeq, start, len);
                        if (count > 0) {
                            encodeKanji(srcSeq, start, count);
                        }
                        break;
                    case 4:
                        count = countByte(srcSeq, start, len);
                        if (count > 0) {
                            encodeByte(srcSeq, start, count);
                        }
                        break;
                }

                i += count;
            }

            bitBuffer.assign(0, terminatorLength[version]);
        }

        private void encodeNumeric(int[] srcSeq, int pos, int len, bool isBinSeg) {
            // The count written here is the number of input values in the segment, and its bit
            // width depends on both version and segment mode.
            bitBuffer.assign(MODE_NUMERIC, modeIndicatorLength[version]);
            bitBuffer.assign(len, ver_byte_notice_len_idx(1));

            B013.convert(srcSeq, pos, len, bitBuffer, false);
        }

        private void encodeAlphanumeric(int[] srcSeq, int pos, int len, bool isBinSeg) {
            bitBuffer.assign(MODE_ALPHANUMERIC, modeIndicatorLength[version]);
            bitBuffer.assign(len, ver_byte_notice_len_idx(2));

            B01.bnf(srcSeq, pos, len, bitBuffer, false);
        }

        private void encodeKanji(int[] srcSeq, int pos, int len) {
            bitBuffer.assign(MODE_KANJI, modeIndicatorLength[version]);
            bitBuffer.assign(len, ver_byte_notice_len_idx(3));

            B014.cgw(srcSeq, pos, len, bitBuffer);
        }

        private void encodeByte(int[] srcSeq, int pos, int len) {
            bitBuffer.assign(MODE_BYTE, modeIndicatorLength[version]);
            bitBuffer.assign(len, ver_byte_notice_len_idx(4));

            B015.cgq(srcSeq, pos, len, bitBuffer);
        }

        /// <summary>
        /// Stops at the first non-digit. The next run is alphanumeric if B01.bnf accepts that
        /// value, otherwise byte. A digit that also passes the kanji test ends the run only when
        /// more than 13 kanji values follow from there.
        /// </summary>
        private int countNumeric(int[] srcSeq, int pos, int len) {
            int i = pos;

            for (; i < len; i++) {
                if (!B013.cfv(srcSeq[i])) {
                    if (B01.bnf(srcSeq[i])) {
                        curMode = 2; break;
                    }
                    curMode = 4; break;
                } else if (B014.cgw(srcSeq[i])) {
                    int cursor_pos = countKanji(srcSeq, i, len);
                    if (cursor_pos > 13) {
                        curMode = 3; break;
                    }
                }
            }

            return i - pos;
        }

        /// <summary>
        /// A non-alphanumeric value ends the run in byte mode. A run of more than 6 kanji values,
        /// or more than 6 digits, ends it in that mode instead; shorter runs stay in alphanumeric.
        /// </summary>
        private int countAlphanumeric(int[] srcSeq, int pos, int len) {
            int i = pos;

            for (; i < len; i++) {
                if (!B01.bnf(srcSeq[i])) {
                    curMode = 4;
                    break;
                } else if (B014.cgw(srcSeq[i])) {
                    int kanjiCount = countKanji(srcSeq, i, len);
                    if (kanjiCount > 6) {
                        curMode = 3;
                        break;
                    } else
                        continue;
                } else if (B013.cfv(srcSeq[i])) {
                    int numericCount = countNumeric(srcSeq, i, len);
                    if (numericCount > 6) {
                        curMode = 1;
                        break;
                    }
                }
            }

            return i - pos;
        }

        /// <summary>
        /// Ends at the first non-kanji value and picks the next mode in order of preference:
        /// numeric, then alphanumeric, then byte.
        /// </summary>
        private int countKanji(int[] srcSeq, int pos, int len) {
            int i = pos;

            for (; i < len; i++) {
                if (!B014.cgw(srcSeq[i])) {
                    if (B013.cfv(srcSeq[i])) {
                        curMode = 1; break;
                    }
                    if (B01.bnf(srcSeq[i])) {
                        curMode = 2; break;
                    }
                    curMode = 4; break;
                }
            }

            return i - pos;
        }

        /// <summary>
        /// Ends at the first value B015.cgq rejects, choosing numeric for a digit and alphanumeric
        /// for anything else.
        /// </summary>
        private int countByte(int[] srcSeq, int pos, int len) {
            int i = pos;

            for (; i < len; i++) {
                if (!B015.cgq(srcSeq[i])) {
                    if (B013.cfv(srcSeq[i])) {
                        curMode = 1; break;
                    }
                    curMode = 2; break;
                }
            }

            return i - pos;
        }

        /// <summary>
        /// Returns the bit width of the character-count field for a version and segment mode (1
        /// numeric, 2 alphanumeric, 3 kanji, 4 byte). Example: version 4 with alphanumeric gives 4
        /// bits. Any combination not listed, such as byte in versions 0-2, yields a width of 0.
        /// </summary>
        private int ver_byte_notice_len_idx(int segMode) {
            if (version == 0) {
                if (segMode == 3)
                    return 3;
            } else if (version >= 1 && version <= 2) {
                if (segMode == 3)
                    return 4;
                if (segMode == 1)
                    return 3;
            } else if (version >= 3 && version <= 4) {
                if (segMode == 3)
                    return 5;
                if (segMode == 1)
                    return 4;
                if (segMode == 2)
                    return 4;
                if (segMode == 4)
                    return 3;
            } else if (version >= 5 && version <= 7) {
                if (segMode == 3)
                    return 6;
                if (segMode == 1)
                    return 5;
                if (segMode == 2)
                    return 5;
                if (segMode == 4)
                    return 4;
            }

            return 0;
        }
    }
}
