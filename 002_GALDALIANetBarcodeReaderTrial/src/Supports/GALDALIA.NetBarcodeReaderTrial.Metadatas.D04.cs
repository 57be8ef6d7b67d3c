/*
 * A four-byte palette entry. D06 writes ava, avb, avc as a GIF color, and G02 writes avc, avb,
 * ava, auz. avd returns a new entry holding the same four bytes.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal class D04
    {
        internal byte auz;
        internal byte ava;
        internal byte avb;
        internal byte avc;

        internal D04 avd()
        {
            D04 retEntry = new D04();

            retEntry.auz = this.auz;
            retEntry.ava = this.ava;
            retEntry.avb = this.avb;
            retEntry.avc = this.avc;

            return retEntry;
        }
    }

}
