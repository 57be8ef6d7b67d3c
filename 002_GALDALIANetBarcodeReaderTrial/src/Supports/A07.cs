/*
 * Bundles state in one object with no methods: references to A012, A05, A06, A08, A09 and A010
 * objects, byte, short and int arrays, and int values. Every array and object field starts null
 * and every int starts zero until some caller assigns it, so readers must not assume any field is
 * filled.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal class A07
    {
        internal A012 aba;
        internal A012 abb;
        internal A012 abc;
        internal A012 abd;
        internal A012 abe;
        internal A012 abf;
        internal A012 abg;
        internal A05 abh;
        internal A05 abi;
        internal A05 abj;
        internal A05 abk;

        internal byte[] abl;
        internal byte[] abm;
        internal byte[] abn;
        internal byte[] abo;
        internal byte[] abp;
        internal int abq;
        internal int abr;

        internal byte[] abs;

        internal int abt;

        internal short[] abu;
        internal short[] abv;
        internal short[] abw;
        internal short[] abx;
        internal short[] aby;

        internal int[] abz;

        internal A06 aca;
        internal A08 acb;
        internal A09 acc;

        internal int acd;
        internal int ace;
        internal int acf;
        internal int acg;

        internal byte[] ach;
        internal byte[] aci;
        internal byte[] acj;

        internal A010 ack;

        internal int acl;
        internal int acm;
        internal int acn;
    }
}
