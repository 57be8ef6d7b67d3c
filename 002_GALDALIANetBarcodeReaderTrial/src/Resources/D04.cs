namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    /// <summary>
    /// GIF header and logical screen descriptor, read by D01 and written by D06: amd holds the
    /// signature and version ("GIF87a" or "GIF89a"), ame and amf the screen width and height,
    /// amg the packed fields, amh the background colour index, ami the pixel aspect ratio.
    /// </summary>
    internal class D04
    {
        internal byte[] amd;
        internal short ame;
        internal short amf;
        internal byte amg;
        internal byte amh;
        internal byte ami;
    }
}
