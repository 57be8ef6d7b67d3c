/*
 * Orientations in which the rendered barcode image can be turned.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Code128
{
	public enum Rotation
	{
		RotateDown,
		RotateRight,
		RotateUp,
		RotateLeft
	}
}
