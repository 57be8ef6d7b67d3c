/*
 * Validates a value sequence against a fixed shape of 12 main values, the 0x2A0002 marker and 5
 * supplement values, and converts codewords to a string that is handed to gg.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	class A16 : A03
	{
		public A16()
		{
			ej = 12;
			ev = true;
		}

		public override sealed int[] validate(int[] srcValSeq)
		{
			srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq, 0x2A0002);
			int[] result = null;
			// The length must be 12 + 1 + 5 = 18 with the marker at index 12; any other length or
			// value there leaves result null.
			if (srcValSeq.Length == mainLength + 1 + supplementLength && srcValSeq[mainLength] == 0x2A0002)
			{
				result = new int[mainLength + 1 + supplementLength];
				Array.Copy(srcValSeq, 0, result, 0, result.Length);
			}
			return result;
		}

		public GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq, int index)
		{
			return gg(GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(codewordSeq));
		}

		private static int mainLength = 12;
		private static int supplementLength = 5;
	}
}
