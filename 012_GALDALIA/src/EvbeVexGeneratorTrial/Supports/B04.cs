/*
 * Builds its text like B03, but appendCheckSum makes one mk pass, and its result appears in the
 * text only when ew is set.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	using GALDALIA.EvbeVexGeneratorTrial.Native;
	class B04 : B00
	{
		public B04()
		{
			ej = 32;
			ez = A00.ei;
		}

		public override sealed int[] appendCheckSum(int[] codewordSeq)
		{
			return mk(codewordSeq);
		}

		public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			if (ew)
			{
				msgSeqVal = appendCheckSum(msgSeqVal);
			}
			C05[] hri = new C05[1];
			hri[0] = new C05();
			hri[0].textStr = F07.convertToString(msgSeqVal);
			hri[0].distanceY = ex;
			return hri;
		}
	}
}
