/*
 * Accepts exactly 11 digits after function characters are filtered out. It appends a weighted
 * mod-10 check digit and formats the 12 resulting characters as grouped readable text.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class B04 : B00
	{
		private static int dataLength = 11;

		public B04()
		{
			bcp = 20;
			bcr = 3f;
			bdf = Native.A00.bco;
		}

		public override int[] validate(int[] srcValSeq)
		{
			srcValSeq = C01.filterFunctionCharacter(srcValSeq);
			int[] result = null;
			// Any other length yields null.
			if (srcValSeq.Length == dataLength)
			{
				result = new int[dataLength];
				Array.Copy(srcValSeq, 0, result, 0, dataLength);
			}
			return result;
		}

		public override int[] appendCheckSum(int[] codewordSeq)
		{
			int length = codewordSeq.Length;
			int sum = 0;
			for (int i = 0; i < length; i++)
			{
				int value = codewordSeq[length - 1 - i];
				// Weights alternate 4, 9, 4, … starting from the rightmost codeword. Input ending
				// in "21" gives 1×4 + 2×9 = 22, so the check digit is (10 − 2) % 10 = 8.
				int weight = (i % 2 == 0) ? 4 : 9;
				if (value >= 48 && value <= 57)
				{
					sum += (value - 48) * weight;
				}
			}
			sum = (10 - sum % 10) % 10;
			return F00.appendChecksum(codewordSeq, sum + 48);
		}

		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			int[] sequence = appendCheckSum(msgSeqVal);
			string text = F00.convertToString(sequence);
			E05[] hri = new E05[1];
			hri[0] = new E05();
			// Twelve characters are split as 2.3 3.3 1. For example, "123456789016" becomes
			// "12.345 678.901 6".
			hri[0].textStr = text.Substring(0, 2) + ".";
			hri[0].textStr += text.Substring(2, 3) + " ";
			hri[0].textStr += text.Substring(5, 3) + ".";
			hri[0].textStr += text.Substring(8, 3) + " ";
			hri[0].textStr += text.Substring(11, 1);
			hri[0].distanceY = bdd;
			return hri;
		}
	}
}
