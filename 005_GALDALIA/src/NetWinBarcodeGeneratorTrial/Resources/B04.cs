/*
 * Accepts only messages that reduce to exactly eleven digits. It appends a weighted mod-10 check
 * digit and formats the twelve characters as grouped human-readable text.
 */
using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

using formatterHelper = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.F00;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    class B04 : B00
    {
        /// <summary>
        /// Sets 20 modules per symbol and the FORMAT_DIGIT left-margin scheme over the B00
        /// defaults.
        /// </summary>
        public B04()
            : base()
        {
            symbolModuleCount = 20;
            commonNarrowBarWidth = 3f;
            leftMarginLocationSchemeType = A00.FORMAT_DIGIT;
        }

        public override int[] validate(int[] srcValSeq)
        {
            //校验输入msg;除去非数字字符
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);

            int[] validValSeq = null;

            // Any other length, shorter or longer, yields null rather than a truncated sequence.
            if (srcValSeq.Length == VALID_CODEWORD_COUNT) //取得前11个有效字符
            {
                validValSeq = new int[VALID_CODEWORD_COUNT];
                Array.Copy(srcValSeq, 0, validValSeq, 0, VALID_CODEWORD_COUNT);
            }
            return validValSeq;
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int codewordCount = codewordSeq.Length;
            int checkSum = 0;
            for (int i = 0; i < codewordCount; i++)
            {
                int numericValue = codewordSeq[codewordCount - 1 - i];
                // Weights alternate 4, 9, 4, … starting from the rightmost character; non-digits
                // add nothing. For "12345678901" the sum is 284, so the check is 6.
                int weightValue = (i % 2 == 0) ? 4 : 9;
                if (numericValue >= '0' && numericValue <= '9')
                {
                    checkSum += (numericValue - '0') * weightValue;
                }
            }
            // The outer %10 maps a sum ending in 0 to check 0 rather than 10.
            checkSum = (10 - checkSum % 10) % 10;
            return formatterHelper.appendChecksum(codewordSeq, checkSum + '0');
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            // The check digit is always recomputed here, whatever hasChecksum says.
            int[] finalSeqVal = appendCheckSum(msgSeqVal);
            string finalStr = formatterHelper.convertToString(finalSeqVal);
            E05[] messsageSeq = new E05[1];
            messsageSeq[0] = new E05();
            // Expects at least 12 characters; for "123456789016" this yields "12.345 678.901 6".
            messsageSeq[0].textStr = finalStr.Substring(0, 2) + ".";
            messsageSeq[0].textStr += finalStr.Substring(2, 3) + " ";
            messsageSeq[0].textStr += finalStr.Substring(5, 3) + ".";
            messsageSeq[0].textStr += finalStr.Substring(8, 3) + " ";
            messsageSeq[0].textStr += finalStr.Substring(11, 1);
            messsageSeq[0].distanceY = marginEM;
            return messsageSeq;
        }

        private static int VALID_CODEWORD_COUNT = 11; //前11个字符
    }
}
