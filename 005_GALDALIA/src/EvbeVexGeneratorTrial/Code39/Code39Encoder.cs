namespace GALDALIA.EvbeVexGeneratorTrial.Code39
{
	/// <summary>The WinForms library's Code39.Code39 under the web namespace the web controls and responses name.</summary>
	public class Code39 : NetWinBarcodeGeneratorTrial.Code39.Code39 { }

	public class Parse : Parse<NetWinBarcodeGeneratorTrial.Code39.LinearType, NetWinBarcodeGeneratorTrial.Code39.Rotation, NetWinBarcodeGeneratorTrial.Code39.UnitofMeasurement> { }
}
