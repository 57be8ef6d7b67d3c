/*
 * Checks an input value sequence against one fixed layout and, when it matches, returns it with
 * three constant values in front, or null when it does not. translate renders a codeword sequence
 * to a string with F07.convertToString and passes it to translateStr.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class A17 : A09
    {
        private const int FUNC1_VALUE = 2752513;
        private static int NARROW_LEN = 9;
        private static int CHECKSUNLEN = 2;

        public A17()
            : base()
        {
            ej = 16;
            ev = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq, FUNC1_VALUE);

            int[] dataAndChkSumSeq = null;
            // Only a 12-value sequence (9 + 1 + 2) whose value at index 9 equals FUNC1_VALUE is
            // accepted; any other length leaves dataAndChkSumSeq null, so the method returns null.
            if (srcValSeq.Length == NARROW_LEN + 1 + CHECKSUNLEN && srcValSeq[NARROW_LEN] ==
                FUNC1_VALUE)
            {
                dataAndChkSumSeq = new int[NARROW_LEN + 1 + CHECKSUNLEN];
                System.Array.Copy(srcValSeq, 0, dataAndChkSumSeq, 0, dataAndChkSumSeq.Length);
            }

            int[] retVal = null;
            if (dataAndChkSumSeq != null)
            {
                // Three leading slots are reserved, so a 12-value input gives a 15-value result
                // with the input starting at index 3.
                retVal = new int[dataAndChkSumSeq.Length + 3];
                retVal[0] = 57;
                retVal[1] = 55;
                retVal[2] = 55;
                System.Array.Copy(dataAndChkSumSeq, 0, retVal, 3, dataAndChkSumSeq.Length);
            }
            return retVal;
        }

        /// <summary>
        /// translate barcode codeword to barSpace chars
        /// </summary>
        public Line[] translate(int[] codewordSeq, int index)
        {
            String codewordSeqStr = F07.convertToString(codewordSeq);
            return translateStr(codewordSeqStr);
        }
    }
}
