/*
 * Builds a codeword run for a numeric value: a leading 241, then one to three codewords whose
 * count grows with the value.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class E02
    {
        public static int[] getECICodewordSeq(int eciVal)
        {
            int[] ECIWLStr;
            if (eciVal < 127)
            {
                ECIWLStr = new int[2];
                ECIWLStr[0] = 241;
                // Below 127, one codeword of value+1; e.g. 5 gives {241, 6}.
                ECIWLStr[1] = eciVal + 1;
            }
            else if (eciVal < 16383)
            {
                ECIWLStr = new int[3];
                ECIWLStr[0] = 241;
                // Offset by 127, split into base-254 digits; e.g. 200 gives {241, 128, 74}.
                ECIWLStr[1] = ((eciVal - 127) / 254) + 128;
                ECIWLStr[2] = ((eciVal - 127) % 254) + 1;
            }
            else
            {
                ECIWLStr = new int[4];
                ECIWLStr[0] = 241;
                ECIWLStr[1] = ((eciVal - 16383) / (254 * 254)) + 192;
                ECIWLStr[2] = (((eciVal - 16383) / 254) % 254) + 1;
                ECIWLStr[3] = ((eciVal - 16383) % 254) + 1;
            }

            return ECIWLStr;
        }
    }
}
