/*
 * Five unsigned fields whose sizes add up to 14 bytes, matching qt.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources {
    class G00 {
        internal const int qt = 14;
        internal ushort qu;
        internal uint qv;
        internal ushort qw;
        internal ushort qx;
        internal uint qy;
    }

}
