/*
 * Converts between element-width patterns and their ordinal numbers, builds 65-bar four-state
 * symbols from numeric strings, and checks a 12-character input with a separator. I011's static
 * methods rank and unrank width patterns by counting combinations with combins. D02 validates 20-,
 * 25-, 29- or 31-digit input. It then packs the digits into one big number and takes a CRC of its
 * bytes. It splits the number into ten values, maps each to a 13-bit character from the tables
 * built in its constructor, and reads bar types from pairs of character bits. A015 accepts twelve
 * characters with the separator in position 9 and prepends three fixed codes.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Static combinatorial helpers; getRSSwidths and getRSSvalue are inverses of each other, and
    /// both count patterns with combins.
    /// </summary>
    class I011
    {
        /// <summary>
        /// Returns the val-th admissible pattern of elements widths summing to n, with each width
        /// from 1 to maxWidth. When noNarrow is false, at least one width must be 1. Example:
        /// val=0, n=4, elements=2, maxWidth=2 skips {1,3}, because 3 exceeds maxWidth, and returns
        /// {2,2}.
        /// </summary>
        public static int[] getRSSwidths(int val, int n, int elements, int maxWidth, bool noNarrow)
        {
            int[] widths = new int[elements];
            int elmWidth, width, subVal, lessVal, mxwElement;
            // A bit per element that is set while that element is tried at width 1; zero means
            // every element fixed so far is wider than 1.
            int narrowMask = 0;

            for (elmWidth = 0; elmWidth < elements - 1; elmWidth++)
            {
                // Tries widths 1, 2, … for the current element, subtracting the number of
                // completions for each, until val goes negative inside the current width's block.
                for (narrowMask |= (1 << elmWidth), width = 1; ; width++)
                {
                    // Number of ways to split the remaining n-width modules over the remaining
                    // elements, each at least 1 wide.
                    subVal = combins(n - width - 1, elements - elmWidth - 2);
                    // When a narrow element is required and none has appeared yet, removes the
                    // completions in which every remaining element is also wider than 1.
                    if (!noNarrow && narrowMask == 0 &&
                        (n - width - (elements - elmWidth - 1)) >= (elements - elmWidth - 1))
                    {
                        subVal -= combins(n - width - (elements - elmWidth), elements - elmWidth - 2);
                    }
                    if (elements - elmWidth - 1 > 1)
                    {
                        lessVal = 0;
                        // Counts completions where one remaining element exceeds maxWidth, and
                        // multiplies by the number of remaining elements that could be that one.
                        for (mxwElement = n - width - (elements - elmWidth - 2); mxwElement > maxWidth; mxwElement--)
                        {
                            lessVal += combins(n - width - mxwElement - 1, elements - elmWidth - 3);
                        }
                        subVal -= lessVal * (elements - 1 - elmWidth);
                    }
                    else if (n - width > maxWidth)
                    {
                        // With only one element left, its width is fixed at n-width, so exactly
                        // one completion is lost if that width is too large.
                        subVal--;
                    }
                    val -= subVal;
                    if (val < 0)
                    {
                        break;
                    }
                    narrowMask &= ~(1 << elmWidth);
                }
                // Undoes the last subtraction, so val becomes the offset inside the chosen width's
                // block for the next element.
                val += subVal;
                n -= width;
                widths[elmWidth] = width;
            }

            // The last element takes whatever modules remain, so the widths always sum to the
            // original n.
            widths[elmWidth] = n;

            return widths;
        }

        /// <summary>
        /// Inverse of getRSSwidths: it adds the completion counts of every width smaller than each
        /// element's actual width. Example: {2,2} with maxWidth 3 and noNarrow true gives 1, and
        /// getRSSwidths(1, 4, 2, 3, true) returns {2,2}.
        /// </summary>
        private static int getRSSvalue(int[] widths, int elements, int maxWidth, bool noNarrow)
        {
            int val = 0;
            int n;
            int bar, elmWidth, subVal, lessVal, mxwElement;
            int narrowMask = 0;

            // Total module count, from which the remaining budget is derived at each step.
            for (n = subVal = 0; subVal < elements; subVal++)
            {
                n += widths[subVal];
            }
            for (bar = 0; bar < elements - 1; bar++)
            {
                for (elmWidth = 1, narrowMask |= 1 << bar; elmWidth < widths[bar]; elmWidth++)
                {
                    subVal = combins(n - elmWidth - 1, elements - bar - 2);
                    if (!noNarrow && narrowMask == 0 &&
                        (n - elmWidth - (elements - bar - 1)) >= (elements - bar - 1))
                    {
                        subVal -= combins(n - elmWidth - (elements - bar), elements - bar - 2);
                    }
                    if (elements - bar - 1 > 1)
                    {
                        lessVal = 0;
                        for (mxwElement = n - elmWidth - (elements - bar - 2); mxwElement > maxWidth; mxwElement--)
                        {
                            lessVal += combins(n - elmWidth - mxwElement - 1, elements - bar - 3);
                        }
                        subVal -= lessVal * (elements - 1 - bar);
                    }
                    else if (n - elmWidth > maxWidth)
                    {
                        subVal--;
                    }
                    val += subVal;
                    narrowMask &= ~(1 << bar);
                }
                // After the inner loop elmWidth equals widths[bar], so this removes exactly that
                // element's modules from the budget.
                n -= elmWidth;
            }

            return val;
        }

        /// <summary>
        /// Binomial coefficient C(n, r). It multiplies n down to the larger of r and n-r, and
        /// divides by 1..smaller along the way to keep intermediates small. Example: C(5,2)
        /// computes 5/1=5, then 5·4/2=10.
        /// </summary>
        private static int combins(int n, int r)
        {
            int product;
            int larger, smaller;

            int decNum = 1;
            int divNum = 1;
            if ((n - r) > r)
            {
                smaller = r;
                larger = (n - r);
            }
            else
            {
                smaller = (n - r);
                larger = r;
            }

            // Each division is exact, since the product of t consecutive integers is divisible by
            // t!. The second loop finishes any divisors left when there were fewer multiplications
            // than divisors.
            for (product = n; product > larger; product--)
            {
                decNum *= product;

                if (divNum <= smaller)
                {
                    decNum = decNum / divNum;
                    divNum++;
                }
            }

            // With r=0 or r=n neither loop runs, and the result is 1.
            for (; divNum <= smaller; divNum++)
            {
                decNum = decNum / divNum;
            }

            return decNum;
        }
    }

    class D02 : Native.A00
    {
        /// <summary>
        /// Sets the symbol's parameters, including the fractions passed to setBar for ascenders,
        /// descenders and trackers. It fills the static lookup tables, which every construction
        /// rewrites with the same contents.
        /// </summary>
        public D02()
        {
            bcp = 36;
            bcq = 7.4f;
            bcs = 1.24f;
            bcv = 0.333333f;
            bct = 0.666666f;
            bcu = 0.666666f;
            bdf = BC_TYPE_FORCE_ON;
            bdg = bcn;
            bdh = bcn;
            bdi = bcn;
            bdj = 2;
            bdk = 0;
            initTable(table2Of13, 2, TABLE_2_OF_13_SIZE);
            initTable(table5Of13, 5, TABLE_5_OF_13_SIZE);
        }

        /// <summary>
        /// Lists every 13-bit value with bitCount set bits. A value and its 13-bit reversal go in
        /// adjacent slots from the front, while values equal to their own reversal fill the table
        /// from the back. Example for 2 bits: 3 and its reversal 6144 become entries 0 and 1, and
        /// 4097 lands in the last slot.
        /// </summary>
        private void initTable(int[] table, int bitCount, int size)
        {
            int i = 0;
            int j = size - 1;
            for (int v = 0; v < 8192; v++)
            {
                // The table is full; size must be even at the front boundary, or the paired write
                // could overrun before this check.
                if (i >= size)
                {
                    return;
                }
                int k = 0;
                for (int z = 0; z < 13; z++)
                {
                    if ((v & (1 << z)) > 0)
                    {
                        k = k + 1;
                    }
                }
                if (k == bitCount)
                {
                    int w = 0;
                    for (int x = 0; x < 13; x++)
                    {
                        // Mirrors bit x into bit 12-x, giving the reversal of v across 13 bits.
                        w = w | ((((v) >> (x)) & 1) << 12 - x);
                    }
                    // When the reversal is smaller than v, the pair was already stored when the
                    // smaller value was visited, so it is skipped.
                    if (w > v)
                    {
                        table[i++] = v;
                        table[i++] = w;
                    }
                    else if (w == v)
                    {
                        table[j--] = v;
                    }
                }
            }
        }

        protected override bool validate(int aCharVal)
        {
            return aCharVal >= '0' && aCharVal <= '9';
        }

        /// <summary>
        /// Accepts only the four lengths toBigNumber handles, and returns a copy or null; digit
        /// checking is per character in validate(int).
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);

            int[] toSrcSeq = null;
            if (srcValSeq.Length == 20 || srcValSeq.Length == 25 || srcValSeq.Length == 29 || srcValSeq.Length == 31)
            {
                toSrcSeq = new int[srcValSeq.Length];
                Array.Copy(srcValSeq, 0, toSrcSeq, 0, (srcValSeq.Length));
            }
            return toSrcSeq;
        }

        public override int[] convertCodeword(C01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// Returns the sequence unchanged; the check value is computed by crc11 inside encodeBars.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }

        /// <summary>
        /// Turns character codes into digit values 0–9, relying on validation having allowed only
        /// '0'..'9'.
        /// </summary>
        public override E04[] translate(int[] codewordSeq)
        {
            int[] tmpVal = new int[codewordSeq.Length];
            for (int i = 0; i < codewordSeq.Length; i++)
            {
                tmpVal[i] = codewordSeq[i] - '0';
            }
            return encodeBars(tmpVal);
        }

        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        /// <summary>
        /// Converts the digits to one number and takes a CRC of its bytes. It then splits the
        /// number into ten values, maps each to a 13-bit character, and spreads the CRC bits over
        /// the characters before reading the 65 bar types.
        /// </summary>
        private E04[] encodeBars(int[] b)
        {
            Resources.A01 object_ = toBigNumber(b);
            int[] j = new int[13];
            // Builds 13 bytes: the low byte of word 1, then the high and low bytes of words 2 to
            // 7, in that order.
            j[0] = object_.getInt(1) & 0xFF;
            for (int y = 2; y < 8; y++)
            {
                j[y * 2 - 3] = (object_.getInt(y) & 0xFF00) >> 8;
                j[y * 2 - 2] = object_.getInt(y) & 0xFF;
            }
            // The CRC is taken before the number is divided, because object_ is reassigned by each
            // division below.
            int l = crc11(j);
            int[] m = new int[10];
            // The last value uses radix 636 and the other nine use 1365, which is the combined
            // size of the two tables (1287 + 78).
            m[9] = Resources.A01.mod(object_, 636);
            object_ = Resources.A01.div(object_, 636);
            int t;
            for (t = 8; t > 0; t--)
            {
                m[t] = Resources.A01.mod(object_, 1365);
                object_ = Resources.A01.div(object_, 1365);
            }
            m[0] = Resources.A01.mod(object_, 1365);
            m[9] = m[9] * 2;
            // Bit 10 of the CRC offsets the first value; bits 0–9 are used for the per-character
            // inversion below.
            m[0] = (l & 0x400) != 0 ? m[0] + 659 : m[0];
            int[] n = new int[10];
            for (int k = 0; k < 10; k++)
            {
                // Indices below 1287 select a 5-bit character, and higher ones select a 2-bit
                // character after subtracting 1287.
                if (m[k] < TABLE_5_OF_13_SIZE)
                {
                    n[k] = table5Of13[m[k]];
                }
                else
                {
                    n[k] = table2Of13[m[k] - TABLE_5_OF_13_SIZE];
                }
            }
            for (t = 0; t < 10; t++)
            {
                if (((l >> t) & 1) != 0)
                {
                    // Inverts all 13 bits of character t when CRC bit t is set.
                    n[t] = n[t] ^ 0x1FFF;
                }
            }
            E04[] o = new E04[BAR_COUNT];
            for (int p = 0; p < BAR_COUNT; p++)
            {
                o[p] = new E04();
                // Each barMap row names two characters, by letter A–J, and a bit in each; q comes
                // from the first character and r from the second.
                int q = (n[barMap[p][0] - 'A'] >> barMap[p][1]) & 1;
                int r = (n[barMap[p][2] - 'A'] >> barMap[p][3]) & 1;
                // 0 gives a tracker, q alone a descender, r alone an ascender, and both a full
                // bar.
                switch (q + (r << 1))
                {
                    case 0:
                        setBar(o, p, BAR_TRACKER, p >= BAR_COUNT - 1);
                        break;
                    case 1:
                        setBar(o, p, BAR_DESCENDER, p >= BAR_COUNT - 1);
                        break;
                    case 2:
                        setBar(o, p, BAR_ASCENDER, p >= BAR_COUNT - 1);
                        break;
                    case 3:
                        setBar(o, p, BAR_FULL, p >= BAR_COUNT - 1);
                        break;
                }
            }
            return o;
        }

        /// <summary>
        /// Reads the digits 20 and beyond as a decimal number and adds it to a base chosen by the
        /// extra length. It then appends the first twenty digits. Example: with 25 digits whose
        /// last five are 12345, the running value starts at 1 + 12345 = 12346.
        /// </summary>
        private Resources.A01 toBigNumber(int[] b)
        {
            int i = b.Length;
            int j = i - 20;
            Resources.A01 object_ = new Resources.A01();
            switch (j)
            {
                case 0:
                    object_ = new Resources.A01("0");
                    break;
                case 5:
                    object_ = new Resources.A01("1");
                    break;
                case 9:
                    object_ = new Resources.A01("100001");
                    break;
                case 11:
                    object_ = new Resources.A01("1000100001");
                    break;
                default:
                    break;
            }
            if (j > 0)
            {
                Resources.A01 object__ = new Resources.A01(b[20]);
                for (int y = 21; y < i; y++)
                {
                    object__ = Resources.A01.mul(object__, new Resources.A01(10));
                    object__ = Resources.A01.add(object__, new Resources.A01(b[y]));
                }
                object_ = Resources.A01.add(object_, object__);
            }
            object_ = Resources.A01.mul(object_, new Resources.A01(10));
            object_ = Resources.A01.add(object_, new Resources.A01(b[0]));
            // The second digit is weighted by 5, not 10, so the result assumes that digit lies
            // from 0 to 4.
            object_ = Resources.A01.mul(object_, new Resources.A01(5));
            object_ = Resources.A01.add(object_, new Resources.A01(b[1]));
            for (int z = 2; z < 20; z++)
            {
                object_ = Resources.A01.mul(object_, new Resources.A01(10));
                object_ = Resources.A01.add(object_, new Resources.A01(b[z]));
            }
            return object_;
        }

        /// <summary>
        /// An 11-bit CRC with register start 0x7FF and polynomial 0xF35. It feeds 102 bits most
        /// significant first: the low 6 bits of b[0], then all 8 bits of b[1]..b[12].
        /// </summary>
        private int crc11(int[] b)
        {
            int POLY = 0xF35;
            int reg = 0x7FF;
            int e = 0;
            for (e = 0; e < 13; e++)
            {
                // Shifting b[0] left by 5 puts its bit 5 at bit 10, the bit tested against the
                // register. Shifting by 3 puts bit 7 of the later bytes there.
                int fromBit = (e == 0) ? 2 : 0;
                int g2 = e == 0 ? 5 : 3;
                int bufByte = b[e] << g2;
                for (int i2 = fromBit; i2 < 8; i2++)
                {
                    if (((reg ^ bufByte) & 0x400) != 0)
                    {
                        reg = (reg << 1) ^ POLY;
                    }
                    else
                    {
                        reg = reg << 1;
                    }
                    // Keeps the register at 11 bits after each shift.
                    reg = reg & 0x7FF;
                    bufByte = bufByte << 1;
                }
            }
            return reg;
        }

        /// <summary>
        /// Sets the bar type and its height, based on the fractions from the constructor, or the
        /// extended type for a full bar. The width is one module.
        /// </summary>
        private int setBar(E04[] bars, int index, int barType, bool isLast)
        {
            int f = index;
            bars[f].setType(0);
            if (barType == BAR_FULL)
            {
                bars[f].setTypeEx(1);
            }
            else if (barType == BAR_ASCENDER)
            {
                bars[f].setAscender(bct);
            }
            else if (barType == BAR_DESCENDER)
            {
                bars[f].setDescender(bcu);
            }
            else
            {
                bars[f].setTracker(bcv);
            }
            bars[f].setModuleWidth(BAR_MODULE_WIDTH);
            // Every bar except the last is followed by an interval.
            bars[f].setInterval(!isLast);
            f = f + 1;
            return f;
        }

        /// <summary>
        /// Groups the digits with spaces as 2, 3 and 15, plus the rest if longer than 20. Example:
        /// 01234567890123456789 becomes "01 234 567890123456789". Fewer than 20 characters makes
        /// Substring throw.
        /// </summary>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            E05[] textToPrintByLine = new E05[1];
            textToPrintByLine[0] = new E05();
            String showText = F00.convertToString(msgSeqVal);
            textToPrintByLine[0].textStr = showText.Substring(0, 2) + " ";
            textToPrintByLine[0].textStr += showText.Substring(2, 3) + " ";
            textToPrintByLine[0].textStr += showText.Substring(5, 15);
            if (showText.Length > (2 + 3 + 15))
            {
                textToPrintByLine[0].textStr += " " + showText.Substring(20);
            }

            textToPrintByLine[0].distanceY = bdd;
            return textToPrintByLine;
        }

        private static int BAR_TRACKER = 1;
        private static int BAR_ASCENDER = 2;
        private static int BAR_DESCENDER = 3;
        private static int BAR_FULL = 4;
        private static int BAR_MODULE_WIDTH = 1;
        private static int BAR_COUNT = 65;
        private static int MAX_DIGITS = 31;
        private static int TABLE_2_OF_13_SIZE = 78;
        private static int[] table2Of13 = new int[TABLE_2_OF_13_SIZE];
        private static int TABLE_5_OF_13_SIZE = 1287;
        private static int[] table5Of13 = new int[TABLE_5_OF_13_SIZE];
        private static int[][] barMap = new int[][]{
            new int[]{'H', 2, 'E', 3}, new int[]{'B', 10, 'A', 0}, new int[]{'J', 12, 'C', 8}, new int[]{'F', 5, 'G', 11}, new int[]{'I', 9, 'D', 1},
            new int[]{'A', 1, 'F', 12}, new int[]{'C', 5, 'B', 8}, new int[]{'E', 4, 'J', 11}, new int[]{'G', 3, 'I', 10}, new int[]{'D', 9, 'H', 6},
            new int[]{'F', 11, 'B', 4}, new int[]{'I', 5, 'C', 12}, new int[]{'J', 10, 'A', 2}, new int[]{'H', 1, 'G', 7}, new int[]{'D', 6, 'E', 9},
            new int[]{'A', 3, 'I', 6}, new int[]{'G', 4, 'C', 7}, new int[]{'B', 1, 'J', 9}, new int[]{'H', 10, 'F', 2}, new int[]{'E', 0, 'D', 8},
            new int[]{'G', 2, 'A', 4}, new int[]{'I', 11, 'B', 0}, new int[]{'J', 8, 'D', 12}, new int[]{'C', 6, 'H', 7}, new int[]{'F', 1, 'E', 10},
            new int[]{'B', 12, 'G', 9}, new int[]{'H', 3, 'I', 0}, new int[]{'F', 8, 'J', 7}, new int[]{'E', 6, 'C', 10}, new int[]{'D', 4, 'A', 5},
            new int[]{'I', 4, 'F', 7}, new int[]{'H', 11, 'B', 9}, new int[]{'G', 0, 'J', 6}, new int[]{'A', 6, 'E', 8}, new int[]{'C', 1, 'D', 2},
            new int[]{'F', 9, 'I', 12}, new int[]{'E', 11, 'G', 1}, new int[]{'J', 5, 'H', 4}, new int[]{'D', 3, 'B', 2}, new int[]{'A', 7, 'C', 0},
            new int[]{'B', 3, 'E', 1}, new int[]{'G', 10, 'D', 5}, new int[]{'I', 7, 'J', 4}, new int[]{'C', 11, 'F', 6}, new int[]{'A', 8, 'H', 12},
            new int[]{'E', 2, 'I', 1}, new int[]{'F', 10, 'D', 0}, new int[]{'J', 3, 'A', 9}, new int[]{'G', 5, 'C', 4}, new int[]{'H', 8, 'B', 7},
            new int[]{'F', 0, 'E', 5}, new int[]{'C', 3, 'A', 10}, new int[]{'G', 12, 'J', 2}, new int[]{'D', 11, 'B', 6}, new int[]{'I', 8, 'H', 9},
            new int[]{'F', 4, 'A', 11}, new int[]{'B', 5, 'C', 2}, new int[]{'J', 1, 'E', 12}, new int[]{'I', 3, 'G', 6}, new int[]{'H', 0, 'D', 7},
            new int[]{'E', 7, 'H', 5}, new int[]{'A', 12, 'B', 11}, new int[]{'C', 9, 'J', 0}, new int[]{'G', 8, 'F', 3}, new int[]{'D', 10, 'I', 2}
        };
    }

    /// <summary>
    /// Symbol variant that accepts a 9-character main part, a separator and a 2-character add-on.
    /// </summary>
    class A015 : A07
    {
        public A015()
        {
            bcp = 16;
            bdb = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            // The separator value is passed to the filter and must then appear exactly at index
            // MAIN_LENGTH.
            srcValSeq = C01.filterFunctionCharacter(srcValSeq, 2752513);
            int[] toSrcSeq = null;
            // Any other length or separator position leaves toSrcSeq null, so null is returned.
            if (srcValSeq.Length == (MAIN_LENGTH + 1 + ADDON_LENGTH) && srcValSeq[MAIN_LENGTH] == 2752513)
            {
                toSrcSeq = new int[MAIN_LENGTH + 1 + ADDON_LENGTH];
                Array.Copy(srcValSeq, 0, toSrcSeq, 0, toSrcSeq.Length);
            }

            int[] retVal = null;
            if (toSrcSeq != null)
            {
                // The result is three characters longer, with three fixed codes placed before the
                // 12 accepted characters.
                retVal = new int[toSrcSeq.Length + 3];
                retVal[0] = 0x39;
                retVal[1] = 0x37;
                retVal[2] = 0x37;
                Array.Copy(toSrcSeq, 0, retVal, 3, toSrcSeq.Length);
            }

            return retVal;
        }

        /// <summary>
        /// The index parameter is not used; the whole sequence is converted to a string and passed
        /// to bmw.
        /// </summary>
        public E04[] translate(int[] codewordSeq, int index)
        {
            return bmw(F00.convertToString(codewordSeq));
        }

        private static int MAIN_LENGTH = 9;
        private static int ADDON_LENGTH = 2;
    }
}
