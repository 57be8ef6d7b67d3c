/*
 * Turns a run of digit characters into base-900 codewords, as in PDF417 numeric compaction. Digits
 * are taken in blocks of 44, and each block, with a leading 1, is built up as an A02 value and
 * repeatedly divided by 900; a shorter tail is handled the same way. ECI codeword sequences are
 * spliced in before the first block and after each full block wherever the manager reports one.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class C08
    {
        /// <summary>
        /// Returns an array whose element 0 is the number of codewords written and whose later
        /// elements hold them in order. srcStream holds character codes, read from offset for
        /// dataLen entries.
        /// </summary>
        public static int[] convert(int[] srcStream, int offset, int dataLen, C02 ctrlFuncMgr)
        {
            int[] result = new int[dataLen + 1];
            int groupCount = dataLen / 44;
            int remainder = dataLen % 44;
            int count = 0;
            C00 item = ctrlFuncMgr.getECICtrlItem(offset);
            if (item != null)
            {
                int[] eCICodewordSeq = C02.getECICodewordSeq(item.getValue());
                System.Array.Copy(eCICodewordSeq, 0, result, count + 1, eCICodewordSeq.Length);
                count += eCICodewordSeq.Length;
            }
            for (int i = 0; i < groupCount; i++)
            {
                // The leading 1 keeps leading zeros. 44 digits give a value below 2×10^44, which
                // fits the 15 base-900 digits taken below (900^15 ≈ 2.06×10^44); they are produced
                // least significant first and written back most significant first.
                A02 value = new A02("1");
                for (int j = 0; j < 44; j++)
                {
                    value = A02.mul(value, new A02(10));
                    value = A02.add(value, new A02(toDigitValue(srcStream[offset + (i * 44) + j])));
                }
                int[] groupCodewords = new int[15];
                for (int k = 0; k < 15; k++)
                {
                    groupCodewords[k] = A02.mod(value, 900);
                    value = A02.div(value, 900);
                }
                for (int l = 0; l < 15; l++)
                {
                    result[++count] = groupCodewords[14 - l];
                }
                item = ctrlFuncMgr.getECICtrlItem(offset + ((i + 1) * 44));
                if (item != null)
                {
                    int[] eciCodewords = C02.getECICodewordSeq(item.getValue());
                    System.Array.Copy(eciCodewords, 0, result, count + 1, eciCodewords.Length);
                    count += eciCodewords.Length;
                }
            }
            if (remainder > 0)
            {
                A02 value2 = new A02("1");
                for (int m = 0; m < remainder; m++)
                {
                    value2 = A02.mul(value2, new A02(10));
                    value2 = A02.add(value2, new A02(toDigitValue(srcStream[offset + (groupCount * 44) + m])));
                }
                // A tail of r digits with its leading 1 needs r/3+1 codewords. For example, 5
                // digits give a value under 200000, which fits 2 base-900 digits because 900² is
                // 810000.
                int restCount = (remainder / 3) + 1;
                int[] restCodewords = new int[restCount];
                for (int n = 0; n < restCount; n++)
                {
                    restCodewords[n] = A02.mod(value2, 900);
                    value2 = A02.div(value2, 900);
                }
                for (int index = 0; index < restCount; index++)
                {
                    result[++count] = restCodewords[restCount - 1 - index];
                }
            }
            result[0] = count;
            return result;
        }

        /// <summary>
        /// Maps the character codes of '0'–'9' to 0–9. Other characters are not rejected.
        /// </summary>
        private static long toDigitValue(int a)
        {
            return (((long)a) - 48L);
        }
    }
}
