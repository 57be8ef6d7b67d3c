namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Least-squares line y = jf() * x + jg() through the points added with je.
    /// </summary>
    internal class B01
    {
        private double count;
        private double sumX;
        private double sumY;
        private double sumXY;
        private double sumXX;

        internal void je(double x, double y)
        {
            count++;
            sumX += x;
            sumY += y;
            sumXY += x * y;
            sumXX += x * x;
        }

        internal double jf()
        {
            return (count * sumXY - sumX * sumY) / (count * sumXX - sumX * sumX);
        }

        internal double jg()
        {
            return (sumY - jf() * sumX) / count;
        }
    }
}
