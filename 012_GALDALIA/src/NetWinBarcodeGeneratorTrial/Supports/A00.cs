/*
 * Builds the bar and space element sequences for the two-digit and five-digit EAN/UPC add-on
 * symbols, plus the single human-readable label placed above them. bmw(string) and bmx(string)
 * each size an E04 array with CountElements and write the start guard. They then write each
 * digit's four widths from the odd or even pattern table, chosen by the add-on parity rule, with a
 * two-element separator between digits. Last, SetHeights marks the data elements with a descender
 * ratio. convertToHRI computes the label's element index range from the same layout arithmetic, so
 * any change to the guard, separator or pattern lengths must be mirrored there.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class A00 : Native.A00
    {
        /// <summary>
        /// Static initializers run in textual order, so these widths must stay above the arrays
        /// that copy them; moved below, those arrays would capture 0.
        /// </summary>
        protected static int BarWidth1 = 1;
        protected static int BarWidth2 = 2;
        protected static int BarWidth3 = 3;
        protected static int BarWidth4 = 4;

        protected static int SpaceWidth1 = 1;
        protected static int SpaceWidth2 = 2;
        protected static int SpaceWidth3 = 3;
        protected static int SpaceWidth4 = 4;
        /// <summary>
        /// Each digit pattern in the tables below has exactly this many elements, and its widths
        /// sum to 7 modules (e.g. 3+2+1+1).
        /// </summary>
        protected static int ElementsPerDigit = 4;

        protected static char[] DigitChars =
        {
            '0', '1', '2', '3', '4', '5', '6', '7', '8', '9'
        };

        protected static int[] bml = { BarWidth1, SpaceWidth1, BarWidth1 };
        protected static int[] bmm = { SpaceWidth1, BarWidth1, SpaceWidth1, BarWidth1, SpaceWidth1 };
        protected static int[] bmn = { SpaceWidth1, BarWidth1, SpaceWidth1, BarWidth1, SpaceWidth1, BarWidth1 };
        protected static int[] AddOnStartGuard = { BarWidth1, SpaceWidth1, BarWidth2 };
        protected static int[] AddOnSeparator = { SpaceWidth1, BarWidth1 };
        /// <summary>
        /// Widths for digits 0-9, each starting with a space; the even table holds each row
        /// reversed, e.g. digit 0 is 3,2,1,1 here and 1,1,2,3 there.
        /// </summary>
        protected static int[][] OddParityPatterns = new int[10][] {
            new int[]{ SpaceWidth3, BarWidth2, SpaceWidth1, BarWidth1},
            new int[]{ SpaceWidth2, BarWidth2, SpaceWidth2, BarWidth1},
            new int[]{ SpaceWidth2, BarWidth1, SpaceWidth2, BarWidth2},
            new int[]{ SpaceWidth1, BarWidth4, SpaceWidth1, BarWidth1},
            new int[]{ SpaceWidth1, BarWidth1, SpaceWidth3, BarWidth2},
            new int[]{ SpaceWidth1, BarWidth2, SpaceWidth3, BarWidth1},
            new int[]{ SpaceWidth1, BarWidth1, SpaceWidth1, BarWidth4},
            new int[]{ SpaceWidth1, BarWidth3, SpaceWidth1, BarWidth2},
            new int[]{ SpaceWidth1, BarWidth2, SpaceWidth1, BarWidth3},
            new int[]{ SpaceWidth3, BarWidth1, SpaceWidth1, BarWidth2}};
        protected static int[][] EvenParityPatterns = new int[10][] {
            new int[]{ SpaceWidth1, BarWidth1, SpaceWidth2, BarWidth3},
            new int[]{ SpaceWidth1, BarWidth2, SpaceWidth2, BarWidth2},
            new int[]{ SpaceWidth2, BarWidth2, SpaceWidth1, BarWidth2},
            new int[]{ SpaceWidth1, BarWidth1, SpaceWidth4, BarWidth1},
            new int[]{ SpaceWidth2, BarWidth3, SpaceWidth1, BarWidth1},
            new int[]{ SpaceWidth1, BarWidth3, SpaceWidth2, BarWidth1},
            new int[]{ SpaceWidth4, BarWidth1, SpaceWidth1, BarWidth1},
            new int[]{ SpaceWidth2, BarWidth1, SpaceWidth3, BarWidth1},
            new int[]{ SpaceWidth3, BarWidth1, SpaceWidth2, BarWidth1},
            new int[]{ SpaceWidth2, BarWidth1, SpaceWidth1, BarWidth3}};
        /// <summary>
        /// Same width sequences as OddParityPatterns but starting with a bar; e.g. digit 0 is
        /// 3,2,1,1 in both.
        /// </summary>
        protected static int[][] bms = new int[10][] {
            new int[]{ BarWidth3, SpaceWidth2, BarWidth1, SpaceWidth1},
            new int[]{ BarWidth2, SpaceWidth2, BarWidth2, SpaceWidth1},
            new int[]{ BarWidth2, SpaceWidth1, BarWidth2, SpaceWidth2},
            new int[]{ BarWidth1, SpaceWidth4, BarWidth1, SpaceWidth1},
            new int[]{ BarWidth1, SpaceWidth1, BarWidth3, SpaceWidth2},
            new int[]{ BarWidth1, SpaceWidth2, BarWidth3, SpaceWidth1},
            new int[]{ BarWidth1, SpaceWidth1, BarWidth1, SpaceWidth4},
            new int[]{ BarWidth1, SpaceWidth3, BarWidth1, SpaceWidth2},
            new int[]{ BarWidth1, SpaceWidth2, BarWidth1, SpaceWidth3},
            new int[]{ BarWidth3, SpaceWidth1, BarWidth1, SpaceWidth2}};

        /// <summary>
        /// Parity codes stored in FiveDigitParity and compared against in bmx.
        /// </summary>
        protected static int OddParity = 0;
        protected static int EvenParity = 1;
        /// <summary>
        /// These copy array references, not contents, and also depend on textual initialization
        /// order: placed above their sources they would hold null or 0.
        /// </summary>
        protected static int[][] bmq = OddParityPatterns;
        protected static int[][] bmr = EvenParityPatterns;
        protected static int bmj = ElementsPerDigit;
        protected static int bmt = OddParity;
        protected static int a = EvenParity;
        /// <summary>
        /// Row is the five-digit checksum 0-9, column the digit position; each entry picks the
        /// pattern table for that digit.
        /// </summary>
        private static int[][] FiveDigitParity = new int[10][] {
            new int[]{ EvenParity, EvenParity, OddParity, OddParity, OddParity },
            new int[]{ EvenParity, OddParity, EvenParity, OddParity, OddParity },
            new int[]{ EvenParity, OddParity, OddParity, EvenParity, OddParity },
            new int[]{ EvenParity, OddParity, OddParity, OddParity, EvenParity },
            new int[]{ OddParity, EvenParity, EvenParity, OddParity, OddParity },
            new int[]{ OddParity, OddParity, EvenParity, EvenParity, OddParity },
            new int[]{ OddParity, OddParity, OddParity, EvenParity, EvenParity },
            new int[]{ OddParity, EvenParity, OddParity, EvenParity, OddParity },
            new int[]{ OddParity, EvenParity, OddParity, OddParity, EvenParity },
            new int[]{ OddParity, OddParity, EvenParity, OddParity, EvenParity }};

        /// <summary>
        /// Passed to setDescender for the data elements of both add-on sizes.
        /// </summary>
        private static float AddOnHeightRatio = 0.95f;

        public A00()
        {
            bcw = 0.892057f;
            bcx = false;
            bcy = true;
            bcz = false;
            bda = false;
        }

        public override int[] validate(int[] srcValSeq)
        {
            return null;
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            return null;
        }

        public override E04[] translate(int[] codewordSeq)
        {
            return null;
        }

        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return null;
        }

        /// <summary>
        /// Accepts only character codes 48-57, the ASCII digits '0' to '9'.
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            return (aCharVal >= 48 && aCharVal <= 57);
        }

        public override int[] convertCodeword(C01 userInput)
        {
            // Delegates to C01 with true and returns its result unchanged.
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// Writes widths into consecutive elements from start and returns the next free index, so
        /// calls chain by feeding the result back as start. Types alternate between 0 and 1;
        /// barFirst decides whether the first element gets 0 or 1. Every written index must already
        /// hold an E04, or indexing throws.
        /// </summary>
        protected int AppendElements(E04[] bars, int start, int[] widths, bool isLast, bool barFirst)
        {
            int index = start;
            for (int i = 0; i < widths.Length; i++)
            {
                if (i % 2 == 0)
                {
                    bars[index].setType(barFirst ? 0 : 1);
                }
                else
                {
                    bars[index].setType(barFirst ? 1 : 0);
                }
                bars[index].setModuleWidth(widths[i]);
                bars[index].setInterval(false);
                index++;
            }
            return index;
        }

        /// <summary>
        /// Pass-through to AppendElements with the same arguments and return value.
        /// </summary>
        protected int bmw(E04[] bars, int start, int[] widths, bool isLast, bool barFirst)
        {
            return AppendElements(bars, start, widths, isLast, barFirst);
        }

        /// <summary>
        /// Pass-through to SetHeights.
        /// </summary>
        protected void bmw(E04[] bars, int from, int to, int heightKind, float ratio)
        {
            SetHeights(bars, from, to, heightKind, ratio);
        }

        /// <summary>
        /// The range is half-open: from inclusive, to exclusive. Any kind other than 2, 3 or 4
        /// resets the height ratio to 1 and ignores ratio.
        /// </summary>
        protected void SetHeights(E04[] bars, int from, int to, int heightKind, float ratio)
        {
            for (int index = from; index < to; index++)
            {
                int kind = (heightKind);
                switch (kind)
                {
                    case 3:
                        bars[index].setAscender(ratio);
                        break;
                    case 4:
                        bars[index].setDescender(ratio);
                        break;
                    case 2:
                        bars[index].setTracker(ratio);
                        break;
                    default:
                        bars[index].setHeightRatio(1f);
                        break;
                }

            }
        }

        /// <summary>
        /// Builds the two-digit add-on from digits[0] and digits[1]; a shorter string throws.
        /// Parity comes from the two-digit value: value % 4 of 0 or 1 makes the first digit odd,
        /// and an even value makes the second odd. Example "34": 34 % 4 = 2 gives even, 34 % 2 = 0
        /// gives odd.
        /// </summary>
        protected E04[] bmw(string digits)
        {
            if (digits == null)
            {
                return null;
            }
            // All elements are created up front because AppendElements only sets properties on
            // existing objects.
            E04[] bars = new E04[CountElements(digits)];
            int index;
            for (index = 0; index < bars.Length; index++)
            {
                bars[index] = new E04();
            }
            int position = 0;
            int dataStart = 0;

            position = AppendElements(bars, position, AddOnStartGuard, false, true);
            int first = (digits[0] - '0');
            int second = (digits[1] - '0');
            int value = (first * 10 + second);
            // Data starts after the three guard elements, so the height range below leaves the
            // guard at its default.
            dataStart = position;
            // A non-digit character writes no pattern, so later elements land four places earlier
            // and the last four stay at their defaults.
            if (first >= 0 && first <= 9)
            {
                if (value % 4 < 2)
                {
                    position = AppendElements(bars, position, OddParityPatterns[first], false, false);
                }
                else
                {
                    position = AppendElements(bars, position, EvenParityPatterns[first], false, false);
                }
            }

            position = AppendElements(bars, position, AddOnSeparator, false, false);

            if (second >= 0 && second <= 9)
            {
                if (value % 2 == 0)
                {
                    position = AppendElements(bars, position, OddParityPatterns[second], true, false);
                }
                else
                {
                    position = AppendElements(bars, position, EvenParityPatterns[second], true, false);
                }
            }

            // For "34" the layout is guard 0-2, digit 3-6, separator 7-8, digit 9-12, so position
            // is 13 and this marks indices 3 to 11.
            SetHeights(bars, dataStart, position - 1, 4, AddOnHeightRatio);
            return bars;
        }

        /// <summary>
        /// Builds the five-digit add-on from digits[0] to digits[4]; a shorter string throws.
        /// </summary>
        protected E04[] bmx(string digits)
        {
            if (digits == null)
            {
                return null;
            }
            E04[] bars = new E04[CountElements(digits)];
            int index;
            for (index = 0; index < bars.Length; index++)
            {
                bars[index] = new E04();
            }
            int position = 0;
            int dataStart = 0;

            position = AppendElements(bars, position, AddOnStartGuard, false, true);

            // Weighted sum with positions 0, 2, 4 times 3 and positions 1, 3 times 9, kept mod 10
            // to pick a FiveDigitParity row. Example "12345": (1+3+5)*3 = 27, (2+4)*9 = 54, 81 %
            // 10 = 1, giving even, odd, even, odd, odd.
            int checksum = 0;
            int pos, digit;
            for (pos = 0; pos < 5; pos++)
            {
                digit = (digits[pos] - '0');
                if (pos % 2 == 0)
                {
                    checksum += (digit * 3);
                }
                else
                {
                    checksum += (digit * 9);
                }
            }
            checksum %= 10;
            dataStart = position;
            int dataPos, dataDigit;
            // Each of the first four digits is followed by a separator; the fifth is written after
            // the loop without one. That gives 3 + 4*(4+2) + 4 = 31 elements, matching
            // CountElements for five digits.
            for (dataPos = 0; dataPos < 4; dataPos++)
            {
                dataDigit = (digits[dataPos] - '0');
                if (dataDigit >= 0 && dataDigit <= 9)
                {
                    if (FiveDigitParity[checksum][dataPos] == OddParity)
                    {
                        position = AppendElements(bars, position, OddParityPatterns[dataDigit], false, false);
                    }
                    else
                    {
                        position = AppendElements(bars, position, EvenParityPatterns[dataDigit], false, false);
                    }
                }
                position = AppendElements(bars, position, AddOnSeparator, false, false);
            }
            int lastDigit = (digits[4] - '0');
            if (lastDigit >= 0 && lastDigit <= 9)
            {
                if (FiveDigitParity[checksum][4] == OddParity)
                {
                    position = AppendElements(bars, position, OddParityPatterns[lastDigit], true, false);
                }
                else
                {
                    position = AppendElements(bars, position, EvenParityPatterns[lastDigit], true, false);
                }
            }
            // Marks every data element, from index 3 through 30 for a five-digit input.
            SetHeights(bars, dataStart, position, 4, AddOnHeightRatio);

            return bars;
        }

        /// <summary>
        /// Counts the guard, one separator between each pair of digits, and four elements per
        /// digit: 3 + 2*1 + 8 = 13 for two digits, 31 for five. The count depends only on length,
        /// not on which characters are digits.
        /// </summary>
        private int CountElements(string digits)
        {
            int count = AddOnStartGuard.Length + AddOnSeparator.Length * (digits.Length - 1);
            count += digits.Length * ElementsPerDigit;
            return count;
        }

        /// <summary>
        /// Returns one label centered on top, or null when the input or its string form is empty;
        /// startBarId skips the three guard elements.
        /// </summary>
        public E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum, int index)
        {
            if (msgSeqVal == null || msgSeqVal.Length == 0)
            {
                return null;
            }

            string text = F00.convertToString(msgSeqVal);
            if (text == null || text.Length == 0)
            {
                return null;
            }
            E05[] hri = new E05[1];

            hri[0] = new E05();
            hri[0].textStr = text;
            hri[0].position = E05.TEXT_POSITION_TOPCENTER;
            hri[0].startBarId = AddOnStartGuard.Length;
            // For two digits: 3 + 2 + 8 - 1 = 12, the last element. For five: 3 + 8 + 20 - 3 = 28.
            // Any other length leaves stopBarId as E05 initializes it.
            if (text.Length == 2)
            {
                hri[0].stopBarId = AddOnStartGuard.Length + AddOnSeparator.Length * (text.Length - 1) + text.Length * ElementsPerDigit - 1;
            }
            if (text.Length == 5)
            {
                hri[0].stopBarId = AddOnStartGuard.Length + AddOnSeparator.Length * (text.Length - 1) + text.Length * ElementsPerDigit - 3;
            }

            hri[0].distanceX = 0;
            hri[0].distanceY = -2;

            return hri;
        }
    }
}
