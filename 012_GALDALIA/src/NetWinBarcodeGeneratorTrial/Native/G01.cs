namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	/// <summary>
	/// Bearer bars: Horizontal draws a frame (code 1), Vertical the top and bottom bars (code 2).
	/// </summary>
	public enum G02
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2
	}

	/// <summary>
	/// Codabar start and stop characters.
	/// </summary>
	public enum G01
	{
		A = 0,
		B = 1,
		C = 2,
		D = 3
	}
}
