/*
 * Encodes characters from a 45-symbol table into a bit buffer, two at a time. cfv checks that
 * every value is a table character or falls in one of two special value ranges. convert maps
 * values to table indexes through indexOfChar and packs the pairs into B011 through assign.
 */
using System.Collections.Generic;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class B013
    {
        /// <summary>
        /// A character's position here is its code value, 0..44, so the order must not change.
        /// </summary>
        private static char[] alphanumericChars = new char[]
        {
            '0',
            '1',
            '2',
            '3',
            '4',
            '5',
            '6',
            '7',
            '8',
            '9',
            'A',
            'B',
            'C',
            'D',
            'E',
            'F',
            'G',
            'H',
            'I',
            'J',
            'K',
            'L',
            'M',
            'N',
            'O',
            'P',
            'Q',
            'R',
            'S',
            'T',
            'U',
            'V',
            'W',
            'X',
            'Y',
            'Z',
            ' ',
            '$',
            '%',
            '*',
            '+',
            '-',
            '.',
            '/',
            ':'
        };

        internal static bool cfv(int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (!B013.cfv(values[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool cfv(int value)
        {
            // Accepts 1704194..1704199 and 1704210..1704215, as well as digits, capital letters
            // and nine symbols.
            return (value >= 1704194 && value <= 1704199) || (value >= 1704210 && value <= 1704215) || (value >= 48 && value <= 57) || (value >= 65 && value <= 90) || 
                value == 32 ||
                value == 36 ||
                value == 37 ||
                value == 42 ||
                value == 43 || 
                value == 45 ||
                value == 46 ||
                value == 47 || 
                value == 58;
        }
        
        public static void convert(int[] srcStream, int offset, int dataLen, B011 bufStream, bool gs1Enable)
        {
            int num = 0;
            int i;
            if (gs1Enable)
            {
                for (i = 0; i < dataLen; i++)
                {
                    if (srcStream[offset + i] >= 1704194 && srcStream[offset + i] <= 1704199)
                    {
                        num++;
                    }
                }
            }
            List<int> list = new List<int>();
            int num2 = 0;
            for (int j = 0; j < dataLen; j++)
            {
                // Each value in 1704194..1704199 is emitted as '%'.
                if (srcStream[offset + j] >= 1704194 && srcStream[offset + j] <= 1704199)
                {
                    list.Add(B013.indexOfChar('%'));
                    num2++;
                }
                else if (srcStream[offset + j] < 255)
                {
                    // Reached only for values below 255; other large values, including
                    // 1704210..1704215, add nothing.
                    char c = (char)srcStream[offset + j];
                    list.Add(B013.indexOfChar(c));
                    num2++;
                    // With gs1Enable a literal '%' is doubled, so it stays distinct from the
                    // single '%' written for the special values.
                    if (gs1Enable && c == '%')
                    {
                        list.Add(B013.indexOfChar('%'));
                        num2++;
                    }
                }
            }
            for (i = 0; i < num2 / 2; i++)
            {
                // A pair packs as first*45+second into 11 bits, e.g. "AB" gives 10*45+11 = 461;
                // the largest, 44*45+44 = 2024, still fits.
                bufStream.assign(list[i * 2] * 45 + list[i * 2 + 1], 11);
            }
            if (num2 % 2 == 1)
            {
                // An odd final character takes 6 bits on its own.
                bufStream.assign(list[num2 - 1], 6);
            }
        }

        /// <summary>
        /// Linear search; returns -1 for a character not in the table.
        /// </summary>
        private static int indexOfChar(char c)
        {
            for (int i = 0; i < B013.alphanumericChars.Length; i++)
            {
                if (c == B013.alphanumericChars[i])
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
