namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	internal class B01
	:B00	
	{
		public B01()
		{
			ej = 35;
			ez = Native.A00.ei;
		}
		
		public sealed override int[] appendCheckSum(int[] codewordSeq)
		{		
			int[] t = ml(codewordSeq);
			return mk(t);
		}
		
		public override  C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			if(ew)
			{
				msgSeqVal = this.appendCheckSum(msgSeqVal);
			}
			C05[] arr = new C05[1];
			arr[0] = new C05();
			arr[0].textStr = F07.convertToString(msgSeqVal);
			arr[0].distanceY = this.ex;
			return arr;
		}

	}
}
