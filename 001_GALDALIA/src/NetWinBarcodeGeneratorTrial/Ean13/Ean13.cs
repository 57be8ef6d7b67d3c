using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Ean13
{
/// <summary>
/// Specify the kind of barcode that will be generated.
/// </summary>
	public enum LinearType
	{
		Ean13  									=  5
	}

	/// <summary>
	/// Specify the rotation orientation of barcode image.
	/// </summary>
	public enum Rotation
	{
		RotateDown 				= 0,
		RotateRight 			= 1,
		RotateUp				= 2,
		RotateLeft				= 3	
	}

	/// <summary>
	/// Specify the unit of measurement for size settings.
	/// </summary>
	public enum UnitofMeasurement
	{
		Pixel 					= 0, 
		Cm 						= 1, 
		Inch					= 2	
	}
}
