using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports{
    internal class A01 : A00 {
    private static int messageLength = 12;
  
    //Given Parity Values  
    protected static int[][] bmz = new int[][] {
      new int[]{ bmt, bmt, bmt, bmt, bmt, bmt },
      new int[]{ bmt, bmt, a, bmt, a, a },
      new int[]{ bmt, bmt, a, a, bmt, a },
      new int[]{ bmt, bmt, a, a, a, bmt },
      new int[]{ bmt, a, bmt, bmt, a, a },
      new int[]{ bmt, a, a, bmt, bmt, a },
      new int[]{ bmt, a, a, a, bmt, bmt },
      new int[]{ bmt, a, bmt, a, bmt, a },
      new int[]{ bmt, a, bmt, a, a, bmt },
      new int[]{ bmt, a, a, bmt, a, bmt }
      };

    public A01() {
      bcp = 10;
      bct = 0.932653f;
      bdf = Native.A00.bco;
      bdg = Native.A00.bco;
      bdh = Native.A00.bcn;
      bdi = Native.A00.bcn;
      bdj = 2;
      bdk = 0;
    }
    public override int[] validate(int[] srcValSeq) {
      srcValSeq = Native.C01.filterFunctionCharacter(srcValSeq);
      int[] trgMsgVals = null;
      if(srcValSeq.Length == messageLength)
      {
        trgMsgVals = new int[messageLength];
        Array.Copy(srcValSeq, 0, trgMsgVals, 0, messageLength);
      }

      return trgMsgVals;
    }
    public sealed override int[] appendCheckSum(int[] codewordSeq) {
      int len = codewordSeq.Length;
      int dSum = 0;
      int codeword;
      int factor;
      int i;

      for (i = 0; i < len; i++) {
        codeword = codewordSeq[len-1-i];
        factor = (i%2==0) ? 3 : 1;
        if((codeword >= '0' && codeword <= '9'))
            dSum += (codeword - '0') * factor;
        }

		dSum = (10-dSum%10)%10;
		int[] retVals = new int[codewordSeq.Length + 1];
            retVals[codewordSeq.Length] = dSum + '0';
		Array.Copy(codewordSeq, 0, retVals, 0, codewordSeq.Length);

		return retVals;
    }
    public sealed override Native.E04[] translate(int[] codewordSeq) {
      Native.E04[] barSpaceElementList = new Native.E04[getElementCount(codewordSeq)];

		for(int i = 0; i < barSpaceElementList.Length; i++)
			barSpaceElementList[i] = new Native.E04();

		int offset = 0;
		int messageStart = 0;

		offset = bmw(barSpaceElementList, offset, bml, false, true);
		messageStart = offset;

		int codeword = codewordSeq[0] - '0';
		//Translate the next 6 characters
		for(int i = 1; i <= 6; i++) {
            int number = codewordSeq[i] - '0';
            if(number >= 0 && number <= 9)
            {
				if(bmz[codeword][i-1] == bmt)
				{
				  offset = bmw(barSpaceElementList, offset, bmq[number], false, false);
				} else {
				  offset = bmw(barSpaceElementList, offset, bmr[number], false, false);
				}
			}
		}

		bmw(barSpaceElementList, messageStart, offset, 3, bct);

		offset = bmw(barSpaceElementList, offset, bmm, false, false);
		messageStart = offset;

		for(int i = 7; i <= 12; i++) {
            int number = codewordSeq[i] - '0';
            if(number >= 0 && number <= 9)
				  offset = bmw(barSpaceElementList, offset, bms[number], false, true);
		}

		bmw(barSpaceElementList, messageStart, offset, 3, bct);

		bmw(barSpaceElementList, offset, bml, true, true);

		return barSpaceElementList;
    }
    private int getElementCount(int[] codewordSeq) {
      int n;
		n = bml.Length + bmm.Length + bml.Length;

		n += messageLength * bmj;

		return n;
    }

    /**
	 * Convert a barcode to a human readable interpretation
	 * 
	 * The check digit is appended to the message. The six digits after the
	 * first one are placed below the left half, the last six below the right
	 * half, and the first digit is placed to the left of the start guard bars.
	 * 
	 * @param msgSeqVal
	 *            array of values representing the message without check digit
	 * @param hasChecksum
	 *            not used; the check digit is always appended
	 * @return an array of objects that describe how to print the human
	 *         readable interpretation.
	 */
    public override Native.E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
		int[] barSeqVal = appendCheckSum(msgSeqVal);
        String fullMessage = Native.F00.convertToString(barSeqVal);

		Native.E05[] beings = new Native.E05[3];

		beings[0] = new Native.E05();
		beings[0].textStr = fullMessage.Substring(1, 6);

		//To account for the left control guard bar
		beings[0].startBarId = bml.Length;
		beings[0].stopBarId = beings[0].startBarId + 6 * bmj;
		beings[0].distanceX = 0;
		beings[0].distanceY = bdd;

		beings[1] = new Native.E05();
		beings[1].textStr = fullMessage.Substring(7, 6);

		//To account for the left control guard bar and the end of the left
		//message subset, and the center bar
		beings[1].startBarId = bml.Length + 6 * bmj + bmm.Length;
		beings[1].stopBarId = beings[1].startBarId + 6 * bmj;
		beings[1].distanceX = 0;
		beings[1].distanceY = bdd;

		beings[2] = new Native.E05();
		beings[2].textStr = fullMessage.Substring(0, 1);
		beings[2].startBarId = 0;
		beings[2].stopBarId = bml.Length;
		beings[2].position = Native.E05.TEXT_POSITION_BOTTOMLEFT;
		beings[2].distanceX = 2;
		beings[2].distanceY = bdd;

		return beings;
	}
  }
}
