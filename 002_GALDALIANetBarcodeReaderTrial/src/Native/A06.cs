namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Base of the image areas: A07 (box) and C04 (polygon).
    /// </summary>
    internal abstract class A06
    {
    }
}
