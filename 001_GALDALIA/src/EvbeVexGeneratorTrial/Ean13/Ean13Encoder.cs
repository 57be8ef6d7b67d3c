namespace GALDALIA.EvbeVexGeneratorTrial.Ean13
{
	/// <summary>The WinForms library's Ean13.Ean13 under the web namespace the web controls and responses name.</summary>
	public class Ean13 : NetWinBarcodeGeneratorTrial.Ean13.Ean13 { }

	public class Parse : Parse<NetWinBarcodeGeneratorTrial.Ean13.LinearType, NetWinBarcodeGeneratorTrial.Ean13.Rotation, NetWinBarcodeGeneratorTrial.Ean13.UnitofMeasurement> { }
}
