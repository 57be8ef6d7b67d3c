namespace GALDALIA.EvbeVexGeneratorTrial.Upce
{
	/// <summary>The WinForms library's Upce.Upce under the web namespace the web controls and responses name.</summary>
	public class Upce : NetWinBarcodeGeneratorTrial.Upce.Upce { }
}
