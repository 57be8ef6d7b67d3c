using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary> 
    /// <b> ISBN composite symbol.</b>
    /// <p> The data is the 12 book number digits, a function character and 2 further characters.
    /// </summary>
    class A04 : A03
    {
        private static int primaryLength = 12;
        private static int secondaryLength = 2;

        /// <summary>
        /// Set the basic parameter of the barcode.
        /// </summary>
        public A04()
        {
            bcp = 46;
            bdb = true;
        }
        /// <summary>
        /// Validate the source code array.
        /// </summary>
        /// <param name="srcValSeq">The data string to be format. </param>
        /// <returns>The valid source code array of the barcode data.</returns>
        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq, 2752513);
            int[] validMsgSeqVal = null;
            if (srcValSeq.Length == (primaryLength + 1 + secondaryLength))
            {
                if (srcValSeq[primaryLength] == 2752513)
                {
                    if ((srcValSeq[0] != '9') || ((srcValSeq[1] != '7') || ((srcValSeq[2] != '9') && (srcValSeq[2] != '8'))))
                    {
                        return null;
                    }
                    validMsgSeqVal = new int[(primaryLength + 1 + secondaryLength)];
                    Array.Copy(srcValSeq, 0, validMsgSeqVal, 0, validMsgSeqVal.Length);
                }
            }
            return validMsgSeqVal;
        }
        /// <summary>
        /// Translate the codes to bar.
        /// </summary>
        /// <param name="codewordSeq">Codes to translate</param>
        /// <param name="index">Not used.</param>
        /// <returns>The bar array of the barcode data.</returns>
        public E04[] translate(int[] codewordSeq, int index)
        {
            return bmw(F00.convertToString(codewordSeq));
        }
    }

}
