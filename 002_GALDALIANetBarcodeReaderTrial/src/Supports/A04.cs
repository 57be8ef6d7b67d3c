/*
 * Data holder with no behavior: a byte array, short and byte fields, and a static ushort ug shared
 * by all instances.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal class A04
    {
        internal static ushort ug = 65504;

        internal byte[] uh;

        internal short ui;

        internal byte uj;

        internal short uk;

        internal short ul;

        internal byte um;

        internal byte un;
    }
}
