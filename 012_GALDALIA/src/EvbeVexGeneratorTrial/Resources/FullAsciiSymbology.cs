/*
 * Builds a single-row symbology for character values 0 to 127. convertCodeword delegates to
 * F02.encodeMessage. translate frames the element widths from F02.getSymbolElementWidths with a
 * start guard and a stop guard, each made of two one-module elements. convertToHRI shows the
 * message text. No checksum is added, since appendCheckSum returns its input, and
 * encodeCodewordsToBarMatrix yields null rather than a matrix.
 */
using GALDALIA;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    internal class FullAsciiSymbology : GALDALIA.EvbeVexGeneratorTrial.Native.A00
    {
        private static int guardBar = 1;

        private static int guardSpace = 1;

        /// <summary>
        /// Each guard is a one-module space followed by a one-module bar. placeElements gives even
        /// positions type 1 and odd positions type 0, which BarLayout draws in the dark colour, so
        /// the first element of the row is light.
        /// </summary>
        private static int[] startGuard = { guardSpace, guardBar };

        private static int[] stopGuard = { guardSpace, guardBar };

        public FullAsciiSymbology()
        {
            ej = 52;
            er = false;
            ez = GALDALIA.EvbeVexGeneratorTrial.Native.A00.eg;
            fa = GALDALIA.EvbeVexGeneratorTrial.Native.A00.eh;
            fb = GALDALIA.EvbeVexGeneratorTrial.Native.A00.eg;
            fc = GALDALIA.EvbeVexGeneratorTrial.Native.A00.eh;
            fd = 0;
            fe = 0;
        }

        protected override bool validate(int aCharVal)
        {
            return aCharVal >= 0 && aCharVal <= 127;
        }

        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq);
            return srcValSeq;
        }

        public override int[] convertCodeword(GALDALIA.EvbeVexGeneratorTrial.Supports.A01 userInput)
        {
            return F02.encodeMessage(userInput.getValidMsgValSeq(true));
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq)
        {
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] bars = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[countElements(codewordSeq)];
            int i;
            for (i = 0; i < bars.Length; i++)
            {
                bars[i] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04();
            }

            int position = 0;
            position = placeElements(bars, position, startGuard, false);
            int[] widths = F02.getSymbolElementWidths(codewordSeq);
            position = placeElements(bars, position, widths, false);
            placeElements(bars, position, stopGuard, true);
            return bars;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        private int countElements(int[] codewords)
        {
            // Example: 3 codewords give count 4 and pairs 2, so 4*8 + 2*5 + 2 + 2 = 46 elements.
            // The two 2s match the start and stop guards.
            int count = codewords.Length + 1;
            int pairs = (count + 1) / 2;
            return count * 8 + pairs * 5 + 2 + 2;
        }

        private int placeElements(GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] bars, int start, int[] widths, bool isLast)
        {
            int position = start;
            for (int i = 0; i < widths.Length; i++)
            {
                // The type follows the absolute position in the row, not the index in widths, so
                // each call continues the alternation where the previous one stopped.
                if (position % 2 == 1)
                {
                    bars[position].setType(0);
                }
                else
                {
                    bars[position].setType(1);
                }

                bars[position].setModuleWidth(widths[i]);
                bars[position].setInterval(false);
                position++;
            }

            return position;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] hri = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05[1];
            hri[0] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            // appendCheckSum returns its input unchanged, so the text equals the message even when
            // both flags are set.
            if (hasChecksum && ew)
            {
                msgSeqVal = appendCheckSum(msgSeqVal);
            }

            hri[0].textStr = GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(msgSeqVal);
            hri[0].distanceY = ex;
            return hri;
        }
    }
}
