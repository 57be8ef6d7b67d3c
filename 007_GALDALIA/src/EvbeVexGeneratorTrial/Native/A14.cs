/*
 * Accepts input of one fixed shape only, a nine-value part, one separator value and a five-value
 * part, and prefixes it with three fixed values; translate turns codewords into a string and
 * passes it to the inherited getMicroPDF417.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	internal class A14 : A09
	{
		private static int startPartLen = 9;
		private static int endPartLen = 5;
		public A14()
		{
			mSymbology = 47;
			mSupportECI = true;
		}

		/// <summary>
		/// After filterFunctionCharacter runs, a 15-value input with 2752514 at index 9 becomes 18
		/// values with the fixed three first; any other length, or another value at index 9,
		/// returns null.
		/// </summary>
		public sealed override int[] validate(int[] srcValSeq)
		{
			srcValSeq = Supports.A01.filterFunctionCharacter(srcValSeq, 2752514);
			int[] outputValSeqPart = null;
			if (srcValSeq.Length == startPartLen+1+endPartLen
				&& srcValSeq[startPartLen] == 2752514)
			{
				outputValSeqPart = new int[startPartLen+1+endPartLen];
				Array.Copy(srcValSeq, 0, outputValSeqPart, 0, outputValSeqPart.Length);
			}
			int[] outputValSeq = null;
			if (outputValSeqPart != null)
			{
				outputValSeq = new int[outputValSeqPart.Length+3];
				outputValSeq[0] = 57;
				outputValSeq[1] = 55;
				outputValSeq[2] = 55;
				Array.Copy(outputValSeqPart, 0, outputValSeq, 3, outputValSeqPart.Length);
			}
			return outputValSeq;
		}

		public C04[] translate(int[] codewordSeq, int index)
		{
			return this.getMicroPDF417(Supports.F07.convertToString(codewordSeq));
		}		
	}
}
