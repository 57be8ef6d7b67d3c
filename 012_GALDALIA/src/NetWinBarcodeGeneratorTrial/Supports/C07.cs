/*
 * Compacts byte values. Each full group of 6 is read as a base-256 number with Resources.A01
 * arithmetic and rewritten as 5 base-900 digits, most significant first. The 0 to 5 leftover
 * values are copied unchanged, and val[0] holds how many entries follow.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class C07
    {
        public static int[] convert(int[] srcStream, int offset, int dataLen)
        {
            int[] val = new int[dataLen + 1];
            int num = dataLen / 6;
            int num2 = dataLen % 6;
            int index = 0;
            for (int i = 0; i < num; i++)
            {
                Resources.A01 number = new Resources.A01();
                for (int j = 0; j < 6; j++)
                {
                    number = Resources.A01.mul(number, new Resources.A01(256L));
                    number = Resources.A01.add(number, new Resources.A01((long)srcStream[offset + (i * 6 + j)]));
                }
                int[] array = new int[5];
                for (int k = 0; k < 5; k++)
                {
                    array[k] = Resources.A01.mod(number, 900);
                    number = Resources.A01.div(number, 900);
                }
                for (int l = 0; l < 5; l++)
                {
                    // index is incremented before the write, so output starts at val[1]; e.g. 8
                    // input values give 5 digits plus 2 copies, and val[0] = 7.
                    val[index += 1] = array[4 - l];
                }
            }
            for (int m = 0; m < num2; m++)
            {
                index++;
                val[index] =srcStream[offset + (dataLen - num2 + m)];
            }
            val[0] = index;
            return val;
        }
    }
}
