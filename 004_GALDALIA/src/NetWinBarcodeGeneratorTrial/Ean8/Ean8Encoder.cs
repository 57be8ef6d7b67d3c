namespace GALDALIA.NetWinBarcodeGeneratorTrial.Ean8
{
	/// <summary>
	/// Generates EAN-8 barcodes (engine type 7) with the enums of this namespace; the work is All1D's.
	/// </summary>
	public class Ean8 : All.All1D<LinearType, Rotation, UnitofMeasurement>
	{
		public static new LinearType DefaultType = LinearType.Ean8;
		public static new string DefaultData = "1234567";

		public Ean8()
		{
			SetType = DefaultType;
			SetData = DefaultData;
		}
	}
}
