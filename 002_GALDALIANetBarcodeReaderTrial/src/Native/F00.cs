/*
 * Recognizes symbols made of a single seven-element width pattern, one of six. ck slides a
 * seven-element window along a row's widths, checks the elements around it, and for each match
 * calls the inherited cj. e2PVZ decodes one given window, and fvNS5 turns a pattern index into
 * text. DecodePattern does the classification for both scanning paths.
 */
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class F00 : A01
    {
        private Hashtable patternIndex;

        public F00()
        {
            BuildPatternIndex();
            ch = 9;
        }

        private void BuildPatternIndex()
        {
            this.patternIndex = new Hashtable();
            for (int i = 0; i < Patterns.Length; i++)
                this.patternIndex[Patterns[i]] = i;
        }

        /// <summary>
        /// Only a length of seven is accepted, the same window size DecodePattern reads.
        /// </summary>
        internal override int AonGa(int length)
        {
            return length == 7 ? 1 : -1;
        }

        internal override bool K5h61Z()
        {
            return false;
        }

        internal override double Ye4Gy()
        {
            return 1D;
        }

        internal override double cl()
        {
            return 1D;
        }

        internal override int ck(int row, int position, int counterCount, int[] counters, int width, int mode)
        {
            // Starts at element 1, or at element 3 when counters[0] is zero, and advances by 2, so
            // every window keeps the same element parity.
            int start = counters[0] == 0 ? 3 : 1;
            int windowSum = counters[start];

            for (int k = 1; k < 7; k++)
                windowSum += counters[start + k];

            int minNumExtensionSum = int.MaxValue;
            int factor = 2;

            while (start + 7 <= counterCount)
            {
                // Unless the window starts at element 1, the element before it must exceed half
                // the window sum (windowSum < 2 * previous). The element after must too, unless
                // start is counterCount - 8.
                if (start == 1 || windowSum < counters[start - 1] * factor)
                {
                    if (start == counterCount - 8 || counters[start + 7] > windowSum / 2)
                    {
                        int bits = this.DecodePattern(counters, start, 7, 12);

                        if (bits != -1)
                        {
                            // Each match is reported twice for the same window, once with true and
                            // once with false.
                            cj(row, position, counters, start, 7, width, bits, true, mode);

                            if (windowSum < minNumExtensionSum)
                                minNumExtensionSum = windowSum;

                            cj(row, position, counters, start, 7, width, bits, false, mode);

                            if (windowSum < minNumExtensionSum)
                                minNumExtensionSum = windowSum;
                        }
                    }
                }
                // Drops the window's first two elements and adds the two that follow the old
                // window.
                windowSum -= counters[start] + counters[start + 1];
                start += 2;
                windowSum += counters[start + 5] + counters[start + 6];
            }

            // Returns the smallest matched window sum, or int.MaxValue if nothing matched.
            return minNumExtensionSum;
        }

        internal override void e2PVZ(int rowNumber, int[] counters, EdgeLine start, EdgeLine end)
        {
            // Decodes only the window that starts at element 0.
            int bits = this.DecodePattern(counters, 0, 7, 12);

            if (bits != -1)
            {
                System.Collections.ArrayList arrayList = new System.Collections.ArrayList(1);
                arrayList.Add(bits);
                cj(arrayList, start, end);
            }
        }

        /// <summary>
        /// Decodes a window of bar widths into the index of the matching pattern.
        /// </summary>
        /// <returns>
        /// The index of the matching pattern, or -1 if the widths match none of them
        /// </returns>
        private int DecodePattern(int[] counters, int startPos, int winSize, int lcdRetVal)
        {
            int num = 0;

            for (int i = 0; i < winSize; i++)
                num += counters[startPos + i];

            // Windows totalling under 40 are rejected.
            if (num < 40)
                return -1;

            // Each width becomes 1 up to the unit (sum / 6) and 2 up to four units, and is
            // rejected below a quarter unit. For example, 20,10,20,10,10,10,10 sums to 90 with
            // unit 15, which gives 2121111, index 0.
            int num2 = num / (winSize - 1);
            int num3 = 0;

            for (int i = 0; i < winSize; i++)
            {
                num3 *= 10;
                int num4 = counters[startPos + i];

                if (num4 < num2 / 4 || num4 > num2 * 4)
                    return -1;
                else if (num4 <= num2)
                    num3++;
                else
                    num3 += 2;
            }

            if (this.patternIndex.Contains(num3))
                return (int)this.patternIndex[num3];

            return -1;
        }

        internal override string fvNS5(string text)
        {
            // text[0] holds a pattern index as a char code, so index 0 gives Patch 1 and index 5
            // gives Patch T.
            return "Patch " + "12346T"[text[0]];
        }

        private static int[] Patterns = new int[]
        {
            2121111, 2111112, 2111211, 1121211, 1111212, 1121112
        };
    }
}
