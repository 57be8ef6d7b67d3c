/*
 * Plain data holder: one byte array and four int arrays, no behavior.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal class A012
    {
        internal byte[] awc;

        internal int[] awd;

        internal int[] awe;

        internal int[] awf;

        internal int[] awg;
    }
}
