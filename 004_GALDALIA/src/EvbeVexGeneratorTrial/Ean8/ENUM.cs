/*
 * Enum options for the Ean8 generator: barcode type, size units and four rotation directions.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Ean8
{
	public enum LinearType
	{
		Ean8 = 6,
	}

	public enum UnitofMeasurement
	{
		Pixel = 0,
		Cm = 1,
		Inch = 2
	}

	public enum Rotation
	{
		RotateDown = 0,
		RotateRight = 1,
		RotateUp = 2,
		RotateLeft = 3
	}
}
