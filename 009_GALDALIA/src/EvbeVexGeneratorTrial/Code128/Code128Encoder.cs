namespace GALDALIA.EvbeVexGeneratorTrial.Code128
{
	/// <summary>The WinForms library's Code128.Code128 under the web namespace the web controls and responses name.</summary>
	public class Code128 : NetWinBarcodeGeneratorTrial.Code128.Code128 { }

	public class Parse : Parse<NetWinBarcodeGeneratorTrial.Code128.LinearType, NetWinBarcodeGeneratorTrial.Code128.Rotation, NetWinBarcodeGeneratorTrial.Code128.UnitofMeasurement> { }
}
