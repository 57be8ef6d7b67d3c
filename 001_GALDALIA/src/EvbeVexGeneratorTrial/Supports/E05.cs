using System;

using GALDALIA.EvbeVexGeneratorTrial.Native;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	internal class E05 
	:E03
	{
		private const int yb = 13;

		public E05()
		{
			ej= 18;
			ez = Native.A00.ei;
			fa = Native.A00.ei;
			fb = GALDALIA.EvbeVexGeneratorTrial.Native.A00.eh;
			fc = GALDALIA.EvbeVexGeneratorTrial.Native.A00.eh;
			fd = 2;
			fe = 1;
		}
		
		public override int[] validate(int[] srcValSeq)
		{
			srcValSeq = A01.filterFunctionCharacter(srcValSeq);
			int[] ret = null;
			if(srcValSeq.Length==yb)
			{
				ret = new int[yb];
				Array.Copy(srcValSeq, 0, ret,0,yb);
			}
			return ret;
		}
				
		public sealed override int[] appendCheckSum(int[] srcValSeq)
		{
			int len = srcValSeq.Length;
			int checksum = 0;
			for (int i = 0; i < len; i++)
			{
				int codeChar = srcValSeq[len - 1 - i];
				int multiplierMC = (i%2==0)?3:1;
				
				if( codeChar >= 48 &&  codeChar <= 57)
				{
					checksum += (codeChar - 48) * multiplierMC;
				}
			}
			checksum= (10-(checksum % 10)) % 10;
			return F07.appendChecksum(srcValSeq, checksum+48);
		}		
	}
}
