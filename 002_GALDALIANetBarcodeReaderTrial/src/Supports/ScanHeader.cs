/*
 * Byte fields of a JPEG start-of-scan segment for up to three components; Marker is 0xFFDA, the
 * value that opens that segment.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
	internal class ScanHeader
	{
		internal byte LengthHigh;
		internal byte LengthLow;
		internal byte ComponentCount;
		internal byte Component1Id;
		internal byte Component1Tables;
		internal byte Component2Id;
		internal byte Component2Tables;
		internal byte Component3Id;
		internal byte Component3Tables;
		internal byte SpectralStart;
		internal byte SpectralEnd;
		internal byte SuccessiveApproximation;
		internal byte[] Data;

		internal ScanHeader()
		{
		}
		internal static ushort Marker = 65498;
	}
}
