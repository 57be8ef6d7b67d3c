/*
 * Holds a rectangle's top-left and bottom-right points with a validity flag. The flag is false
 * when the bottom-right point lies left of or above the top-left one; equal points and the empty
 * default are valid. aua, aub and auc return the stored values.
 */
using System.Drawing;

namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    public class D07
    {
        private PointF _topLeftPoint;
        private PointF _bottomRightPoint;
        private bool _valid;

        public D07()
        {
            this._topLeftPoint = PointF.Empty;
            this._bottomRightPoint = PointF.Empty;
            this._valid = true;
        }

        public D07(PointF topLeftPoint, PointF bottomRightPoint)
        {
            this._topLeftPoint = topLeftPoint;
            this._bottomRightPoint = bottomRightPoint;

            if (bottomRightPoint.X < topLeftPoint.X)
            {
                this._valid = false;
                return;
            }
            if (bottomRightPoint.Y < topLeftPoint.Y)
            {
                this._valid = false;
                return;
            }

            this._valid = true;
        }

        public PointF aua()
        {
            return this._bottomRightPoint;
        }

        public PointF aub()
        {
            return this._topLeftPoint;
        }

        public bool auc()
        {
            return this._valid;
        }
    }
}
