/*
 * Encodes digit strings into a bit buffer. cgw checks that values are ASCII digits, and the
 * four-argument cgw packs them via groupDigits into 10-bit groups of three digits, with a shorter
 * final group.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class B014
    {
        internal static bool cgw(int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (!B014.cgw(values[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool cgw(int value)
        {
            return value >= 48 && value <= 57;
        }

        internal static void cgw(int[] srcStream, int offset, int dataLen, B011 bufStream)
        {
            int[] array = B014.groupDigits(srcStream, offset, dataLen);
            int i;
            // Writes every full group. The last array slot holds the leftover digits; it is 0 and
            // is not written when dataLen is a multiple of 3.
            for (i = 0; i < array.Length - 1; i++)
            {
                bufStream.assign(array[i], 10);
            }
            int num = array[array.Length - 1];
            int num2 = 0;
            // A leftover of 1 digit takes 4 bits and a leftover of 2 digits takes 7 bits; e.g.
            // "12345" writes 123 in 10 bits, then 45 in 7.
            if (dataLen % 3 != 0)
            {
                num2 = ((dataLen % 3 == 1) ? 4 : 7);
            }
            if (num2 == 4)
            {
                bufStream.assign(num, 4);
                return;
            }
            if (num2 == 7)
            {
                bufStream.assign(num, 7);
            }
        }

        private static int[] groupDigits(int[] srcStream, int offset, int dataLen)
        {
            // Allocates one slot past the full groups for the 0 to 2 leftover digits, so dataLen 0
            // gives a single 0 slot.
            int num = dataLen / 3;
            int[] array = new int[num + 1];
            int i;
            for (i = 0; i < num; i++)
            {
                array[i] = B014.digitValue(srcStream[offset + i * 3]) * 100 + B014.digitValue(srcStream[offset + i * 3 + 1]) * 10 + B014.digitValue(srcStream[offset + i * 3 + 2]);
            }
            int num2 = dataLen % 3;
            array[num] = 0;
            for (i = 0; i < num2; i++)
            {
                array[num] *= 10;
                array[num] += B014.digitValue(srcStream[offset + num * 3 + i]);
            }
            return array;
        }

        private static int digitValue(int charValue)
        {
            return charValue - 48;
        }
    }
}
