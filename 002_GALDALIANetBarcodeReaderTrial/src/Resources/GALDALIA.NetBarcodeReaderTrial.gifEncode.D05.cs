namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    /// <summary>
    /// GIF映像控制块配置对象
    /// </summary>
    internal class D05
    {
        internal byte aup; // Block Size, fixed value 4
        internal byte auq; // pack fields, includes reserved space etc.
        internal short aur; // delay time
        internal byte aus; // Transparent background color
    }
}
