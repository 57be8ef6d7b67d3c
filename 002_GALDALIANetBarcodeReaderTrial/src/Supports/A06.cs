/*
 * Holds ten int fields with no behavior; each starts at zero until a caller sets it.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal class A06
    {
        internal int aaq;
        internal int aar;
        internal int aas;
        internal int aat;
        internal int aau;
        internal int aav;
        internal int aaw;
        internal int aax;
        internal int aay;
        internal int aaz;
    }
}
