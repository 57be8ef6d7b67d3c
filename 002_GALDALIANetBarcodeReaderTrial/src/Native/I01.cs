namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// A point with int coordinates: axm is x (column), axn is y (row).
    /// </summary>
    internal class I01
    {
        internal int axm;
        internal int axn;

        internal I01(int x, int y)
        {
            axm = x;
            axn = y;
        }
    }
}
