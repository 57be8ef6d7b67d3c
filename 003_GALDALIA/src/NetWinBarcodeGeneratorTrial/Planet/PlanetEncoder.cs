namespace GALDALIA.NetWinBarcodeGeneratorTrial.Planet
{
	/// <summary>
	/// Generates Planet barcodes (engine type 37) with the enums of this namespace; the work is All1D's.
	/// </summary>
	public class Planet : All.All1D<LinearType, Rotation, UnitofMeasurement>
	{
		public static new LinearType DefaultType = LinearType.Planet;
		public static new string DefaultData = "12345678901";

		public Planet()
		{
			SetType = DefaultType;
			SetData = DefaultData;
		}
	}
}
