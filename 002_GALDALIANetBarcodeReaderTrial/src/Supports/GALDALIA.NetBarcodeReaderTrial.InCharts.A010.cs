/*
 * Holds three ints, a byte array, another int and two jagged byte arrays, and has no behavior.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal class A010
    {
        internal int aui;
        internal int auj;
        internal int auk;
        internal byte[] aul;
        internal int aum;
        internal byte[][] aun;
        internal byte[][] auo;
    }
}
