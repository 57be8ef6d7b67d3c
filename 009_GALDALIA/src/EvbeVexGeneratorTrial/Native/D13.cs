/*
 * Packs an input stream into 11-bit groups built from a 45-character set. IsEncodable accepts a
 * value only if it is one of those characters or lies in the CS or ECI ranges. convert turns each
 * value into its position in characterTable and writes the positions in pairs to bufStream through
 * assign.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    /// <summary>
    /// 
    /// Data Compaction
    /// 
    /// </summary>
    internal class D13 {
        private static char[] characterTable = new char[] { '0', '1', '2', '3', '4', '5', '6',
			'7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K',
			'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y',
			'Z', ' ', '$', '%', '*', '+', '-', '.', '/', ':' };

        /// <summary>
        /// An empty array passes, since no element can fail.
        /// </summary>
        internal static bool IsEncodable(int[] a) {
            for (int i = 0; i < a.Length; i++) {
                if (!IsEncodable(a[i])) {
                    return false;
                }
            }
            return true;
        }

        internal static bool IsEncodable(int a) {
            // CS
            if (a >= 1704194 && a <= 1704199) {
                return true;
            }
            // ECI
            if (a >= 1704210 && a <= 1704215) {
                return true;
            }

            if ((a >= '0' && a <= '9') || (a >= 'A' && a <= 'Z')
                    || a == ' ' || a == '$' || a == '%' || a == '*'
                    || a == '+' || a == '-' || a == '.' || a == '/'
                    || a == ':') {
                return true;
            }
            return false;
        }

        public static void convert(int[] srcStream, int offset, int dataLen,
                D11 bufStream,bool gs1Enable) {
            // Counting CS
            int b = 0;
            if (gs1Enable) {
                for (int i = 0; i < dataLen; i++) {
                    if (srcStream[offset + i] >= 1704194
                            && srcStream[offset + i] <= 1704199) {
                        b++;
                    }
                }
            }

            System.Collections.Generic.List<int> txBuf = new System.Collections.Generic.List<int>();
			
            int c = 0;

            for (int i = 0; i < dataLen; i++) {
                // CS
                if (srcStream[offset + i] >= 1704194
                        && srcStream[offset + i] <= 1704199) {
                    // A CS value is written as the position of '%', which is 38.
                    txBuf.Add(index('%'));
                    c++;
                    continue;
                }
                // ECI
                if (srcStream[offset + i] >= 1704210
                        && srcStream[offset + i] <= 1704215) {
                    // ECI values are skipped and add nothing to the output.
                    continue;
                }
                // Values of 255 or more outside the CS and ECI ranges also produce no output.
                if (srcStream[offset + i] >= 255) {
                    continue;
                }
                char ch = (char) srcStream[offset + i];
                txBuf.Add(index(ch));
                c++;
                // With GS1 on, a literal '%' is written twice, so it takes two positions.
                if(gs1Enable) {
                    if (ch == '%') {
                        txBuf.Add(index('%'));
                        c++;
                    }
                }
			}

            // Each pair becomes first * 45 + second in 11 bits: 'A' and 'B' give 10 * 45 + 11 =
            // 461, and the largest pair, 44 * 45 + 44 = 2024, still fits below 2048.
            for (int j = 0; j < c / 2; j++) {
                bufStream.assign(txBuf[j * 2] * 45
                        + txBuf[j * 2 + 1], 11);
            }
            // text count is odd
            if (c % 2 == 1) {
                // A lone final position needs only 6 bits, since it is at most 44.
                bufStream.assign(txBuf[c - 1], 6);
            }
        }

        /// <summary>
        /// Linear search of characterTable; a character not in the table yields -1.
        /// </summary>
        private static int index(char c) {
            for (int i = 0; i < characterTable.Length; i++) {
                if (c == characterTable[i]) {
                    return i;
                }
            }
            return -1;
        }
    }
}
