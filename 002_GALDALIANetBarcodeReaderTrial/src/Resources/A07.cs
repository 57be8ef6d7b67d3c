/*
 * Groups three integers, a byte array and an object in internal fields, with no behavior of its
 * own.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    class A07
    {
        internal int mf;
        internal int mg;
        internal int mh;
        internal byte[] mi;
        internal Object mj;
    }
}
