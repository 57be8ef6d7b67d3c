namespace GALDALIA.NetWinBarcodeGeneratorTrial.Ean13
{
	/// <summary>
	/// Generates EAN-13 barcodes (engine type 10) with the enums of this namespace; the work is All1D's.
	/// </summary>
	public class Ean13 : All.All1D<LinearType, Rotation, UnitofMeasurement>
	{
		public static new LinearType DefaultType = LinearType.Ean13;
		public static new string DefaultData = "123456789012";

		public Ean13()
		{
			SetType = DefaultType;
			SetData = DefaultData;
		}
	}
}
