/*
 * Decodes symbols made of five-bar groups in which the bars differ in height rather than width;
 * each group has exactly two tall bars. ck finds eight-run windows of evenly spaced runs and
 * reports them through cj. e2PVZ samples the matrix across the bars lying between the rectangles
 * of two lines, counts values under a threshold at each step, and turns each run of high counts
 * into one bar height. DecodeDigits then maps each five-bar group to a digit, checks that the
 * digit sum is a multiple of 10, and passes the digits to cj.
 */
using System;
using System.Collections;
using Line = GALDALIA.NetBarcodeReaderTrial.Native.EdgeLine;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    class C03 : A01
    {
        /// <summary>
        /// Maps each five-digit tall/short pattern to its digit; filled once by the constructor.
        /// </summary>
        private Hashtable digitIndex;
        /// <summary>
        /// Read through gk in e2PVZ, where each sample is compared with a threshold taken from the
        /// two lines.
        /// </summary>
        private A011 matrix;
        /// <summary>
        /// Character codes ('0' plus the digit) from the latest DecodeDigits call, cleared at its
        /// start; the check digit is not included.
        /// </summary>
        private ArrayList digits;
        /// <summary>
        /// 2 marks a tall bar and 1 a short one. Each digit has exactly two tall bars among five,
        /// and the ten entries cover all ten such arrangements.
        /// </summary>
        private int[] digitPatterns = new int[] { 22111,  // 0 
                    11122,  //1
                    11212,  //2
                    11221,  //3 
                    12112,  //4
                    12121,  //5
                    12211,  //6 
                    21112,  //7
                    21121,  //8 
                    21211}; //9


        internal C03(A011 matrix)
        {
            InitialPatterns();
            this.matrix = matrix;
            digits = new ArrayList();
            ch = 13;
        }

        private void InitialPatterns()
        {
            digitIndex = new Hashtable();
            for (int i = 0; i < 10; i++)
            {
                digitIndex[digitPatterns[i]] = i;
            }
        }


        /// <summary>
        /// Maps a run count (bars plus gaps, so 2n - 1 for n bars) to the number of five-bar
        /// groups. For example, 63 runs are 32 bars, which is two end bars plus 6 groups, and (63 -
        /// 3) / 10 gives 6. 103 gives 10 and 123 gives 12; every other count gives -1.
        /// </summary>
        internal override int AonGa(int quietZone)
        {
            switch (quietZone)
            {
                case 63:
                case 103:
                case 123:
                    return (quietZone - 3) / 10;
                default:
                    break;
            }
            return -1;
        }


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
        /// Slides an eight-run window along the line two runs at a time. Windows accepted by
        /// ChkHaveSymbol2DecodeTo next to a wide gap go to cj. Returns the smallest per-run width
        /// estimate found, or Int32.MaxValue when nothing matches.
        /// </summary>
        internal override int ck(int srcId, int k, int w, int[] lineInfo, int lineWidth, int density)
        {
            int rb = lineInfo[0] == 0 ? 3 : 1;
            int sumW = lineInfo[rb];
            for (int i = 1; i < 8; i++)
            {
                sumW += lineInfo[rb + i];
            }
            int minWidth = Int32.MaxValue;
            int thre = 2;
            while (rb + 8 <= w)
            {
                // A quarter of the window width. The run after the window must be narrower than
                // this in the forward case, and the run before it in the backward case.
                int w1 = sumW / 4;
                // Forward case: the run before the window is over half the window width, or the
                // window starts at index 1. The match is reported as 8 runs with true.
                if ((rb == 1 || sumW < lineInfo[rb - 1] * thre)
                    && lineInfo[rb + 8] < w1)
                {
                    int found = ChkHaveSymbol2DecodeTo(lineInfo, rb);
                    if (found > 0)
                    {
                        cj(srcId, k, lineInfo, rb, 8, lineWidth, found, true, density);
                        if (sumW / 8 < minWidth)
                        {
                            minWidth = sumW / 8;
                        }
                    }
                }
                // Backward case: the run after the next nine runs is more than half of their
                // combined width, or rb equals w - 10. The match is reported as 9 runs with false,
                // using sumW / 9 as the estimate.
                if (lineInfo[rb - 1] < w1
                    && (rb == w - 10 || sumW + lineInfo[rb + 8] < lineInfo[rb + 9] * thre))
                {
                    int found = ChkHaveSymbol2DecodeTo(lineInfo, rb);
                    if (found > 0)
                    {
                        cj(srcId, k, lineInfo, rb, 9, lineWidth, found, false, density);
                        if (sumW / 9 < minWidth)
                        {
                            minWidth = sumW / 9;
                        }

                    }
                }
                // Drops the two leading widths and adds the two now at rb + 6 and rb + 7, so sumW
                // stays the sum of eight runs.
                sumW -= lineInfo[rb] + lineInfo[rb + 1];
                rb += 2;
                sumW += lineInfo[rb + 6] + lineInfo[rb + 7];
            }
            return minWidth;
        }


        /// <summary>
        /// The threshold is the mean of the two lines' f() values. btj() gives the direction, which
        /// is compared with 90, 270, 180 and 360.
        /// </summary>
        internal override void e2PVZ(int objWidth, int[] data, Line line, Line line1)
        {
            int threshold = (line.f() + line1.f()) / 2;
            int direction = line.btj();
            bool vertical = direction == 90 || direction == 270;
            A07 rect = line.btk();
            A07 rect1 = line1.btk();
            // For 90 and 270 the extent f2BMB is tripled, growing by twice its old size toward
            // lower f2Crf for 90 and toward higher values otherwise. For example, f2Crf 100 and
            // f2BMB 10 become 80 and 30 for 90, covering 80 to 110. Horizontal directions do the
            // same with f521 and f2Del, shifting only for 360.
            if (vertical)
            {
                int grow = 2 * rect.f2BMB;
                int grow1 = 2 * rect1.f2BMB;
                if (direction == 90)
                {
                    rect.f2Crf -= grow;
                    rect1.f2Crf -= grow1;
                }
                rect.f2BMB += grow;
                rect1.f2BMB += grow1;
            }
            else
            {
                int grow = 2 * rect.f2Del;
                int grow1 = 2 * rect1.f2Del;
                if (direction == 360)
                {
                    rect.f521 -= grow;
                    rect1.f521 -= grow1;
                }
                rect.f2Del += grow;
                rect1.f2Del += grow1;
            }
            // Each profile entry counts samples under the threshold on one cross-section. The
            // steps run from the rect start to the far edge of rect1 plus 2, and the array has one
            // extra slot that stays 0.
            int[] profile;
            if (vertical)
            {
                int start = direction == 90 ? rect.f521 : rect.f521 + rect.f2Del;
                int steps = Math.Abs(rect1.f521 + rect1.f2Del - rect.f521) + 2;
                profile = new int[steps + 1];
                for (int step = 0; step < steps; step++)
                {
                    // At step 0 the sampled span equals the f2Crf range of rect, and it moves
                    // linearly toward the range of rect1 as step approaches steps. x moves forward
                    // for 90 and backward for 270.
                    int top = rect1.f2Crf + (rect.f2Crf - rect1.f2Crf) * (steps - step) / steps;
                    int bottom = rect1.f2Crf + rect1.f2BMB
                        + (rect.f2Crf + rect.f2BMB - rect1.f2Crf - rect1.f2BMB) * (steps - step) / steps;
                    for (int y = top; y < bottom; y++)
                    {
                        int x = direction == 90 ? start + step : start - step;
                        if (matrix.gk(x, y) < threshold)
                        {
                            profile[step]++;
                        }
                    }
                }
            }
            else
            {
                int start = direction == 180 ? rect.f2Crf : rect.f2Crf + rect.f2BMB;
                int steps = Math.Abs(rect1.f2Crf + rect1.f2BMB - rect.f2Crf) + 2;
                profile = new int[steps + 1];
                for (int step = 0; step < steps; step++)
                {
                    int left = rect1.f521 + (rect.f521 - rect1.f521) * (steps - step) / steps;
                    int right = rect1.f521 + rect1.f2Del
                        + (rect.f521 + rect.f2Del - rect1.f521 - rect1.f2Del) * (steps - step) / steps;
                    // Horizontal sampling runs x from right down to left + 1; y moves forward for
                    // 180 and backward otherwise.
                    for (int x = right; x > left; x--)
                    {
                        int y = direction == 180 ? start + step : start - step;
                        if (matrix.gk(x, y) < threshold)
                        {
                            profile[step]++;
                        }
                    }
                }
            }
            int max = profile[0];
            int average = profile[0];
            for (int i = 1; i < profile.Length; i++)
            {
                if (profile[i] > max)
                {
                    max = profile[i];
                }
                average += profile[i];
            }
            average /= profile.Length;
            // Rejects the profile when its peak is more than 20 times its average; for example, an
            // average of 3 with a peak of 61 is rejected.
            if (average * 20 < max)
            {
                return;
            }
            int[] bars = new int[63];
            int count = 0;
            int barStart = -1;
            for (int i = 0; i < profile.Length - 1; i++)
            {
                // Entries at or above half the average form bars. barStart marks where a bar
                // rises. A drop on the next entry ends the bar, as does reaching the
                // second-to-last entry while still high. The bar's highest count becomes its
                // height.
                if ((i == 0 || profile[i - 1] < average / 2) && profile[i] >= average / 2)
                {
                    barStart = i;
                }
                if ((profile[i] >= average / 2 && profile[i + 1] < average / 2)
                    || (i == profile.Length - 2 && profile[i + 1] >= average / 2))
                {
                    int peak = profile[barStart];
                    for (int j = barStart; j <= i; j++)
                    {
                        if (profile[j] > peak)
                        {
                            peak = profile[j];
                        }
                    }
                    bars[count] = peak;
                    count++;
                    // At most 63 bars are kept, which is the size of the bars array.
                    if (count >= 63)
                    {
                        break;
                    }
                }
            }
            DecodeDigits(bars, count, line, line1);
        }


        /// <summary>
        /// Decodes the five-bar groups that follow the first bar. For 32 bars, i takes the values
        /// 1, 6, …, 26, and the last bar, at 31, is skipped. Returns false on a bad bar count, a
        /// bad group or a failed digit sum.
        /// </summary>
        private bool DecodeDigits(int[] bars, int count, Line line, Line line1)
        {
            if (AonGa(count * 2 - 1) == -1)
            {
                return false;
            }
            digits.Clear();
            int result = 0;
            for (int i = 1; i < count - 5; i += 5)
            {
                // maxPositions[0] is the first tallest bar in the group, and maxPositions[1] is
                // the tallest of the rest.
                int[] maxWidths = new int[2];
                int[] maxPositions = new int[2];
                for (int j = 0; j < 5; j++)
                {
                    if (bars[i + j] > maxWidths[0])
                    {
                        maxWidths[0] = bars[i + j];
                        maxPositions[0] = j;
                    }

                }
                for (int j = 0; j < 5; j++)
                {
                    if (j != maxPositions[0] && bars[i + j] > maxWidths[1])
                    {
                        maxWidths[1] = bars[i + j];
                        maxPositions[1] = j;
                    }
                }
                bool valid = true;
                // The other three bars must be no taller than a third of the two tallest combined.
                // With 30 and 30 the limit is 20, so a bar of 21 rejects the symbol.
                int thre = (maxWidths[0] + maxWidths[1]) / 3;
                for (int j = 0; j < 5; j++)
                {
                    if (j != maxPositions[0] && j != maxPositions[1] && bars[i + j] > thre)
                    {
                        valid = false;
                        break;
                    }
                }
                if (!valid)
                {
                    return false;
                }
                // Writes 2 at the tall positions and 1 elsewhere; for example, tall bars at
                // positions 3 and 4 give 11122, which is digit 1.
                int code = 0;
                for (int j = 0; j < 5; j++)
                {
                    code *= 10;
                    if (j == maxPositions[0] || j == maxPositions[1])
                    {
                        code += 2;
                    }
                    else
                    {
                        code++;
                    }
                }
                int digit = (int)digitIndex[code];
                // The last group (i = count - 6) is the check digit: it counts toward the sum but
                // is not added to digits.
                if (i < count - 6)
                {
                    digits.Add(0x30 + digit);
                }
                result += digit;
            }
            // The sum of all digits, check digit included, must be a multiple of 10; for example,
            // 1+2+3+4+5 with check digit 5 gives 20.
            if (result % 10 != 0)
            {
                return false;
            }
            cj(digits, line, line1);
            return true;
        }


        /// <summary>
        /// Applies the same extent tripling as the start of e2PVZ to both rectangles.
        /// </summary>
        private void ExpandRects(A07 rect, A07 rect1, int direction)
        {
            if (direction == 90 || direction == 270)
            {
                int grow = 2 * rect.f2BMB;
                int grow1 = 2 * rect1.f2BMB;
                if (direction == 90)
                {
                    rect.f2Crf -= grow;
                    rect1.f2Crf -= grow1;
                }
                rect.f2BMB += grow;
                rect1.f2BMB += grow1;
            }
            else
            {
                int grow = 2 * rect.f2Del;
                int grow1 = 2 * rect1.f2Del;
                if (direction == 360)
                {
                    rect.f521 -= grow;
                    rect1.f521 -= grow1;
                }
                rect.f2Del += grow;
                rect1.f2Del += grow1;
            }
        }

        /**
     * Checks whether the eight bars starting at index form a valid pattern;
     * returns 1 if so, otherwise 0
     */
        private int ChkHaveSymbol2DecodeTo(int[] lineData, int index)
        {
            // Each run must be under a quarter of the eight-run sum, and each adjacent pair must
            // lie strictly between 7/32 and 11/32 of it. With a sum of 64, runs must be under 16
            // and pairs between 14 and 22, so eight runs of 8 pass.
            int sumWidth = lineData[index];
            for (int i = 1; i < 8; i++)
            {
                sumWidth += lineData[index + i];
            }
            for (int i = 0; i < 8; i++)
            {
                if (lineData[index + i] >= sumWidth / 4)
                {
                    return 0;
                }
            }
            int minPair = (sumWidth * 7) / 32;
            int maxPair = (sumWidth * 11) / 32;
            for (int i = 0; i < 7; i++)
            {
                int pairWidth = lineData[index + i] + lineData[index + i + 1];
                if (pairWidth >= maxPair)
                {
                    return 0;
                }
                else if (pairWidth <= minPair)
                {
                    return 0;
                }
            }
            return 1;
        }
        /**
         * No special parse.
         */
        internal override string fvNS5(String value)
        {
            return value;
        }
    }
}
