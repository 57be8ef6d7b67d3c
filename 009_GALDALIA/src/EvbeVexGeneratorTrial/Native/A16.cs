/*
 * Checks a codeword sequence against a fixed layout of 12 codewords, an Fnc1 value and a 5-value
 * trailer, and translates accepted codewords by turning them into a string and passing it to gg.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class A16:A03{
        private const int Fnc1 = 2752514;
        private static int codewordLength = 12;
        private static  int trailerLength = 5;

        public A16()
            : base()
        {
            ej = 12;

            ev = true;
        }

        public sealed override int[] validate(int[] srcValSeq) {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq,
                    Fnc1);
            int[] ret = null;
            // The filtered sequence must hold exactly 18 values with Fnc1 at index 12; any other
            // shape returns null.
            if (srcValSeq.Length == (codewordLength + 1 + trailerLength)
                    && srcValSeq[codewordLength] == Fnc1) {
                ret = new int[codewordLength + 1 + trailerLength];
                System.Array.Copy(srcValSeq,0,ret,0,ret.Length);
            }
            return ret;
        }
        public C04[] translate(int[] codewordSeq, int index) {
            return gg(F07.convertToString(codewordSeq));
        }
    }
}
