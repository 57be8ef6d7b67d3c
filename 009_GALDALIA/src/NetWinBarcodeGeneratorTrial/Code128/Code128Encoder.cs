namespace GALDALIA.NetWinBarcodeGeneratorTrial.Code128
{
	/// <summary>
	/// Generates Code 128 barcodes (engine type 22; sets A, B, C 23-25) with the enums of this namespace; the work is All1D's.
	/// </summary>
	public class Code128 : All.All1D<LinearType, Rotation, UnitofMeasurement>
	{
		public static new LinearType DefaultType = LinearType.Code128;

		public Code128()
		{
			SetType = DefaultType;
			SetData = DefaultData;
		}
	}
}
