/*
 * Holds mutable state as internal fields with no behavior of its own; the constructor sizes some
 * arrays and zeroes B, F and h.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    internal class F01
    {
        /// <summary>
        /// After construction, uz has 3 slots, vf has 20 bytes, vg, vh and vi have 64 ints each,
        /// and va has two null inner arrays; uy, vb, vc, vd and ve stay null.
        /// </summary>
        internal F01()
        {
            this.uz = new int[3];
            this.va = new byte[2][][];
            this.vf = new byte[20];
            this.B = 0;
            this.vg = new int[64];
            this.vh = new int[64];
            this.vi = new int[64];
            this.F = 0;
            this.h = 0;
        }

        internal int uo;

        internal int up;

        internal int uq;

        internal int ur;

        internal int us;

        internal int ut;

        internal int uu;

        internal int uv;

        internal int uw;

        internal int ux;

        internal int a;

        internal int A;

        internal byte[] uy;

        internal int[] uz;

        internal byte[][][] va;

        internal int[][] vb;

        internal int[][] vc;

        internal F00[] vd;

        internal int[][] ve;

        internal int b;

        internal byte[] vf;

        internal int B;

        internal int c;

        internal int C;

        internal int d;

        internal int D;

        internal int e;

        internal int[] vg;

        internal int[] vh;

        internal int[] vi;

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
    }
}
