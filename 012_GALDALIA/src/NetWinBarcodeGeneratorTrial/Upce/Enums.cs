namespace GALDALIA.NetWinBarcodeGeneratorTrial.Upce
{
	/// <summary>
	/// Barcode type.
	/// </summary>
	public enum LinearType
	{
		CODE128 = 0,
		UPCE = 9,
		MSI_CODE = 10
	}

	/// <summary>
	/// Rotation orientation.
	/// </summary>
	public enum Rotation
	{
		RotateDown = 0,
		RotateRight = 1,
		RotateUp = 2,
		RotateLeft = 3
	}

	/// <summary>
	/// Unit of measurement.
	/// </summary>
	public enum UnitofMeasurement
	{
		Pixel = 0,
		Cm = 1,
		Inch = 2
	}
}
