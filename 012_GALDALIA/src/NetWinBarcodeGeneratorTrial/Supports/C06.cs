namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// PDF417 and MicroPDF417 error correction: the generator polynomial coefficients and the
    /// error correction codeword count of each MicroPDF417 version.
    /// </summary>
    internal class C06
    {
        /// <summary>
        /// Error correction codewords of the MicroPDF417 versions 1x11 ... 1x28, 2x8 ... 2x26, 3x6 ... 3x44, 4x4 ... 4x44.
        /// </summary>
        internal static int[] NUM_ERR_CODE = { 7, 7, 7, 8, 8, 8, 8, 9, 9, 10, 11, 13, 15, 12, 14, 16, 18, 21, 26, 32, 38, 44, 50,
            8, 12, 14, 16, 18, 21, 26, 32, 38, 44, 50 };

        /// <summary>
        /// Coefficients a0 ... a(k-1) of the generator polynomial (x - 3)(x - 3^2) ... (x - 3^k) mod 929, one array per k.
        /// </summary>
        internal static int[][] ERROR_COEFFICIENT;

        static C06()
        {
            System.Collections.ArrayList counts = new System.Collections.ArrayList();
            for (int level = 0; level <= 8; level++)
            {
                counts.Add(2 << level);
            }
            foreach (int count in NUM_ERR_CODE)
            {
                if (!counts.Contains(count))
                {
                    counts.Add(count);
                }
            }

            ERROR_COEFFICIENT = new int[counts.Count][];
            for (int n = 0; n < counts.Count; n++)
            {
                int k = (int)counts[n];
                int[] poly = new int[k + 1];
                poly[0] = 1;
                int root = 1;
                for (int i = 1; i <= k; i++)
                {
                    root = root * 3 % 929;
                    for (int j = i; j >= 0; j--)
                    {
                        int higher = j > 0 ? poly[j - 1] : 0;
                        poly[j] = (higher + 929 - root * poly[j] % 929) % 929;
                    }
                }
                ERROR_COEFFICIENT[n] = new int[k];
                System.Array.Copy(poly, 0, ERROR_COEFFICIENT[n], 0, k);
            }
        }
    }
}
