/*
 * Holds three ints. The constructor swaps a's codes 0 and 1, and 2 and 3, into adb, leaving adb 0
 * for any other value; adf compares only adb and adc.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class F01
    {
        internal int adb;
        internal int adc;
        internal int ade;

        internal F01(int a, int b, int c)
        {
            switch (a)
            {
                case 0:
                    adb = 1;
                    break;
                case 1:
                    adb = 0;
                    break;
                case 2:
                    adb = 3;
                    break;
                case 3:
                    adb = 2;
                    break;
            }

            this.adc = b;
            this.ade = c;
        }

        internal bool adf(F01 a)
        {
            return this.adb == a.adb && this.adc == a.adc;
        }
    }
}
