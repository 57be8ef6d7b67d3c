using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	internal class A15 : A13
	{		
		private const int FNC1_CODE = 2752513;
		private static int leadingLength = 11;
		private static int trailingLength = 2;
		
		public A15()
		{
			ej = 41;
			ev = true;
		}
		
		public sealed override int[] validate(int[] srcValSeq)
		{
			srcValSeq = A01.filterFunctionCharacter(srcValSeq,FNC1_CODE);
			int[] ret = null;
			if(srcValSeq.Length==leadingLength+1+trailingLength)
			{
				if(srcValSeq[leadingLength] == FNC1_CODE)
				{
					ret = new int [leadingLength+1+trailingLength];
					Array.Copy(srcValSeq, 0, ret, 0, ret.Length);
				}
			}
			return ret;
		}
		
		public C04[] translate(int[] codewordSeq, int index)
		{
			return this.ge(F07.convertToString(codewordSeq));
		}
		
		
	}
}
