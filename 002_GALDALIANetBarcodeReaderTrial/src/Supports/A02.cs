/*
 * A plain holder for a byte array, three shorts and a byte.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    class A02
    {
        internal byte[] pz;
        internal short qa;
        internal short qb;
        internal short qc;

        internal byte qd;
    }
}
