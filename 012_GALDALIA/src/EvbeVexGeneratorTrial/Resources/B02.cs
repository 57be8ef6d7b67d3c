/*
 * Encodes an ECI value as codeword 241 followed by one, two or three codewords, with the count
 * chosen by the size of the value.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    /// <summary>
    /// Minimal encoder for ECI.
    /// </summary>
    internal class B02
    {
        /// <summary>
        /// Encode a ECI value indicate.
        /// </summary>
        /// <param name="eciVal">ECI value</param>
        /// <returns>encoded ECI codeword sequence</returns>
        public static int[] getECICodewordSeq(int eciVal)
        {
            int[] codewordSeq;

            // Values below 127 take one codeword, eciVal plus 1, so 3 gives {241, 4}.
            if (eciVal < 127)
            {
                codewordSeq = new int[2];
                codewordSeq[0] = 241;
                codewordSeq[1] = eciVal + 1;

                return codewordSeq;
            }
            else if (eciVal < 16383)
            {
                // From 127 to 16382, the offset above 127 becomes two base-254 digits, the high
                // one plus 128, so 1000 gives {241, 131, 112}.
                codewordSeq = new int[3];
                codewordSeq[0] = 241;
                codewordSeq[1] = ((eciVal - 127) / 254) + 128;
                codewordSeq[2] = ((eciVal - 127) % 254) + 1;

                return codewordSeq;
            }
            else
            {
                // Larger values use the offset above 16383 as three base-254 digits, the top one
                // plus 192, so 20000 gives {241, 192, 15, 62}.
                codewordSeq = new int[4];
                codewordSeq[0] = 241;
                codewordSeq[1] = ((eciVal - 16383) / 64516) + 192;
                codewordSeq[2] = (((eciVal - 16383) / 254) % 254) + 1;
                codewordSeq[3] = ((eciVal - 16383) % 254) + 1;

                return codewordSeq;
            }
        }
    }
}
