/*
 * Decodes Code 39 symbols, mapping nine narrow/wide element widths to indices in a 44-entry
 * pattern table where index 39 is the '*' start and stop character. ck slides a nine-run window
 * along a scan line's run widths and passes each '*' found beside a wide gap to cj, returning the
 * smallest width sum found. e2PVZ checks that every character slot has about the same width,
 * decodes the start, data and stop characters into the shared codes list, and passes that list to
 * cj. fvNS5 turns the indices into text, verifying the modulo-43 check character when enabled and
 * expanding full-ASCII shift pairs when isEx is set.
 */
using System;
using System.Collections;
using Line = GALDALIA.NetBarcodeReaderTrial.Native.EdgeLine;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    class C02 : A01
    {
        /// <summary>
        /// Each entry lists one character's nine element widths as decimal digits, 1 for narrow and
        /// 2 for wide. Its array index is the character value: 0-9 are digits, 10-35 letters, 36-38
        /// '-', '.' and space, 39 '*', and 40-43 '$', '/', '+' and '%', matching the mapping in
        /// fvNS5.
        /// </summary>
        private int[] barPatterns = new int[]{
    111221211, 211211112, 112211112, 212211111, 111221112, 211221111, 112221111,
    111211212, 211211211, 112211211, 211112112, 112112112, 212112111, 111122112,
    211122111, 112122111, 111112212, 211112211, 112112211, 111122211, 211111122,
    112111122, 212111121, 111121122, 211121121, 112121121, 111111222, 211111221,
    112111221, 111121221, 221111112, 122111112, 222111111, 121121112, 221121111,
    122121111, 121111212, 221111211, 122111211, 121121211, 121212111, 121211121,
    121112121, 111212121 };
        /**
        * Index of the special pattern of '*'
        */
        private const int StartStopCode = 39;
        /// <summary>
        /// Reverse lookup from a packed pattern number to its index in barPatterns; the constructor
        /// fills it once and DecodeToBinaryBlockPattern reads it.
        /// </summary>
        private Hashtable patternIndex;
        /// <summary>
        /// Character indices from the latest e2PVZ call, cleared once its width checks pass; on
        /// success it holds the start, data and stop indices in scan order.
        /// </summary>
        private ArrayList codes;
        private bool checksum;
        /// <summary>
        /// When set, fvNS5 also expands shift pairs through DecodeFullAscii.
        /// </summary>
        private bool isEx;
        public C02(bool checkSumFlag,bool code39Ex)
        {
            InitialPatterns();
            codes = new ArrayList();
            checksum = checkSumFlag;
            isEx = code39Ex;
            ch = 1;
        }
        private void InitialPatterns()
        {
            patternIndex = new Hashtable();
            for (int i = 0; i < barPatterns.Length; i++)
            {
                patternIndex[barPatterns[i]] = i;
            }
        }

        /// <summary>
        /// Turns a run count into a character count: n characters take 9 runs each plus one gap
        /// between neighbours, so 10n - 1 runs. For example, 39 gives 39 / 10 + 1 = 4. Counts of 20
        /// or less, or counts not ending in 9, give -1, so at least three characters (29 runs) are
        /// needed.
        /// </summary>
        internal override int AonGa(int quietZone)
        {
            if (quietZone > 20 && quietZone % 10 == 9)
            {
                return quietZone / 10 + 1;
            }
            return -1;
        }
        internal override bool K5h61Z()
        {
            return checksum;
        }
        internal override double Ye4Gy()
        {
            return 0.0;
        }
        internal override double cl()
        {
            return 0.0;
        }
        /// <summary>
        /// Looks for '*' characters that touch a wide gap on one side. It returns the smallest
        /// nine-run width sum among the matches, or Int16.MaxValue when none matches. The two-step
        /// stride keeps the window's first run at one parity throughout the scan.
        /// </summary>
        internal override int ck(int srcId, int k, int w, int[] lineInfo, int lineWidth, int density)
        {
            // A zero first entry moves the first window from index 1 to index 3, two entries on,
            // so parity is kept and rb - 1 is still a valid index.
            int rb = lineInfo[0] == 0 ? 3 : 1;
            int sumW = lineInfo[rb];
            for (int i = 1; i < 9; i++)
            {
                sumW += lineInfo[rb + i];
            }
            int wSum = Int16.MaxValue;
            int thre = 4;
            // The update clause slides the nine-run sum by two entries: it drops the widths at the
            // old rb and rb + 1 and adds those now at rb + 7 and rb + 8, so sumW is never
            // recomputed from scratch.
            for (; rb + 9 <= w
                ; sumW -= lineInfo[rb] + lineInfo[rb + 1], rb += 2, sumW += lineInfo[rb + 7] + lineInfo[rb + 8])
            {
                // Forward case: the run before the window is wider than a quarter of the character
                // (or the window starts at index 1), and the run after it is under half the
                // character width. A window that meets this test skips the backward test at this
                // position.
                if ((rb == 1 || sumW < lineInfo[rb - 1] * thre)
                    && lineInfo[rb + 9] < sumW / 2)
                {
                    int b = DecodeToBinaryBlockPattern(lineInfo, rb, true);
                    if (b == StartStopCode)
                    {
                        cj(srcId, k, lineInfo, rb, 9, lineWidth, b, true, density);
                        if (sumW < wSum)
                        {
                            wSum = sumW;
                        }
                    }
                    continue;
                }
                // Backward case: the run before the window is under half the character width, and
                // either the window sits at w - 10 or the run after it is over a quarter of the
                // character width. A '*' found here is reported with false.
                if (lineInfo[rb - 1] < sumW / 2
                    && (rb == w - 10 || sumW < lineInfo[rb + 9] * thre))
                {
                    int b = DecodeToBinaryBlockPattern(lineInfo, rb, true);
                    if (b == StartStopCode)
                    {
                        cj(srcId, k, lineInfo, rb, 9, lineWidth, b, false, density);
                        if (sumW < wSum)
                        {
                            wSum = sumW;
                        }
                    }
                }
            }
            return wSum;
        }
        /// <summary>
        /// Decodes one candidate symbol laid out as start '*', data characters and stop '*', each
        /// starting ten runs after the previous one. Any failed check returns without calling cj.
        /// </summary>
        internal override void e2PVZ(int barcodeLengthWithQuietZone, int[] data,
            Line line,Line line1)
        {
            int parsedLength = AonGa(barcodeLengthWithQuietZone);

            int totalDistance = 0;
            for (int i = 0; i < barcodeLengthWithQuietZone; i++)
            {
                totalDistance += data[i];
            }
            // Average width of one character together with its share of the gaps. For example, 400
            // units over 4 characters gives 100.
            int unitDistance = totalDistance / parsedLength;
            for (int bi = 0; bi < parsedLength; bi++)
            {
                int sumDistance = 0;
                for (int i = 0; i < 9; i++)
                {
                    sumDistance += data[10 * bi + i];
                }
                // Each character's nine-run width must lie within a fifth of that average. With an
                // average of 100, a sum of 125 differs by 25, which is more than 20, so the symbol
                // is rejected.
                if (Math.Abs(sumDistance - unitDistance) > unitDistance / 5)
                {
                    return;
                }
            }
            // The first character is read with direction true, which allows a tie for the widest
            // space when the first widest space is at position 1, as in '*'.
            int c = DecodeToBinaryBlockPattern(data, 0, true);
            if (c != StartStopCode)
            {
                return;
            }
            codes.Clear();
            codes.Add(c);
            // w is the offset of the current slot; slot 0 held the start character.
            int w = 10;
            while (barcodeLengthWithQuietZone - w > 9)
            {
                // Data characters are read with direction false, so any tie for the widest space
                // rejects them.
                c = DecodeToBinaryBlockPattern(data, w, false);
                // Results outside 0-43 end decoding, except the value 0xFFFF, which is stored as
                // it is.
                if (c < 0 || c > 43)
                {
                    if (c != 0xFFFF)
                    {
                        return;
                    }
                }
                codes.Add(c);
                w += 10;
            }
            // For 39 runs the loop decodes the slots at 10 and 20 and stops with w at 30. The last
            // slot must decode to '*' and end exactly on the final run (39 - 30 == 9) before the
            // four indices go to cj.
            c = DecodeToBinaryBlockPattern(data, w, true);
            if (c == StartStopCode)
            {
                codes.Add(c);
                if (barcodeLengthWithQuietZone - w == 9)
                {
                    cj(codes, line,line1);
                }
            }
        }


        /**
        * Chk the valid of given string with its checksum character
        */
        private bool CheckSum(string barcodeString)
        {
            // Sums the values between the leading '*' and the check character, which sits just
            // before the trailing '*', then compares the total modulo 43 with the check value.
            int total = 0;
            for (int i = 1; i < barcodeString.Length - 2; i++)
            {
                int ch = barcodeString[i];
                // Values above 39 are lowered by one because 39 is '*', which is outside the
                // checked set, so '$' (40) through '%' (43) count as 39 to 42. For example, [39,
                // 1, 2, 3, 6, 39] sums to 1 + 2 + 3 = 6, and 6 % 43 matches the check value 6.
                if (ch > 39)
                    ch--;
                total += ch;
            }
            int checkChar = barcodeString[barcodeString.Length - 2];
            if (checkChar > 39)
                checkChar--;
            return (total % 0x2B) == checkChar;
        }

        /// <summary>
        /// Classifies the nine runs from offset as narrow or wide and returns the barPatterns
        /// index, or -1. Even positions are treated as bars and odd positions as spaces. Two shapes
        /// are handled: one wide space with two wide bars, or three wide spaces with all bars
        /// narrow.
        /// </summary>
        private int DecodeToBinaryBlockPattern(int[] data, int offset, bool direction)
        {
            int[] widths = new int[9];
            int sum = 0;
            int minV = Int16.MaxValue;
            int maxV = -1;
            int height;
            for (height = 0; height < 9; height++)
            {
                widths[height] = data[offset + height];
                sum += data[offset + height];
                if (widths[height] < minV)
                {
                    minV = widths[height];
                }
                if (widths[height] > maxV)
                {
                    maxV = widths[height];
                }
            }
            // Rejects any run wider than 4/9 of the total or narrower than 1/36 of it; with a sum
            // of 90 the limits are 40 and 2.
            if (maxV > sum * 4 / 9 || minV < sum / 9 / 4)
            {
                return -1;
            }
            // The narrowest space is narrow in both shapes, so it is found first and excluded from
            // the next test.
            int minSmallPos = Int32.MaxValue;
            int posToMark = -1;
            for (height = 1; height < 9; height += 2)
            {
                if (widths[height] < minSmallPos)
                {
                    minSmallPos = widths[height];
                    posToMark = height;
                }
            }
            int space;
            // If some other space is no wider than a bar, the loop breaks with space < 9 and the
            // one-wide-space case follows. If every other space is wider than every bar, space
            // reaches 9 and the three-wide-space case is used.
            for (space = 1; space < 9; space += 2)
            {
                if (space != posToMark)
                {
                    int bar;
                    for (bar = 0; bar < 9 && widths[bar] < widths[space]; bar += 2)
                    {
                    }
                    if (bar < 9)
                    {
                        break;
                    }
                }
            }
            if (space < 9)
            {
                int maxSpace = -1;
                int maxSpacePos = -1;
                bool uniqueSpace = false;
                for (int i = 1; i < 9; i += 2)
                {
                    if (widths[i] > maxSpace)
                    {
                        maxSpace = widths[i];
                        maxSpacePos = i;
                        uniqueSpace = true;
                    }
                    else if (widths[i] == maxSpace)
                    {
                        uniqueSpace = false;
                    }
                }
                // A tie for the widest space is allowed only with direction true and when the
                // first widest space is at position 1. maxSpacePos keeps the first position that
                // reached the maximum, because later equal widths do not replace it.
                if (!uniqueSpace)
                {
                    if (!direction || (direction && maxSpacePos != 1))
                    {
                        return -1;
                    }
                }
                int maxBar = -1;
                int maxBarPos = -1;
                for (int i = 0; i < 9; i += 2)
                {
                    if (widths[i] > maxBar)
                    {
                        maxBar = widths[i];
                        maxBarPos = i;
                    }
                }
                // The widest bar is blanked to -1 so the next scan finds the second widest, which
                // must be unique. A tie for the widest bar simply keeps the earlier position.
                widths[maxBarPos] = -1;
                int secondBar = -1;
                int secondBarPos = -1;
                bool uniqueBar = false;
                for (int i = 0; i < 9; i += 2)
                {
                    if (widths[i] > secondBar)
                    {
                        secondBar = widths[i];
                        secondBarPos = i;
                        uniqueBar = true;
                    }
                    else if (widths[i] == secondBar)
                    {
                        uniqueBar = false;
                    }
                }
                if (!uniqueBar)
                {
                    return -1;
                }
                for (int i = 0; i < 9; i++)
                {
                    widths[i] = 1;
                }
                widths[maxBarPos] = 2;
                widths[secondBarPos] = 2;
                widths[maxSpacePos] = 2;
            }
            else
            {
                // Three-wide-space case: all bars and the narrowest space become 1 and the other
                // three spaces become 2. A second space equal to the narrowest one makes the
                // pattern ambiguous, so -1 is returned.
                for (int i = 0; i < 9; i += 2)
                {
                    widths[i] = 1;
                }
                for (int i = 1; i < 9; i += 2)
                {
                    if (i == posToMark)
                    {
                        widths[i] = 1;
                    }
                    else
                    {
                        if (widths[i] == minSmallPos)
                        {
                            return -1;
                        }
                        widths[i] = 2;
                    }
                }
            }
            // Packs the nine 1/2 values as decimal digits. For example, widths 1,2,1,1,2,1,2,1,1
            // give 121121211, which the table maps to 39, '*'.
            int pattern = 0;
            for (int i = 0; i < 9; i++)
            {
                pattern = pattern * 10 + widths[i];
            }
            // Any 1/2 combination that is not in the table returns -1.
            if (patternIndex.Contains(pattern))
            {
                return (int)patternIndex[pattern];
            }
            return -1;

        }
        /**
         * Converts the decoded character indices to text, checking the checksum when required
         */
        internal override string fvNS5(string barcodeString)
        {
            // With checksum on, an invalid check character makes the whole result null.
            if (checksum && !CheckSum(barcodeString))
            {
                return null;
            }
            string result = "";
            // The loop covers positions from 0 up to just before the check character, or just
            // before the stop character when checksum is off. Position 0 holds the start '*' (39);
            // like any 39, it matches no branch and adds nothing.
            for (int i = checksum ? barcodeString.Length - 2 : barcodeString.Length - 1
                , position = 0; position < i; position++)
            {
                int ch = barcodeString[position];
                // Index to character: 0-9 become '0'-'9', and 10-35 become 'A'-'Z' (12 gives 0x41
                // + 2 = 'C'). Values 36-38 and 40-43 map to the punctuation handled below.
                if (ch < 10)
                {
                    result += (char)(0x30 + ch);
                }
                else if (ch < 36)
                {
                    result += (char)(0x41 + ch - 10);
                }
                else if (ch == 36)
                {
                    result += "-";
                }
                else if (ch == 37)
                {
                    result += ".";
                }
                else if (ch == 38)
                {
                    result += " ";
                }
                else if (ch == 40)
                {
                    result += "$";
                }
                else if (ch == 41)
                {
                    result += "/";
                }
                else if (ch == 42)
                {
                    result += "+";
                }
                else if (ch == 43)
                {
                    result += "%";
                }
            }
            // Without isEx the base text is returned as it is; with it, the text passes through
            // DecodeFullAscii.
            if (!isEx)
            {
                return result;
            }
            return DecodeFullAscii(result);
        }

        /// <summary>
        /// Decode full ascii form from global one.
        /// </summary>
        private string DecodeFullAscii(string s)
        {
            // Walks the text once. '$', '%', '/' and '+' set tmpFlag, and the next character is
            // translated by the shift held in tmpChr. Other characters from the base set are
            // copied unchanged, and any other character returns null.
            string result = "";
            bool tmpFlag = false;
            char tmpChr = ' ';
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (tmpFlag)
                {
                    if (tmpChr == '$')
                    {
                        // '$' shifts down by 0x40, so '$A' becomes 0x01.
                        result += (char)(ch - 0x40);
                    }
                    else if (tmpChr == '%')
                    {
                        // 'A'-'E' minus 0x26 give 0x1B-0x1F, 'F'-'J' minus 0x0B start at ';',
                        // 'K'-'O' plus 0x10 start at '[', and 'P'-'T' plus 0x2B start at '{'. U, V
                        // and W give NUL, '@' and '`', and X-Z give DEL. Any other character after
                        // '%' adds nothing.
                        if (ch >= 'A' && ch <= 'E')
                        {
                            result += (char)(ch - 0x26);
                        }
                        else if (ch >= 'F' && ch <= 'J')
                        {
                            result += (char)(ch - 0x0B);
                        }
                        else if (ch >= 'K' && ch <= 'O')
                        {
                            result += (char)(ch + 0x10);
                        }
                        else if (ch >= 'P' && ch <= 'T')
                        {
                            result += (char)(ch + 0x2B);
                        }
                        else if (ch == 'U')
                        {
                            result += (char)0x00;
                        }
                        else if (ch == 'V')
                        {
                            result += (char)0x40;
                        }
                        else if (ch == 'W')
                        {
                            result += (char)0x60;
                        }
                        else if (ch >= 'X' && ch <= 'Z')
                        {
                            result += (char)0x7F;
                        }
                    }
                    else if (tmpChr == '/')
                    {
                        // '/' shifts down by 0x20, so '/A' gives '!'.
                        result += (char)(ch - 0x20);
                    }
                    else if (tmpChr == '+')
                    {
                        // '+' shifts up by 0x20, so '+A' gives 'a'.
                        result += (char)(ch + 0x20);
                    }
                    else
                    {
                        return null;
                    }
                    // Clearing the flag makes each shift apply to exactly one character; a shift
                    // character at the very end of the text adds nothing.
                    tmpFlag = false;
                    continue;
                }
                if (ch == '$' || ch == '%' || ch == '+' || ch == '/')
                {
                    tmpFlag = true;
                    tmpChr = ch;
                }
                else if ((ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9') || ch == ' '
                    || ch == '-' || ch == '.')
                {
                    result += ch;
                }
                else
                {
                    return null;
                }

            }
            return result;
        }
    }
}
