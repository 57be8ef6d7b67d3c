using System.Collections.Generic;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
    /// <summary>
    /// Code 39 extended (full ASCII): every character 0-127 is written as one or two Code 39
    /// characters ("a" = "+A") by the full-ASCII table that Code 93 (B02) shares; the text shows the
    /// characters as entered.
    /// </summary>
    class B01 : B00
    {
        public B01()
        {
            bcp = 4;
        }

        protected override bool validate(int aCharVal)
        {
            return aCharVal >= 0 && aCharVal <= 127;
        }

        public override int[] convertCodeword(C01 userInput)
        {
            return toCode39(userInput.getValidMsgValSeq(true));
        }

        private static int[] toCode39(int[] msgValSeq)
        {
            List<int> result = new List<int>();
            foreach (int val in msgValSeq)
            {
                string chars = B02.fullAsciiTable[val];
                if (chars.Length == 1)
                {
                    result.Add(chars[0]);
                }
                else
                {
                    result.Add(chars[1]);
                    result.Add(chars[2]);
                }
            }
            return result.ToArray();
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            string text = F00.convertToString(msgSeqVal);
            if (hasChecksum && bdc)
            {
                int[] withChecksum = appendCheckSum(toCode39(msgSeqVal));
                text += (char)withChecksum[withChecksum.Length - 1];
            }
            E05[] result = new E05[1];
            result[0] = new E05();
            result[0].textStr = bde ? '*' + text + '*' : text;
            result[0].distanceY = bdd;
            return result;
        }
    }
}
