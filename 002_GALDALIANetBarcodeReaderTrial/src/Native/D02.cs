/*
 * Decodes a symbol made of 65 peak positions from a scanned region. ck slides an eight-run window
 * over run widths, screens it with CheckBarPattern and reports matches through the inherited cj.
 * e2PVZ takes a start and a stop EdgeLine and widens their bounds with ExpandBounds. It then
 * counts samples below a threshold on either side of a fitted middle line into an upper and a
 * lower profile, keeping one peak per run of each profile. Peaks above three quarters of the
 * tallest set bits in ten 13-bit masks through barTable. DecodeCodewords turns the masks into
 * digits with CharacterIndex and B05, and the text is stored as a D05 in the list from cn().
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    using System;
    using System.Collections;
    using GALDALIA.NetBarcodeReaderTrial.Supports;

    internal class D02 : A01
    {
        /// <summary>
        /// Source of the gk values that e2PVZ and ExpandBounds compare with thresholds.
        /// </summary>
        private A011 image;

        internal D02(A011 a)
            : base()
        {
            this.image = a;
            base.ch = 0x11;
        }

        /// <summary>
        /// Accepts only 0x81 (129), the value e2PVZ passes as 2 * count - 1 when exactly 65 peaks
        /// were found; any other value gives -1 and stops decoding.
        /// </summary>
        internal override int AonGa(int a)
        {
            if (a == 0x81)
            {
                return 0x20;
            }
            return -1;
        }

        /// <summary>
        /// Always true, which lets D05.ty drop unusable voted strings and pick a frequent one when
        /// no consensus forms.
        /// </summary>
        internal override bool K5h61Z()
        {
            return true;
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
        /// Scans c run widths in d, two runs at a time. Returns the smallest width / 8 among
        /// windows passing the first test, or 0x7fff if none pass; a, b, e and f are only passed on
        /// to cj.
        /// </summary>
        internal override int ck(int a, int b, int c, int[] d, int e, int f)
        {
            // A zero first entry moves the start from 1 to 3; both are odd, so stepping by two
            // keeps the window on runs of the same parity.
            int start = (d[0] == 0) ? 3 : 1;
            // width is the sum of the eight runs d[start] to d[start + 7], kept current by the
            // update at the end of the loop.
            int width = d[start];
            for (int i = 1; i < 8; i++)
            {
                width += d[start + i];
            }
            int result = 0x7fff;
            int ratio = 2;
            while (start <= (c - 8))
            {
                int quarter = width / 4;
                // First test: a wide run before the window (or the very first position) and a
                // narrow run after it. With eight runs of 4, width is 32 and quarter is 8; a
                // preceding run of 20 passes since 32 < 40, and a following run of 3 passes since
                // 3 < 8.
                if (((start == 1) || (width < (d[start - 1] * ratio))) &&
                    ((d[start + 8]) < quarter))
                {
                    int match = this.CheckBarPattern(d, start);
                    if (match > 0)
                    {
                        this.cj(a, b, d, start, 8, e, match, true, f);
                        if ((width / 8) < result)
                        {
                            result = width / 8;
                        }
                    }
                }
                if (d[start - 1] < quarter)
                {
                    // Second test mirrors the first: a narrow run before the window, and either
                    // the last position start == c - 10 or a run at d[start + 9] more than half of
                    // width + d[start + 8]. Matches go to cj with 9 and false and do not change
                    // the returned value.
                    if ((start == (c - 10)) || ((width + d[start + 8]) < (d[start + 9] * ratio)))
                    {
                        int match2 = this.CheckBarPattern(d, start);
                        if (match2 > 0)
                        {
                            this.cj(a, b, d, start, 9, e, match2, false, f);
                        }
                    }
                }
                // Sliding by two drops d[start] and d[start + 1] and adds the two runs that now
                // end the window, so width still covers exactly eight runs.
                width -= d[start] + d[start + 1];
                start += 2;
                width += d[(start + 8) - 2] + d[(start + 8) - 1];
            }
            return result;
        }

        /// <summary>
        /// Returns without adding a result at the first failed step: ExpandBounds fails, a profile
        /// is too spiky, either side does not yield 65 peaks, the counts differ, or DecodeCodewords
        /// returns null. b only reaches ExpandBounds.
        /// </summary>
        internal override void e2PVZ(int a, int[] b, EdgeLine c, EdgeLine d)
        {
            int startThreshold = c.f();
            int stopThreshold = d.f();
            int threshold = startThreshold;
            bool sameThreshold = startThreshold == stopThreshold;
            int angle = c.btj();
            // Angles 90 and 270 scan along x column by column; every other angle scans along y,
            // and only 180 is told apart there.
            bool vertical = (angle == 90) || (angle == 270);
            A07 startBounds = c.btk();
            A07 stopBounds = d.btk();
            if (!this.ExpandBounds(startBounds, stopBounds, angle, b, startThreshold, stopThreshold))
            {
                return;
            }
            int[] upper;
            int[] lower = null;
            if (vertical)
            {
                // At 90 the scan starts at the left of startBounds and moves right; at 270 it
                // starts at the right and moves left.
                int origin = (angle == 90) ? (startBounds.fr) : (startBounds.fr + startBounds.ft);
                // The scan runs from the start bounds to the far side of the stop bounds, plus 2;
                // both profiles get length + 1 entries.
                int length = Math.Abs(stopBounds.fr + stopBounds.ft - startBounds.fr) + 2;
                upper = new int[length + 1];
                lower = new int[length + 1];
                B01 centerLine = new B01();
                for (int i = 0; i < length; i++)
                {
                    if (!sameThreshold)
                    {
                        // Linear blend from the start value at i = 0 toward the stop value: start
                        // 100, stop 60, length 200 and i = 50 give 60 + 40 * 150 / 200 = 90.
                        threshold = stopThreshold + (((startThreshold - stopThreshold) * (length - i)) / length);
                    }
                    int top = stopBounds.fs + (((startBounds.fs - stopBounds.fs) * (length - i)) / length);
                    int bottom = (stopBounds.fs + stopBounds.fu) + (((((startBounds.fs + startBounds.fu) - stopBounds.fs) - stopBounds.fu) * (length - i)) / length);
                    for (int j = top; j < bottom; j++)
                    {
                        int x = (angle == 90) ? (origin + i) : (origin - i);
                        // Every sample under the threshold is added to centerLine as (column,
                        // row); no profile is filled in this first pass.
                        if (this.image.gk(x, j) < threshold)
                        {
                            centerLine.je(i, j);
                        }
                    }
                }
                // jf and jg act as slope and intercept: the dividing row for column i is slope * i
                // + offset.
                double slope = centerLine.jf();
                double offset = centerLine.jg();
                for (int i = 0; i < length; i++)
                {
                    if (!sameThreshold)
                    {
                        threshold = stopThreshold + (((startThreshold - stopThreshold) * (length - i)) / length);
                    }
                    int top = stopBounds.fs + (((startBounds.fs - stopBounds.fs) * (length - i)) / length);
                    int bottom = (stopBounds.fs + stopBounds.fu) + (((((startBounds.fs + startBounds.fu) - stopBounds.fs) - stopBounds.fu) * (length - i)) / length);
                    int middle = (int)((slope * i) + offset);
                    for (int j = top; j < middle; j++)
                    {
                        int x = (angle == 90) ? (origin + i) : (origin - i);
                        if (this.image.gk(x, j) < threshold)
                        {
                            // Hits are binned at i shifted by (j - middle) * slope, following the
                            // fitted slope; shifted indexes outside the profile are discarded.
                            int index = i + ((int)((j - middle) * slope));
                            // At 90, hits above middle go to upper and those below to lower; at
                            // 270 the two are swapped.
                            if (angle == 90)
                            {
                                if ((index >= 0) && (index <= (upper.Length - 1)))
                                {
                                    upper[index]++;
                                }
                            }
                            else
                            {
                                if ((index >= 0) && (index <= (lower.Length - 1)))
                                {
                                    lower[index]++;
                                }
                            }
                        }
                    }
                    for (int j = middle; j < bottom; j++)
                    {
                        int x = (angle == 90) ? (origin + i) : (origin - i);
                        if (this.image.gk(x, j) < threshold)
                        {
                            int index = i + ((int)((j - middle) * slope));
                            if (angle == 90)
                            {
                                if ((index >= 0) && (index <= (lower.Length - 1)))
                                {
                                    lower[index]++;
                                }
                            }
                            else
                            {
                                if ((index >= 0) && (index <= (upper.Length - 1)))
                                {
                                    upper[index]++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Mirrors the vertical case with x and y exchanged: k walks down from the top of
                // startBounds at 180 and up from its bottom otherwise.
                int origin = (angle == 180) ? (startBounds.fs) : (startBounds.fs + startBounds.fu);
                int length = Math.Abs(stopBounds.fs + stopBounds.fu - startBounds.fs) + 2;
                upper = new int[length + 1];
                lower = new int[length + 1];
                B01 centerLine = new B01();
                for (int k = 0; k < length; k++)
                {
                    if (!sameThreshold)
                    {
                        threshold = stopThreshold + (((startThreshold - stopThreshold) * (length - k)) / length);
                    }
                    int left = stopBounds.fr + (((startBounds.fr - stopBounds.fr) * (length - k)) / length);
                    int right = (stopBounds.fr + stopBounds.ft) + (((((startBounds.fr + startBounds.ft) - stopBounds.fr) - stopBounds.ft) * (length - k)) / length);
                    for (int j = left; j < right; j++)
                    {
                        int y = (angle == 180) ? (origin + k) : (origin - k);
                        if (this.image.gk(j, y) < threshold)
                        {
                            centerLine.je(k, j);
                        }
                    }
                }
                double slope = centerLine.jf();
                double offset = centerLine.jg();
                for (int k = 0; k < length; k++)
                {
                    if (!sameThreshold)
                    {
                        threshold = stopThreshold + (((startThreshold - stopThreshold) * (length - k)) / length);
                    }
                    int left = stopBounds.fr + (((startBounds.fr - stopBounds.fr) * (length - k)) / length);
                    int right = (stopBounds.fr + stopBounds.ft) + (((((startBounds.fr + startBounds.ft) - stopBounds.fr) - stopBounds.ft) * (length - k)) / length);
                    int middle = (int)((slope * k) + offset);
                    // No slope shift here: hits are binned at k. The loops run right to middle and
                    // middle to left, each excluding its lower end. At 180 the right part feeds
                    // upper and the left part feeds lower; other angles swap them.
                    for (int j = right; j > middle; j--)
                    {
                        int y = (angle == 180) ? (origin + k) : (origin - k);
                        if (this.image.gk(j, y) < threshold)
                        {
                            if (angle == 180)
                            {
                                upper[k]++;
                            }
                            else
                            {
                                lower[k]++;
                            }
                        }
                    }
                    for (int j = middle; j > left; j--)
                    {
                        int y = (angle == 180) ? (origin + k) : (origin - k);
                        if (this.image.gk(j, y) < threshold)
                        {
                            if (angle == 180)
                            {
                                lower[k]++;
                            }
                            else
                            {
                                upper[k]++;
                            }
                        }
                    }
                }
            }
            int upperMax = upper[0];
            int upperAverage = upper[0];
            for (int i = 1; i < upper.Length; i++)
            {
                if (upper[i] > upperMax)
                {
                    upperMax = upper[i];
                }
                upperAverage += upper[i];
            }
            upperAverage /= upper.Length;
            // A profile whose maximum is more than 20 times its integer mean is rejected: a mean
            // of 3 with a maximum of 70 fails since 60 < 70.
            if ((upperAverage * 0x14) < upperMax)
            {
                return;
            }
            // Room for 66 peaks, one more than needed, so an overfull profile still reaches AonGa
            // and is rejected as 2 * 66 - 1 = 131.
            int[] upperPositions = new int[0x42];
            int[] upperPeaks = new int[0x42];
            int upperCount = 0;
            int upperRunStart = -1;
            // A run is a stretch of entries at or above half the mean; each run yields its highest
            // entry and that entry's index. The final entry is only seen as i + 1, so a run
            // reaching the end closes at Length - 2 and its peak search leaves that entry out.
            for (int i = 0; i < (upper.Length - 1); i++)
            {
                if ((i == 0) || (upper[i - 1] < (upperAverage / 2)))
                {
                    if (upper[i] >= (upperAverage / 2))
                    {
                        upperRunStart = i;
                    }
                }
                if (((upper[i] >= (upperAverage / 2)) && ((upper[i + 1] < (upperAverage / 2)))) ||
                    ((i == (upper.Length - 2)) && ((upper[i + 1] >= (upperAverage / 2)))))
                {
                    int peak = upper[upperRunStart];
                    int peakIndex = upperRunStart;
                    for (int j = upperRunStart; j <= i; j++)
                    {
                        if (upper[j] > peak)
                        {
                            peak = upper[j];
                            peakIndex = j;
                        }
                    }
                    upperPositions[upperCount] = peakIndex;
                    upperPeaks[upperCount] = peak;
                    upperCount++;
                    if (upperCount >= upperPositions.Length)
                    {
                        break;
                    }
                }
            }
            // Exactly 65 peaks pass, since 2 * 65 - 1 = 129 = 0x81.
            if (this.AonGa((upperCount * 2) - 1) == -1)
            {
                return;
            }
            int lowerCount = 0;
            int lowerMax = lower[0];
            int lowerAverage = lower[0];
            for (int i = 1; i < upper.Length; i++)
            {
                if (lower[i] > lowerMax)
                {
                    lowerMax = lower[i];
                }
                lowerAverage += lower[i];
            }
            lowerAverage /= upper.Length;
            if ((lowerAverage * 20) < lowerMax)
            {
                return;
            }
            int[] lowerPositions = new int[0x42];
            int[] lowerPeaks = new int[0x42];
            int lowerRunStart = -1;
            for (int i = 0; i < (upper.Length - 1); i++)
            {
                if ((i == 0) || (lower[i - 1] < (lowerAverage / 2)))
                {
                    if (lower[i] >= (lowerAverage / 2))
                    {
                        lowerRunStart = i;
                    }
                }
                if (((lower[i] >= (lowerAverage / 2)) && ((lower[i + 1] < (lowerAverage / 2)))) ||
                    ((i == (upper.Length - 2)) && ((lower[i + 1] >= (lowerAverage / 2)))))
                {
                    int peak = lower[lowerRunStart];
                    int peakIndex = lowerRunStart;
                    for (int j = lowerRunStart; j <= i; j++)
                    {
                        if (lower[j] > peak)
                        {
                            peak = lower[j];
                            peakIndex = j;
                        }
                    }
                    lowerPositions[lowerCount] = peakIndex;
                    lowerPeaks[lowerCount] = peak;
                    lowerCount++;
                    if (lowerCount >= lowerPositions.Length)
                    {
                        break;
                    }
                }
            }
            if (this.AonGa((lowerCount * 2) - 1) == -1)
            {
                return;
            }
            // Both profiles must give the same count, which after the checks above means 65 each.
            if (lowerCount != upperCount)
            {
                return;
            }
            int highest = 0;
            for (int i = 0; i < upperCount; i++)
            {
                if (upperPeaks[i] > highest)
                {
                    highest = upperPeaks[i];
                }
            }
            // Only peaks above three quarters of the tallest set bits: a tallest peak of 40 gives
            // limit 30, so 31 counts and 30 does not.
            int limit = (highest * 3) / 4;
            int[] characters = new int[10];
            for (int i = 0; i < upperCount; i++)
            {
                if (upperPeaks[i] > limit)
                {
                    // Upper peak i sets bit barTable[i][3] in the mask at barTable[i][2] - 'A'.
                    // Lower peak i uses columns 0 and 1 of the same row, so the i-th peaks of both
                    // profiles share one table row.
                    characters[barTable[i][2] - 'A'] |= 1 << barTable[i][3];
                }
            }
            highest = 0;
            for (int i = 0; i < lowerCount; i++)
            {
                if (lowerPeaks[i] > highest)
                {
                    highest = lowerPeaks[i];
                }
            }
            limit = (highest * 3) / 4;
            for (int i = 0; i < lowerCount; i++)
            {
                if (lowerPeaks[i] > limit)
                {
                    characters[barTable[i][0] - 'A'] |= 1 << barTable[i][1];
                }
            }
            string text = this.DecodeCodewords(characters);
            if (text == null)
            {
                return;
            }
            // The result keeps the text, both edges and the number from cj(), and is appended to
            // the list cn() returns.
            ArrayList results = this.cn();
            results.Add(new D05(text, c, d, this.cj()));
        }

        /// <summary>
        /// Widens a and b on both sides across the scan direction while the seven-argument gk still
        /// reports 8 or more for the probed offset. Returns false if either side reaches limit.
        /// </summary>
        private bool ExpandBounds(A07 a, A07 b, int c, int[] d, int e, int f)
        {
            if ((c == 0x5a) || (c == 0x10e))
            {
                // limit is 9/129 of the scan span and step is a tenth of it plus one: a span of
                // 258 gives limit 18 and step 2, probing offsets 2, 4, up to 18.
                int limit = ((Math.Abs((b.fr + b.ft) - a.fr) * 9) / 129);
                int step = (limit / 10) + 1;
                int above = 0;
                while (true)
                {
                    above += step;
                    int hits = this.image.gk(a.fr, a.fs - above, b.fr + b.ft, b.fs - above, d, e, f);
                    if ((hits < 8) || (above >= limit))
                    {
                        break;
                    }
                }
                // Reaching limit fails even if that last probe reported fewer than 8.
                if (above >= limit)
                {
                    return false;
                }
                int below = 0;
                while (true)
                {
                    below += step;
                    int hits = this.image.gk(a.fr, (a.fs + a.fu) + below, b.fr + b.ft, (b.fs + b.fu) + below, d, e, f);
                    if ((hits < 8) || (below >= limit))
                    {
                        break;
                    }
                }
                if (below >= limit)
                {
                    return false;
                }
                // Heights grow by above + below and tops move up by above, written into both A07
                // objects themselves.
                a.fu += above + below;
                b.fu += above + below;
                a.fs -= above;
                b.fs -= above;
            }
            else
            {
                // Horizontal scans widen along x instead, with limit taken from the y span.
                int limit = ((Math.Abs((b.fs + b.fu) - a.fs) * 9) / 129);
                int step = (limit / 10) + 1;
                int right = 0;
                while (true)
                {
                    right += step;
                    int hits = this.image.gk(a.fr + a.ft + right, a.fs, b.fr + b.ft + right, b.fs + b.fu, d, e, f);
                    if ((hits < 8) || (right >= limit))
                    {
                        break;
                    }
                }
                if (right >= limit)
                {
                    return false;
                }
                int left = 0;
                while (true)
                {
                    left += step;
                    int hits = this.image.gk(a.fr - left, a.fs, b.fr - left, b.fs + b.fu, d, e, f);
                    if ((hits < 8) || (left >= limit))
                    {
                        break;
                    }
                }
                if (left >= limit)
                {
                    return false;
                }
                a.ft += right + left;
                b.ft += right + left;
                a.fr -= left;
                b.fr -= left;
            }
            return true;
        }

        /// <summary>
        /// Turns ten 13-bit masks into a digit string or null; masks in a are complemented in place
        /// where needed.
        /// </summary>
        private string DecodeCodewords(int[] a)
        {
            int[] codewords = new int[10];
            int inverted = 0;
            int bit = 1;
            for (int i = 0; i < 10; i++)
            {
                int mask = 1;
                int count = 0;
                for (int j = 0; j < 13; j++)
                {
                    if ((a[i] & mask) != 0)
                    {
                        count++;
                    }
                    mask = mask << 1;
                }
                // Masks with 8 or 11 set bits are complemented within 13 bits to 5 or 2, and bit i
                // of inverted records it; any other count except 5 or 2 fails. For example, 0x00FF
                // (8 bits) becomes 0x1F00 (5 bits), while 0x1FF0 (9 bits) returns null.
                if ((count == 8) || (count == 11))
                {
                    a[i] ^= 0x1fff;
                    inverted |= bit;
                    count = 13 - count;
                }
                else if ((count != 5) && (count != 2))
                {
                    return null;
                }
                bit = bit << 1;
                codewords[i] = this.CharacterIndex(a[i], count);
            }
            // A first codeword of 0x293 or more is reduced by 0x293 and flagged as bit 10 of
            // inverted, above the ten per-mask bits.
            if (codewords[0] >= 0x293)
            {
                codewords[0] -= 0x293;
                inverted |= 0x400;
            }
            codewords[9] /= 2;
            // Codewords are folded in order through B05.lm, with 0x555 between the first nine and
            // 0x27c before the last; ln(inverted) must then return true.
            B05 value = new B05(codewords[0]);
            B05 radix = new B05(0x555);
            for (int i = 1; i < 9; i++)
            {
                value = value.lm(radix);
                value = value.lm(new B05(codewords[i]), 0);
            }
            value = value.lm(new B05(0x27c));
            value = value.lm(new B05(codewords[9]), 0);
            if (!value.ln(inverted))
            {
                return null;
            }
            char[] tracking = new char[20];
            for (int i = 0; i < 20; i++)
            {
                tracking[i] = '0';
            }
            B05[] division = new B05[2];
            division[0] = value;
            // Each lm(10) returns a pair: element 1's a() plus 0x30 becomes a digit character, and
            // element 0 carries on. Eighteen calls fill tracking[19] down to tracking[2], then
            // lm(5) fills tracking[1] and lm(10) fills tracking[0].
            for (int i = 0; i < 0x12; i++)
            {
                division = division[0].lm(10);
                tracking[0x13 - i] = (char)((division[1].a() + 0x30));
            }
            division = division[0].lm(5);
            tracking[1] = (char)((division[1].a() + 0x30));
            division = division[0].lm(10);
            tracking[0] = (char)((division[1].a() + 0x30));
            long routing = division[0].bsm(40);
            int routingLength;
            // The remainder picks the tail. From 1000100001 it is reduced by that and given 11
            // digits; from 100001 (0x186a1) it gets 9 digits; from 1 it is reduced by 1 and gets 5
            // digits; 0 gives no tail. For example, 100006 becomes 5, written as 000000005.
            if (routing >= 1000100001L)
            {
                routing -= 1000100001L;
                routingLength = 11;
            }
            else if (routing >= 0x186a1)
            {
                routing -= (long)(0x186a1);
                routingLength = 9;
            }
            else if (routing >= 1)
            {
                routing--;
                routingLength = 5;
            }
            else
            {
                routing = 0;
                routingLength = 0;
            }
            // The result is the 20 digits from tracking followed by the tail, right-aligned and
            // zero-padded.
            char[] digits = new char[20 + routingLength];
            for (int i = 0; i < digits.Length; i++)
            {
                digits[i] = '0';
            }
            Array.Copy(tracking, 0, digits, 0, 20);
            string routingText = "" + routing;
            if (routingLength > 0)
            {
                for (int i = 0; i < routingText.Length; i++)
                {
                    digits[(digits.Length - 1) - i] = routingText[(routingText.Length - 1) - i];
                }
            }
            string text = "";
            for (int i = 0; i < digits.Length; i++)
            {
                text = text + digits[i];
            }
            return text;
        }

        /// <summary>
        /// Maps mask a with b set bits (5 or 2) to its index by walking every 13-bit value with b
        /// bits in increasing order; returns -1 when none matches. Each call tests all 8192 values.
        /// </summary>
        private int CharacterIndex(int a, int b)
        {
            int lowIndex = 0;
            // 5-bit indexes start at 0 and 2-bit ones at 0x507; palindromic masks count down from
            // 0x506 or 0x4d above that base.
            int highIndex = (b == 5) ? 0x506 : 0x4d;
            int baseIndex = (b == 5) ? 0 : 0x507;
            for (int i = 0; i < 0x2000; i++)
            {
                int bits = 0;
                for (int j = 0; j < 13; j++)
                {
                    bits += ((i & (1 << j)) == 0) ? 0 : 1;
                }
                if (bits == b)
                {
                    // reversed is the 13-bit mirror of i: all 16 bits are reversed, then shifted
                    // right by 3.
                    int reversed = 0;
                    int rest = i;
                    for (int j = 0; j < 0x10; j++)
                    {
                        reversed = reversed << 1;
                        reversed |= rest & 1;
                        rest = rest >> 1;
                    }
                    reversed = reversed >> 3;
                    // Only the smaller mask of each mirror pair is handled, so each pair is met
                    // once. A pair takes the next two low indexes, the smaller mask first and its
                    // mirror second, while a palindrome takes the next high index downward. For b
                    // = 2, i = 3 mirrors to 0x1800, so mask 3 gives 0x507 and 0x1800 gives 0x508.
                    if (reversed >= i)
                    {
                        if (i == reversed)
                        {
                            if (i == a)
                            {
                                return highIndex + baseIndex;
                            }
                            highIndex--;
                        }
                        else
                        {
                            if (i == a)
                            {
                                return lowIndex + baseIndex;
                            }
                            lowIndex++;
                            if (reversed == a)
                            {
                                return lowIndex + baseIndex;
                            }
                            lowIndex++;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns 1 when none of the eight runs from a[b] reaches a quarter of their total and
        /// every adjacent pair sum lies strictly between 7/32 and 11/32 of it; otherwise 0. A total
        /// of 32 allows runs under 8 and pairs of 8 to 10, so eight runs of 4 pass.
        /// </summary>
        private int CheckBarPattern(int[] a, int b)
        {
            int total = a[b];
            for (int i = 1; i < 8; i++)
            {
                total += a[b + i];
            }
            for (int i = 0; i < 8; i++)
            {
                if (a[b + i] >= (total / 4))
                {
                    return 0;
                }
            }
            int minPair = (total * 7) / 0x20;
            int maxPair = (total * 11) / 0x20;
            for (int i = 0; i < 7; i++)
            {
                int pair = a[b + i] + a[(b + i) + 1];
                if (pair >= maxPair)
                {
                    return 0;
                }
                if (pair <= minPair)
                {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns its input unchanged, so D05.ty never gets null from it for this type.
        /// </summary>
        internal override string fvNS5(string a)
        {
            return a;
        }

        /// <summary>
        /// Holds 65 rows, one per peak position: bytes 2 and 3 give the mask letter and bit for an
        /// upper peak, and bytes 0 and 1 do the same for a lower peak.
        /// </summary>
        private static byte[][] barTable = new byte[][] { 
            new byte[] { 0x48, 2, 0x45, 3 }, new byte[] { 0x42, 10, 0x41, 0 }, new byte[] { 0x4a, 12, 0x43, 8 }, new byte[] { 70, 5, 0x47, 11 }, new byte[] { 0x49, 9, 0x44, 1 }, 
            new byte[] { 0x41, 1, 70, 12 }, new byte[] { 0x43, 5, 0x42, 8 }, new byte[] { 0x45, 4, 0x4a, 11 }, new byte[] { 0x47, 3, 0x49, 10 }, new byte[] { 0x44, 9, 0x48, 6 }, 
            new byte[] { 70, 11, 0x42, 4 }, new byte[] { 0x49, 5, 0x43, 12 }, new byte[] { 0x4a, 10, 0x41, 2 }, new byte[] { 0x48, 1, 0x47, 7 }, new byte[] { 0x44, 6, 0x45, 9 }, 
            new byte[] { 0x41, 3, 0x49, 6 }, new byte[] { 0x47, 4, 0x43, 7 }, new byte[] { 0x42, 1, 0x4a, 9 }, new byte[] { 0x48, 10, 70, 2 }, new byte[] { 0x45, 0, 0x44, 8 }, 
            new byte[] { 0x47, 2, 0x41, 4 }, new byte[] { 0x49, 11, 0x42, 0 }, new byte[] { 0x4a, 8, 0x44, 12 }, new byte[] { 0x43, 6, 0x48, 7 }, new byte[] { 70, 1, 0x45, 10 }, 
            new byte[] { 0x42, 12, 0x47, 9 }, new byte[] { 0x48, 3, 0x49, 0 }, new byte[] { 70, 8, 0x4a, 7 }, new byte[] { 0x45, 6, 0x43, 10 }, new byte[] { 0x44, 4, 0x41, 5 }, 
            new byte[] { 0x49, 4, 70, 7 }, new byte[] { 0x48, 11, 0x42, 9 }, new byte[] { 0x47, 0, 0x4a, 6 }, new byte[] { 0x41, 6, 0x45, 8 }, new byte[] { 0x43, 1, 0x44, 2 }, 
            new byte[] { 70, 9, 0x49, 12 }, new byte[] { 0x45, 11, 0x47, 1 }, new byte[] { 0x4a, 5, 0x48, 4 }, new byte[] { 0x44, 3, 0x42, 2 }, new byte[] { 0x41, 7, 0x43, 0 }, 
            new byte[] { 0x42, 3, 0x45, 1 }, new byte[] { 0x47, 10, 0x44, 5 }, new byte[] { 0x49, 7, 0x4a, 4 }, new byte[] { 0x43, 11, 70, 6 }, new byte[] { 0x41, 8, 0x48, 12 }, 
            new byte[] { 0x45, 2, 0x49, 1 }, new byte[] { 70, 10, 0x44, 0 }, new byte[] { 0x4a, 3, 0x41, 9 }, new byte[] { 0x47, 5, 0x43, 4 }, new byte[] { 0x48, 8, 0x42, 7 }, 
            new byte[] { 70, 0, 0x45, 5 }, new byte[] { 0x43, 3, 0x41, 10 }, new byte[] { 0x47, 12, 0x4a, 2 }, new byte[] { 0x44, 11, 0x42, 6 }, new byte[] { 0x49, 8, 0x48, 9 }, 
            new byte[] { 70, 4, 0x41, 11 }, new byte[] { 0x42, 5, 0x43, 2 }, new byte[] { 0x4a, 1, 0x45, 12 }, new byte[] { 0x49, 3, 0x47, 6 }, new byte[] { 0x48, 0, 0x44, 7 }, 
            new byte[] { 0x45, 7, 0x48, 5 }, new byte[] { 0x41, 12, 0x42, 11 }, new byte[] { 0x43, 9, 0x4a, 0 }, new byte[] { 0x47, 8, 70, 3 }, new byte[] { 0x44, 10, 0x49, 2 }
         };
    }
}
