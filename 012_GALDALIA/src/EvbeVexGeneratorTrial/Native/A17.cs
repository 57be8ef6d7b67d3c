/*
 * Accepts a message only when, after filtering with FNC_119, it holds exactly NOMIC_MSG_LEN + 1 +
 * ROUTING_LEN = 12 values with FNC_119 at index 9, and returns it behind a fixed '9','7','7'
 * prefix. translate turns the codewords into a string for the inherited getBarSeq.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using GALDALIA.EvbeVexGeneratorTrial.Native;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    class A17 : A09
    {
        public A17()
        {
            _checkSumAdd = 16;
            _legacyMinorFontSize = true;
        }
        /// <summary>
        /// Returns null for any other length or separator. A valid 12-value input gives 15 values:
        /// the prefix at indexes 0-2 and the input copied to indexes 3-14.
        /// </summary>
        public sealed override int[] validate(int[] srcValSeq)
        {
            /* Filter the function character */
            srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq, (int)AUSPOST.RM4SCC.FNC_119);
            int[] msgIntArr = null;
            /* Validate input message */
            if (srcValSeq.Length == (NOMIC_MSG_LEN + 1 + ROUTING_LEN) && srcValSeq[NOMIC_MSG_LEN] == (int)AUSPOST.RM4SCC.FNC_119)
            {
                msgIntArr = new int[(NOMIC_MSG_LEN + 1 + ROUTING_LEN)];
                Array.Copy(srcValSeq, 0, msgIntArr, 0, msgIntArr.Length);
            }

            int[] rmsgIntArr = null;
            if (msgIntArr != null)
            {
                rmsgIntArr = new int[msgIntArr.Length + 3];
                rmsgIntArr[0] = (int)'9';
                rmsgIntArr[1] = (int)'7';
                rmsgIntArr[2] = (int)'7';
                Array.Copy(msgIntArr, 0, rmsgIntArr, 3, msgIntArr.Length);
            }
            return rmsgIntArr;
        }//validate()

        
        /// <summary>
        /// The index argument is not read.
        /// </summary>
        public GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq, int index)
        {
            return getBarSeq(GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(codewordSeq));
        }
        
        static int NOMIC_MSG_LEN = 9;
        static int ROUTING_LEN = 2;
    }
}
