namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// A point in image space with double coordinates: adt is x (column), adu is y (row).
    /// </summary>
    internal class F06
    {
        internal double adt;
        internal double adu;

        internal F06(double x, double y)
        {
            adt = x;
            adu = y;
        }

        /// <summary>
        /// Distance to another point.
        /// </summary>
        internal double adv(F06 point)
        {
            return adv(point.adt, point.adu);
        }

        /// <summary>
        /// Distance to the point (x, y).
        /// </summary>
        internal double adv(double x, double y)
        {
            double dx = adt - x;
            double dy = adu - y;
            return System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
