/*
 * Builds and labels a twelve-code number from nine input digits and a fixed three-code prefix.
 * validate builds the twelve codes, and the inherited appendCheckSum extends them before
 * convertToHRI cuts the result into a leading character and two groups of six. When showTopText is
 * set, convertToHRI also adds an "ISSN" caption whose last character bqv computes.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class A07 : A01
    {
        private static int bqu = 9;
        /// <summary>
        /// Controls whether convertToHRI returns a fourth, top-centred caption; true by default.
        /// </summary>
        public bool showTopText;

        public A07()
        {
            bcp = 15;
            showTopText = true;
        }

        /// <summary>
        /// Nine filtered entries become twelve by prepending the codes 57, 55, 55; any other length
        /// yields null.
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            int[] array = null;
            if (srcValSeq.Length == bqu)
            {
                array = new int[bqu + 3];
                array[0] = 57;
                array[1] = 55;
                array[2] = 55;
                Array.Copy(srcValSeq, 0, array, 3, bqu);
            }
            return array;
        }

        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] numArray = this.appendCheckSum(msgSeqVal);
            string str = F00.convertToString(numArray);
            E05[] e05Array;
            if (showTopText)
            {
                e05Array = new E05[4];
            }
            else
            {
                e05Array = new E05[3];
            }
            e05Array[0] = new E05();
            // The slices, up to Substring(7, 6), need str to hold at least thirteen characters.
            e05Array[0].textStr = str.Substring(1, 6);
            e05Array[0].startBarId = A00.bml.Length;
            e05Array[0].stopBarId = e05Array[0].startBarId + 6 * A00.bmj;
            e05Array[0].distanceX = 0;
            e05Array[0].distanceY = this.bdd;
            e05Array[1] = new E05();
            e05Array[1].textStr = str.Substring(7, 6);
            e05Array[1].startBarId = A00.bml.Length + 6 * A00.bmj + A00.bmm.Length;
            e05Array[1].stopBarId = e05Array[1].startBarId + 6 * A00.bmj;
            e05Array[1].distanceX = 0;
            e05Array[1].distanceY = this.bdd;
            e05Array[2] = new E05();
            e05Array[2].textStr = str.Substring(0, 1);
            e05Array[2].startBarId = 0;
            e05Array[2].stopBarId = A00.bml.Length;
            e05Array[2].position = E05.TEXT_POSITION_BOTTOMLEFT;
            e05Array[2].distanceX = 2;
            e05Array[2].distanceY = this.bdd;
            if (showTopText)
            {
                e05Array[3] = new E05();
                string textStr = "ISSN " + str.Substring(3, 4) + "-";
                textStr += str.Substring(7, 3);
                textStr = textStr + this.bqv(msgSeqVal);
                e05Array[3].textStr = textStr;
                e05Array[3].position = E05.TEXT_POSITION_TOPCENTER;
                e05Array[3].distanceX = 0;
                e05Array[3].distanceY = 0;
                e05Array[3].textType = 1;
            }
            return e05Array;
        }

        /// <summary>
        /// Weights the codes at indexes 3 to 9 by 8 down to 2 and returns the mod-11 complement,
        /// showing 10 as 'X'. Example: 0,3,7,8,5,9,5 sums to 160, 160 % 11 = 6, (11 - 6) % 11 = 5,
        /// giving '5'.
        /// </summary>
        private char bqv(int[] codewordSeq)
        {
            int num1 = 0;
            int num2 = 8;
            for (int index = 3; index < 10; ++index)
            {
                num1 += num2 * (codewordSeq[index] - 48);
                --num2;
            }
            int num3 = (11 - num1 % 11) % 11;
            return num3 == 10 ? 'X' : (char)(num3 + 48);
        }
    }
}
