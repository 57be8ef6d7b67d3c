/*
 * Decodes the 2- or 5-digit EAN/UPC add-on symbol from run widths sampled across an image. awb
 * walks scan lines and collects bar and space widths through b.gk. It finds a quiet zone and asks
 * MatchElement to turn each group of runs into a start guard, a separator or a digit with its
 * parity. Each line whose digits fit the EAN-2 modulo-4 rule or the EAN-5 checksum is reported
 * through cj. Afterwards the edge line with the most hits wins, and its digits, padded by fvNS5,
 * become the result stored on a.
 */
using System;
using System.Collections;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class H04 : A01
    {
        /// <summary>
        /// Start guard 1-1-2 in modules, written as digits; MatchElement returns this value when a
        /// kind 0 group rounds to 1, 1, 2.
        /// </summary>
        private const int StartGuardCode = 112;

        /// <summary>
        /// Value MatchElement returns when a two-run separator rounds to 1, 1.
        /// </summary>
        private const int SeparatorCode = 1100;

        /// <summary>
        /// Maps a four-digit module pattern to 0–9 for odd-parity digits and to 10–19 for
        /// even-parity ones, so value % 10 is the digit and value &gt;= 10 means even parity; the
        /// constructor fills it and MatchElement reads it.
        /// </summary>
        private static Hashtable patternTable;

        /// <summary>
        /// Module widths of the four runs of digits 0–9 in odd parity; for example, 3211 is digit
        /// 0.
        /// </summary>
        private readonly int[] oddPatterns;

        private readonly int[] evenPatterns;

        /// <summary>
        /// Odd/even order of the five add-on digits, indexed by the EAN-5 checksum (3 × digits 1,
        /// 3, 5 plus 9 × digits 2, 4) mod 10.
        /// </summary>
        private readonly string[] parityPatterns;

        /// <summary>
        /// Expected to be 2 or 5; it selects the run count, the number of digit groups read and
        /// which parity check applies.
        /// </summary>
        private int supplementLength;

        public H04(int supplementalCodeLen)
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
            parityPatterns = new string[10]
            {
                "EEOOO",
                "EOEOO",
                "EOOEO",
                "EOOOE",
                "OEEOO",
                "OOEEO",
                "OOOEE",
                "OEOEO",
                "OEOOE",
                "OOEOE"
            };
            patternTable = null;
            patternTable = new Hashtable();
            for (int i = 0; i < 10; i++)
            {
                patternTable[oddPatterns[i]] = i;
            }
            for (int i = 0; i < 10; i++)
            {
                patternTable[evenPatterns[i]] = i + 10;
            }
            supplementLength = supplementalCodeLen;
            ci = true;
            ch = ((supplementalCodeLen != 2) ? 12 : 11);
        }

        /// <summary>
        /// Accepts a run count that fits this add-on: 13 runs for two digits (3 guard + 4 + 2
        /// separator + 4) or 31 for five (3 + 5×4 + 4×2); returns the digit count, or -1 otherwise.
        /// </summary>
        internal override int AonGa(int elementCount)
        {
            if (supplementLength == 2 && elementCount == 13)
            {
                return 2;
            }
            if (supplementLength == 5 && elementCount == 31)
            {
                return 5;
            }
            return -1;
        }

        internal override bool K5h61Z()
        {
            return false;
        }

        internal override double Ye4Gy()
        {
            return 0.0;
        }

        internal override double cl()
        {
            return 0.0;
        }

        internal override int ck(int x, int y, int count, int[] widths, int rotation, int threshold)
        {
            return -1;
        }

        internal override void e2PVZ(int length, int[] widths, EdgeLine first, EdgeLine last)
        {
        }

        /// <summary>
        /// Scans every line between the start and end points of a's edge data and decodes add-on
        /// candidates along each one. c is the run-width buffer that b.gk refills for each line and
        /// MatchElement reads from.
        /// </summary>
        internal void awb(D05 a, A011 b, int[] c)
        {
            char[] array = new char[supplementLength];
            int rotation = a.d();
            F06 start = a.bsr().arj();
            F06 end = a.bsr().ari();
            double slope = a.bsr().arg();
            double intercept = a.bsr().arh();
            int maxWidth = a.bsr().N();
            A07 bounds = a.tx();
            // Scan length is the larger of the two bounds dimensions.
            int length = (bounds.ft >= bounds.fu) ? bounds.ft : bounds.fu;
            // cos and sin of the line angle come from its slope; dx and dy project the scan length
            // onto the axes, e.g. slope 0 and length 100 give dx 100 and dy 0.
            double norm = Math.Sqrt(slope * slope + 1.0);
            double sin = slope / norm;
            double cos = 1.0 / norm;
            int dx = (int)((double)length * cos * cos);
            int dy = (int)((double)length * cos * sin);
            // The width limit is shortened by the same cosine factor.
            maxWidth = (int)((double)maxWidth * cos);
            int threshold = a.bsr().f();
            bool vertical = rotation == 90 || rotation == 270;
            // Turns the step vector to match the symbol rotation; 0 and any value not listed leave
            // it unchanged.
            switch (rotation)
            {
                case 90:
                    {
                        dy = -dy;
                        break;
                    }
                case 180:
                    {
                        int temp = dx;
                        dx = -dy;
                        dy = temp;
                        break;
                    }
                case 270:
                    {
                        dx = -dx;
                        break;
                    }
                case 360:
                    {
                        int temp = dx;
                        dx = dy;
                        dy = -temp;
                        break;
                    }
            }
            // Extends the x step by half, e.g. 100 becomes 150.
            dx += dx / 2;
            // Vertical rotations iterate over y and compute x from slope and intercept; the others
            // iterate over x and compute y.
            int firstLine = (int)(vertical ? start.adu : start.adt);
            int lastLine = (int)(vertical ? end.adu : end.adt);
            for (int line = firstLine; line <= lastLine; line++)
            {
                int x = (int)(vertical ? ((double)line * slope + intercept) : ((double)line));
                int y = (int)(vertical ? ((double)line) : ((double)line * slope + intercept));
                // Fills c with run widths from (x, y) to the end of the step vector and returns
                // how many runs it found.
                int count = b.gk(x, y, x + dx, y + dy, c, threshold, threshold);
                int barCount = (supplementLength != 2) ? 31 : 13;
                if (count < barCount + 1)
                {
                    continue;
                }
                int offset = 0;
                int index;
                // Stops at the run in which the running width first reaches half the width limit;
                // offset then includes that run.
                for (index = 0; index < count && (offset += c[index]) < maxWidth / 2; index++)
                {
                }
                // The run at index stands for the leading quiet zone. It must sit at an odd
                // position and be at least a third of the limit wide. It must be followed by
                // barCount element runs and then a trailing run at least a quarter of the limit
                // wide.
                if (index == count || (index & 1) == 0 || c[index] < maxWidth / 3 || index + barCount + 2 > count || c[index + barCount + 1] < maxWidth / 4)
                {
                    continue;
                }
                int bar;
                // Every element run must be no wider than the limit.
                for (bar = 1; bar < barCount + 1 && c[index + bar] <= maxWidth; bar++)
                {
                }
                // c[index], the quiet zone width, is passed as the upper bound on each group's
                // total width.
                if (bar < barCount + 1 || MatchElement(0, c[index], c, index + 1) != 112)
                {
                    continue;
                }
                // Runs from index + 1 are laid out as guard (3), digit (4), separator (2), digit
                // (4), and so on. Digit groups therefore start at +4, +10, +16, +22 and +28, and
                // separators at +8, +14, +20 and +26.
                int element = MatchElement(1, c[index], c, index + 4);
                if (element < 0)
                {
                    continue;
                }
                int value = element % 10;
                // Results 0–9 mark parity O; results 10–19 mark E.
                array[0] = ((element >= 10) ? 'E' : 'O');
                if (MatchElement(2, c[index], c, index + 8) != 1100)
                {
                    continue;
                }
                element = MatchElement(3, c[index], c, index + 10);
                if (element < 0)
                {
                    continue;
                }
                // Digits accumulate left to right, e.g. 3 then 4 give 34.
                value = value * 10 + element % 10;
                array[1] = ((element >= 10) ? 'E' : 'O');
                if (supplementLength == 5)
                {
                    if (MatchElement(4, c[index], c, index + 14) != 1100)
                    {
                        continue;
                    }
                    element = MatchElement(5, c[index], c, index + 16);
                    if (element < 0)
                    {
                        continue;
                    }
                    value = value * 10 + element % 10;
                    array[2] = ((element >= 10) ? 'E' : 'O');
                    if (MatchElement(6, c[index], c, index + 20) != 1100)
                    {
                        continue;
                    }
                    element = MatchElement(7, c[index], c, index + 22);
                    if (element < 0)
                    {
                        continue;
                    }
                    value = value * 10 + element % 10;
                    array[3] = ((element >= 10) ? 'E' : 'O');
                    if (MatchElement(8, c[index], c, index + 26) != 1100)
                    {
                        continue;
                    }
                    element = MatchElement(9, c[index], c, index + 28);
                    if (element < 0)
                    {
                        continue;
                    }
                    value = value * 10 + element % 10;
                    array[4] = ((element >= 10) ? 'E' : 'O');
                }
                bool valid = false;
                if (supplementLength == 2)
                {
                    // EAN-2 rule: value mod 4 selects OO, OE, EO or EE; e.g. 34 gives 2, so the
                    // digits must read E then O.
                    int parity = value % 4;
                    if ((parity == 0 && array[0] == 'O' && array[1] == 'O') || (parity == 1 && array[0] == 'O' && array[1] == 'E') || (parity == 2 && array[0] == 'E' && array[1] == 'O') || (parity == 3 && array[0] == 'E' && array[1] == 'E'))
                    {
                        valid = true;
                    }
                }
                else
                {
                    // Peeling digits from the right puts positions 5, 3 and 1 in evenSum and
                    // positions 4 and 2 in oddSum. For 12345 that is 9 and 6, and 9×3 + 6×9 = 81,
                    // so the pattern at index 1, EOEOO, must match.
                    int rest = value;
                    int evenSum = 0;
                    int oddSum = 0;
                    for (int j = 0; j < 5; j++)
                    {
                        if ((j & 1) == 0)
                        {
                            evenSum += rest % 10;
                        }
                        else
                        {
                            oddSum += rest % 10;
                        }
                        rest /= 10;
                    }
                    if (parityPatterns[(evenSum * 3 + oddSum * 9) % 10].Equals(new string(array)))
                    {
                        valid = true;
                    }
                }
                if (valid)
                {
                    // Splits the run offset between x and y by the slope, with signs following the
                    // step direction, to move the hit from the line start to the end of the quiet
                    // zone.
                    int offsetX = 0;
                    int offsetY = 0;
                    if (vertical)
                    {
                        offsetX = (int)((double)offset / (1.0 + Math.Abs(slope)));
                        offsetY = offset - offsetX;
                    }
                    else
                    {
                        offsetY = (int)((double)offset / (1.0 + Math.Abs(slope)));
                        offsetX = offset - offsetY;
                    }
                    if (dx < 0)
                    {
                        offsetX = -offsetX;
                    }
                    if (dy < 0)
                    {
                        offsetY = -offsetY;
                    }
                    // Reports the hit with the index of the guard's first run and the decoded
                    // value.
                    cj(x + offsetX, y + offsetY, c, index + 1, 7, rotation, value, true, threshold);
                }
            }
            brh();
            if (brf().Count == 0)
            {
                return;
            }
            // Picks the edge line with the most hits; on a tie the earlier one stays.
            int bestCount = 0;
            int bestIndex = 0;
            for (int k = 0; k < brf().Count; k++)
            {
                int hits = ((EdgeLine)brf()[k]).btl().Count;
                if (hits > bestCount)
                {
                    bestCount = hits;
                    bestIndex = k;
                }
            }
            EdgeLine obj = (EdgeLine)brf()[bestIndex];
            // Only the winner remains in the list.
            brf().Clear();
            brf().Add(obj);
            obj.j();
            obj.arh(b, c);
            EdgeLine h02 = new EdgeLine(supplementLength, obj);
            // Text is the line's value left-padded with zeros, e.g. 7 becomes 07 for two digits.
            string text = fvNS5("" + obj.n());
            D05 content = new D05(text, obj, h02, ch);
            content.tx(text);
            content.A(bestCount);
            content.bsu();
            // Replaces a's result when it has none or the new one scores at least as high, so ties
            // go to the newer result.
            if (a.bsq() == null || a.bsq().D() <= content.D())
            {
                a.ty(content);
            }
        }

        /// <summary>
        /// Converts a group of runs to module counts and looks up the pattern. Kind 0 is the start
        /// guard (3 runs, 4 modules), even kinds are separators (2 runs, 2 modules) and odd kinds
        /// are digits (4 runs, 7 modules). Returns 112, 1100, a table value 0–19, or -1 when the
        /// group is too wide or matches nothing.
        /// </summary>
        private int MatchElement(int kind, int maxWidth, int[] widths, int start)
        {
            int count;
            int modules;
            if (kind == 0)
            {
                count = 3;
                modules = 4;
            }
            else if ((kind & 1) == 0)
            {
                count = 2;
                modules = 2;
            }
            else
            {
                count = 4;
                modules = 7;
            }
            int[] scaled = new int[count];
            int total = 0;
            // Multiplying by the module count lets each width divide by the group total to give
            // modules; the group fails as soon as its running width passes maxWidth.
            for (int i = 0; i < count; i++)
            {
                scaled[i] = widths[start + i] * modules;
                total += widths[start + i];
                if (total > maxWidth)
                {
                    return -1;
                }
            }
            int[] rounded = new int[count];
            int[] remainders = new int[count];
            Array.Copy(scaled, 0, rounded, 0, count);
            // Rounds left to right and carries each remainder, negative after rounding up, into
            // the next run so the module total is kept; every run gets at least one module. E.g.
            // digit widths 6, 4, 2, 2 scale to 42, 28, 14, 14 over 14, giving 3, 2, 1, 1 and table
            // value 0.
            for (int i = 0; i < count; i++)
            {
                int quotient = rounded[i] / total;
                int remainder = rounded[i] % total;
                if (quotient == 0 || remainder > total / 2)
                {
                    quotient++;
                    remainder -= total;
                }
                rounded[i] = quotient;
                if (i < count - 1)
                {
                    rounded[i + 1] += remainder;
                }
                remainders[i] = remainder;
            }
            int code = 0;
            if (kind == 0)
            {
                code = rounded[0] * 100 + rounded[1] * 10 + rounded[2];
                if (code != 112)
                {
                    return -1;
                }
                return 112;
            }
            if ((kind & 1) == 0)
            {
                code = rounded[0] * 10 + rounded[1];
                if (code != 11)
                {
                    return -1;
                }
                return 1100;
            }
            code = rounded[0] * 1000 + rounded[1] * 100 + rounded[2] * 10 + rounded[3];
            if (patternTable.Contains(code))
            {
                return (int)patternTable[code];
            }
            // When nothing matches, the run with the largest absolute remainder among the first
            // count-1 runs is rounded the other way, and the pass is repeated.
            int maxIndex = 0;
            int maxRemainder = Math.Abs(remainders[0]);
            for (int i = 1; i < count - 1; i++)
            {
                if (Math.Abs(remainders[i]) > maxRemainder)
                {
                    maxRemainder = Math.Abs(remainders[i]);
                    maxIndex = i;
                }
            }
            Array.Copy(scaled, 0, rounded, 0, count);
            for (int i = 0; i < count; i++)
            {
                int quotient = rounded[i] / total;
                int remainder = rounded[i] % total;
                if (quotient == 0)
                {
                    quotient++;
                    remainder -= total;
                }
                else if (i == maxIndex)
                {
                    if (remainder <= total / 2)
                    {
                        quotient++;
                        remainder -= total;
                    }
                }
                else if (remainder > total / 2)
                {
                    quotient++;
                    remainder -= total;
                }
                if (i < count - 1)
                {
                    rounded[i + 1] += remainder;
                }
                rounded[i] = quotient;
            }
            code = rounded[0] * 1000 + rounded[1] * 100 + rounded[2] * 10 + rounded[3];
            if (patternTable.Contains(code))
            {
                return (int)patternTable[code];
            }
            // The third try rounds right to left, carrying remainders toward the first run.
            Array.Copy(scaled, 0, rounded, 0, count);
            for (int i = count - 1; i >= 0; i--)
            {
                int quotient = rounded[i] / total;
                int remainder = rounded[i] % total;
                if (quotient == 0 || remainder > total / 2)
                {
                    quotient++;
                    remainder -= total;
                }
                remainders[i] = remainder;
                if (i > 0)
                {
                    rounded[i - 1] += remainder;
                }
                rounded[i] = quotient;
            }
            code = rounded[0] * 1000 + rounded[1] * 100 + rounded[2] * 10 + rounded[3];
            if (patternTable.Contains(code))
            {
                return (int)patternTable[code];
            }
            // The fourth try flips the rounding of the run with the largest remainder among the
            // last count-1 runs, again right to left.
            maxIndex = count - 1;
            maxRemainder = Math.Abs(remainders[count - 1]);
            for (int i = count - 1; i > 0; i--)
            {
                if (Math.Abs(remainders[i]) > maxRemainder)
                {
                    maxRemainder = Math.Abs(remainders[i]);
                    maxIndex = i;
                }
            }
            Array.Copy(scaled, 0, rounded, 0, count);
            for (int i = count - 1; i >= 0; i--)
            {
                int quotient = rounded[i] / total;
                int remainder = rounded[i] % total;
                if (quotient == 0)
                {
                    quotient++;
                    remainder -= total;
                }
                else if (i == maxIndex)
                {
                    if (remainder <= total / 2)
                    {
                        quotient++;
                        remainder -= total;
                    }
                }
                else if (remainder > total / 2)
                {
                    quotient++;
                    remainder -= total;
                }
                if (i > 0)
                {
                    rounded[i - 1] += remainder;
                }
                rounded[i] = quotient;
            }
            code = rounded[0] * 1000 + rounded[1] * 100 + rounded[2] * 10 + rounded[3];
            if (patternTable.Contains(code))
            {
                return (int)patternTable[code];
            }
            return -1;
        }

        /// <summary>
        /// Left-pads value with zeros up to supplementLength; strings of that length or longer come
        /// back unchanged.
        /// </summary>
        internal override string fvNS5(string value)
        {
            if (value.Length < supplementLength)
            {
                do
                {
                    value = "0" + value;
                }
                while (value.Length < supplementLength);
            }
            return value;
        }
    }
}
