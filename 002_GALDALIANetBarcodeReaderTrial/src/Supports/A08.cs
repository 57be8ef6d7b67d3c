namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    /// <summary>
    /// Part of the JPEG decoder state A07 (its field acb); no code reads or writes its members.
    /// </summary>
    internal class A08
    {
    }
}
