namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    /// <summary>
    /// Part of the JPEG decoder state A07 (its field acc); no code reads or writes its members.
    /// </summary>
    internal class A09
    {
    }
}
