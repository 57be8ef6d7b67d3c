namespace GALDALIA.EvbeVexGeneratorTrial.Planet
{
	/// <summary>The WinForms library's Planet.Planet under the web namespace the web controls and responses name.</summary>
	public class Planet : NetWinBarcodeGeneratorTrial.Planet.Planet { }

	public class Parse : Parse<NetWinBarcodeGeneratorTrial.Planet.LinearType, NetWinBarcodeGeneratorTrial.Planet.Rotation, NetWinBarcodeGeneratorTrial.Planet.UnitofMeasurement> { }
}
