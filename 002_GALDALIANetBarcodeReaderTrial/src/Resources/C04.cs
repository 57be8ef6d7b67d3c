namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    /// <summary>
    /// Code state of the LZW encoder B01: axs is the code width in bits (9 to 12), axt the
    /// number of bits written into its buffer.
    /// </summary>
    internal class C04
    {
        internal short axs;
        internal int axt;
    }
}
