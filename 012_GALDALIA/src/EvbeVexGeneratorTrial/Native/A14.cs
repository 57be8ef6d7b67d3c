using System;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	internal class A14 : A09
	{
		public A14()
		{
			ej = 47;
			ev = true;
		}

		public override sealed int[] validate(int[] srcValSeq)
		{
			srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq, MAPPED_FNC1);
			int[] bodyValSeq = null;
			if (srcValSeq.Length == MIN_NUMBER_SYS + 1 + MIN_NUMBER_SYS_AND_CD && srcValSeq[MIN_NUMBER_SYS] == MAPPED_FNC1)
			{
				bodyValSeq = new int[MIN_NUMBER_SYS + 1 + MIN_NUMBER_SYS_AND_CD];
				Array.Copy(srcValSeq, 0, bodyValSeq, 0, bodyValSeq.Length);
			}
			int[] headValSeq = null;
			if (bodyValSeq != null)
			{
                headValSeq = new int[bodyValSeq.Length + 3];
                headValSeq[0] = 57; // '9'
                headValSeq[1] = 55; // '7'
                headValSeq[2] = 55; // '7'
                System.Array.Copy(bodyValSeq, 0, headValSeq, 3, bodyValSeq.Length);
			}
			return headValSeq;
		}

		public GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq, int index)
		{
			string valStr = GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(codewordSeq);
			return gg(valStr);
		}

        private const int MAPPED_FNC1 = 2752514;
        private static int MIN_NUMBER_SYS = 9;
		private static int MIN_NUMBER_SYS_AND_CD = 5;
	}
}
