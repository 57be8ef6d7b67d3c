namespace GALDALIA.EvbeVexGeneratorTrial.Resources {
    /// <summary>
    /// The class generates the encoded data for RSS Expanded.
    /// </summary>
    internal class F02 {

        /// <summary>
        /// The constant indicating the number of elements of a data character.
        /// </summary>
        private static int BARCHARWIDTH = 8;

        /// <summary>
        /// The constant indicating the number of elements of one half of a data character.
        /// </summary>
        private static int ELECWIDTH = 4;

        /// <summary>
        /// The 2-dimensional integer array defining the element widths of the finder patterns.
        /// </summary>
        private static int[][] WIDEVALUE = new int[][] {new int[]{1, 8, 4, 1, 1}, new int[]{1, 1, 4, 8, 1}, new int[]{3, 6, 4, 1, 1}, new int[]{1, 1, 4, 6, 3}, new int[]{3, 4, 6, 1, 1}, new int[]{1, 1, 6, 4, 3}, new int[]{3, 2, 8, 1, 1}, new int[]{1, 1, 8, 2, 3}, new int[]{2, 6, 5, 1, 1}, new int[]{1, 1, 5, 6, 2}, new int[]{2, 2, 9, 1, 1}, new int[]{1, 1, 9, 2, 2}};

        /// <summary>
        /// A 2-dimensioanl array representing the finder pattern sequences for each symbol size.
        /// </summary>
        private static int[][] OUTPUT_FUNCTION_DATABASE;

        /// <summary>
        /// A 2-dimensioanl array representing the checksum weight pairs for each finder pattern.
        /// </summary>
        private static int[][] CHECKSUM_WEIGHTS;

        /// <summary>
        /// The constant defining the index of the start value in the table.
        /// </summary>
        private static int IDX_START_VALUE;

        /// <summary>
        /// The constant defining the index of the upper limit in the table.
        /// </summary>
        private static int IDX_UPPER_LIMIT;

        /// <summary>
        /// The constant defining the index of the odd modules count in the table.
        /// </summary>
        private static int IDX_ODD_MODULES;

        /// <summary>
        /// The constant defining the index of the even modules count in the table.
        /// </summary>
        private static int IDX_EVEN_MODULES;

        /// <summary>
        /// The constant defining the index of the widest odd element in the table.
        /// </summary>
        private static int IDX_ODD_MAX_WIDTH;

        /// <summary>
        /// The constant defining the index of the widest even element in the table.
        /// </summary>
        private static int IDX_EVEN_MAX_WIDTH;

        /// <summary>
        /// The constant defining the index of the odd total in the table.
        /// </summary>
        private static int IDX_ODD_TOTAL;

        /// <summary>
        /// The constant defining the index of the even total in the table.
        /// </summary>
        private static int IDX_EVEN_TOTAL;

        /// <summary>
        /// A 2-dimensional array which is defining the boundaries for each symbol.
        /// </summary>
        private static int[][] SYMBOL_CHAR_VALUES;

        /// <summary>
        /// Encodes the message data.
        /// </summary>
        /// <param name="msgValSeq">The message character sequence.</param>
        /// <returns>The encoded data characters, <c>null</c> on failures.</returns>
        public static int[] encodeMessage(int[] msgValSeq) {
            Supports.F01 gs1Res = Supports.F02.acy(msgValSeq);

            if (gs1Res == null) {
                return null;
            }

            F03 rssData = new F03(gs1Res, false);
            if (!rssData.isValid()) {
                return null;
            }

            return rssData.getDataCharacters();
        }

        /// <summary>
        /// Computes the element widths of the symbol including the check character and the finder patterns.
        /// </summary>
        /// <param name="codewordSeq">The data character values.</param>
        /// <returns>The element widths of the symbol.</returns>
        public static int[] getSymbolElementWidths(int[] codewordSeq) {
            int[][] chars = computeCharacterWidths(codewordSeq);

            int[] checksum = new int[1];
            checksum[0] = computeChecksum(chars);

            int[][] checksums = computeCharacterWidths(checksum);

            return composeElementWidths(chars, checksums);
        }

        /// <summary>
        /// Computes the element widths of each data character value.
        /// @param val The data character values.
        /// @return An array containing the element widths of each character, odd and even elements interleaved.
        /// </summary>
        private static int[][] computeCharacterWidths(int[] val) {
            int[][] charVals = new int[val.Length][];
            for (int i = 0; i < val.Length; i++) {
                charVals[i] = new int[BARCHARWIDTH];
            }

            for (int i = 0; i < val.Length; i++) {
                long left = 0;
                long right = 0;

                int[] wideWidthLeft;
                int[] wideWidthRight;

                int widthArrayIndex = getSymbolIndex(val[i]);
                int widthArrayStartOffset = SYMBOL_CHAR_VALUES[widthArrayIndex][IDX_START_VALUE];

                left = (val[i] - widthArrayStartOffset) / SYMBOL_CHAR_VALUES[widthArrayIndex][IDX_EVEN_TOTAL];
                right = (val[i] - widthArrayStartOffset) % SYMBOL_CHAR_VALUES[widthArrayIndex][IDX_EVEN_TOTAL];

                wideWidthLeft = F10.getRSSwidths((int)left, SYMBOL_CHAR_VALUES[widthArrayIndex][IDX_ODD_MODULES], ELECWIDTH, SYMBOL_CHAR_VALUES[widthArrayIndex][IDX_ODD_MAX_WIDTH], false);
                wideWidthRight = F10.getRSSwidths((int)right, SYMBOL_CHAR_VALUES[widthArrayIndex][IDX_EVEN_MODULES], ELECWIDTH, SYMBOL_CHAR_VALUES[widthArrayIndex][IDX_EVEN_MAX_WIDTH], true);

                for (int j = 0; j < ELECWIDTH; j++) {
                    charVals[i][j * 2] = wideWidthLeft[j];
                    charVals[i][j * 2 + 1] = wideWidthRight[j];
                }
            }
            return charVals;
        }

        /// <summary>
        /// A method to compute and return the checksum value according to the weighted values.
        /// @param charVals The elements of the specified code.
        /// @return The check character value.
        /// </summary>
        private static int computeChecksum(int[][] charVals) {
            // reset checksum value
            int val = 0;

            int parityIndex = charVals.Length / 2 + 1;
            for (int i = 0; i < charVals.Length; i++) {
                int weightPatternIndex = OUTPUT_FUNCTION_DATABASE[parityIndex - 2][(i + 1) / 2];
                int calculateParityWeight = CHECKSUM_WEIGHTS[weightPatternIndex][(i + 1) % 2];

                for (int j = 0; j < BARCHARWIDTH; j++) {
                    val += charVals[i][j] * calculateParityWeight;
                    calculateParityWeight *= 3;
                    calculateParityWeight = calculateParityWeight % 211;
                    val = val % 211;
                }
            }

            val = val + (charVals.Length - 3) * 211;
            return val;
        }

        /// <summary>
        /// A method to compose the element widths of the whole symbol.
        /// </summary>
        /// <param name="character">The element widths of the data characters.</param>
        /// <param name="checksums">The element widths of the check character.</param>
        /// <returns>The element widths of the symbol.</returns>
        private static int[] composeElementWidths(int[][] character, int[][] checksums) {
            int barChars = character.Length + 1;
            int barSpaces = (barChars + 1) / 2;

            int dataCount = barChars * BARCHARWIDTH + barSpaces * 5;
            int[] newValue = new int[dataCount];

            int[][] elementsWidths = generateOutputBarElements(barSpaces);
            int index = 0;
            int checkSumCount = 0;

            for (int i = 0; i < barChars + barSpaces; i++) {
                if (i == 0) {
                    // check character
                    for (int j = 0; j < BARCHARWIDTH; j++) {
                        newValue[index++] = checksums[0][j];
                    }
                } else if ((i % 3) == 1) {
                    // finder pattern
                    for (int j = 0; j < 5; j++) {
                        newValue[index++] = elementsWidths[i / 3][j];
                    }
                } else {
                    if ((i % 3) == 0) {
                        for (int j = 0; j < BARCHARWIDTH; j++) {
                            newValue[index++] = character[checkSumCount][j];
                        }
                    } else {
                        for (int j = 0; j < BARCHARWIDTH; j++) {
                            newValue[index++] = character[checkSumCount][BARCHARWIDTH - 1 - j];
                        }
                    }
                    checkSumCount += 1;
                }
            }
            return newValue;
        }

        /// <summary>
        /// A method to return the index of the table containing the specified value.
        /// @param val The character value.
        /// @return The index of the table containing the value. Return an index for an invalid value on no match.
        /// </summary>
        private static int getSymbolIndex(int val) {
            for (int i = 0; i < SYMBOL_CHAR_VALUES.Length; i++) {
                if (val <= SYMBOL_CHAR_VALUES[i][IDX_UPPER_LIMIT]) {
                    return i;
                }
            }
            
            return -1;
        }

        /// <summary>
        /// A method to compose a 2-dimensional array of the finder pattern element widths.
        /// @param barCount The number of finder patterns.
        /// @return The 2-dimensional integer array.
        /// </summary>
        private static int[][] generateOutputBarElements(int barCount) {
            int[][] setOfBarElementsWidths = new int[barCount][];
            for (int i = 0; i < barCount; i++) {
                setOfBarElementsWidths[i] = new int[5];
            }

            // next char
            for (int i = 0; i < barCount; i++) {
                int pattern = OUTPUT_FUNCTION_DATABASE[barCount - 2][i];

                int[] charValues = WIDEVALUE[pattern];
                for (int j = 0; j < 5; j++) {
                    setOfBarElementsWidths[i][j] = charValues[j];
                }
            }
            return setOfBarElementsWidths;
        }

        /// <summary>
        /// The static constructor of the <c>F02</c> class.
        /// </summary>
        static F02() {
            OUTPUT_FUNCTION_DATABASE = new int[][] {new int[]{0, 1}, new int[]{0, 3, 2}, new int[]{0, 5, 2, 7}, new int[]{0, 9, 2, 7, 4}, new int[]{0, 9, 2, 7, 6, 11}, new int[]{0, 9, 2, 7, 8, 11, 10}, new int[]{0, 1, 2, 3, 4, 5, 6, 7}, new int[]{0, 1, 2, 3, 4, 5, 6, 9, 8}, new int[]{0, 1, 2, 3, 4, 5, 6, 9, 10, 11}, new int[]{0, 1, 2, 3, 4, 7, 6, 9, 8, 11, 10}};
            CHECKSUM_WEIGHTS = new int[][] {new int[]{0, 1}, new int[]{20, 189}, new int[]{193, 62}, new int[]{185, 113}, new int[]{150, 46}, new int[]{76, 43}, new int[]{16, 109}, new int[]{70, 134}, new int[]{148, 6}, new int[]{120, 79}, new int[]{103, 161}, new int[]{55, 45}};

            IDX_START_VALUE = 0;
            IDX_UPPER_LIMIT = 1;
            IDX_ODD_MODULES = 2;
            IDX_EVEN_MODULES = 3;
            IDX_ODD_MAX_WIDTH = 4;
            IDX_EVEN_MAX_WIDTH = 5;
            IDX_ODD_TOTAL = 6;
            IDX_EVEN_TOTAL = 7;
            SYMBOL_CHAR_VALUES = new int[][] {new int[]{0, 347, 12, 5, 7, 2, 87, 4}, new int[]{348, 1387, 10, 7, 5, 4, 52, 20}, new int[]{1388, 2947, 8, 9, 4, 5, 30, 52}, new int[]{2948, 3987, 6, 11, 3, 6, 10, 104}, new int[]{3988, 4191, 4, 13, 1, 8, 1, 204}};
        }
    }
}
