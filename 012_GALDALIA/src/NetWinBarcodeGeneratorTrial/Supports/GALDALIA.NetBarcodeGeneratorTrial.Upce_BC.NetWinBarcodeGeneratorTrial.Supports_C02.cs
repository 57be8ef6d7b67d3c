/*
 * Maps one ECI number to a short int array whose first value tells which of three ranges the
 * number falls in.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    // ECI Converter
    internal class C02
    {
        public static int[] getECICodewordSeq(int eciVal)
        {
            int[] unitSeq;

            if (eciVal < 900)
            {
                unitSeq = new int[2];
                unitSeq[0] = 927;
                unitSeq[1] = eciVal;
            }
            else if (eciVal < 810900)
            {
                unitSeq = new int[3];
                unitSeq[0] = 926;
                unitSeq[1] = (eciVal / 900) - 1;
                unitSeq[2] = eciVal % 900;
            }
            else
            {
                unitSeq = new int[2];
                unitSeq[0] = 925;
                unitSeq[1] = (eciVal - 810900) % 900;
            }
            return unitSeq;
        }
    }
}
