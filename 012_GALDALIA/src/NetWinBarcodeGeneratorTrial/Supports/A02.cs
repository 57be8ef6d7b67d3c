/*
 * Narrows the twelve-value symbology inherited from A01 to input that carries a two-value add-on.
 * A message is accepted only as twelve values, the separator value 2752513, then two add-on
 * values, fifteen in all.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
  internal class A02 : A01 {
    private static int messageLength = 12;
    private static int addOnLength = 2;

    public A02() {
      bcp = 11;
      bdb = true;
    }
    public sealed override int[] validate(int[] srcValSeq) {
      srcValSeq = Native.C01.filterFunctionCharacter(srcValSeq, 2752513);
      int[] trgMsgVals = null;
      // Any other length, or a different value at index 12, makes validate return null.
      if(srcValSeq.Length == messageLength + 1 + addOnLength && srcValSeq[messageLength] == 2752513)
      {
        trgMsgVals = new int[messageLength + 1 + addOnLength];
        Array.Copy(srcValSeq, 0, trgMsgVals, 0, trgMsgVals.Length);
      }
      return trgMsgVals;
    }
    public string validate(String sData, int idx) {
      return sData.Substring(0, messageLength);
    }
    public Native.E04[] translate(int[] codewordSeq, int index){
      return bmw(Native.F00.convertToString(codewordSeq));
    }
  }
}
