/*
 * Declares three options, Default, Filtered and HuffmanOnly, implicitly numbered 0 to 2.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal enum D08
    {
        Default,

        Filtered,

        HuffmanOnly,
    }
}
