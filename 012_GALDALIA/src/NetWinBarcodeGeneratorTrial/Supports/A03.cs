using System;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// <b> ISBN</b>
    /// <p> Encoder for book numbers starting with 978 or 979, with the ISBN text
    /// optionally displayed above the barcode.
    /// </summary>
    internal class A03 : A01
    {

        private static int dataLength = 12;
        /// <summary>
        /// Should the ISBN text be displayed above the barcode?
        /// </summary>
        public bool showTopText;
        /// <summary>
        /// Set the basic parameter of the barcode.
        /// </summary>
        public A03()
        {
            bcp = 13;
            this.showTopText = true;
        }
        /// <summary>
        /// Validate the source code array.
        /// </summary>
        /// <param name="srcValSeq">The data string to be format. </param>
        /// <returns>The valid source code array of the barcode data.</returns>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            if (srcValSeq.Length != dataLength)
            {
                return null;
            }
            if ((srcValSeq[0] != '9') || ((srcValSeq[1] != '7') || ((srcValSeq[2] != '9') && (srcValSeq[2] != '8'))))
            {
                return null;
            }
            return srcValSeq;
        }
        /// <summary>
        /// Add a string under the barcode.
        /// </summary>
        /// <param name="msgSeqVal">The original msg sequence value.</param>
        /// <param name="hasChecksum">True: the Actual data displayed is prefixed with
        /// the check digit as per the specification.</param>
        /// <returns>A list of human readible information to display.</returns>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] msgSeqValNew = appendCheckSum(msgSeqVal);
            string sStr = F00.convertToString(msgSeqValNew);
            E05[] humanReadableInfo;
            if (this.showTopText)
            {
                humanReadableInfo = new E05[4];
            }
            else
            {
                humanReadableInfo = new E05[3];
            }
            //First half of the digits
            humanReadableInfo[0] = new E05();
            humanReadableInfo[0].textStr = sStr.Substring(1, 6);
            humanReadableInfo[0].startBarId = A00.bml.Length;
            humanReadableInfo[0].stopBarId = humanReadableInfo[0].startBarId + (6 * A00.bmj);
            humanReadableInfo[0].distanceX = 0;
            humanReadableInfo[0].distanceY = this.bdd;
            //Second half of the digits
            humanReadableInfo[1] = new E05();
            humanReadableInfo[1].textStr = sStr.Substring(7, 6);
            humanReadableInfo[1].startBarId = A00.bml.Length + (6 * A00.bmj) + A00.bmm.Length;
            humanReadableInfo[1].stopBarId = humanReadableInfo[1].startBarId + (6 * A00.bmj);
            humanReadableInfo[1].distanceX = 0;
            humanReadableInfo[1].distanceY = this.bdd;
            //Leading digit
            humanReadableInfo[2] = new E05();
            humanReadableInfo[2].textStr = sStr.Substring(0, 1);
            humanReadableInfo[2].startBarId = 0;
            humanReadableInfo[2].stopBarId = A00.bml.Length;
            humanReadableInfo[2].position = E05.TEXT_POSITION_BOTTOMLEFT;
            humanReadableInfo[2].distanceX = 2;
            humanReadableInfo[2].distanceY = this.bdd;
            //ISBN text displayed above the barcode
            if (this.showTopText)
            {
                humanReadableInfo[3] = new E05();
                String newCode = "ISBN ";
                newCode = newCode + sStr.Substring(0, 3) + "-";
                newCode = newCode + sStr.Substring(3, 1) + "-";
                newCode = newCode + sStr.Substring(4, 6) + "-";
                newCode = newCode + sStr.Substring(10, 2) + "-";
                newCode = newCode + sStr.Substring(12, 1);
                humanReadableInfo[3].textStr = newCode;
                humanReadableInfo[3].position = E05.TEXT_POSITION_TOPCENTER;
                humanReadableInfo[3].distanceX = 0;
                humanReadableInfo[3].distanceY = 0;
                humanReadableInfo[3].textType = 1;
            }
            return humanReadableInfo;
        }
    }
};
