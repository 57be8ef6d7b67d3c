/*
 * Draws a one-dimensional symbol from element widths. convertCodeword has I02.encodeMessage turn
 * the message into codewords. translate wraps the widths from I02.getSymbolElementWidths in a
 * start guard and a stop guard, each a width-1 bar and space. There is no check digit, and any
 * 7-bit value is accepted.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class I010 : Native.A00
    {
        private static int guardSpaceWidth = 1;

        private static int guardBarWidth = 1;

        private static int[] startGuard = new int[]
        {
            guardBarWidth,
            guardSpaceWidth
        };

        private static int[] stopGuard = new int[]
        {
            guardBarWidth,
            guardSpaceWidth
        };

        public I010() : base()
        {
            bcp = 52;
            bcx = false;
            bdf = A00.bcm;
            bdg = A00.bcn;
            bdh = A00.bcm;
            bdi = A00.bcn;
            bdj = 0;
            bdk = 0;
        }

        protected override bool validate(int aCharVal)
        {
            // Values 0..127 pass; validate on the sequence applies no length rule after filtering.
            return aCharVal >= 0 && aCharVal <= 127;
        }

        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            return srcValSeq;
        }

        public override int[] convertCodeword(C01 userInput)
        {
            return I02.encodeMessage(userInput.getValidMsgValSeq(true));
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            // Returns the input array itself, so convertToHRI's call leaves the text unchanged.
            return codewordSeq;
        }

        public override E04[] translate(int[] codewordSeq)
        {
            E04[] array = new E04[this.getBarCount(codewordSeq)];
            for (int i = 0; i < array.Length; i++)
            {
                array[i] = new E04();
            }
            int num = 0;
            num = this.appendBars(array, num, startGuard, false);
            int[] symbolElementWidths = I02.getSymbolElementWidths(codewordSeq);
            num = this.appendBars(array, num, symbolElementWidths, false);
            this.appendBars(array, num, stopGuard, true);
            return array;
        }

        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        private int getBarCount(int[] codewords)
        {
            int i = codewords.Length + 1;
            int i2 = (i + 1) / 2;
            // E.g. 3 codewords give i = 4 and i2 = 2, so 4*8 + 2*5 + 2 + 2 = 46 slots; the two 2s
            // are the guard elements.
            return i * 8 + i2 * 5 + 2 + 2;
        }

        private int appendBars(E04[] bars, int position, int[] widths, bool isLast)
        {
            int num = position;
            for (int i = 0; i < widths.Length; i++)
            {
                // The type follows the absolute slot index, with even slots type 1 and odd slots
                // type 0, so bars and spaces keep alternating across the guards and the data
                // widths.
                if (num % 2 == 1)
                {
                    bars[num].setType(0);
                }
                else
                {
                    bars[num].setType(1);
                }
                bars[num].setModuleWidth(widths[i]);
                bars[num].setInterval(false);
                num++;
            }
            return num;
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            E05[] array = new E05[1];
            array[0] = new E05();
            // The checksum step runs only when both hasChecksum and bdc are set.
            if (hasChecksum && bdc)
            {
                msgSeqVal = this.appendCheckSum(msgSeqVal);
            }
            array[0].textStr = F00.convertToString(msgSeqVal);
            array[0].distanceY = bdd;
            return array;
        }
    }
}
