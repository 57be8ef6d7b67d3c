/*
 * Encodes a 5, 9 or 11 digit message as a row of tall and short bars. validate checks the length,
 * and appendCheckSum adds a digit that brings the digit sum to a multiple of 10. translate lays
 * out one tall start bar, five bars per codeword and one tall stop bar through appendBars.
 * convertToHRI builds the text shown with the bars.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{

    internal class D03 : A00
    {
        /// <summary>
        /// appendBars compares against these markers to choose tall or short; their values matter
        /// only in that they differ.
        /// </summary>
        private static int shortBar = 1;
        private static int tallBar = 2;
        private static int barModuleWidth = 1;
        private static int barsPerDigit = 5;

        private static char[] digitChars = new char[]
        {
            '0',
            '1',
            '2',
            '3',
            '4',
            '5',
            '6',
            '7',
            '8',
            '9'
        };

        private static int[] startPattern = new int[]
        {
            tallBar
        };

        private static int[] stopPattern = new int[]
        {
            tallBar
        };

        /// <summary>
        /// Indexed by digit value; every pattern has exactly two tall bars among its five.
        /// </summary>
        private static int[][] digitPatterns = new int[][]
        {
            new int[]
            {
                tallBar,
                tallBar,
                shortBar,
                shortBar,
                shortBar
            },
            new int[]
            {
                shortBar,
                shortBar,
                shortBar,
                tallBar,
                tallBar
            },
            new int[]
            {
                shortBar,
                shortBar,
                tallBar,
                shortBar,
                tallBar
            },
            new int[]
            {
                shortBar,
                shortBar,
                tallBar,
                tallBar,
                shortBar
            },
            new int[]
            {
                shortBar,
                tallBar,
                shortBar,
                shortBar,
                tallBar
            },
            new int[]
            {
                shortBar,
                tallBar,
                shortBar,
                tallBar,
                shortBar
            },
            new int[]
            {
                shortBar,
                tallBar,
                tallBar,
                shortBar,
                shortBar
            },
            new int[]
            {
                tallBar,
                shortBar,
                shortBar,
                shortBar,
                tallBar
            },
            new int[]
            {
                tallBar,
                shortBar,
                shortBar,
                tallBar,
                shortBar
            },
            new int[]
            {
                tallBar,
                shortBar,
                tallBar,
                shortBar,
                shortBar
            }
        };

        /// <summary>
        /// Sets inherited settings for this symbology, including 0.4 as bcu, which appendBars
        /// passes as the descender of short bars.
        /// </summary>
        public D03() : base()
        {
            bcp = 38;
            bcs = 1.24f;
            bcu = 0.4f;
            bdf = A00.bco;
            bdg = A00.bcn;
            bdh = A00.bcn;
            bdi = A00.bcn;
            bdj = 2;
            bdk = 0;
        }

        protected override bool validate(int aCharVal) {
            // Only the ASCII digits '0'..'9' are accepted as single characters.
            return aCharVal >= 48 && aCharVal <= 57;
        }

        public sealed override int[] validate(int[] srcValSeq) {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            int[] array = null;
            // Any other length yields null; the array is a full copy of the filtered values.
            if (srcValSeq.Length == 5 || srcValSeq.Length == 9 || srcValSeq.Length == 11) {
                array = new int[srcValSeq.Length];
                System.Array.Copy(srcValSeq, 0, array, 0, srcValSeq.Length);
            }
            return array;
        }

        public override int[] convertCodeword(C01 userInput) {
            return userInput.getValidMsgValSeq(true);
        }

        public sealed override int[] appendCheckSum(int[] codewordSeq) {
            int num = codewordSeq.Length;
            int num2 = 0;
            for (int i = 0; i < num; i++)
            {
                // Each codeword is an ASCII digit, so subtracting 48 gives its value.
                num2 += codewordSeq[i] - 48;
            }
            int[] array = new int[codewordSeq.Length + 1];
            System.Array.Copy(codewordSeq, 0, array, 0, codewordSeq.Length);
            // E.g. the digits 12345 sum to 15, so (10-5)%10 = 5 is added as '5'; a sum of 20 gives
            // (10-0)%10 = 0, not 10.
            array[codewordSeq.Length] = (10 - num2 % 10) % 10 + 48;
            return array;
        }

        public override E04[] translate(int[] codewordSeq) {
            // Slots are sized by getBarCount, and each is filled with a fresh E04 before
            // appendBars sets its fields in order.
            E04[] array = new E04[this.getBarCount(codewordSeq)];
            int j;
            for (j = 0; j < array.Length; j++)
            {
                array[j] = new E04();
            }
            int num = 0;
            // num is the next free slot; each appendBars call returns the position after what it
            // wrote.
            num = this.appendBars(array, num, startPattern, false);
            for (int i = 0; i < codewordSeq.Length; i++)
            {
                int num2 = codewordSeq[i] - 48;
                if (num2 >= 0 && num2 <= 9)
                {
                    num = this.appendBars(array, num, digitPatterns[num2], false);
                }
            }
            // isLast is true only here, so the final stop bar is the one bar without an interval
            // after it.
            this.appendBars(array, num, stopPattern, true);
            return array;
        }

        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
            return null;
        }

        private int getBarCount(int[] codewords) {
            // E.g. 6 codewords need 6*5+1+1 = 32 bars.
            return codewords.Length * barsPerDigit + startPattern.Length + stopPattern.Length;
        }

        private int appendBars(E04[] bars, int position, int[] pattern, bool isLast) {
            int num = position;
            for (int i = 0; i < pattern.Length; i++)
            {
                // Every element is type 0; tall bars get setTypeEx(1), and short bars get the bcu
                // descender.
                bars[num].setType(0);
                if (pattern[i] == tallBar)
                {
                    bars[num].setTypeEx(1);
                }
                else
                {
                    bars[num].setDescender(bcu);
                }
                bars[num].setModuleWidth(barModuleWidth);
                // Each bar gets an interval except the last bar of a pattern written with isLast
                // set.
                bars[num].setInterval(i < pattern.Length - 1 || !isLast);
                num++;
            }
            return num;
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
            // The check digit is always appended to the shown text, whatever hasChecksum says.
            int[] msgSeqVal2 = this.appendCheckSum(msgSeqVal);
            E05[] array = new E05[1];
            array[0] = new E05();
            array[0].textStr = F00.convertToString(msgSeqVal2);
            array[0].distanceY = bdd;
            return array;
        }
    }

}
