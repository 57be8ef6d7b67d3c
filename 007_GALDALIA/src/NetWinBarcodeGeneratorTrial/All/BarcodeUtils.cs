namespace GALDALIA.NetWinBarcodeGeneratorTrial.All
{
	/// <summary>
	/// Upce.BarcodeUtils for the All enums (same values): used by All1D, Qrcode and Datamatrix.
	/// </summary>
	public class BarcodeUtils : Upce.BarcodeUtils
	{
		public static int GetBarcodeInnerUOM(UnitofMeasurement uom)
		{
			return GetBarcodeInnerUOM((Upce.UnitofMeasurement)uom);
		}

		public static int GetBarcodeInnerRotate(Rotation rotate)
		{
			return GetBarcodeInnerRotate((Upce.Rotation)rotate);
		}

		public static float GetSize(UnitofMeasurement from, UnitofMeasurement to, float size, int resolution, bool allow0)
		{
			return GetSize((Upce.UnitofMeasurement)from, (Upce.UnitofMeasurement)to, size, resolution, allow0);
		}
	}
}
