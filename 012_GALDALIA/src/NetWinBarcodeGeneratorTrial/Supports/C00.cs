/*
 * Turns a validated message into codewords held in a fixed 2700-entry buffer. processMessage reads
 * the values and the control-function manager from a C01 and writes an optional macro codeword. It
 * then either picks a mode per run or encodes everything in the mode fixed by sysMode, with each
 * run written as one C05 header codeword followed by its converter's output. getMacroCodewords
 * reads the same manager, so processMessage must run first.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
    internal class C00 {
        /// <summary>
        /// 0 picks a mode per run; 1, 2 and 3 force text, byte and numeric; any other value writes
        /// no data codewords.
        /// </summary>
        public int sysMode;
        private int[] codewords;
        private int codewordCount;
        private int[] messageValues;
        private int currentMode;
        private Native.C02 ctrlFuncMgr;

        public C00() {
            this.sysMode = 0;
            codewords = new int[2700];
            reset();
        }
        /// <summary>
        /// Runs only from the constructor, where sysMode is still 0, so currentMode starts at 1.
        /// </summary>
        private void reset() {
            codewordCount = 0;
            messageValues = null;
            ctrlFuncMgr = null;
            switch (this.sysMode) {
                case 1:
                case 2:
                case 3:
                    currentMode = this.sysMode;
                    break;
                default:
                    currentMode = 1;
                    break;
            }
        }
        /// <summary>
        /// Returns the whole buffer; only the first getLength() entries hold codewords.
        /// </summary>
        public int[] getValues() {
            return codewords;
        }
        public int getLength() {
            return codewordCount;
        }
        public void processMessage(Native.C01 userInput) {
            messageValues = userInput.getValidMsgValSeq(true);
            ctrlFuncMgr = userInput.getCtrlFuncMgr();
            processMacroControl(); //Analyze MACRO command
            if (sysMode == 0) {
                encodeAuto(messageValues, 0, messageValues.Length);
            } else {
                encodeWithMode(messageValues, 0, messageValues.Length, this.sysMode);
            }
        }
        private void processMacroControl() {
            Native.C00 ctrlItem = ctrlFuncMgr.getCtrlItem(2760704);
            // C05.cel is written only when this item sits at position 0, so it comes before every
            // data codeword.
            if (ctrlItem != null && ctrlItem.getPos() == 0) {
                addCodeword(C05.cel);
            }
        }
        private void encodeWithMode(int[] values, int start, int count, int mode) {
            int e = mode;
            switch (e) {
                case 1:
                    encodeText(values, start, count);
                    break;
                case 2:
                    encodeByte(values, start, count);
                    break;
                case 3:
                    encodeNumeric(values, start, count);
                    break;
            }
        }
        /// <summary>
        /// Example: "ABC" then thirteen digits. There are no digits at 0, and countText stops at 3
        /// before the digit run, so countBytes takes 3 and writes C05.ceh plus three bytes; the
        /// thirteen digits then form one numeric run under C05.cej.
        /// </summary>
        private void encodeAuto(int[] values, int start, int count) {
            int done = 0;
            this.currentMode = 1;
            while (done < count) {
                int pos = start + done;
                int remaining = count - done;
                int digits = countDigits(values, pos, remaining);
                // Digit runs shorter than 13 fall through to text or byte encoding.
                if (digits >= 13) {
                    encodeNumeric(values, pos, digits);
                    done += digits;
                    continue;
                }
                int textChars = countText(values, pos, remaining);
                if (textChars >= 5) {
                    encodeText(values, pos, textChars);
                    done += textChars;
                    continue;
                }
                int bytes = countBytes(values, pos, remaining);
                encodeByte(values, pos, bytes);
                done += bytes;
            }
        }
        private void encodeNumeric(int[] values, int start, int count) {
            this.currentMode = 3;
            int[] converted = C08.convert(values, start, count, ctrlFuncMgr);
            addCodeword(C05.cej);
            addCodewords(converted, false);
        }
        private void encodeText(int[] values, int start, int count) {
            this.currentMode = 1;
            int[] converted = Encodation.C01.convert(values, start, count);
            addCodeword(C05.ceg);
            addCodewords(converted, false);
        }
        private void encodeByte(int[] values, int start, int count) {
            int[] converted = null;
            // A lone byte while in text mode gets C05.cek and keeps currentMode at 1; otherwise
            // the mode becomes 2, with C05.cei when the count is a multiple of 6, else C05.ceh.
            if (count == 1 && this.currentMode == 1) {
                converted = C07.convert(values, start, count);
                addCodeword(C05.cek);
            } else {
                this.currentMode = 2;
                converted = C07.convert(values, start, count);
                if (count % 6 == 0) {
                    addCodeword(C05.cei);
                } else {
                    addCodeword(C05.ceh);
                }
            }
            addCodewords(converted, false);
        }
        private int countDigits(int[] values, int start, int count) {
            int i;
            for (i = 0; i < count; i++) {
                if (!isDigit(values[start + i]))
                    break;
            }
            return i;
        }
        private int countText(int[] values, int start, int count) {
            int i;
            for (i = 0; i < count; i++) {
                // Stops at a non-text value or at a digit starting a run of 13 or more, leaving
                // that run for numeric encoding.
                if (!isText(values[start + i]) || isDigit(values[start + i]) && countDigits(values, start + i, count - i) >= 13)
                    break;
            }
            return i;
        }
        private int countBytes(int[] values, int start, int count) {
            int i;
            for (i = 0; i < count; i++) {
                if (isText(values[start + i])) {
                    // A text value stays in the byte run only while the text run from there is
                    // shorter than 5 and is not a 13-digit run.
                    if (countText(values, start + i, count - i) < 5 && !(isDigit(values[start + i]) && countDigits(values, start + i, count - i) >= 13))
                        continue;
                    break;
                }
                if (isDigit(values[start + i]) && countDigits(values, start + i, count - i) >= 13)
                    break;
            }
            return i;
        }
        private bool isDigit(int value) {
            return value >= 48 && !(value > 57);
        }
        private bool isText(int value) {
            // Accepts ASCII 32 to 126 plus tab (9), line feed (10) and carriage return (13).
            if ((value < 32 || value > 126) && value != 9 && value != 10)
                return value == 13;
            else
                return true;
        }
        private void addCodeword(int value) {
            // A 2701st codeword throws IndexOutOfRangeException.
            codewords[this.codewordCount++] = value;
        }
        private void addCodewords(int[] values, bool all) {
            int i;
            if (all) {
                for (i = 0; i < values.Length; i++)
                    addCodeword(values[i]);
            } else {
                // With all false, values[0] is the count and only entries 1 to values[0] are
                // copied.
                for (i = 1; i <= values[0]; i++)
                    addCodeword(values[i]);
            }
        }
        public int[] getMacroCodewords() {
            Native.C00 a = ctrlFuncMgr.getMacroCtrlItem();
            if (a == null) {
                return null;
            }
            // Example: 300004 gives b = 4 and c = 3; c equals b - 1, so five codewords end with
            // C05.a, and g = 100003 gives d[1] = 111 and d[2] = 103.
            int b = a.getValue() % 100000;
            int c = a.getValue() / 100000;
            int[] d;
            if (c == b - 1) {
                d = new int[5];
                d[4] = C05.a;
            } else {
                d = new int[4];
            }
            d[0] = C05.b;
            int e = 0;
            Native.C00 i = ctrlFuncMgr.getFileIdCtrlItem();
            if (i != null) {
                e = i.getValue();
            }
            int g = 100000 + c % 100000;
            d[1] = g / 900;
            d[2] = g % 900;
            d[3] = e % 900;
            return d;
        }
    }
}
