/*
 * Holds buffer state: a 4096-byte array allocated at construction, two other byte arrays left
 * null, several int and long fields, and four static integers valued 0 to 3.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    class F00
    {
        internal byte []qe;
        internal int qf;
        internal long qg;
        internal long qh;
        internal long qi;
        internal byte []qj;
        internal int qk;
        internal byte []ql;
        internal int qm;
        internal int qn;
        internal long qs;

        internal F00()
        {
            qe = new byte[4096];
        }


        internal static int qo = 0;
        internal static int qp = 1;
        internal static int qq = 2;
        internal static int qr = 3;
    }
}
