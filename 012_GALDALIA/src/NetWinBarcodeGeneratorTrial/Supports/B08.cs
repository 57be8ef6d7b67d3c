namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Summary description for B08.
    /// </summary>
    internal class B08
    {
        /// <summary>
        /// The method is used for getting the eci code word sequences.
        /// </summary>
        /// <param name="bufStream">The ECI code words to be encoded.</param>
        /// <param name="eciVal">The ECI value.</param>
        public static void getECICodewordSeq(B011 bufStream, int eciVal)
        {
            bufStream.assign(7, 4);
            if (eciVal < 128)
            {
                bufStream.assign(eciVal, 8);
            }
            else if (eciVal < 16384)
            {
                bufStream.assign((eciVal + 32768) >> 8 & 255, 8);
                bufStream.assign((eciVal + 32768) & 255, 8);
            }
            else
            {
                int t = (eciVal + 12582912);
                bufStream.assign(t >> 16 & 255, 8);
                bufStream.assign(t >> 8 & 255, 8);
                bufStream.assign(t & 255, 8);
            }
        }
    }
}
