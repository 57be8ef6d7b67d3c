/*
 * Writes a run of digit characters to a D11 buffer in groups: every three digits as a 10-bit
 * value, then a final one or two digits as 4 or 7 bits. groupDigits produces the group values,
 * including a last entry for the leftover digits. encode decides how many bits each group gets.
 */
using GALDALIA;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class NumericModeEncoder
    {
        internal static bool isNumeric(int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (!isNumeric(values[i]))
                {
                    return false;
                }
            }

            return true;
        }

        internal static bool isNumeric(int value)
        {
            return value >= '0' && value <= '9';
        }

        internal static void encode(int[] values, int offset, int count, D11 buffer)
        {
            int[] groups = groupDigits(values, offset, count);
            int i;
            // Every entry but the last is a full three-digit group. The last holds the leftover
            // digits and is 0 when count is a multiple of 3, in which case nothing more is
            // written. Example: 12345 gives groups 123 and 45, written as 10 and 7 bits.
            for (i = 0; i < groups.Length - 1; i++)
            {
                buffer.assign(groups[i], 10);
            }

            int last = groups[groups.Length - 1];
            int lastBits = 0;
            if (count % 3 != 0)
            {
                lastBits = count % 3 == 1 ? 4 : 7;
            }

            if (lastBits == 4)
            {
                buffer.assign(last, 4);
                return;
            }

            if (lastBits == 7)
            {
                buffer.assign(last, 7);
            }
        }

        private static int[] groupDigits(int[] values, int offset, int count)
        {
            int fullGroups = count / 3;
            int[] groups = new int[fullGroups + 1];
            int i;
            for (i = 0; i < fullGroups; i++)
            {
                groups[i] = digitValue(values[offset + i * 3]) * 100 + digitValue(values[offset + i * 3 + 1]) * 10 + digitValue(values[offset + i * 3 + 2]);
            }

            int rest = count % 3;
            groups[fullGroups] = 0;
            for (int j = 0; j < rest; j++)
            {
                groups[fullGroups] *= 10;
                groups[fullGroups] += digitValue(values[offset + fullGroups * 3 + j]);
            }

            return groups;
        }

        private static int digitValue(int value)
        {
            return value - '0';
        }
    }
}
