/*
 * Holds a polygon of pc points, copied into the parallel arrays pd for x and pe for y, and derives
 * its axis-aligned bounding box.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native {
    internal class C04 : A06 {
        internal int pc;
        internal int[] pd;
        internal int[] pe;

        public C04(int[] xPts, int[] yPts, int n) {
            this.pc = n;
            this.pd = new int[this.pc];
            this.pe = new int[this.pc];
            for (int i = 0; i < this.pc; i++) {
                this.pd[i] = xPts[i];
                this.pe[i] = yPts[i];
            }
        }

        internal bool pf(int x, int y) {
            return true;
        }

        /// <summary>
        /// Scans every point for its extremes; the start values 0x7fff and -1 assume coordinates in
        /// 0..32767. Returns null when width or height is zero, for example when all points share
        /// one x, and also when pc is 0.
        /// </summary>
        internal A07 pf() {
            int minX = 0x7fff;
            int maxX = -1;
            int minY = 0x7fff;
            int maxY = -1;
            for (int i = 0; i < this.pc; i++) {
                minX = (this.pd[i] < minX) ? this.pd[i] : minX;
                maxX = (this.pd[i] > maxX) ? this.pd[i] : maxX;
                minY = (this.pe[i] < minY) ? this.pe[i] : minY;
                maxY = (this.pe[i] > maxY) ? this.pe[i] : maxY;
            }
            if ((minX < maxX) && (minY < maxY)) {
                return new A07(minX, minY, maxX - minX, maxY - minY);
            }
            return null;
        }
    }
}
