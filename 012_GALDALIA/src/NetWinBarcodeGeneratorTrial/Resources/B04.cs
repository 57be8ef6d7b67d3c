/*
 * Handles UPC-E input of eleven digits. validate accepts a sequence only when exactly eleven
 * values remain after function characters are removed. appendCheckSum computes a twelfth digit
 * using alternating weights, and convertToHRI formats the checked twelve digits as grouped
 * readable text.
 */
using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    /// <summary>
    /// Summary description for B04.
    /// </summary>
    internal class B04 : B00
    {
        /// <summary>
        /// The exact count validate accepts, and the digit count before appendCheckSum adds the
        /// check digit.
        /// </summary>
        private const int EAN13_NUM_CODEWORDS = 11;
      
        public B04()
        {
            barCodeType = BCUpce;
            MIN_MSG_VAL_SEQ_LEN = 20;
            quiteW = 3f;
        }

        /// <summary>
        /// filter the function character
        /// </summary>
        /// <param name="srcValSeq"></param>
        /// <returns></returns>
        public override int[] validate(int[] srcValSeq)
        {
            // Any other length yields null rather than a trimmed or padded copy; 10 or 12 values
            // both return null.
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            int[] returnVal = null;
            if (srcValSeq.Length == EAN13_NUM_CODEWORDS)
            {
                returnVal = new int[EAN13_NUM_CODEWORDS];
                Array.Copy(srcValSeq, 0, returnVal, 0, EAN13_NUM_CODEWORDS);
            }

            return returnVal;
        }

        /// <summary>
        /// Appends the weighted check digit.
        /// </summary>
        /// <param name="codewordSeq"></param>
        /// <returns></returns>
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            // Walks from the rightmost value leftward, weighting positions 4, 9, 4, 9 and so on; a
            // non-digit adds nothing but still takes its position. For 12345678901 the sum is 284,
            // so the check digit is (10 - 4) % 10 = 6. The outer % 10 turns a remainder of 0 into
            // 0 rather than 10.
            int lengthTemp = codewordSeq.Length;
            int Sum= 0;                                  
            for(int i=0; i<lengthTemp; i++)
            {
                int gi = codewordSeq[lengthTemp-1-i];
                int multi = (i%2 == 0) ? 4: 9;
                if ( (gi >= 0x30 && gi <= 0x39) )
                {
                    Sum += ((gi-0x30) * multi); 
                }
            }//of for
            int CheckDigit = (10 - (Sum % 10))%10;
            // Appended as its ASCII character, matching the rest of the sequence.
            return F00.appendChecksum(codewordSeq, CheckDigit + 0x30);
        }


        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            // The displayed text always includes the check digit, whatever hasChecksum says.
            int[] newMsgSeqVal = this.appendCheckSum(msgSeqVal);
            string checkSumedStr = F00.convertToString(newMsgSeqVal);
            E05[] texts = new E05[1];
            texts[0] = new E05();
            // Needs at least twelve characters or Substring throws; 123456789016 becomes "12.345
            // 678.901 6".
            texts[0].textStr = checkSumedStr.Substring(0,2)+".";
            texts[0].textStr += checkSumedStr.Substring (2,3)+ " ";
            texts[0].textStr += checkSumedStr.Substring (5,3) + ".";
            texts[0].textStr += checkSumedStr.Substring (8,3) + " ";
            texts[0].textStr += checkSumedStr.Substring (11,1);
            texts[0].distanceY = defaultDistanceY; 
            return texts;
        }

 }//of B04
}//of NS
