/*
 * Holds two ints, an int array and a byte array, and has no behavior.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class L03
    {
        internal int auv;
        internal int auw;
        internal int[] aux;
        internal byte[] auy;

    }
}
