using System;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    namespace Supports
    {
        class E05 : E03
        {
            private const int SOURCE_VALUE_REQUIRED = 13;

            public E05()
            {
                m_pattern_len = 18;
                m_useLatestCheckDigit = GALDALIA.EvbeVexGeneratorTrial.Native.A00.FlagOn;
                m_elementGap = GALDALIA.EvbeVexGeneratorTrial.Native.A00.FlagOn;
                m_checksumGap = GALDALIA.EvbeVexGeneratorTrial.Native.A00.FlagOff;
                m_textStartPos = GALDALIA.EvbeVexGeneratorTrial.Native.A00.FlagOff;
                m_checksumWidth = 2;
                m_leadingInnerGap = 1;
            }

            public override int[] validate(int[] srcValSeq) {
                srcValSeq = A01.filterFunctionCharacter(srcValSeq);
                int[] intResult = null;

                if (srcValSeq.Length == SOURCE_VALUE_REQUIRED){
                    intResult = new int[SOURCE_VALUE_REQUIRED];
                    Array.Copy(srcValSeq, 0, intResult, 0, SOURCE_VALUE_REQUIRED);
                }

                return intResult;
            }

            public sealed override int[] appendCheckSum(int[] srcValSeq)
            {
                int totalChars = srcValSeq.Length;
                int placeValue = 0;

                for (int i = 0; i < totalChars; i++)
                {
                    int value = srcValSeq[totalChars - 1 - i];
                    int weigh = ((i % 2 == 0) ? 3 : 1);
                    if ((value >= '0') && (value <= '9'))
                    {
                        placeValue += ((value - '0') * weigh);
                    }
                }

                placeValue = (10 - (placeValue % 10)) % 10;

                return F07.appendChecksum(srcValSeq, placeValue + '0');
            }
        }
    }
}
