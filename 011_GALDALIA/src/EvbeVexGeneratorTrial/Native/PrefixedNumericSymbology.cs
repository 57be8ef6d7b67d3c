/*
 * Accepts exactly 12 input values with the marker 2752513 at index 9 and returns them prefixed
 * with the characters 9, 7, 7. translate renders the codewords as a string through the inherited
 * translateRSSCharAlpha.
 */
using System;
using EvbeVexGeneratorTrial.Native;
using EvbeVexGeneratorTrial.Supports;

namespace EvbeVexGeneratorTrial.Native
{
    class PrefixedNumericSymbology : Symbology
    {
        public PrefixedNumericSymbology()
        {
            SymbologyCode = 16;
            isReducedSpaceForSerialShippingCode = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            int[] tmpValSeq = CodewordFilter.filterFunctionCharacter(srcValSeq, 2752513);

            int[] returnMsgSeq = null;
            // Only 9 values, then the marker, then 2 more are accepted (length 12). Any other
            // shape leaves returnMsgSeq null, so validate returns null.
            if (tmpValSeq.Length == gs1FixLgSrcLen + 1 + gs1fix2DLgSrcLen && tmpValSeq[gs1FixLgSrcLen] == 2752513)
            {
                returnMsgSeq = new int[gs1FixLgSrcLen + 1 + gs1fix2DLgSrcLen];
                System.Array.Copy(tmpValSeq, 0, returnMsgSeq, 0, returnMsgSeq.Length);
            }

            int[] ret = null;
            if (returnMsgSeq != null)
            {
                // The result has 15 values: '9', '7', '7' followed by the 12 accepted values.
                ret = new int[returnMsgSeq.Length + 3];
                ret[0] = (int)'9';
                ret[1] = (int)'7';
                ret[2] = (int)'7';
                System.Array.Copy(returnMsgSeq, 0, ret, 3, returnMsgSeq.Length);
            }
            return ret;
        }

        public EncodedSegment[] translate(int[] codewordSeq, int index)
        {
            return translateRSSCharAlpha(CodewordConverter.convertToString(codewordSeq));
        }
        private const int gs1FixLgSrcLen = 9;
        private const int gs1fix2DLgSrcLen = 2;
    }
}
