/*
 * Checks that a code-point sequence, after A01.filterFunctionCharacter runs with 2752514, has
 * twelve values, then that value as a separator, then five more, and hands codewords to the
 * inherited gg as one string.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    using System;
    using GALDALIA.EvbeVexGeneratorTrial.Supports;
	
    /// 
	/// Implement UPCE barcode.
	/// 	
	internal class A16 : A03
    {
        private static int mainLen = 12;
        private static int supplementLen = 5;


        ///<summary>
        ///Constructor
        ///</summary>
        public A16()
        {
            base.ej = 12;
            base.ev = true;
        }


        public override sealed int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq, 2752514);
            int[] newValSeq = null;
            // Any other length, or a different value at index 12, leaves the result null; the
            // required length is 18 = 12 + 1 + 5.
            if (srcValSeq.Length == mainLen + 1 + supplementLen && srcValSeq[mainLen] == 2752514)
            {
                newValSeq = new int[mainLen + 1 + supplementLen];
                Array.Copy(srcValSeq, 0, newValSeq, 0, newValSeq.Length);
            }
            return newValSeq;
        }


        public C04[] translate(int[] codewordSeq, int index)
        {
            return gg(F07.convertToString(codewordSeq));
        }
	
	}
}
