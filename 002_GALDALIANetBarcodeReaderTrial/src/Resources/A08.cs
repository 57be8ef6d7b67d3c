/*
 * Holds a short tag pk alongside pl and pm. pn is true when pk equals pj's value, and po is true
 * when pk equals either pi or pj.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources {
    internal class A08 {
        internal const int ph = 8;
        internal const short pi = 0x4949;
        internal const short pj = 0x4d4d;
        internal short pk;
        internal short pl;
        internal int pm;

        internal bool pn() {
            return (this.pk == 0x4d4d);
        }

        internal bool po() {
            if (this.pk == 0x4d4d) {
                return true;
            }
            if (this.pk == 0x4949) {
                return true;
            }
            return false;
        }
    }
}
