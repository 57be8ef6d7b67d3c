/*
 * Encodes a Code128 message into one row of bars and spaces, plus a single line of human-readable
 * text. The flow is convertCodeword, which turns the validated input into codewords through F04,
 * then appendCheckSum, then translate or encodeCodewordsToBarMatrix, which swap each codeword for
 * its width pattern. The width tables are static and filled once by the static constructor, so
 * every instance shares them. Index 0 of a codeword sequence has to be a start code, and every
 * later codeword has to be a valid charPatterns index.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native {
    /// <summary>
    /// Implementation of Code128 Barcode.<br/>
    /// Code128 is able to encode all the 128 characters of the ASCII, takes one module as base unit.<br/>
    /// The structure of Code128 consists of start bars, data bars, check bits, stop bars.<br/>
    /// 
    /// Start bars have three sets of values: A, B and C.<br/>
    /// Set A is for upper case characters, numbers and control characters.<br/>
    /// Set B is for upper case characters, numbers and lower case characters.<br/>
    /// Set C is for the arrangement of two-digit-numbers.<br/>
    /// 
    /// During the process of encoding, SHIFT character switches the character set temporarily.<br/>
    /// CODE_A, CODE_B and CODE_C characters are able to switch the character set.<br/>
    /// </summary>
    internal class F00 : A00 {
        #region Constant values for Code128
        #region Functional character constant values
        /// <summary>
        /// The start values 103 to 105 lie past charPatterns' last index, 102. For that reason
        /// translate looks them up only at index 0 and maps them to the separate startA/B/C pattern
        /// arrays.
        /// </summary>
        internal const int START_A = 103;
        internal const int START_B = 104;
        internal const int START_C = 105;
        /// <summary>
        /// The set-switch, SHIFT and FNC1 values equal their rows in charPatterns. Because of this,
        /// they are translated like any data codeword.
        /// </summary>
        internal const int CODE_A = 101;
        internal const int CODE_B = 100;
        internal const int CODE_C = 99;
        internal const int SHIFT = 98;
        internal const int FNC1 = 102;

        internal const int START_NumChrMap = 4096;
        internal const int STOP_NumChrMap = 4097;
        #endregion
        #region Values for each character
        #region Module widths of bars and spaces
        /// <summary>
        /// Widths in modules, from 1 to 4, assigned in the static constructor. The pattern arrays
        /// copy these values when they are built, so changing them later does not alter existing
        /// patterns.
        /// </summary>
        private static int bar1;
        private static int bar2;
        private static int bar3;
        private static int bar4;
        private static int space1;
        private static int space2;
        private static int space3;
        private static int space4;
        #endregion

        #region Number of bars and spaces of a character
        /// <summary>
        /// Elements per start or data character, three bars and three spaces. countTotalWidth
        /// multiplies this by the codeword count.
        /// </summary>
        protected static int charElementCount;
        #endregion
        #region Start character patterns
        /// <summary>
        /// Each start pattern has six elements, so it fits the same per-codeword slot count as a
        /// data character.
        /// </summary>
        protected static int[] startAPattern;
        protected static int[] startBPattern;
        protected static int[] startCPattern;
        #endregion
        #region Stop character pattern
        /// <summary>
        /// Seven elements ending in a bar, one more than a data character. countTotalWidth adds its
        /// length separately for that reason.
        /// </summary>
        protected static int[] stopPattern;
        #endregion
        #region Character patterns
        /// <summary>
        /// Indexed by codeword value. Row i is the pattern for codeword i, from 0 to 102.
        /// </summary>
        protected static int[][] charPatterns;
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Only sets inherited fields. The pattern tables come from the static constructor, not
        /// from here.
        /// </summary>
        public F00() {
            supplCharCount = 22;
            isUppercaseOnly = false;
            encFunc = A00.ENC_FUNC_EXT;
            defaultEncFunc = A00.ENC_FUNC_DEFAULT;
            defaultSwitchFunc = A00.ENC_FUNC_DEFAULT;
            startEncFunc = A00.ENC_FUNC_DEFAULT;
            encodeMode = 2;
            startAscii = 0;
        }

        /// <summary>
        /// Accepts the ASCII range 0 to 127 inclusive. For example, 127 passes and 128 or -1 is
        /// rejected.
        /// </summary>
        protected override bool validate(int aCharVal) {
            return aCharVal >= 0 && aCharVal <= 127;
        }

        public override int[] validate(int[] srcValSeq) {
            return A01.filterFunctionCharacter(srcValSeq);
        }

        /// <summary>
        /// Build a sequence of data from the user's input message with respect to this barcode format.
        /// </summary>
        /// <param name="userInput">The message given from user in term of validated character's sequence</param>
        /// <returns>The sequence of symbol coded from the given user message</returns>
        public override int[] convertCodeword(A01 userInput) {
            // F04.toCodewords picks the start code and any set switches. Its result has to begin
            // with START_A, START_B or START_C for translate to emit a start pattern.
            var valCharSeq = userInput.getValidMsgValSeq(true);
            var seqArr = F04.toCodewords(valCharSeq, false);
            return seqArr;
        }

        /// <summary>
        /// Weighted modulo-103 sum. The start codeword has weight 1 and the codeword at position i
        /// has weight i. Example: START_B 104, then 'A' 33 and 'B' 34, gives 104 + 1*33 + 2*34 =
        /// 205, and 205 % 103 = 102.
        /// </summary>
        public override int[] appendCheckSum(int[] codewordSeq) {
            // Reads index 0 without a length check, so the sequence has to contain at least the
            // start codeword.
            var sum = codewordSeq[0];
            for (var i = 1; i < codewordSeq.Length; i++) {
                sum += i * codewordSeq[i];
            }
            // The remainder is always between 0 and 102, so the appended check codeword is always
            // a valid charPatterns index when translate runs.
            sum %= 103;
            return F07.appendChecksum(codewordSeq, sum);
        }

        public override C04[] translate(int[] codewordSeq) {
            // Slots are created up front and filled in place by joinCodingSeq. Each C04 has to
            // exist before setType or setModuleWidth can be called on it.
            var codings = new C04[countTotalWidth(codewordSeq)];
            for (var h = 0; h < codings.Length; h++) {
                codings[h] = new C04();
            }
            var offset = 0;
            // Only the first codeword is compared with the start codes. Any other value there
            // writes no start pattern and leaves offset at 0.
            if (codewordSeq[0] == START_A) {
                offset = joinCodingSeq(codings, offset, startAPattern, false);
            } else if (codewordSeq[0] == START_B) {
                offset = joinCodingSeq(codings, offset, startBPattern, false);
            } else if (codewordSeq[0] == START_C) {
                offset = joinCodingSeq(codings, offset, startCPattern, false);
            }
            // The data, switch and checksum codewords are all looked up the same way. A value
            // above 102 here would index past the end of charPatterns.
            for (var i = 1; i < codewordSeq.Length; i++) {
                offset = joinCodingSeq(codings, offset, charPatterns[codewordSeq[i]], false);
            }
            // The stop pattern fills the last seven slots. No later pattern follows it, so the
            // returned offset is not needed.
            joinCodingSeq(codings, offset, stopPattern, true);
            return codings;
        }

        public override C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
            // Code128 is linear, so the result is a matrix with exactly one row holding the whole
            // translated symbol.
            var codings = translate(codewordSeq);
            if (codings == null) {
                return null;
            }
            var encodings = new C04[1][];
            encodings[0] = codings;
            return encodings;
        }

        private int countTotalWidth(int[] codewordSeq) {
            // Counts bar and space elements, not modules. Example: start, two data codewords and a
            // checksum give 4 * 6 + 7 = 31 elements.
            return codewordSeq.Length * charElementCount + stopPattern.Length;
        }

        /// <summary>
        /// Arrange the values as bars and spaces. 
        /// </summary>
        /// <param name="codings">Translated barcode in terms of bars and spaces</param>
        /// <param name="offset">Offset of the starting index of the value sequence</param>
        /// <param name="cArray">Module widths of the bars and spaces of a character</param>
        /// <param name="isTarget">Whether the pattern is the stop pattern</param>
        /// <returns>The offset following the appended bars and spaces</returns>
        protected int joinCodingSeq(C04[] codings, int offset, int[] cArray, bool isTarget) {
            // Writes cArray.Length slots starting at offset and returns the next free slot. Calls
            // therefore chain, with each pattern placed directly after the previous one.
            var h = offset;
            for (var j = 0; j < cArray.Length; j++) {
                // Type alternates by position within the pattern. Every table starts with a bar,
                // so even positions take type 0 (bar) and odd positions take type 1 (space). This
                // restarts per pattern, which works because each six-element pattern ends on a
                // space and the next one starts on a bar.
                if (j % 2 == 0) {
                    codings[h].setType(0);
                } else {
                    codings[h].setType(1);
                }
                // The element keeps the module width from the table, from 1 to 4, rather than a
                // pixel size.
                codings[h].setModuleWidth(cArray[j]);
                codings[h].setInterval(false);
                h++;
            }
            return h;
        }

        /// <summary>
        /// Produces a single text entry for the whole message at the inherited baseDistanceY. The
        /// text is built from msgSeqVal by F07.convertToString.
        /// </summary>
        public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
            var pCharIntervals = new C05[1];
            pCharIntervals[0] = new C05();
            pCharIntervals[0].textStr = F07.convertToString(msgSeqVal);
            pCharIntervals[0].distanceY = baseDistanceY;
            return pCharIntervals;
        }

        #region Bar and space patterns
        /// <summary>
        /// Runs once before first use of the class, so the tables are ready before any instance
        /// calls translate.
        /// </summary>
        static F00() {
            bar1 = 1;
            bar2 = 2;
            bar3 = 3;
            bar4 = 4;
            space1 = 1;
            space2 = 2;
            space3 = 3;
            space4 = 4;
            // Must match the length of every start pattern and charPatterns row, because
            // countTotalWidth sizes the output array from it.
            charElementCount = 6;
            #region Values of each character

            #region Start characters
            // The three start patterns share their first three elements and differ only in the
            // last three. Each one sums to 11 modules, for example 2+1+1+4+1+2.
            startAPattern = new int[] { bar2, space1, bar1, space4, bar1, space2 };
            startBPattern = new int[] { bar2, space1, bar1, space2, bar1, space4 };
            startCPattern = new int[] { bar2, space1, bar1, space2, bar3, space2 };
            #endregion
            #region Stop character
            // Sums to 13 modules: 2+3+3+1+1+1+2.
            stopPattern = new int[] { bar2, space3, bar3, space1, bar1, space1, bar2 };
            #endregion
            #region Data characters

            // Each row is bar, space, bar, space, bar, space, and its widths sum to 11 modules.
            // For example, row 0 is 2+1+2+2+2+2 = 11. The trailing comments give the set B
            // character or function that each index stands for.
            charPatterns = new int[][] { 
                new int[] {bar2, space1, bar2, space2, bar2, space2},       // <space> 0
                new int[] {bar2, space2, bar2, space1, bar2, space2},       // ! 1
                new int[] {bar2, space2, bar2, space2, bar2, space1},       // " 2
                new int[] {bar1, space2, bar1, space2, bar2, space3},       // # 3
                new int[] {bar1, space2, bar1, space3, bar2, space2},       // $ 4
                new int[] {bar1, space3, bar1, space2, bar2, space2},       // % 5
                new int[] {bar1, space2, bar2, space2, bar1, space3},       // & 6
                new int[] {bar1, space2, bar2, space3, bar1, space2},       // ' 7
                new int[] {bar1, space3, bar2, space2, bar1, space2},       // ( 8
                new int[] {bar2, space2, bar1, space2, bar1, space3},       // ) 9
                new int[] {bar2, space2, bar1, space3, bar1, space2},       // * 10
                new int[] {bar2, space3, bar1, space2, bar1, space2},       // + 11
                new int[] {bar1, space1, bar2, space2, bar3, space2},       // , 12
                new int[] {bar1, space2, bar2, space1, bar3, space2},       // - 13
                new int[] {bar1, space2, bar2, space2, bar3, space1},       // . 14
                new int[] {bar1, space1, bar3, space2, bar2, space2},       // / 15
                new int[] {bar1, space2, bar3, space1, bar2, space2},       // 0 16
                new int[] {bar1, space2, bar3, space2, bar2, space1},       // 1 17
                new int[] {bar2, space2, bar3, space2, bar1, space1},       // 2 18
                new int[] {bar2, space2, bar1, space1, bar3, space2},       // 3 19
                new int[] {bar2, space2, bar1, space2, bar3, space1},       // 4 20
                new int[] {bar2, space1, bar3, space2, bar1, space2},       // 5 21
                new int[] {bar2, space2, bar3, space1, bar1, space2},       // 6 22
                new int[] {bar3, space1, bar2, space1, bar3, space1},       // 7 23
                new int[] {bar3, space1, bar1, space2, bar2, space2},       // 8 24
                new int[] {bar3, space2, bar1, space1, bar2, space2},       // 9 25
                new int[] {bar3, space2, bar1, space2, bar2, space1},       // : 26
                new int[] {bar3, space1, bar2, space2, bar1, space2},       // ; 27
                new int[] {bar3, space2, bar2, space1, bar1, space2},       // < 28
                new int[] {bar3, space2, bar2, space2, bar1, space1},       // = 29
                new int[] {bar2, space1, bar2, space1, bar2, space3},       // > 30
                new int[] {bar2, space1, bar2, space3, bar2, space1},       // ? 31
                new int[] {bar2, space3, bar2, space1, bar2, space1},       // @ 32
                new int[] {bar1, space1, bar1, space3, bar2, space3},       // A 33
                new int[] {bar1, space3, bar1, space1, bar2, space3},       // B 34
                new int[] {bar1, space3, bar1, space3, bar2, space1},       // C 35
                new int[] {bar1, space1, bar2, space3, bar1, space3},       // D 36
                new int[] {bar1, space3, bar2, space1, bar1, space3},       // E 37
                new int[] {bar1, space3, bar2, space3, bar1, space1},       // F 38
                new int[] {bar2, space1, bar1, space3, bar1, space3},       // G 39
                new int[] {bar2, space3, bar1, space1, bar1, space3},       // H 40
                new int[] {bar2, space3, bar1, space3, bar1, space1},       // I 41
                new int[] {bar1, space1, bar2, space1, bar3, space3},       // J 42
                new int[] {bar1, space1, bar2, space3, bar3, space1},       // K 43
                new int[] {bar1, space3, bar2, space1, bar3, space1},       // L 44
                new int[] {bar1, space1, bar3, space1, bar2, space3},       // M 45
                new int[] {bar1, space1, bar3, space3, bar2, space1},       // N 46
                new int[] {bar1, space3, bar3, space1, bar2, space1},       // O 47
                new int[] {bar3, space1, bar3, space1, bar2, space1},       // P 48
                new int[] {bar2, space1, bar1, space3, bar3, space1},       // Q 49
                new int[] {bar2, space3, bar1, space1, bar3, space1},       // R 50
                new int[] {bar2, space1, bar3, space1, bar1, space3},       // S 51
                new int[] {bar2, space1, bar3, space3, bar1, space1},       // T 52
                new int[] {bar2, space1, bar3, space1, bar3, space1},       // U 53
                new int[] {bar3, space1, bar1, space1, bar2, space3},       // V 54
                new int[] {bar3, space1, bar1, space3, bar2, space1},       // W 55
                new int[] {bar3, space3, bar1, space1, bar2, space1},       // X 56
                new int[] {bar3, space1, bar2, space1, bar1, space3},       // Y 57
                new int[] {bar3, space1, bar2, space3, bar1, space1},       // Z 58
                new int[] {bar3, space3, bar2, space1, bar1, space1},       // [ 59
                new int[] {bar3, space1, bar4, space1, bar1, space1},       // \ 60
                new int[] {bar2, space2, bar1, space4, bar1, space1},       // ] 61
                new int[] {bar4, space3, bar1, space1, bar1, space1},       // ^ 62
                new int[] {bar1, space1, bar1, space2, bar2, space4},       // _ 63
                new int[] {bar1, space1, bar1, space4, bar2, space2},       // ` 64
                new int[] {bar1, space2, bar1, space1, bar2, space4},       // a 65
                new int[] {bar1, space2, bar1, space4, bar2, space1},       // b 66
                new int[] {bar1, space4, bar1, space1, bar2, space2},       // c 67
                new int[] {bar1, space4, bar1, space2, bar2, space1},       // d 68
                new int[] {bar1, space1, bar2, space2, bar1, space4},       // e 69
                new int[] {bar1, space1, bar2, space4, bar1, space2},       // f 70
                new int[] {bar1, space2, bar2, space1, bar1, space4},       // g 71
                new int[] {bar1, space2, bar2, space4, bar1, space1},       // h 72
                new int[] {bar1, space4, bar2, space1, bar1, space2},       // i 73
                new int[] {bar1, space4, bar2, space2, bar1, space1},       // j 74
                new int[] {bar2, space4, bar1, space2, bar1, space1},       // k 75
                new int[] {bar2, space2, bar1, space1, bar1, space4},       // l 76
                new int[] {bar4, space1, bar3, space1, bar1, space1},       // m 77
                new int[] {bar2, space4, bar1, space1, bar1, space2},       // n 78
                new int[] {bar1, space3, bar4, space1, bar1, space1},       // o 79
                new int[] {bar1, space1, bar1, space2, bar4, space2},       // p 80
                new int[] {bar1, space2, bar1, space1, bar4, space2},       // q 81
                new int[] {bar1, space2, bar1, space2, bar4, space1},       // r 82
                new int[] {bar1, space1, bar4, space2, bar1, space2},       // s 83
                new int[] {bar1, space2, bar4, space1, bar1, space2},       // t 84
                new int[] {bar1, space2, bar4, space2, bar1, space1},       // u 85
                new int[] {bar4, space1, bar1, space2, bar1, space2},       // v 86
                new int[] {bar4, space2, bar1, space1, bar1, space2},       // w 87
                new int[] {bar4, space2, bar1, space2, bar1, space1},       // x 88
                new int[] {bar2, space1, bar2, space1, bar4, space1},       // y 89
                new int[] {bar2, space1, bar4, space1, bar2, space1},       // z 90
                new int[] {bar4, space1, bar2, space1, bar2, space1},       // { 91
                new int[] {bar1, space1, bar1, space1, bar4, space3},       // | 92
                new int[] {bar1, space1, bar1, space3, bar4, space1},       // } 93
                new int[] {bar1, space3, bar1, space1, bar4, space1},       // ~ 94
                new int[] {bar1, space1, bar4, space1, bar1, space3},       // <del> 95
                new int[] {bar1, space1, bar4, space3, bar1, space1},       // FNC3 96
                new int[] {bar4, space1, bar1, space1, bar1, space3},       // FNC2 97
                new int[] {bar4, space1, bar1, space3, bar1, space1},       // SHIFT 98
                new int[] {bar1, space1, bar3, space1, bar4, space1},       // CODE_C 99
                new int[] {bar1, space1, bar4, space1, bar3, space1},       // CODE_B 100
                new int[] {bar3, space1, bar1, space1, bar4, space1},       // CODE_A 101
                new int[] {bar4, space1, bar1, space1, bar3, space1},       // FNC1 102
            };
            #endregion
            #endregion
        }
        #endregion

    }
}
