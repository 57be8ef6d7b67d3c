namespace GALDALIA.NetWinBarcodeGeneratorTrial.Code39
{
	/// <summary>
	/// Generates Code 39 barcodes (engine type 3) with the enums of this namespace; the work is All1D's.
	/// </summary>
	public class Code39 : All.All1D<LinearType, Rotation, UnitofMeasurement>
	{
		public static new LinearType DefaultType = LinearType.Code39;

		public Code39()
		{
			SetType = DefaultType;
			SetData = DefaultData;
		}
	}
}
