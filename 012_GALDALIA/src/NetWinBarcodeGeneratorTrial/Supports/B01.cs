/*
 * Checks that message values fit into 8-bit output, letting two fixed ranges of larger values
 * pass, and writes them into a B011 buffer.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports {
    internal class B01 {
        internal static bool bnf(int[] values) {
            // An empty array passes, since the loop has nothing to reject.
            for (int i = 0; i < values.Length; i++) {
                if (!bnf(values[i]))
                    return false;
            }
            return true;
        }
        internal static bool bnf(int value) {
            if (value >= 1704194 && value <= 1704199)
                return true;
            if (value >= 1704210 && value <= 1704215)
                return true;
            return value >= 0 && !(value > 255);
        }
        /// <summary>
        /// Values from 1704194 to 1704199 are written as 29, or skipped when writeFunctionChars is
        /// false; values from 1704210 to 1704215 or above 255 write nothing; each written value
        /// takes 8 bits.
        /// </summary>
        internal static void bnf(int[] values, int start, int count, B011 buffer, bool writeFunctionChars) {
            for (int i = 0; i < count; i++) {
                if (values[start + i] >= 1704194 && values[start + i] <= 1704199) {
                    if (writeFunctionChars) {
                        buffer.assign(29, 8);
                    }
                } else if (values[start + i] <= 255) {
                    buffer.assign(values[start + i], 8);
                }
            }
        }
    }
}
