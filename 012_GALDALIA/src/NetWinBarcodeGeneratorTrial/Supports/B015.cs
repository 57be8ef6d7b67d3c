/*
 * Packs double-byte character values into 13 bits each. cgq checks the ranges 33088..40956 and
 * 57408..60351. compactKanji folds a value by subtracting a base, then computes high byte*192 +
 * low byte.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class B015
    {
        private static int kanjiCapacity = 2335;

        internal static bool cgq(int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (!B015.cgq(values[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool cgq(int value)
        {
            return (value >= 33088 && value <= 40956) || (value >= 57408 && value <= 60351);
        }

        private static int compactKanji(int value)
        {
            // E.g. 37727 minus 33088 is 4639, with high byte 18 and low byte 31, giving 18*192+31
            // = 3487.
            int num = (value <= 40956) ? (value - 33088) : (value - 49472);
            return (num >> 8 & 255) * 192 + (num & 255);
        }

        internal static void cgq(int[] srcStream, int offset, int dataLen, B011 bufStream)
        {
            for (int i = 0; i < dataLen; i++)
            {
                bufStream.assign(B015.compactKanji(srcStream[offset + i]), 13);
            }
        }
    }
}
