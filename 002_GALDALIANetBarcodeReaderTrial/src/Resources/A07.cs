using System;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    class A07
    {
        internal int width;
        internal int height;
        internal int bitsPerPixel;
        internal byte[] imageBytes;
        internal Object img;
    }
}
