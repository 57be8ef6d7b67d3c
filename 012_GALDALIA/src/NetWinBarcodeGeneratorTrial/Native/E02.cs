/*
 * Holds four margin widths around a white area, all starting at 0. expand scales leading and
 * trailing by the horizontal factor and top and bottom by the vertical one, so a leading width of
 * 10 with factor 3 becomes 30.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    internal class E02 : E01 {
        public int leadingWidth;
        public int trailingWidth;
        public int topWidth;
        public int bottomWidth;

        public E02() : base(System.Drawing.Color.White) {
            leadingWidth = 0;
            trailingWidth = 0;
            topWidth = 0;
            bottomWidth = 0;
        }

        public void expand(int multiplierX, int multiplierY) {
            leadingWidth *= multiplierX;
            trailingWidth *= multiplierX;
            topWidth *= multiplierY;
            bottomWidth *= multiplierY;
        }
    }
}
