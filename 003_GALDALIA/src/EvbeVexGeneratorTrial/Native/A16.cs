/*
 * Checks that a code value sequence, after A01.filterFunctionCharacter, holds exactly 12 main
 * values, the FunctionChar separator and 5 supplement values, and returns a copy of it or null;
 * translate hands the string form of the code values to gg.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	/// <summary>
	/// Accepts 12 digits followed by a separator and a 5 digit supplement
	/// </summary>
	internal class A16 : A03
	{
		public A16()
		{
			ej = 12;
			ev = true;
		}

		public sealed override int[] validate(int[] srcValSeq)
		{
			srcValSeq = A01.filterFunctionCharacter(srcValSeq, FunctionChar);
			int[] m = null;
			// Example: 18 values with FunctionChar at index 12 pass, while 17 values or another
			// value at index 12 give null.
			if ((srcValSeq.Length == (MainLength + 1 + SupplementLength)) && (srcValSeq[MainLength] == FunctionChar))
			{
				m = new int[MainLength + 1 + SupplementLength];
				Array.Copy(srcValSeq, 0, m, 0, m.Length);
			}
			return m;
		}

		public C04[] translate(int[] codewordSeq, int index)
		{
			return gg(F07.convertToString(codewordSeq));
		}

		private const int MainLength = 12;
		private const int SupplementLength = 5;

		private const int FunctionChar = 2752514;
	}
}
