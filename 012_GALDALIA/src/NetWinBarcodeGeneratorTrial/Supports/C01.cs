/*
 * Compacts text into codewords using four character sub-modes held as bit flags: upper-case alpha,
 * lower-case, mixed and punctuation, each a 30-entry row of codeTable. convert walks the input
 * once and emits each character's index within the current row. When the character is not in that
 * row, it first emits a one-character shift or one or two latch indices that change the row. The
 * indices are then paired into base-30 codewords. The helper methods report which rows contain a
 * character, where it sits in a row and where a latch or shift marker sits.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports.Encodation {
    internal class C01 {
        private const int MODE_ALPHA = 1;
        private const int MODE_LOWER = 2;
        private const int MODE_MIXED = 4;
        private const int MODE_PUNCT = 8;
        private const int HT = 9;
        private const int LF = 10;
        private const int CR = 13;
        private const int LATCH_ALPHA = 257;
        private const int SHIFT_ALPHA = 258;
        private const int LATCH_LOWER = 259;
        private const int LATCH_MIXED = 260;
        private const int LATCH_PUNCT = 261;
        private const int SHIFT_PUNCT = 262;
        private const int PAD = 29;

        /// <summary>
        /// Rows are alpha, lower, mixed and punct, in that order. Values 257-262 are latch and
        /// shift markers rather than characters, and some characters, such as CR and HT, appear in
        /// both the mixed and punct rows.
        /// </summary>
        static int[][] codeTable = {
			new int[] {
				0x41, 0x42, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48,
				0x49, 0x4a, 0x4b, 0x4c, 0x4d, 0x4e, 0x4f, 0x50,
				0x51, 0x52, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58,
				0x59, 0x5a, 0x20, LATCH_LOWER, LATCH_MIXED, SHIFT_PUNCT
			}, new int[] {
				0x61, 0x62, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68,
				0x69, 0x6a, 0x6b, 0x6c, 0x6d, 0x6e, 0x6f, 0x70,
				0x71, 0x72, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78,
				0x79, 0x7a, 0x20, SHIFT_ALPHA, LATCH_MIXED, SHIFT_PUNCT
			}, new int[] {
				0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37,
				0x38, 0x39, 0x26, CR, HT, 0x2c, 0x3a, 0x23,
				0x2d, 0x2e, 0x24, 0x2f, 0x2b, 0x25, 0x2a, 0x3d,
				0x5e, LATCH_PUNCT, 0x20, LATCH_LOWER, LATCH_ALPHA, SHIFT_PUNCT
			}, new int[] {
				0x3b, 0x3c, 0x3e, 0x40, 0x5b, 0x5c, 0x5d, 0x5f,
				0x60, 0x7e, 0x21, CR, HT, 0x2c, 0x3a, LF,
				0x2d, 0x2e, 0x24, 0x2f, 0x22, 0x7c, 0x2a, 0x28,
				0x29, 0x3f, 0x7b, 0x7d, 0x27, LATCH_ALPHA
			}
		};

        public static int[] convert(int[] srcStream, int offset, int dataLen) {
            // Each input character needs at most two latch indices plus its own index, so three
            // slots per character is the upper bound.
            int[] cw_temp = new int[dataLen * 3];
            int cw_idx = 0;

            int cur_prog_mode = MODE_ALPHA;
            int i, cur_val, cur_prog_mode_new;
            bool iscross;
            int next_cur_val, prog_mode_new_for_nextval;
            int latch, next_prog_mode;
            for (i = 0; i < dataLen; i++) {
                cur_val = srcStream[offset + i];
                cur_prog_mode_new = getModes((char)cur_val, cur_prog_mode);
                // Mode flags are distinct bits, so a non-zero AND means the character exists in
                // the current row and needs no mode change.
                if ((cur_prog_mode_new & cur_prog_mode) > 0) {
                    cw_temp[cw_idx++] = getCharIndex((char)cur_val, cur_prog_mode);
                } else {
                    iscross = true;
                    // Looks one character ahead: if the next one is also outside the current row,
                    // a latch is used instead of a shift. The look-ahead is skipped for the last
                    // two positions, which leaves iscross true.
                    if (i + 1 < dataLen - 1) {
                        next_cur_val = srcStream[offset + i + 1];
                        prog_mode_new_for_nextval = getModes((char)next_cur_val, cur_prog_mode);
                        if ((prog_mode_new_for_nextval & cur_prog_mode) == 0) {
                            iscross = false;
                        }
                    }

                    // A shift writes the shift index for the target row and then the character's
                    // index there, without changing cur_prog_mode. The shift index is 29 for punct
                    // and 27 for alpha, the positions of SHIFT_PUNCT and SHIFT_ALPHA in the rows
                    // they are shifted from.
                    if (iscross == true && canShift(cur_prog_mode, cur_prog_mode_new)) {
                        latch = selectMode(cur_prog_mode_new, true);
                        cw_temp[cw_idx++] = getShiftCode(cur_prog_mode, latch);
                        cw_temp[cw_idx++] = getCharIndex((char)cur_val, latch);
                    } else {
                        // Rows with no direct latch are reached through an intermediate row: lower
                        // to alpha and alpha to punct go via mixed, while punct to lower and punct
                        // to mixed go via alpha. Example: "Ab" emits 0 for A, then 27 (LATCH_LOWER
                        // in the alpha row), then 1 for b.
                        next_prog_mode = selectMode(cur_prog_mode_new, false);
                        if (cur_prog_mode == MODE_ALPHA) {
                            if (next_prog_mode == MODE_LOWER) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_LOWER, MODE_ALPHA);
                            } else if (next_prog_mode == MODE_MIXED) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_MIXED, MODE_ALPHA);
                            } else {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_MIXED, MODE_ALPHA);
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_PUNCT, MODE_MIXED);
                            }
                        } else if (cur_prog_mode == MODE_LOWER) {
                            if (next_prog_mode == MODE_ALPHA) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_MIXED, MODE_LOWER);
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_ALPHA, MODE_MIXED);
                            } else if (next_prog_mode == MODE_MIXED) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_MIXED, MODE_LOWER);
                            } else {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_MIXED, MODE_LOWER);
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_PUNCT, MODE_MIXED);
                            }
                        } else if (cur_prog_mode == MODE_MIXED) {
                            if (next_prog_mode == MODE_ALPHA) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_ALPHA, MODE_MIXED);
                            } else if (next_prog_mode == MODE_LOWER) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_LOWER, MODE_MIXED);
                            } else {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_PUNCT, MODE_MIXED);
                            }
                        } else {
                            if (next_prog_mode == MODE_ALPHA) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_ALPHA, MODE_PUNCT);
                            } else if (next_prog_mode == MODE_LOWER) {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_ALPHA, MODE_PUNCT);
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_LOWER, MODE_ALPHA);
                            } else {
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_ALPHA, MODE_PUNCT);
                                cw_temp[cw_idx++] = getCodeIndex(LATCH_MIXED, MODE_ALPHA);
                            }
                        }

                        cw_temp[cw_idx++] = getCharIndex((char)cur_val, next_prog_mode);
                        cur_prog_mode = next_prog_mode;
                    }
                }
            }
            // An odd count is padded with index 29 so the values pair up. Continuing "Ab": [0, 27,
            // 1, 29] becomes cw = [2, 27, 59], where cw[0] is the pair count and each pair is
            // high*30 + low.
            if (cw_idx % 2 != 0) {
                cw_temp[cw_idx++] = PAD;
            }

            cw_idx /= 2;
            int[] cw = new int[cw_idx + 1];
            cw[0] = cw_idx;
            for (int j = 0; j < cw_idx; j++) {
                cw[j + 1] = cw_temp[j * 2] * 30 + cw_temp[j * 2 + 1];
            }

            return cw;
        }

        /// <summary>
        /// Returns the modes in which character 'c' exists, or zero if not found.
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static int getModes(char c) {
            int progMode = 0;

            if (isAlpha(c)) {
                progMode |= MODE_ALPHA;
            }
            if (isLower(c)) {
                progMode |= MODE_LOWER;
            }
            if (isMixed(c)) {
                progMode |= MODE_MIXED;
            }
            if (isPunct(c)) {
                progMode |= MODE_PUNCT;
            }

            return progMode;
        }

        /// <summary>
        /// Returns the index of character 'c' in the table of mode 'd', or -1 if not found.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        private static int getCharIndex(char c, int d) {
            if (d == MODE_ALPHA) {
                return getAlphaIndex(c);
            }
            if (d == MODE_LOWER) {
                return getLowerIndex(c);
            }
            if (d == MODE_MIXED) {
                return getMixedIndex(c);
            }
            if (d == MODE_PUNCT) {
                return getPunctIndex(c);
            }
            return -1;
        }

        /// <summary>
        /// Finds a latch or shift marker's position in the row for mode d. An unrecognised d
        /// searches the alpha row, and -1 means the marker is absent from that row.
        /// </summary>
        private static int getCodeIndex(int c, int d) {
            int progMode = 0;
            if (d == MODE_ALPHA) {
                progMode = 0;
            } else if (d == MODE_LOWER) {
                progMode = 1;
            } else if (d == MODE_MIXED) {
                progMode = 2;
            } else if (d == MODE_PUNCT) {
                progMode = 3;
            }

            for (int i = 0; i < codeTable[progMode].Length; i++) {
                if (codeTable[progMode][i] == c) {
                    return i;
                }
            }

            return -1;
        }

        private static int getModes(char c, int d) {
            int progMode = 0;

            if (isAlpha(c)) {
                progMode |= MODE_ALPHA;
            }
            if (isLower(c)) {
                progMode |= MODE_LOWER;
            }
            if (isMixed(c)) {
                progMode |= MODE_MIXED;
            }
            if (isPunct(c)) {
                progMode |= MODE_PUNCT;
            }

            return progMode;
        }

        /// <summary>
        /// With d false, picks the first row containing the character, in alpha, lower, mixed,
        /// punct order, as a latch target. With d true, only alpha or punct, the two shift targets,
        /// are considered. Returns 0 when none match.
        /// </summary>
        private static int selectMode(int c, bool d) {
            if (!d) {
                if ((c & MODE_ALPHA) > 0)
                    return MODE_ALPHA;
                if ((c & MODE_LOWER) > 0)
                    return MODE_LOWER;
                if ((c & MODE_MIXED) > 0)
                    return MODE_MIXED;
                if ((c & MODE_PUNCT) > 0)
                    return MODE_PUNCT;
            } else {
                if ((c & MODE_ALPHA) > 0)
                    return MODE_ALPHA;
                if ((c & MODE_PUNCT) > 0)
                    return MODE_PUNCT;
            }

            return 0;
        }

        /// <summary>
        /// A shift into punct is allowed from any row, but a shift into alpha only from lower.
        /// </summary>
        private static bool canShift(int c, int d) {
            if ((d & MODE_PUNCT) != 0) {
                return true;
            }
            if (c == MODE_LOWER) {
                return ((d = (d & MODE_ALPHA)) != 0);
            }
            return false;
        }

        /// <summary>
        /// Returns true for any change out of mixed, for alpha or lower into mixed, and for punct
        /// into alpha.
        /// </summary>
        private static bool checkModeChange(int c, int d) {
            if (c == MODE_MIXED) {
                return true;
            }
            if (c == MODE_ALPHA && d == MODE_MIXED) {
                return true;
            }
            if (c == MODE_LOWER && d == MODE_MIXED) {
                return true;
            }
            return (c == MODE_PUNCT && d == MODE_ALPHA);
        }

        private static bool isAlpha(char c) {
            return (c >= 0x41 && c <= 0x5a) || c == 0x20;
        }

        /// <summary>
        /// Space maps to index 26 (0x1a), its position in the alpha row; getLowerIndex does the
        /// same for the lower row.
        /// </summary>
        private static int getAlphaIndex(char c) {
            if (c >= 0x41 && c <= 0x5a) {
                return (c - 0x41);
            }
            if (c == 0x20) {
                return 0x1a;
            }
            return -1;
        }

        private static bool isLower(char c) {
            return (c >= 0x61 && c <= 0x7a) || c == 0x20;
        }

        private static int getLowerIndex(char c) {
            if (c >= 0x61 && c <= 0x7a) {
                return (c - 0x61);
            }
            if (c == 0x20) {
                return 0x1a;
            }
            return -1;
        }

        /// <summary>
        /// Digits are checked by range, and the table scan starts at index 10 because entries 0-9
        /// of the mixed row are those digits.
        /// </summary>
        private static bool isMixed(char c) {
            if (c >= 0x30 && c <= 0x39)
                return true;
            for (int i = 10; i < codeTable[2].Length; i++) {
                if (c == codeTable[2][i]) {
                    return true;
                }
            }

            return false;
        }

        private static int getMixedIndex(char c) {
            for (int i = 0; i < codeTable[2].Length; i++) {
                if (c == codeTable[2][i]) {
                    return i;
                }
            }

            return -1;
        }

        private static bool isPunct(char c) {
            for (int i = 0; i < codeTable[3].Length; i++) {
                if (c == codeTable[3][i]) {
                    return true;
                }
            }

            return false;
        }

        private static int getPunctIndex(char c) {
            for (int i = 0; i < codeTable[3].Length; i++) {
                if (c == codeTable[3][i]) {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Only punct and alpha have shift codes; any other target gives -1.
        /// </summary>
        private static int getShiftCode(int c, int d) {
            if (d == MODE_PUNCT) {
                return 29;
            }
            if (d == MODE_ALPHA) {
                return 27;
            }
            return -1;
        }
    }
}
