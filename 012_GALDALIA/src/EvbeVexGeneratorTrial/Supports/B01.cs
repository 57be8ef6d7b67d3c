namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class B01 : B00
	{
		public B01()
		{
			ej = 35;
			ez = Native.A00.ei;
        }

		public sealed override int[] appendCheckSum(int[] codewordSeq)
		{
			int[] subCodewordSeq = ml(codewordSeq);
			return mk(subCodewordSeq);
		}

		public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			if (ew)
			{
				msgSeqVal = appendCheckSum(msgSeqVal);
			}

			C05[] hris = new C05[1];
			hris[0] = new C05();
			hris[0].textStr = F07.convertToString(msgSeqVal);
			hris[0].distanceY = ex;

			return hris;
		}
	}
}
