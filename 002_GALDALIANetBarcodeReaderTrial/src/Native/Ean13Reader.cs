/*
 * Decodes EAN-13 symbols from runs of bar and space widths. ck slides a seven-element window over
 * one scan line, looking for a start guard with the first digit or for the last digit with an end
 * guard. e2PVZ sums the widths of equal-length runs across scans and, when called with null
 * widths, passes each summed run to DecodeSymbol. DecodeSymbol walks a 59-element run through the
 * guards and twelve digit patterns and recovers the thirteenth digit from the left-half parities.
 * The constructor must fill the inherited lo table before any lookup.
 */
using System;
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class Ean13Reader : B06
    {
        /// <summary>
        /// Five unit-width elements of the center guard, stored under code 50.
        /// </summary>
        private const int CenterGuardPattern = 11111;

        /// <summary>
        /// Left-half odd-parity patterns indexed by digit, each entry being four element widths
        /// written as decimal digits. They map to codes 0–9, and right-half digits are matched
        /// against them as well.
        /// </summary>
        private readonly int[] oddPatterns;

        /// <summary>
        /// Odd patterns prefixed by the three-element start guard, mapped to codes 20–29, so one
        /// lookup finds both the guard and the first encoded digit.
        /// </summary>
        private readonly int[] startOddPatterns;

        /// <summary>
        /// Odd patterns followed by the end guard, mapped to codes 40–49.
        /// </summary>
        private readonly int[] oddEndPatterns;

        /// <summary>
        /// Even-parity counterparts of oddPatterns, mapped to codes 10–19.
        /// </summary>
        private readonly int[] evenPatterns;

        private readonly int[] startEvenPatterns;

        /// <summary>
        /// Parity of the six left digits for each leading digit, indexed by that digit; the leading
        /// digit has no bars of its own.
        /// </summary>
        private readonly string[] firstDigitParities;

        private Hashtable parityTable;

        /// <summary>
        /// Digit codes of the symbol being decoded; cleared at the start of each DecodeSymbol call.
        /// </summary>
        private ArrayList digits;

        /// <summary>
        /// Summed width arrays, one per distinct run length, held until e2PVZ is called with null
        /// widths.
        /// </summary>
        private ArrayList accumulatedWidths;

        /// <summary>
        /// Number of scans summed into each accumulated array, keyed by array reference.
        /// </summary>
        private Hashtable accumulatedCounts;

        public Ean13Reader()
        {
            oddPatterns = new int[10]
            {
                3211,
                2221,
                2122,
                1411,
                1132,
                1231,
                1114,
                1312,
                1213,
                3112
            };
            startOddPatterns = new int[10]
            {
                1113211,
                1112221,
                1112122,
                1111411,
                1111132,
                1111231,
                1111114,
                1111312,
                1111213,
                1113112
            };
            oddEndPatterns = new int[10]
            {
                3211111,
                2221111,
                2122111,
                1411111,
                1132111,
                1231111,
                1114111,
                1312111,
                1213111,
                3112111
            };
            evenPatterns = new int[10]
            {
                1123,
                1222,
                2212,
                1141,
                2311,
                1321,
                4111,
                2131,
                3121,
                2113
            };
            startEvenPatterns = new int[10]
            {
                1111123,
                1111222,
                1112212,
                1111141,
                1112311,
                1111321,
                1114111,
                1112131,
                1113121,
                1112113
            };
            firstDigitParities = new string[10]
            {
                "AAAAAA",
                "AABABB",
                "AABBAB",
                "AABBBA",
                "ABAABB",
                "ABBAAB",
                "ABBBAA",
                "ABABAB",
                "ABABBA",
                "ABBABA"
            };
            BuildPatternTables();
            accumulatedWidths = null;
            digits = new ArrayList();
            ch = 4;
        }

        /// <summary>
        /// Builds these code bands: 0–9 odd, 10–19 even, 20–39 start guard with first digit, 40–49
        /// last digit with end guard, and 50 center guard. ck and DecodeSymbol tell an element's
        /// role and parity from which band a code falls in.
        /// </summary>
        private void BuildPatternTables()
        {
            lo = null;
            lo = new Hashtable();
            for (int i = 0; i < 10; i++)
            {
                lo[oddPatterns[i]] = i;
            }
            for (int i = 0; i < 10; i++)
            {
                lo[evenPatterns[i]] = i + 10;
            }
            for (int i = 0; i < 10; i++)
            {
                lo[startOddPatterns[i]] = i + 20;
            }
            for (int i = 0; i < 10; i++)
            {
                lo[startEvenPatterns[i]] = i + 30;
            }
            for (int i = 0; i < 10; i++)
            {
                lo[oddEndPatterns[i]] = i + 40;
            }
            lo[CenterGuardPattern] = 50;
            parityTable = new Hashtable();
            for (int i = 0; i < 10; i++)
            {
                parityTable[firstDigitParities[i]] = i;
            }
        }

        /// <summary>
        /// Accepts only 59 elements: 7 for start guard and digit, 5×4 left, 5 center, 5×4 right,
        /// and 7 for digit and end guard.
        /// </summary>
        internal override int AonGa(int elementCount)
        {
            if (elementCount == 59)
            {
                return 59;
            }
            return -1;
        }

        internal override bool K5h61Z()
        {
            return true;
        }

        internal override double Ye4Gy()
        {
            return 9.5;
        }

        internal override double cl()
        {
            return 9.5;
        }

        internal override int ck(int x, int y, int count, int[] widths, int rotation, int threshold)
        {
            int num = ((widths[0] == 0) ? 3 : 1);
            // Sum of the current seven-element window, kept up to date as the window slides.
            int num2 = widths[num] + widths[num + 1] + widths[num + 2] + widths[num + 3] + widths[num + 4] + widths[num + 5] + widths[num + 6];
            int num3 = 32767;
            int num4 = 1;
            while (num + 7 <= count)
            {
                // Threshold is 70% of the window sum; for example, widths 3,1,1,1,3,2,1 sum to 12,
                // giving 8.
                int num5 = num2 * 7 / 10;
                // A wide element before the window and a narrow one after it suggest a start
                // guard, so only codes 20–39 are tried.
                if ((num == 1 || widths[num - 1] * num4 > num5) && widths[num + 7] < num5)
                {
                    int num6 = lp(widths, num, 7, 10, 20, 39, false);
                    if (num6 >= 0)
                    {
                        cj(x, y, widths, num, 7, rotation, num6, true, threshold);
                        if (num2 < num3)
                        {
                            num3 = num2;
                        }
                    }
                }
                else if (widths[num - 1] < num5 && (num == count - 8 || num5 < widths[num + 7] * num4))
                {
                    int num7 = lp(widths, num, 7, 10, 40, 49, false);
                    if (num7 >= 0)
                    {
                        cj(x, y, widths, num, 7, rotation, num7, false, threshold);
                        if (num2 < num3)
                        {
                            num3 = num2;
                        }
                    }
                }
                // Slides by two elements, which keeps the window starting on the same bar or space
                // parity.
                num2 -= widths[num] + widths[num + 1];
                num += 2;
                num2 += widths[num + 5] + widths[num + 6];
            }
            // Returns the smallest window sum among matches, or 32767 when nothing matched.
            return num3;
        }

        internal override void e2PVZ(int length, int[] widths, EdgeLine first, EdgeLine last)
        {
            if (accumulatedWidths == null)
            {
                accumulatedWidths = new ArrayList();
            }
            if (accumulatedCounts == null)
            {
                accumulatedCounts = new Hashtable();
            }
            if (widths != null)
            {
                int[] array = null;
                // Finds an earlier sum of the same length. If the loop ends without a match, array
                // holds the last item with a different length, or null, and a new array is
                // started.
                foreach (object item in accumulatedWidths)
                {
                    array = (int[])item;
                    if (array.Length == length)
                    {
                        break;
                    }
                }
                if (array == null || array.Length != length)
                {
                    array = new int[length];
                    accumulatedWidths.Add(array);
                    accumulatedCounts[array] = 0;
                }
                for (int i = 0; i < length; i++)
                {
                    array[i] += widths[i];
                }
                int num = (int)accumulatedCounts[array];
                num++;
                accumulatedCounts[array] = num;
            }
            else
            {
                // A null widths argument flushes: each summed run is decoded with its scan count,
                // and the pending arrays are cleared.
                foreach (object item2 in accumulatedWidths)
                {
                    int[] array2 = (int[])item2;
                    int count = (int)accumulatedCounts[array2];
                    DecodeSymbol(array2, first, last, count);
                }
                accumulatedWidths.Clear();
            }
        }

        private bool DecodeSymbol(int[] widths, EdgeLine first, EdgeLine last, int count)
        {
            // The first seven elements must give a start code, 20–39. Subtracting 20 keeps the
            // parity marker (values 10 and up are even).
            int code = lp(widths, 0, 7, 10, 20, 39, false);
            if (code < 20 || code >= 40)
            {
                return false;
            }
            digits.Clear();
            digits.Add(code - 20);
            // Skew correction runs only when both edge lines report the same f(). Any exception
            // leaves the widths unadjusted.
            if (first.f() == last.f())
            {
                try
                {
                    int shift = MeasureSkew(widths);
                    if (shift != 0)
                    {
                        // Moves the boundary inside each bar/space pair from index 7 to 58. The
                        // sum of each pair stays the same.
                        for (int i = 7; i < 58; i += 2)
                        {
                            widths[i] += shift;
                            widths[i + 1] -= shift;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            int position = 7;
            int step = 1;
            while (true)
            {
                // Steps 1–5 read the remaining five left digits, which may be odd or even (codes
                // 0–19).
                if (step > 0 && step < 6)
                {
                    code = lp(widths, position, 4, 7, 0, 19, false);
                    if (code < 0 || code >= 20)
                    {
                        return false;
                    }
                    digits.Add(code);
                    position += 4;
                    step++;
                }
                else if (step == 6)
                {
                    // Step 6 requires the center guard; the position then advances from 27 to 32.
                    code = lp(widths, position, 5, 5, 50, 50, false);
                    if (code != 50)
                    {
                        return false;
                    }
                    position += 5;
                    step = 7;
                }
                else
                {
                    if (step <= 6 || step >= 12)
                    {
                        break;
                    }
                    // Steps 7–11 read five right digits, accepting odd codes 0–9 only.
                    code = lp(widths, position, 4, 7, 0, 9, false);
                    if (code < 0 || code >= 10)
                    {
                        return false;
                    }
                    digits.Add(code);
                    position += 4;
                    step++;
                }
            }
            // The last seven elements, starting at 52, must give the final digit with the end
            // guard.
            code = lp(widths, position, 7, 10, 40, 49, false);
            if (code < 40)
            {
                return false;
            }
            digits.Add(code - 40);
            if (digits.Count >= 6)
            {
                // Builds the A/B parity string from the six left digit codes. A string not in the
                // table rejects the symbol.
                string text = "";
                for (int l = 0; l < 6; l++)
                {
                    text += (((int)digits[l] >= 10) ? "B" : "A");
                }
                if (parityTable[text] != null)
                {
                    // Adding an element, shifting every entry right by one and overwriting the
                    // first inserts the leading digit at the front, giving 13 entries.
                    digits.Add(parityTable[text]);
                    for (int num3 = digits.Count - 1; num3 > 0; num3--)
                    {
                        digits[num3] = digits[num3 - 1];
                    }
                    digits[0] = parityTable[text];
                    D05 content = cj(digits, first, last);
                    // Records how many scans were summed into this run.
                    content.A(count);
                    return true;
                }
            }
            return false;
        }

        private int MeasureSkew(int[] widths)
        {
            // Half the difference between the mean width of the two outer guard bars and the space
            // between them. For example, 4,2,4 gives (4−2)/2 = 1.
            return ((widths[0] + widths[2]) / 2 - widths[1]) / 2;
        }

        /// <summary>
        /// Reads each character's code modulo 10 as a digit. Working back from the next-to-last
        /// character, alternate characters are weighted 3 and 1. The last character's code is
        /// added, and the total must be a multiple of 10.
        /// </summary>
        private bool IsChecksumValid(string value)
        {
            int num = 0;
            for (int num2 = value.Length - 2; num2 >= 0; num2 -= 2)
            {
                num += (char)(value[num2] % 10) * 3;
            }
            for (int num3 = value.Length - 3; num3 >= 0; num3 -= 2)
            {
                num += (char)(value[num3] % 10);
            }
            if ((num + value[value.Length - 1]) % 10 != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null on checksum failure, otherwise the ASCII digits. The modulo 10 folds
        /// even-parity codes 10–19 into 0–9.
        /// </summary>
        internal override string fvNS5(string value)
        {
            if (!IsChecksumValid(value))
            {
                return null;
            }
            string text = "";
            for (int i = 0; i < value.Length; i++)
            {
                text += (char)(value[i] % 10 + 48);
            }
            return text;
        }
    }
}
