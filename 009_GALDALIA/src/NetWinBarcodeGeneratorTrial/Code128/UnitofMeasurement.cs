/*
 * Units in which size settings are given: pixels, centimetres or inches.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Code128
{
	public enum UnitofMeasurement
	{
		Pixel,
		Cm,
		Inch
	}
}
