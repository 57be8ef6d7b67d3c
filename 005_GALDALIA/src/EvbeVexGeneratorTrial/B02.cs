namespace GALDALIA.EvbeVexGeneratorTrial
{
    namespace Supports
    {
        class B02 : B00
        {
            public B02()
            {
                m_pattern_len = 33;
                m_useLatestCheckDigit = GALDALIA.EvbeVexGeneratorTrial.Native.A00.FlagOn;
            }

            public sealed override int[] appendCheckSum(int[] codewordSeq)
            {
                return makeCheckSum(codewordSeq);
            }

            public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
            {
                if (m_addCheckSum == true)
                {                    
                    msgSeqVal = this.appendCheckSum(msgSeqVal);
                }

                C05[] dcHRr = new C05[1];
                dcHRr[0] = new C05();

                dcHRr[0].textStr = F07.convertToString(msgSeqVal);
                dcHRr[0].distanceY = m_textDistance;

                return dcHRr;
            }
        }
    }
}
