/*
 * Accepts a sequence of eleven main values, one marker value and two supplement values. It renders
 * the sequence by turning the codewords into a string and passing that string to the inherited
 * bmw.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  internal class A013 : A011
  {
    private static int MainDigitCount = 11;

    private static int SupplementDigitCount = 2;

    public A013()
    {
      this.bcp = 41;
      this.bdb = true;
    }

    public override sealed int[] validate(int[] srcValSeq)
    {
      srcValSeq = Native.C01.filterFunctionCharacter(srcValSeq, 2752513);
      int[] result = null;
      // After filtering, the input must be exactly 14 values (11 + 1 + 2) with the marker at index
      // 11. Any other length or marker position yields null.
      if (srcValSeq.Length == MainDigitCount + 1 + SupplementDigitCount && srcValSeq[MainDigitCount] == 2752513)
      {
        result = new int[MainDigitCount + 1 + SupplementDigitCount];
        System.Array.Copy(srcValSeq, 0, result, 0, result.Length);
      }
      return result;
    }

    public Native.E04[] translate(int[] codewordSeq, int index)
    {
      // The index argument plays no part in the result.
      return bmw(Native.F00.convertToString(codewordSeq));
    }
  }
}
