/*
 * Groups state in internal fields and has no behaviour of its own: a short, a Resources.B00
 * reference, an int array, a byte array, a Stream, many integers and an array of L00. Code that
 * uses it reads and writes these fields directly.
 */
using System.IO;

namespace GALDALIA.NetBarcodeReaderTrial.Native {
    class L01 {
        internal short rh;
        internal Resources.B00 ri;
        internal int[] rj;
        internal int rk;
        internal byte[] rl;
        /// <summary>
        /// Only a reference is held here; this class never opens or disposes the stream.
        /// </summary>
        internal System.IO.Stream rm;

        internal int rn;
        internal int ro;
        internal int rp;
        internal int rq;
        internal int rr;
        internal int rs;
        internal int rt;
        internal int ru;

        internal int rv;
        internal int a;
        internal int A;
        internal int b;
        internal int B;
        internal int c;
        internal int C;
        internal int d;
        internal int D;
        internal int e;
        internal int E;
        internal int f;
        internal int F;
        internal int g;
        internal int G;
        internal int h;
        internal int H;
        internal int i;
        internal int I;
        internal int j;
        internal int J;
        internal int k;
        internal int K;

        internal L00[] rw;
    }
}
