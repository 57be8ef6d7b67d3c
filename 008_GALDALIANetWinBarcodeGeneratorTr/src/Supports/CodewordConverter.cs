/*
 * Turns a run of ASCII digit codes into base-900 codewords, 44 digits at a time, prepending a 1 to
 * each chunk's value so that leading zeros survive. The result array holds the codeword count in
 * slot 0 and the codewords after it. ECI codeword sequences from the ControlFunctionManager are
 * inserted wherever an ECI item sits at the start offset or just after a full 44-digit group.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{   
    // Numeric Convertion
    internal class CodewordConverter
    {
        public static int[] convert(int[] srcStream, int offset, int dataLen, ControlFunctionManager ctrlFuncMgr)
        {

            int[] codesValues = new int[dataLen + 1];

            // For example, dataLen 100 gives 2 full groups and 12 remaining digits.
            int ckgroups = dataLen / 44;
            int remained = dataLen % 44;

            int i;
            int k;

            // Index marks the last filled slot, and writes use ++index, so the first codeword
            // lands in slot 1 and slot 0 stays free for the count.
            int index = 0;

            EciControlItem eciCtrl = ctrlFuncMgr.getECICtrlItem(offset);
            if (eciCtrl != null)
            {
                int[] cws = ControlFunctionManager.getECICodewordSeq(eciCtrl.getValue());
                Array.Copy(cws, 0, codesValues, index + (1), cws.Length);
                index += cws.Length;
            }

            // for every group

            #region 44_Numeric

            for (i = 0; i < ckgroups; ++i)
            {
                // convert value
                LargeInteger numericValue = new LargeInteger("1");
                // The value starts at 1, so each group becomes a 45-digit number below 2×10^44,
                // which is less than 900^15, so 15 codewords always hold it.
                for (k = 0; k < 44; ++k)
                {
                    numericValue = (LargeInteger.mul(numericValue, new LargeInteger((long)10)));
                    numericValue = (LargeInteger.add(numericValue, new LargeInteger(ckg(srcStream[offset + i * 44 + k]))));
                }
                int[] _codesValues = new int[15];
                for (int j = 0; j < 15; j++)
                {
                    _codesValues[j] = LargeInteger.mod(numericValue, 900);
                    numericValue = LargeInteger.div(numericValue, 900);
                }
                // The remainders come out least significant first, so they are copied in reverse
                // order.
                for (int j = 0; j < 15; j++)
                {
                    codesValues[++index] = _codesValues[15 - 1 - j];
                }
                eciCtrl = ctrlFuncMgr.getECICtrlItem(offset + (i + 1) * 44);
                if (eciCtrl != null)
                {
                    int[] cws = ControlFunctionManager.getECICodewordSeq(eciCtrl.getValue());
                    Array.Copy(cws, 0, codesValues, index + (1), cws.Length);
                    index += cws.Length;
                }
            }

            #endregion


            // convert remained source data
            if (remained > 0)
            {
                LargeInteger numericValue = new LargeInteger("1");
                for (i = 0; i < remained; ++i)
                {
                    numericValue = (LargeInteger.mul(numericValue, new LargeInteger((long)10)));
                    numericValue = (LargeInteger.add(numericValue, new LargeInteger(ckg(srcStream[offset + ckgroups * 44 + i]))));
                }
                // For the digits "123", the value is 1123 and _len is 2, giving codewords 1 and
                // 223.
                int _len = remained / 3 + 1;
                int[] _codesValues = new int[_len];

                for (int j = 0; j < _len; j++)
                {
                    _codesValues[j] = LargeInteger.mod(numericValue, 900);
                    numericValue = LargeInteger.div(numericValue, 900);
                }

                for (int j = 0; j < _len; j++)
                {
                    codesValues[++index] = _codesValues[_len - 1 - j];
                }
            }

            // save the number of codewords
            codesValues[0] = index;

            return codesValues;
        }
        private static long ckg(int a)
        {
            // Subtracting the code of '0' turns '7' (55) into 7.
            return a - 48;
        }
    }
}
