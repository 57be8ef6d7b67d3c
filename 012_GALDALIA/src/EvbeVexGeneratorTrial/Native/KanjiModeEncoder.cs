/*
 * Tests values against two numeric ranges and packs each value into a 13-bit field of a D11
 * buffer. encode applies no range check of its own.
 */
using GALDALIA;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class KanjiModeEncoder
    {
        internal static bool isKanji(int[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (!isKanji(values[i]))
                {
                    return false;
                }
            }

            return true;
        }

        internal static bool isKanji(int value)
        {
            return value >= 0x8140 && value <= 0x9ffc || value >= 0xe040 && value <= 0xebbf;
        }

        private static int compactKanji(int value)
        {
            // Values above 0x9ffc are reduced by 0xc140 and others by 0x8140, then the result is
            // computed as high byte * 192 + low byte. Example: 0x935F becomes 0x121F, then 18*192
            // + 31 = 3487. 0xEBBF becomes 0x2A7F and 8191, the largest 13-bit value.
            int shifted = value > 0x9ffc ? value - 0xc140 : value - 0x8140;
            return ((shifted >> 8) & 255) * 192 + (shifted & 255);
        }

        internal static void encode(int[] values, int offset, int count, D11 buffer)
        {
            for (int i = 0; i < count; i++)
            {
                buffer.assign(compactKanji(values[offset + i]), 13);
            }
        }
    }
}
