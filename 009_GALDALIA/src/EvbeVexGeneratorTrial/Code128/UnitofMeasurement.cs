/*
 * Units in which size settings are given: pixels, centimetres or inches.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Code128
{
	public enum UnitofMeasurement
	{
		Pixel,
		Cm,
		Inch
	}
}
