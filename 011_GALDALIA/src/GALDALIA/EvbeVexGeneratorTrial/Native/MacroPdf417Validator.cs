/*
 * Accepts a codeword sequence only if, after CodewordFilter.filterFunctionCharacter with 0x2A0002,
 * it has exactly 18 entries with 0x2A0002 at index 12. It returns null otherwise. translate turns
 * codewords into one string and hands it to the inherited gg.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class MacroPdf417Validator : A03
    {
        public MacroPdf417Validator()
        {
            ej = 12;
            ev = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = CodewordFilter.filterFunctionCharacter(srcValSeq, 0x2A0002);

            int[] resultSeq = null;
            // 18 is nHeaderLen 12, plus 1, plus nTailerLen 5. Any other length, or a different
            // value at index 12, leaves resultSeq null.
            if (srcValSeq.Length == nHeaderLen + 1 + nTailerLen)
            {
                if (srcValSeq[nHeaderLen] == 0x2A0002)
                {
                    resultSeq = new int[nHeaderLen + 1 + nTailerLen];
                    Array.Copy(srcValSeq, 0, resultSeq, 0, resultSeq.Length);
                }
            }
            return resultSeq;
        }

        public EncodedSegment[] translate(int[] codewordSeq, int index)
        {
            // The whole codeword sequence becomes one string before gg receives it.
            string txt = CodewordConverter.convertToString(codewordSeq);

            return gg(txt);
        }

        private static int nHeaderLen = 12;
        private static int nTailerLen = 5;
    }
}
