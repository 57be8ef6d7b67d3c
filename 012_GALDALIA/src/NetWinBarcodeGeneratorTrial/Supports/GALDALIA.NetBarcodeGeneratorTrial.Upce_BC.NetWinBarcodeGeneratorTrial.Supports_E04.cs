/*
 * Converts a slice of input values into a count-prefixed int array: slot 0 holds how many values
 * follow, starting at slot 1. Each position first gets E02's values for any ECI item on it, then
 * its own encoding: two adjacent digits packed into one value, or one or two values for a single
 * character.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports.Encodation
{
    // ECI Processing
    internal class E04
    {
        private static void validateParam(int[] a, int b, int c)
        {
            int i;
            // Reading each index makes an offset or length past the array end throw before any
            // output is built.
            for (i = b; i < b + c; ++i)
            {
                int tmpVal = a[i];
            }
        }

        internal static int[] convert(int[] sourceSeq, int offset, int length, Native.C02 aECICtrl)
        {
            validateParam(sourceSeq, offset, length);
            int[] tmpSeq = new int[length * 2 + 1 + 10];
            int ww = 0;
            for (int i = 0; i < length; ++i)
            {
                Native.C00 tmpCtrlInfo = aECICtrl.getECICtrlItem(offset + i);
                if (tmpCtrlInfo != null)
                {
                    int[] eciSeq = E02.getECICodewordSeq(tmpCtrlInfo.getValue());
                    Array.Copy(eciSeq, 0, tmpSeq, ww + 1, eciSeq.Length);
                    ww += eciSeq.Length;
                }

                // Digits pair only when the second one has no ECI item. Example: '1','2' give 1·10
                // + 2 + 130 = 142; 'A' (65) gives 66; 200 gives 235 then 73; other values of 256
                // and up besides 1704224 write nothing.
                if (i < length - 1 && (sourceSeq[offset + i] >= 48 && sourceSeq[offset + i] <= 57) && (sourceSeq[offset + i + 1] >= 48 && sourceSeq[offset + i + 1] <= 57) && aECICtrl.getECICtrlItem(offset + i + 1) == null)
                {
                    int g = (sourceSeq[offset + i] - 48) * 10 + (sourceSeq[offset + i + 1] - 48);
                    tmpSeq[++ww] = g + 130;
                    ++i;
                }
                else
                {
                    int tmpChr = (int)sourceSeq[offset + i];
                    if (tmpChr < 128)
                    {
                        tmpSeq[++ww] = tmpChr + 1;
                    }
                    else if (tmpChr < 256)
                    {
                        tmpSeq[++ww] = 235;
                        tmpSeq[++ww] = tmpChr - 128 + 1;
                    }
                    else if (tmpChr == 1704224)
                    {
                        tmpSeq[++ww] = 232;
                    }
                }
            }

            tmpSeq[0] = ww;
            return tmpSeq;
        }
    }
}
