using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class A15 : A13
    {
        private static int dataLength = 11;
        private static int addOnLength = 2;
        private const int separatorChar = 2752513;

        public A15()
        {
            ej = 41;
            ev = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq, separatorChar);

            int[] destValSeq = null;
            if (srcValSeq.Length == dataLength + 1 + addOnLength)
            {
                if (srcValSeq[dataLength] == separatorChar)
                {
                    destValSeq = new int[dataLength + 1 + addOnLength];
                    Array.Copy(srcValSeq, 0, destValSeq, 0, destValSeq.Length);
                }
            }
            return destValSeq;
        }

        public C04[] translate(int[] codewordSeq, int index)
        {
            return ge(F07.convertToString(codewordSeq));
        }
    }
}
