/*
 * Packs a run of digit characters into base-900 codewords: 44 digits at a time become 15
 * codewords, and any shorter tail becomes remainder / 3 + 1 codewords. Before the first block and
 * after each full block, it asks ctrlFuncMgr for an ECI control item at the current offset. When
 * one exists, it inserts the codewords that E02.getECICodewordSeq gives for it. Element 0 of the
 * result holds the number of codewords written.
 */
using GALDALIA;
using System;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class NumericCompactor
    {
        public NumericCompactor()
        {
        }

        public static int[] convert(int[] srcStream, int offset, int dataLen, GALDALIA.EvbeVexGeneratorTrial.Supports.A02 ctrlFuncMgr)
        {
            int[] result = new int[dataLen + 1];
            int blockCount = dataLen / 44;
            int remainder = dataLen % 44;
            int position = 0;
            GALDALIA.EvbeVexGeneratorTrial.Supports.A00 eciItem = ctrlFuncMgr.getECICtrlItem(offset);
            if (eciItem != null)
            {
                int[] eciCodewords = E02.getECICodewordSeq(eciItem.getValue());
                System.Array.Copy(eciCodewords, 0, result, position + 1, eciCodewords.Length);
                position += eciCodewords.Length;
            }

            for (int i = 0; i < blockCount; i++)
            {
                // Starting at 1 puts a leading 1 in front of the digits, so leading zeros still
                // change the value. The 44 digits then give a 45-digit number below 2e44, which
                // fits in 15 base-900 digits because 900^15 is about 2.06e44.
                GALDALIA.EvbeVexGeneratorTrial.Supports.E02 value = new GALDALIA.EvbeVexGeneratorTrial.Supports.E02("1");
                int j;
                for (j = 0; j < 44; j++)
                {
                    value = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.mul(value, new GALDALIA.EvbeVexGeneratorTrial.Supports.E02(10L));
                    value = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.add(value, new GALDALIA.EvbeVexGeneratorTrial.Supports.E02(digitValue(srcStream[offset + (i * 44 + j)])));
                }

                int[] codewords = new int[15];
                for (int k = 0; k < 15; k++)
                {
                    codewords[k] = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.mod(value, 900);
                    value = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.div(value, 900);
                }

                for (int k = 0; k < 15; k++)
                {
                    // mod and div yield the least significant codeword first, so writing them in
                    // reverse puts the most significant first.
                    result[++position] = codewords[14 - k];
                }

                // Looks for an ECI item at the first character after this block, which is the
                // start of the next block or of the tail.
                eciItem = ctrlFuncMgr.getECICtrlItem(offset + (i + 1) * 44);
                if (eciItem != null)
                {
                    int[] eciCodewords = E02.getECICodewordSeq(eciItem.getValue());
                    System.Array.Copy(eciCodewords, 0, result, position + 1, eciCodewords.Length);
                    position += eciCodewords.Length;
                }
            }

            if (remainder > 0)
            {
                GALDALIA.EvbeVexGeneratorTrial.Supports.E02 rest = new GALDALIA.EvbeVexGeneratorTrial.Supports.E02("1");
                int j;
                for (j = 0; j < remainder; j++)
                {
                    rest = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.mul(rest, new GALDALIA.EvbeVexGeneratorTrial.Supports.E02(10L));
                    rest = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.add(rest, new GALDALIA.EvbeVexGeneratorTrial.Supports.E02(digitValue(srcStream[offset + (blockCount * 44 + j)])));
                }

                // Example: the 5-digit tail 12345 becomes 112345, and 5 / 3 + 1 = 2 codewords, 124
                // and 745, since 124*900 + 745 = 112345.
                int restCount = remainder / 3 + 1;
                int[] restCodewords = new int[restCount];
                for (int k = 0; k < restCount; k++)
                {
                    restCodewords[k] = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.mod(rest, 900);
                    rest = GALDALIA.EvbeVexGeneratorTrial.Supports.E02.div(rest, 900);
                }

                for (int k = 0; k < restCount; k++)
                {
                    result[++position] = restCodewords[restCount - 1 - k];
                }
            }

            result[0] = position;
            return result;
        }

        private static long digitValue(int value)
        {
            // Expects a character '0' to '9' and returns its numeric value 0 to 9.
            return value - '0';
        }
    }
}
