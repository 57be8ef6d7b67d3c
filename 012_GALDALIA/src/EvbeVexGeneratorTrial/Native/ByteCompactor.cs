/*
 * Packs a run of byte values into base-900 codewords. Each full group of six bytes becomes five
 * codewords, and leftover bytes are copied unchanged. convert returns an array whose element 0
 * holds the number of codewords written, followed by those codewords in order.
 */
using GALDALIA;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    using GALDALIA.EvbeVexGeneratorTrial.Supports;

    internal class ByteCompactor
    {
        public ByteCompactor()
        {
        }

        public static int[] convert(int[] srcStream, int offset, int dataLen)
        {
            // Sized dataLen + 1 because six bytes never yield more than five codewords, so the
            // output never outgrows the input plus the count slot.
            int[] result = new int[dataLen + 1];
            int blockCount = dataLen / 6;
            int remainder = dataLen % 6;
            int position = 0;
            for (int i = 0; i < blockCount; i++)
            {
                GALDALIA.EvbeVexGeneratorTrial.Supports.E01 value = new GALDALIA.EvbeVexGeneratorTrial.Supports.E01();
                int j;
                for (j = 0; j < 6; j++)
                {
                    value = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mul(value, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01(256L));
                    value = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.add(value, new GALDALIA.EvbeVexGeneratorTrial.Supports.E01((long)srcStream[offset + (i * 6 + j)]));
                }

                // Five base-900 digits are enough, because 256^6 is about 2.8e14 and 900^5 is
                // about 5.9e14. mod and div produce the least significant digit first, so the next
                // loop writes them in reverse to put the most significant first.
                int[] codewords = new int[5];
                for (int k = 0; k < 5; k++)
                {
                    codewords[k] = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.mod(value, 900);
                    value = GALDALIA.EvbeVexGeneratorTrial.Supports.E01.div(value, 900);
                }

                for (int k = 0; k < 5; k++)
                {
                    result[++position] = codewords[4 - k];
                }
            }

            for (int i = 0; i < remainder; i++)
            {
                result[++position] = srcStream[offset + (dataLen - remainder + i)];
            }

            result[0] = position;
            return result;
        }
    }
}
