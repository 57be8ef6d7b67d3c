/*
 * Finds and decodes a bar pattern in two stages: ck slides over run widths looking for windows of
 * eight even widths and passes each match to cj, and e2PVZ samples the image between two EdgeLine
 * regions. e2PVZ builds two count profiles along the band, one per half, finds the peaks in each
 * profile and hands their heights to DecodeBars. DecodeBars turns each group of four peaks into a
 * value from 1 to 6 per half and joins each pair into one of 36 characters. It then checks the
 * last group against running sums mod 6. AonGa accepts only 67, 75 or 83, so each half must yield
 * 34, 38 or 42 peaks. ExpandRegions changes both regions before e2PVZ reads their fields, and all
 * sampling goes through the _scan object given to the constructor.
 */
using System;
using System.Collections;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    class Rm4sccReader : A01
    {
        /// <summary>
        /// Image source set once in the constructor; e2PVZ reads values from it through gk at (x,
        /// y) positions and compares each value with a threshold.
        /// </summary>
        private A011 _scan;
        internal Rm4sccReader(A011 scan)
        {
            this._scan = scan;
            this.ch = 15;
        }

        /// <summary>
        /// Maps 67, 75 and 83 to (count - 3) / 8, which gives 8, 9 and 10, and returns -1 for any
        /// other count. e2PVZ passes twice the peak count minus one, so 34 peaks give 67 and then
        /// 8, which matches the eight groups DecodeBars reads from 34 peaks.
        /// </summary>
        internal override int AonGa(int count)
        {
            switch (count)
            {
                case 67:
                case 75:
                case 83:
                    return (count - 3) / 8;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Always true; no state is consulted.
        /// </summary>
        internal override bool K5h61Z()
        {
            return true;
        }
        /// <summary>
        /// Returns a constant 0.0, as does cl below.
        /// </summary>
        internal override double Ye4Gy()
        {
            return 0.0;
        }
        internal override double cl()
        {
            return 0.0;
        }

        /// <summary>
        /// Moves a window of eight consecutive widths along the array two entries at a time,
        /// keeping a running sum. Windows that CheckPattern accepts under the forward or reverse
        /// edge tests go to cj. The result is the smallest total / 8 among forward matches, or
        /// 32767 when there is none.
        /// </summary>
        internal override int ck(int row, int column, int count, int[] widths, int orientation, int mode)
        {
            // When widths[0] is zero the first window starts at index 3 instead of 1. The entry at
            // start - 1 is always read as the element just before the window.
            int start = widths[0] == 0 ? 3 : 1;
            int total = widths[start];
            for (int i = 1; i < 8; i++)
            {
                total = total + widths[start + i];
            }
            int result = 32767;
            int ratio = 2;
            while (start + 8 <= count)
            {
                int quarter = total / 4;
                // Forward test: either this is the first window or the element before exceeds half
                // the total (total < 2 × widths[start - 1]), and the element after is under a
                // quarter. Example: a total of 64 needs widths[start + 8] < 16 and, unless start
                // is 1, widths[start - 1] > 32.
                if ((start == 1 || total < widths[start - 1] * ratio) && widths[start + 8] < quarter)
                {
                    int match = CheckPattern(widths, start);
                    if (match > 0)
                    {
                        cj(row, column, widths, start, 8, orientation, match, true, mode);
                        // Keeps the smallest average width over all forward matches.
                        if (total / 8 < result)
                        {
                            result = total / 8;
                        }
                    }
                }
                // Reverse test: the element before must be under a quarter of the total, and
                // either the window starts at count - 10 or the element two past the window is
                // more than half of the window plus the element after it. A match is passed to cj
                // with 9 and false instead of 8 and true.
                if (widths[start - 1] < total / 4 && (start == count - 10 || total + widths[start + 8] < widths[start + 9] * ratio))
                {
                    int reverseMatch = CheckPattern(widths, start);
                    if (reverseMatch > 0)
                    {
                        cj(row, column, widths, start, 9, orientation, reverseMatch, false, mode);
                    }
                }
                // Removes the two leftmost widths, advances by two and adds the two new rightmost
                // ones, so total stays the sum of widths[start] through widths[start + 7] without
                // summing again.
                total = total - (widths[start] + widths[start + 1]);
                start = start + 2;
                total = total + (widths[start + 8 - 2] + widths[start + 8 - 1]);
            }
            return result;
        }

        internal override void e2PVZ(int line, int[] widths, EdgeLine first, EdgeLine second)
        {
            // Each edge line gives a threshold through f(); when the two differ, the threshold is
            // interpolated at each step below.
            int firstThreshold = first.f();
            int secondThreshold = second.f();
            int threshold = firstThreshold;
            bool sameThreshold = firstThreshold == secondThreshold;
            int angle = first.btj();
            // Angles 90 and 270 step along x and sample a range of y; every other angle steps
            // along y and samples a range of x.
            bool vertical = (angle == 90 || angle == 270 ? true : false);
            A07 firstRegion = first.btk();
            A07 secondRegion = second.btk();
            // The regions are widened before any of their fields are read for sampling.
            ExpandRegions(firstRegion, secondRegion, angle);
            int[] upperCounts;
            int[] lowerCounts = null;
            if (vertical)
            {
                int startX = (angle == 90 ? firstRegion.fr : firstRegion.fr + firstRegion.ft);
                // The span runs from the first region to the far side of the second, plus two.
                // Each array gets one extra slot that the sampling loop never fills, so that slot
                // stays zero but still counts toward the averages below.
                int length = Math.Abs(secondRegion.fr + secondRegion.ft - firstRegion.fr) + 2;
                upperCounts = new int[length + 1];
                lowerCounts = new int[length + 1];
                for (int i = 0; i < length; i++)
                {
                    if (!sameThreshold)
                    {
                        // Interpolates from the first threshold at i = 0 toward the second.
                        // Example: first 100, second 60, length 10: i = 0 gives 60 + 40·10/10 =
                        // 100, and i = 5 gives 80.
                        threshold = secondThreshold + ((firstThreshold - secondThreshold) * (length - i) / length);
                    }
                    // low and high are interpolated the same way between the two regions' bounds,
                    // so the sampled band runs in a straight line from one region to the other.
                    int low = secondRegion.fs + (firstRegion.fs - secondRegion.fs) * (length - i) / length;
                    int high = secondRegion.fs + secondRegion.fu + (firstRegion.fs + firstRegion.fu - secondRegion.fs - secondRegion.fu) * (length - i) / length;
                    // Counts values below the threshold in the first half of the band; these go to
                    // upperCounts at angle 90 and to lowerCounts at 270, so the two halves swap
                    // roles with the direction.
                    for (int j = low; j < (low + high) / 2; j++)
                    {
                        int x = (angle == 90 ? startX + i : startX - i);
                        if (this._scan.gk(x, j) < threshold)
                        {
                            if (angle == 90)
                            {
                                upperCounts[i] = upperCounts[i] + 1;
                            }
                            else
                            {
                                lowerCounts[i] = lowerCounts[i] + 1;
                            }
                        }
                    }
                    // The second half of the band feeds the opposite profile.
                    for (int k = (low + high) / 2; k < high; k++)
                    {
                        int x = (angle == 90 ? startX + i : startX - i);
                        if (this._scan.gk(x, k) < threshold)
                        {
                            if (angle == 90)
                            {
                                lowerCounts[i] = lowerCounts[i] + 1;
                            }
                            else
                            {
                                upperCounts[i] = upperCounts[i] + 1;
                            }
                        }
                    }
                }
            }
            else
            {
                int startY = (angle == 180 ? firstRegion.fs : firstRegion.fs + firstRegion.fu);
                int length = Math.Abs(secondRegion.fs + secondRegion.fu - firstRegion.fs) + 2;
                upperCounts = new int[length + 1];
                lowerCounts = new int[length + 1];
                for (int i = 0; i < length; i++)
                {
                    if (!sameThreshold)
                    {
                        threshold = secondThreshold + ((firstThreshold - secondThreshold) * (length - i) / length);
                    }
                    int low = secondRegion.fr + (firstRegion.fr - secondRegion.fr) * (length - i) / length;
                    int high = secondRegion.fr + secondRegion.ft + (firstRegion.fr + firstRegion.ft - secondRegion.fr - secondRegion.ft) * (length - i) / length;

                    // In the row case the first half is walked downward from high; it feeds
                    // upperCounts at angle 180 and lowerCounts otherwise.
                    for (int j = high; j > (low + high) / 2; j--)
                    {
                        int y = (angle == 180 ? startY + i : startY - i);
                        if (this._scan.gk(j, y) < threshold)
                        {
                            if (angle == 180)
                            {
                                upperCounts[i] = upperCounts[i] + 1;
                            }
                            else
                            {
                                lowerCounts[i] = lowerCounts[i] + 1;
                            }
                        }
                    }

                    // The remaining half, walked downward to just above low, feeds the other
                    // profile.
                    for (int k = (low + high) / 2; k > low; k--)
                    {
                        int y = (angle == 180 ? startY + i : startY - i);
                        if (this._scan.gk(k, y) < threshold)
                        {
                            if (angle == 180)
                            {
                                lowerCounts[i] = lowerCounts[i] + 1;
                            }
                            else
                            {
                                upperCounts[i] = upperCounts[i] + 1;
                            }
                        }
                    }
                }
            }
            // Takes the maximum and the integer mean of the upper profile.
            int maxUpper = upperCounts[0];
            int averageUpper = upperCounts[0];
            int index;
            for (index = 1; index < (int)upperCounts.Length; index++)
            {
                if (upperCounts[index] > maxUpper)
                {
                    maxUpper = upperCounts[index];
                }
                averageUpper = averageUpper + upperCounts[index];
            }
            averageUpper = averageUpper / (int)upperCounts.Length;
            // Stops when the highest count is more than 20 times the mean, e.g. a mean of 3 with a
            // peak of 61.
            if (averageUpper * 20 < maxUpper)
            {
                return;
            }
            // Holds up to 43 peaks. The largest accepted count is 42, so filling all 43 always
            // fails the AonGa check (85 gives -1).
            int[] upperPositions = new int[43];
            int[] upperPeaks = new int[43];
            int upperCount = 0;
            int upperStart = -1;
            int bar;
            for (bar = 0; bar < (int)upperCounts.Length - 1; bar++)
            {
                // A run starts where the profile rises to at least half the mean, or at index 0 if
                // it is already there.
                if ((bar == 0 || upperCounts[bar - 1] < averageUpper / 2) && upperCounts[bar] >= averageUpper / 2)
                {
                    upperStart = bar;
                }
                // A run ends where the next value drops below half the mean, or at the
                // second-to-last index if the last value is still above it. The highest value in
                // the run and its index are then recorded.
                if ((upperCounts[bar] >= averageUpper / 2 && upperCounts[bar + 1] < averageUpper / 2 ||
                    (bar == (int)upperCounts.Length - 2 && upperCounts[bar + 1] >= averageUpper / 2)))
                {
                    int peak = upperCounts[upperStart];
                    int peakPosition = upperStart;
                    for (int p = upperStart; p <= bar; p++)
                    {
                        if (upperCounts[p] > peak)
                        {
                            peak = upperCounts[p];
                            peakPosition = p;
                        }
                    }
                    upperPositions[upperCount] = peakPosition;
                    upperPeaks[upperCount] = peak;
                    upperCount++;
                    if (upperCount >= (int)upperPositions.Length)
                    {
                        break;
                    }
                }
            }
            // 2n - 1 must be 67, 75 or 83, so only 34, 38 or 42 upper peaks continue.
            if (AonGa(upperCount * 2 - 1) == -1)
            {
                return;
            }
            // The lower profile goes through the same mean, spike and run steps as the upper one.
            int lowerCount = 0;
            int maxLower = lowerCounts[0];
            int averageLower = lowerCounts[0];
            int lowerIndex;
            for (lowerIndex = 1; lowerIndex < (int)upperCounts.Length; lowerIndex++)
            {
                if (lowerCounts[lowerIndex] > maxLower)
                {
                    maxLower = lowerCounts[lowerIndex];
                }
                averageLower = averageLower + lowerCounts[lowerIndex];
            }
            averageLower = averageLower / (int)upperCounts.Length;
            if (averageLower * 20 < maxLower)
            {
                return;
            }
            int[] lowerPositions = new int[43];
            int[] lowerPeaks = new int[43];
            int lowerStart = -1;
            int lowerBar;
            for (lowerBar = 0; lowerBar < (int)upperCounts.Length - 1; lowerBar++)
            {
                if ((lowerBar == 0 || lowerCounts[lowerBar - 1] < averageLower / 2) && lowerCounts[lowerBar] >= averageLower / 2)
                {
                    lowerStart = lowerBar;
                }
                if ((lowerCounts[lowerBar] >= averageLower / 2 && lowerCounts[lowerBar + 1] < averageLower / 2 ||
                    (lowerBar == (int)upperCounts.Length - 2 && lowerCounts[lowerBar + 1] >= averageLower / 2)))
                {
                    int lowerPeak = lowerCounts[lowerStart];
                    int lowerPeakPosition = lowerStart;
                    for (int q = lowerStart; q <= lowerBar; q++)
                    {
                        if (lowerCounts[q] > lowerPeak)
                        {
                            lowerPeak = lowerCounts[q];
                            lowerPeakPosition = q;
                        }
                    }
                    lowerPositions[lowerCount] = lowerPeakPosition;
                    lowerPeaks[lowerCount] = lowerPeak;
                    lowerCount++;
                    if (lowerCount >= (int)lowerPositions.Length)
                    {
                        break;
                    }
                }
            }
            // The lower profile must also give 34, 38 or 42 peaks.
            if (AonGa(lowerCount * 2 - 1) == -1)
            {
                return;
            }
            // Decoding uses only the peak heights, with upperCount as the group bound.
            string text = DecodeBars(upperPeaks, lowerPeaks, upperCount);

            if (text == null)
            {
                return;
            }

            // A decoded string is added, together with both edge lines, to the list returned by
            // cn().
            ArrayList results = cn();

            results.Add(new D05(text, first, second, this.cj()));
        }

        /// <summary>
        /// For angles other than 90 and 270, ft grows twice by twice its starting value, ending at
        /// five times the original. fr moves back by twice the original ft at 360 or 180, and 90
        /// and 270 do the same with fu and fs. Example: ft = 4 becomes 12, then 20, and at 180 fr
        /// drops by 8.
        /// </summary>
        private void ExpandRegions(A07 firstRegion, A07 secondRegion, int angle)
        {
            if (angle != 90 && angle != 270)
            {
                int firstGrow = 2 * firstRegion.ft;
                int secondGrow = 2 * secondRegion.ft;
                if (angle == 360)
                {
                    firstRegion.fr = firstRegion.fr - firstGrow;
                    secondRegion.fr = secondRegion.fr - secondGrow;
                }
                firstRegion.ft += firstGrow;
                secondRegion.ft += secondGrow;
                if (angle == 180)
                {
                    firstRegion.fr = firstRegion.fr - firstGrow;
                    secondRegion.fr = secondRegion.fr - secondGrow;
                }
                firstRegion.ft += firstGrow;
                secondRegion.ft += secondGrow;
                return;
            }
            int firstHeight = 2 * firstRegion.fu;
            int secondHeight = 2 * secondRegion.fu;
            if (angle == 90)
            {
                firstRegion.fs -= firstHeight;
                secondRegion.fs -= secondHeight;
            }
            firstRegion.fu += firstHeight;
            secondRegion.fu += secondHeight;
            if (angle == 270)
            {
                firstRegion.fs -= firstHeight;
                secondRegion.fs -= secondHeight;
            }
            firstRegion.fu += firstHeight;
            secondRegion.fu += secondHeight;
        }

        /// <summary>
        /// Reads peaks in groups of four starting at index 1, so index 0 and any peaks past the
        /// last full group are skipped. With 34 peaks, i runs 1, 5, ..., 29, giving eight groups:
        /// the first seven become characters and the eighth is the check group.
        /// </summary>
        private string DecodeBars(int[] upperPeaks, int[] lowerPeaks, int count)
        {
            string str = "";
            int upperSum = 0;
            int lowerSum = 0;
            for (int i = 1; i < count - 4; i += 4)
            {
                int best = 0;
                int second = 0;
                int bestValue = 0;
                int secondValue = 0;
                for (int j = 0; j < 4; j++)
                {
                    // Finds the highest peak in the group; on a tie the earlier index wins.
                    if (upperPeaks[i + j] > bestValue)
                    {
                        bestValue = upperPeaks[i + j];
                        best = j;
                    }
                }
                // Finds the second highest, skipping the highest.
                for (int j = 0; j < 4; j++)
                {
                    if (j != best && upperPeaks[i + j] > secondValue)
                    {
                        secondValue = upperPeaks[i + j];
                        second = j;
                    }
                }
                // Rejects the whole string unless the second highest peak is at least 1.5 times
                // each of the other two, in integer math. Example: 9 against 6 passes, since 6·3/2
                // = 9; 9 against 7 fails, since 7·3/2 = 10.
                for (int j = 0; j < 4; j++)
                {
                    if (j != best && j != second && (upperPeaks[i + second] < upperPeaks[i + j] * 3 / 2))
                    {
                        return null;
                    }
                }
                // Positions j = 0 to 3 map to weights 4, 2, 1 and 0, so each of the six possible
                // pairs gives a distinct sum from 1 to 6.
                best = 3 - best;
                second = 3 - second;
                if (best == 3)
                {
                    best = 4;
                }
                if (second == 3)
                {
                    second = 4;
                }
                int upperValue = best + second;
                upperSum = upperSum + upperValue;
                best = 0;
                second = 0;
                bestValue = 0;
                secondValue = 0;
                // The lower peaks of the same group are scored the same way.
                for (int j = 0; j < 4; j++)
                {
                    if (lowerPeaks[i + j] > bestValue)
                    {
                        bestValue = lowerPeaks[i + j];
                        best = j;
                    }
                }
                for (int j = 0; j < 4; j++)
                {
                    if (j != best && lowerPeaks[i + j] > secondValue)
                    {
                        secondValue = lowerPeaks[i + j];
                        second = j;
                    }
                }
                for (int j = 0; j < 4; j++)
                {
                    if (j != best && j != second && (lowerPeaks[i + second] < lowerPeaks[i + j] * 3 / 2))
                    {
                        return null;
                    }
                }
                best = 3 - best;
                second = 3 - second;
                if (best == 3)
                {
                    best = 4;
                }
                if (second == 3)
                {
                    second = 4;
                }
                int lowerValue = best + second;
                lowerSum = lowerSum + lowerValue;
                // Six values per half give 36 codes: 0 to 9 become digits and 10 to 35 become the
                // letters A to Z. Example: upper peaks at j = 0 and 1 give 6 and lower peaks at j
                // = 2 and 3 give 1, so code = 5·6 + 0 = 30, which is 'U'.
                int code = (upperValue - 1) * 6 + (lowerValue - 1);
                char symbol = (code >= 10 ? (char)(code + 'A' - 10) : (char)(code + '0'));
                // Every group before the last one is appended as a character.
                if (i < count - 5)
                {
                    str = string.Concat(str, symbol);
                }
                else
                {
                    // For the last group, its own values are taken back out of the sums, and each
                    // sum is reduced mod 6 with 0 read as 6. Both results must equal the last
                    // group's values, or null is returned.
                    upperSum = upperSum - upperValue;
                    lowerSum = lowerSum - lowerValue;
                    upperSum = upperSum % 6;
                    if (upperSum == 0)
                    {
                        upperSum = 6;
                    }
                    lowerSum = lowerSum % 6;
                    if (lowerSum == 0)
                    {
                        lowerSum = 6;
                    }
                    if ((upperSum != upperValue) || (lowerSum != lowerValue))
                    {
                        return null;
                    }
                }
            }
            return str;
        }


        /// <summary>
        /// Returns 1 only if each of the eight widths is under a quarter of their total and each
        /// adjacent pair lies strictly between 7/32 and 11/32 of it; otherwise it returns 0.
        /// Example: a total of 64 needs every width under 16 and every pair between 14 and 22, so
        /// eight widths of 8 (pairs of 16) pass.
        /// </summary>
        private int CheckPattern(int[] widths, int start)
        {
            int total = widths[start];
            for (int j = 1; j < 8; j++)
            {
                total = total + widths[start + j];
            }
            for (int k = 0; k < 8; k++)
            {
                if (widths[start + k] >= total / 4)
                {
                    return 0;
                }
            }
            int low = total * 7 / 32;
            int high = total * 11 / 32;
            for (int l = 0; l < 7; l++)
            {
                int pair = widths[start + l] + widths[start + l + 1];
                if (pair >= high)
                {
                    return 0;
                }
                if (pair <= low)
                {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// Returns the string unchanged.
        /// </summary>
        internal override string fvNS5(string a)
        {
            return a;
        }
    }
}
