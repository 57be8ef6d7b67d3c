/*
 * Holds a compression type, a pixel scale, a byte buffer and an image size as plain fields.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    class A00
    {
        internal short compressType;
        internal int pixelScale;
        internal byte[] buf;
        internal int imageSize;
    }
}
