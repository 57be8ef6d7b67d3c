using System;
using GALDALIA.EvbeVexGeneratorTrial.Resources;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    namespace Native
    {
        class A15 : A13
        {
            static int TOTAL_CODEWORDS_IN_SYMBOL = 11;
            static int NUM_ERRORCODEWORDS = 2;

            private const int SEPARATOR_CHAR = 2752513;

            public A15()
            {
                m_pattern_len = 41;
                m_hasLeadChecksum = true;
            }

            public sealed override int[] validate(int[] srcValSeq)
            {
                srcValSeq = A01.filterFunctionCharacter(srcValSeq, SEPARATOR_CHAR);

                int[] intValSeq = null;

                if (srcValSeq.Length == TOTAL_CODEWORDS_IN_SYMBOL + 1 + NUM_ERRORCODEWORDS && srcValSeq[TOTAL_CODEWORDS_IN_SYMBOL] == SEPARATOR_CHAR)
                {
                    intValSeq = new int[TOTAL_CODEWORDS_IN_SYMBOL + 1 + NUM_ERRORCODEWORDS];
                    Array.Copy(srcValSeq, 0, intValSeq, 0, intValSeq.Length);
                }

                return intValSeq;
            }

            public Supports.C04[] translate(int[] codewordSeq, int index) {
                return this.retrievePattern(F07.convertToString(codewordSeq));
            }
        }
    }
}
