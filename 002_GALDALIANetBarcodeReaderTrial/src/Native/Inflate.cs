namespace GALDALIA.NetBarcodeReaderTrial.Native
{
}
