/*
 * Decodes rows of widths made of a seven-width start pattern, four four-width digits and a
 * ten-width end pattern into six digit codes, where +10 marks the second parity set. ck slides
 * along a row looking for start and end patterns and reports matches through cj. e2PVZ decodes one
 * aligned row and passes its six codes to cj. fvNS5 turns the codes into digit text and appends a
 * check digit found from the parity sequence, rejecting the result when agw's mod-10 check fails.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	using System;
    using System.Collections;

    internal class G03 : B06
    {
        /// <summary>
        /// Maps a six-letter O/E string to 0–9 for the first set or 10–19 for the second. fvNS5
        /// uses the tens as a leading digit and the units as the appended check digit.
        /// </summary>
        private Hashtable parityTable;
        private ArrayList digits;

        /// <summary>
        /// Each pattern is a width sequence written as a decimal number. BuildTables assigns codes
        /// 0–9 to odd, 10–19 to even, 20–29 to start odd, 30–39 to start even, 40–49 to end odd and
        /// 50–59 to end even.
        /// </summary>
        private long[] oddPatterns = {
			3211L, 2221L, 2122L, 1411L, 1132L,
			1231L, 1114L, 1312L, 1213L, 3112L};
        /// <summary>
        /// C# has no octal literals, so a leading zero changes nothing: 01113211L equals 1113211L.
        /// </summary>
        private long[] startOddPatterns = {
			01113211L, 01112221L, 01112122L, 01111411L, 01111132L,
			01111231L, 01111114L, 01111312L, 01111213L, 01113112L};
        private long[] endOddPatterns = {
			3211111111L, 2221111111L, 2122111111L, 1411111111L, 1132111111L,
			1231111111L, 1114111111L, 1312111111L, 1213111111L, 3112111111L};

        private long[] evenPatterns = {
			1123L, 1222L, 2212L, 1141L, 2311L,
			1321L, 4111L, 2131L, 3121L, 2113L};
        private long[] startEvenPatterns = {
			01111123L, 01111222L, 01112212L, 01111141L, 01112311L,
			01111321L, 01114111L, 01112131L, 01113121L, 01112113L};

        private long[] endEvenPatterns = {
			01123111111L, 01222111111L, 02212111111L, 01141111111L, 02311111111L,
			01321111111L, 04111111111L, 02131111111L, 03121111111L, 02113111111L};

        private string[] parityFirst = {
			"EEEOOO", "EEOEOO", "EEOOEO", "EEOOOE", "EOEEOO",
			"EOOEEO", "EOOOEE", "EOEOEO", "EOEOOE", "EOOEOE"};
        private string[] paritySecond = {
			"OOOEEE", "OOEOEE", "OOEEOE", "OOEEEO", "OEOOEE",
			"OEEOOE", "OEEEOO", "OEOEOE", "OEOEEO", "OEEOEO"};

        public G03()
        {
            BuildTables();
            digits = new System.Collections.ArrayList();
            ch = 3;
        }

        /// <summary>
        /// The Hashtable indexer overwrites existing keys, so a pattern appearing in two tables
        /// keeps the code assigned last.
        /// </summary>
        private void BuildTables()
        {
            lo = new System.Collections.Hashtable();
            int i;
            for (i = 0; i < 10; i++)
            {
                lo[oddPatterns[i]] = i;
            }
            for (i = 0; i < 10; i++)
            {
                lo[evenPatterns[i]] = i + 10;
            }
            for (i = 0; i < 10; i++)
            {
                lo[startOddPatterns[i]] = i + 20;
            }
            for (i = 0; i < 10; i++)
            {
                lo[startEvenPatterns[i]] = i + 30;
            }

            for (i = 0; i < 10; i++)
            {
                lo[endOddPatterns[i]] = i + 40;
            }
            for (i = 0; i < 10; i++)
            {
                lo[endEvenPatterns[i]] = i + 50;
            }

            parityTable = new System.Collections.Hashtable();
            for (i = 0; i < 10; i++)
            {
                parityTable[parityFirst[i]] = i;
            }
            for (i = 0; i < 10; i++)
            {
                parityTable[paritySecond[i]] = i + 10;
            }
        }

        internal override int AonGa(int a)
        {
            if (a == 33)
            {
                return 33;
            }
            return -1;
        }
        internal override bool K5h61Z()
        {
            return true;
        }
        internal override double Ye4Gy()
        {
            return 5.1;
        }
        internal override double cl()
        {
            return 3.92;
        }
        /// <summary>
        /// Slides a window two widths at a time, starting at i = 1, or at 3 when widths[0] is zero.
        /// bsum always holds widths[i..i+6], and from i = 3 on esum holds widths[i-3..i+6]. Returns
        /// the smallest bsum among successful matches, or 32767 if none.
        /// </summary>
        internal override int ck(int row, int column, int count, int[] widths, int step, int mode)
        {
            int i = (widths[0] == 0) ? 3 : 1;
            int k;
            int bsum = widths[i];
            for (k = 1; k < 7; k++)
            {
                bsum += widths[i + k];
            }
            int esum = 0;
            for (k = 0; k < 10; k++)
            {
                esum += widths[k];
            }
            int minSum = 32767;
            int ratio = 1;
            while (i + 7 <= count)
            {
                // A start candidate needs the width before it above 70% of bsum (or i == 1) and
                // widths[i+7] below that limit. For example, bsum 70 gives a limit of 49.
                int limit = bsum * 7 / 10;

                if ((i == 1) || (widths[i - 1] > limit / ratio))
                {
                    if (widths[i + 7] < limit)
                    {
                        int i2 = lp(widths, i, 7, 10, 20, 39, true);
                        if (i2 >= 0)
                        {
                            cj(row, column, widths, i, 7, step, i2, true, mode);
                            if (bsum < minSum)
                            {
                                minSum = bsum;
                            }
                        }
                    }
                }
                if (i > 3 && i <= count - 7)
                {
                    // The end test uses 7/13 of esum. It needs widths[i-4] below that limit and,
                    // unless i == count-8, widths[i+7] above it.
                    limit = esum * 7 / 13;
                    if (widths[i - 4] < limit)
                    {
                        if ((i == count - 8) || (limit < widths[i + 7] * ratio))
                        {
                            int i2 = lp(widths, i - 3, 10, 13, 40, 59, true);
                            if (i2 >= 0)
                            {
                                cj(row, column, widths, i - 3, 10, step, i2, false, mode);
                                if (bsum < minSum)
                                {
                                    minSum = bsum;
                                }
                            }
                        }
                    }
                }
                // Drops the two widths leaving the window, advances i, then adds the two entering.
                // esum starts sliding only once its window no longer begins at 0.
                bsum -= widths[i] + widths[i + 1];
                if (i >= 3)
                {
                    esum -= widths[i - 3] + widths[i - 2];
                }
                i += 2;
                bsum += widths[i + 5] + widths[i + 6];
                if (i >= 5)
                {
                    esum += widths[i + 5] + widths[i + 6];
                }
            }
            return minSum;
        }
        /// <summary>
        /// Expects the row's widths to begin at the start pattern. A start code becomes the first
        /// digit code, then four digits follow, then an end code of 40 or more becomes the last.
        /// Any earlier failure returns without reporting.
        /// </summary>
        internal override void e2PVZ(int row, int[] widths, EdgeLine first, EdgeLine last)
        {
            int i;
            i = lp(widths, 0, 7, 10, 20, 39, true);
            if (i < 20 || i >= 40)
            {
                return;
            }
            digits.Clear();
            // Subtracting 20 keeps parity in the code, so a start-even match (30–39) becomes
            // 10–19, the same range as even middle digits.
            digits.Add(i - 20);
            int j = 7;
            // A failed middle digit ends decoding of the row, so the list never holds fewer than
            // six digits when the end lookup succeeds.
            for (int k = 1; k < 5; k++)
            {
                i = lp(widths, j, 4, 7, 0, 19, true);
                if (i < 0 || i >= 20)
                {
                    return;
                }
                digits.Add(i);
                j += 4;
            }
            i = lp(widths, j, 10, 13, 40, 59, true);
            if (i >= 40)
            {
                digits.Add(i - 40);
                cj(digits, first, last);
            }
        }

        /// <summary>
        /// Mod-10 check over ASCII digits. Counting from the right, the second digit and every
        /// second one before it weigh 3, the others weigh 1, and the last digit is added. For
        /// example, "123" gives 2·3 + 1 + 3 = 10, which passes. An empty string throws.
        /// </summary>
        internal bool agw(string code)
        {
            int i = 0;
            for (int j = code.Length - 2; j >= 0; j -= 2)
            {
                i += (code[j] - 48) * 3;
            }
            for (int k = code.Length - 3; k >= 0; k -= 2)
            {
                i += (code[k] - 48);
            }
            i = i + (code[code.Length - 1] - 48);
            return (i % 10 == 0);
        }

        /// <summary>
        /// Reads the first six chars of a as raw numbers, not '0'-based digits, where 10–19 marks
        /// the second parity set. Returns the six digits plus a check digit, or null when the
        /// parity sequence is unknown or the expansion fails agw.
        /// </summary>
        internal override string fvNS5(string a)
        {
            string text = "";
            string parity = "";
            for (int i = 0; i < 6; i++)
            {
                int j = a[i];
                if (j >= 10)
                {
                    j -= 10;
                    parity += "E";
                }
                else
                {
                    parity += "O";
                }
                text = text + (char)(j + 48);
            }
            int k = -1;
            if (parityTable.Contains(parity))
            {
                k = (int)parityTable[parity];
            }
            else
            {
                return null;
            }
            // Builds a twelve-digit string used only for the check: k/10, two digits, a
            // zero-padding rule chosen by the sixth digit, then k%10. For example, text "123456"
            // with parity EEEOOO (k 0) gives "012345000060", whose weighted sum is 45, so null is
            // returned.
            string c = "";
            c = c + (char)(k / 10 + 48);
            c = c + text[0];
            c = c + text[1];
            char f = char.Parse(text.Substring(5, 1));
            switch (f)
            {
                case '0':
                case '1':
                case '2':
                    c = c + f + "0000" + text[2] + text[3] + text[4];
                    break;
                case '3':
                    c = c + text[2] + "00000" + text[3] + text[4];
                    break;
                case '4':
                    c = c + text[2] + text[3] + "00000" + text[4];
                    break;
                default:
                    c = c + text[2] + text[3] + text[4] + "0000" + f;
                    break;
            }
            c = c + (char)(k % 10 + 48);
            if (!agw(c))
            {
                return null;
            }
            // The result keeps the six-digit form, with only k%10 appended.
            text = text + (char)(k % 10 + 48);
            return text;
        }
    }
}
