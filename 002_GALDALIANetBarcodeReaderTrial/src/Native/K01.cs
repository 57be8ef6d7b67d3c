/*
 * Describes a rectangle by its top-left and bottom-right points on a 0 to 100 scale and records
 * whether it is usable. The default constructor gives the full 0 to 100 square and marks it valid.
 * The two-point constructor stores the points unchanged and then runs Validate, which sets the
 * flag that IsValid returns.
 */
using System.Drawing;

namespace GALDALIA.NetBarcodeReaderTrial.Native {
    public class K01 {
        private bool valid;
        private PointF topLeft;
        private PointF bottomRight;

        public K01() {
            topLeft = new PointF(0.0F, 0.0F);
            bottomRight = new PointF(100.0F, 100.0F);

            valid = true;
        }

        public K01(PointF topLeftPoint, PointF bottomRightPoint) {
            topLeft = topLeftPoint;
            bottomRight = bottomRightPoint;

            Validate();
        }

        /// <summary>
        /// Stops at the first failed check. For example, (10,10) to (10,50) passes both range
        /// checks but fails the ordering check, because equal X values leave zero width.
        /// </summary>
        private void Validate() {
            // X,Y must between 0 and 100
            if (topLeft.X < 0 || topLeft.X > 100 || topLeft.Y < 0 || topLeft.Y > 100) {
                valid = false;
                return;
            }

            if (bottomRight.X < 0 || bottomRight.X > 100 || bottomRight.Y < 0 || bottomRight.Y > 100) {
                valid = false;
                return;
            }

            // top-left point must < bottom-right point
            if ((topLeft.X >= bottomRight.X) || (topLeft.Y >= bottomRight.Y)) {
                valid = false;
                return;
            }

            valid = true;
        }

        public bool IsValid() {
            return valid;
        }

        public PointF getTopLeftPoint() {
            return topLeft;
        }

        public PointF getBottomRightPoint() {
            return bottomRight;
        }
    }
}
