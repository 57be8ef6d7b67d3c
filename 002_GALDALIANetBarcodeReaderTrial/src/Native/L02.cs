/*
 * Holds 22 int array fields with no behavior. C# names are case-sensitive, so a and A, b and B and
 * so on are distinct fields, all null until assigned.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class L02
    {
        internal int[] acr;
        internal int[] acs;
        internal int[] act;
        internal int[] acu;
        internal int[] acv;
        internal int[] acw;
        internal int[] acx;
        internal int[] acy;
        internal int[] acz;
        internal int[] ada;
        internal int[] a;
        internal int[] A;
        internal int[] b;
        internal int[] B;
        internal int[] c;
        internal int[] C;
        internal int[] d;
        internal int[] D;
        internal int[] e;
        internal int[] E;
        internal int[] f;
        internal int[] F;
    }
}
