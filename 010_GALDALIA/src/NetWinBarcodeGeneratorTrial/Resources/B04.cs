/*
 * Requires exactly eleven message values, appends a weighted modulo-10 check digit, and formats
 * the resulting twelve characters as grouped human-readable text.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class B04:B00
	{
		public B04()
		{
			bbt = 20;
			bbv = 3.0000f;
			bcj = Native.A00.bbs;
		}

		public override int[] validate(int[] srcValSeq)
		{
			srcValSeq=Native.C01.filterFunctionCharacter(srcValSeq);

			int[] t_msgseqval=null;
			// Any length other than 11 after filtering returns null.
			if (srcValSeq.Length==MessageLength)
			{
				t_msgseqval = new int[MessageLength];
				Array.Copy(srcValSeq, 0, t_msgseqval, 0, MessageLength  );
			}
			return t_msgseqval;
		}

		public override int[] appendCheckSum(int[] codewordSeq)
		{
			int len=codewordSeq.Length;
			int SUM = 0;
			for (int h=0;h<len;h++)
			{
				int t = codewordSeq[len-h-1];
				int v = 9;
				// Weights alternate from the rightmost character as 4, 9, 4, and so on, and
				// non-digits add nothing.
				if (h%2 == 0) {v = 4;}
				if (t>47 && t <58)
				{
					SUM = SUM + (t-48) * v;
				}

			}
			// For 12345678901 the weighted sum is 284, so the check digit is (10 - 4) % 10 = 6,
			// appended as ASCII '6'.
			SUM=(10 - (SUM % 10))%10;
			return F00.appendChecksum(codewordSeq, SUM + 48);
		}

		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			
			int[]   temp = appendCheckSum(msgSeqVal);//Add the checksum character
			String message=F00.convertToString(temp);
			
			E05[] retVal = new E05[1];
			retVal[0] = new E05();
			// Needs the twelve characters produced by appendCheckSum, otherwise Substring throws;
			// 123456789016 becomes "12.345 678.901 6".
			retVal[0].textStr =message.Substring(0,2)+".";
			retVal[0].textStr += message.Substring(2,3)+" ";
			retVal[0].textStr += message.Substring(5,3)+".";
			retVal[0].textStr += message.Substring(8,3)+" ";
			retVal[0].textStr +=message.Substring(11,1);
			retVal[0].distanceY = bch;

			return retVal;
		}
		private   const   int   MessageLength=11;
	}
}
