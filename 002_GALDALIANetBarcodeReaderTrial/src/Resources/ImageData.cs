/*
 * Field holder for pixel bytes with size, precision, component count and mode; it has no logic.
 */
using System.Drawing.Imaging;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class ImageData
	{
		internal byte[] Data;
		internal short Width;
		internal short Height;
		internal byte Precision;
		internal byte ComponentCount;
		internal byte Mode;
		internal ImageData()
		{
		}
	}
}
