/*
 * Adds a public color to E00's four position and size values. The constructors set those values to
 * zero unless they are given, and the color defaults to white.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    internal abstract class E01 : E00 {
        public System.Drawing.Color color;

        public E01() : base(0, 0, 0, 0) {
            color = System.Drawing.Color.White;
        }

        public E01(System.Drawing.Color color) : base(0, 0, 0, 0) {
            this.color = color;
        }

        public E01(int x, int y, int width, int height) : base(x, y, width, height) {
            color = System.Drawing.Color.White;
        }
    }
}
