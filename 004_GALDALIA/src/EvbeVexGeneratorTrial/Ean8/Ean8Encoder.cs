namespace GALDALIA.EvbeVexGeneratorTrial.Ean8
{
	/// <summary>The WinForms library's Ean8.Ean8 under the web namespace the web controls and responses name.</summary>
	public class Ean8 : NetWinBarcodeGeneratorTrial.Ean8.Ean8 { }

	public class Parse : Parse<NetWinBarcodeGeneratorTrial.Ean8.LinearType, NetWinBarcodeGeneratorTrial.Ean8.Rotation, NetWinBarcodeGeneratorTrial.Ean8.UnitofMeasurement> { }
}
