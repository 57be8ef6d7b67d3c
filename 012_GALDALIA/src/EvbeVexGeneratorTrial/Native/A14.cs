/*
 * Accepts a value sequence in one fixed shape only and returns it with three fixed leading values,
 * or null. translate turns codewords into a string with F00.convertToString and passes it to bmx.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
	internal class A012 : A07
	{
		public A012()
		{
			bcp = 47;
			bdb = true;
		}

		public override sealed int[] validate(int[] srcValSeq)
		{
			srcValSeq = C01.filterFunctionCharacter(srcValSeq, MAPPED_FNC1);
			int[] bodyValSeq = null;
			// The sequence must hold exactly 9 + 1 + 5 = 15 values after filtering, with
			// MAPPED_FNC1 at index 9. Any other length or value leaves bodyValSeq null.
			if (srcValSeq.Length == MIN_NUMBER_SYS + 1 + MIN_NUMBER_SYS_AND_CD && srcValSeq[MIN_NUMBER_SYS] == MAPPED_FNC1)
			{
				bodyValSeq = new int[MIN_NUMBER_SYS + 1 + MIN_NUMBER_SYS_AND_CD];
				Array.Copy(srcValSeq, 0, bodyValSeq, 0, bodyValSeq.Length);
			}
			int[] headValSeq = null;
			if (bodyValSeq != null)
			{
                // The result is 18 long: the three fixed values, then all 15 accepted values.
                headValSeq = new int[bodyValSeq.Length + 3];
                headValSeq[0] = 57; // '9'
                headValSeq[1] = 55; // '7'
                headValSeq[2] = 55; // '7'
                System.Array.Copy(bodyValSeq, 0, headValSeq, 3, bodyValSeq.Length);
			}
			return headValSeq;
		}

		public E04[] translate(int[] codewordSeq, int index)
		{
			string valStr = F00.convertToString(codewordSeq);
			return bmx(valStr);
		}

        private const int MAPPED_FNC1 = 2752514;
        private static int MIN_NUMBER_SYS = 9;
		private static int MIN_NUMBER_SYS_AND_CD = 5;
	}
}
