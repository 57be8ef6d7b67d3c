/*
 * Turns a run of digit character codes into base-900 codewords. Each full block of 44 digits, and
 * then any shorter remainder, is read as one decimal number with an extra leading 1 and repeatedly
 * divided by 900; the most significant codeword is written first. Before the run and after each
 * full block, an ECI codeword sequence is inserted when ControlFunctionManager has one at that
 * source position. Element 0 of the result holds the number of codewords written, and the
 * codewords follow from index 1.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class NumericCodewordEncoder
    {
        public static int[] convert(int[] srcStream, int offset, int dataLen, GALDALIA.NetWinBarcodeGeneratorTrial.Native.ControlFunctionManager ctrlFuncMgr)
        {
            int[] ecisrcstream = new int[dataLen + 1];
            int dataNeed44sets = dataLen / 44;
            int uncompletenum = dataLen % 44;

            // num is the index of the last filled slot. Writes use ++num, which keeps slot 0 free
            // for the count stored at the end.
            int num = 0;
            GALDALIA.NetWinBarcodeGeneratorTrial.Native.EciControlItem nciCtrl;

            nciCtrl = ctrlFuncMgr.getECICtrlItem(offset);
            if (nciCtrl != null)
            {
                int[] eciseq;
                eciseq = GALDALIA.NetWinBarcodeGeneratorTrial.Native.ControlFunctionManager.getECICodewordSeq(nciCtrl.getValue());
                System.Array.Copy(eciseq, 0, ecisrcstream, num + 1, eciseq.Length);
                num += eciseq.Length;
            }
            for (int i = 0; i < dataNeed44sets; i++)
            {
                // Starting at 1 preserves leading zeros: "007" is read as 1007, not 7.
                GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber num2 = new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber("1");

                int j;
                for (j = 0; j < 44; j++)
                {
                    num2 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.mul(num2, new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber(10L));
                    num2 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.add(num2, new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber(DigitValue(srcStream[offset + i * 44 + j])));
                }
                // Fifteen codewords always suffice. A leading 1 followed by 44 digits stays below
                // 2·10^44, which is less than 900^15.
                int[] codewords = new int[15];

                for (int k = 0; k < 15; k++)
                {
                    codewords[k] = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.mod(num2, 900);
                    num2 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.div(num2, 900);
                }
                for (int l = 0; l < 15; l++)
                {
                    ecisrcstream[++num] = codewords[14 - l];
                }
                // Checks for an ECI at the source position where the next block starts.
                nciCtrl = ctrlFuncMgr.getECICtrlItem(offset + (i + 1) * 44);
                if (nciCtrl != null)
                {
                    int[] eciseq;
                    eciseq = GALDALIA.NetWinBarcodeGeneratorTrial.Native.ControlFunctionManager.getECICodewordSeq(nciCtrl.getValue());
                    System.Array.Copy(eciseq, 0, ecisrcstream, num + 1, eciseq.Length);
                    num += eciseq.Length;
                }
            }
            if (uncompletenum > 0)
            {
                GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber num3 = new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber("1");

                int i;
                for (i = 0; i < uncompletenum; i++)
                {
                    num3 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.mul(num3, new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber(10L));
                    num3 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.add(num3, new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber(DigitValue(srcStream[offset + dataNeed44sets * 44 + i])));
                }
                // Example: the remainder "123" is read as 1123 and needs 3/3 + 1 = 2 codewords.
                // 1123 % 900 = 223 with quotient 1, so 1 and then 223 are written.
                int codewordQty = uncompletenum / 3 + 1;
                int[] codewords = new int[codewordQty];

                for (int j = 0; j < codewordQty; j++)
                {
                    codewords[j] = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.mod(num3, 900);
                    num3 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.BigNumber.div(num3, 900);
                }

                for (int j = 0; j < codewordQty; j++)
                {
                    ecisrcstream[++num] = codewords[codewordQty - 1 - j];
                }
            }
            ecisrcstream[0] = num;
            return ecisrcstream;
        }

        /// <summary>
        /// Subtracts the code for '0'; values outside '0' to '9' are not checked.
        /// </summary>
        private static long DigitValue(int a)
        {
            return (a - 48);
        }
    }
}
