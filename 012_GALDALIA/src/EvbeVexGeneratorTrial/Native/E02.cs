/*
 * Returns the codeword sequence for an ECI number, picking the lead codeword 927, 926 or 925 by
 * the number's range.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class E02
    {
        public static int[] getECICodewordSeq(int eciVal)
        {
            int[] result;
            if (eciVal < 900)
            {
                result = new int[2];
                result[0] = 927;
                result[1] = eciVal;
            }
            else if (eciVal < 810900)
            {
                result = new int[3];
                result[0] = 926;
                // For 1000: 1000 / 900 - 1 = 0 and 1000 % 900 = 100, giving {926, 0, 100}.
                result[1] = eciVal / 900 - 1;
                result[2] = eciVal % 900;
            }
            else
            {
                result = new int[2];
                result[0] = 925;
                result[1] = (eciVal - 810900) % 900;
            }
            return result;
        }
    }
}
