using System;

using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{

	internal class A16 : A03
	{

		private static int primaryLength = 12;

		private static int supplementLength = 5;

		public A16()
		{
			this.ej = 12;
			this.ev = true;
		}

		public override sealed int[] validate(int[] srcValSeq)
		{
			srcValSeq = A01.filterFunctionCharacter(srcValSeq, 2752514);
			int[] destValSeq = null;
			if (srcValSeq.Length == primaryLength + 1 + supplementLength && srcValSeq[primaryLength] == 2752514)
			{
				destValSeq = new int[primaryLength + 1 + supplementLength];
				Array.Copy(srcValSeq, 0, destValSeq, 0, destValSeq.Length);
			}
			return destValSeq;
		}

		public C04[] translate(int[] codewordSeq, int index)
		{
			return this.gg(F07.convertToString(codewordSeq));
		}
	}
}
