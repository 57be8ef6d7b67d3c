/*
 * Turns a sequence of int character values into indexes of the 45-entry txtchars table and packs
 * them into a BitBuffer. IsAllAlphanumeric and IsAlphanumeric decide whether input fits the table.
 * convert maps each value with findText, then sends the indexes in pairs as 11-bit values and a
 * lone trailing index as a 6-bit value.
 */
using System.Collections.Generic;
using GALDALIA.EvbeVexGeneratorTrial.Native;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class AlphanumericCompaction
    {
        #region "Surface"

        /// <summary>
        /// Returns true for an empty array and stops at the first value IsAlphanumeric rejects.
        /// </summary>
        internal static bool IsAllAlphanumeric(int[] txt)
        {
            for (int i = 0; i < txt.Length; i++)
            {
                if (!IsAlphanumeric(txt[i])) return false;
            }
            return true;
        }

        internal static bool IsAlphanumeric(int ch)
        {
            // Two bands of values above the character range are also accepted, without any lookup
            // in txtchars.
            if ((ch >= 1704194 && ch <= 1704199) ||
              (ch >= 1704210 && ch <= 1704215))
            {
                return true;
            }
            // The accepted characters are exactly the 45 entries of txtchars: the digits, the
            // upper-case letters, space and eight symbols.
            if ((ch >= '0' && ch <= '9') ||
              (ch >= 'A' && ch <= 'Z') ||
              ch == ' ' || ch == '$' || ch == '%' ||
              ch == '*' || ch == '+' || ch == '-' || ch == '.' || ch == '/' || ch == ':')
            {
                return true;
            }
            return false;
        }

        public static void convert(int[] srcStream, int offset, int dataLen,
          BitBuffer bufStream, bool gs1Enable)
        {
            // calc value-seq
            var txts = new List<int>();
            int nLen = 0;
            for (int i = 0; i < dataLen; i++)
            {
                // Each value in 1704194..1704199 becomes the index of '%', so it costs one table
                // value like an ordinary character.
                if (srcStream[offset + i] >= 1704194 && srcStream[offset + i] <= 1704199)
                { 
                    txts.Add(findText('%'));
                    nLen++;
                }
                else if (srcStream[offset + i] < 255)
                { 
                    // Only values below 255 are looked up as characters. Any other value,
                    // including the 1704210..1704215 band, adds nothing to txts or nLen.
                    char ch = (char)srcStream[offset + i];
                    txts.Add(findText(ch));
                    nLen++;
                    // With gs1Enable a literal '%' is written twice, so "5%" gives indexes 5, 38,
                    // 38 and nLen 3.
                    if (gs1Enable && ch == '%')
                    {
                        txts.Add(findText('%'));
                        nLen++;
                    }
                }
            }

            // Each pair packs as first*45+second, so "AC" gives 10*45+12 = 462. The largest pair,
            // 44*45+44 = 2024, still fits in 11 bits.
            for (int i = 0; i < nLen / 2; i++)
            { // 2->11
                bufStream.assign((int)txts[i * 2] * 45 + (int)txts[i * 2 + 1], 11);
            }

            // An odd count leaves one index, which fits in 6 bits because it is at most 44.
            if (nLen % 2 == 1)
            {
                bufStream.assign((int)txts[nLen - 1], 6);
            }
        }


        /// <summary>
        /// Linear search over txtchars that returns -1 for a character not in the table.
        /// </summary>
        private static int findText(char ch)
        {
            // find current character
            for (int i = 0; i < txtchars.Length; i++)
            {
                if (ch == txtchars[i])
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion

        /// <summary>
        /// convert writes positions in this array, so its order defines every encoded value.
        /// </summary>
        private static char[] txtchars = { '0','1','2','3','4','5','6','7','8','9',
                                 'A', 'B','C','D','E','F','G','H','I','J','K','L','M','N','O','P','Q','R','S','T',
                                 'U','V','W','X','Y','Z',' ','$','%','*','+','-','.','/',':'
                               };
    }
}
