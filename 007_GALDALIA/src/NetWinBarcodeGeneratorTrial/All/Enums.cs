namespace GALDALIA.NetWinBarcodeGeneratorTrial.All
{
	/// <summary>
	/// Specify the kind of barcode that will be generated. The values of the one-symbology enums
	/// (Code128.LinearType 0-3, Code39 4, Ean13 5, Ean8 6, Upce 9, Planet 12) are the same here.
	/// </summary>
	public enum LinearType
	{
		Code128 = 0,
		Code128SetA = 1,
		Code128SetB = 2,
		Code128SetC = 3,
		Code39 = 4,
		Ean13 = 5,
		Ean8 = 6,
		Codabar = 7,
		Interleaved25 = 8,
		Upce = 9,
		Itf14 = 11,
		Planet = 12,
		Postnet = 13,
		Onecode = 14,
		Upca = 15,
		Gs1128 = 16
	}

	/// <summary>
	/// Bearer bars of ITF-14: Rectangle is a frame (code 1), Horizontal the top and bottom bars (code 2).
	/// </summary>
	public enum Itf14BearerBar
	{
		None = 0,
		Rectangle = 1,
		Horizontal = 2
	}

	/// <summary>
	/// Codabar start and stop characters.
	/// </summary>
	public enum CodabarSpecialChars
	{
		A = 0,
		B = 1,
		C = 2,
		D = 3
	}

	/// <summary>
	/// Position of the FNC1 character in a GS1 compatible QR Code.
	/// </summary>
	public enum QrcodeFNC1
	{
		None = 0,
		FirstPosition = 1,
		SecondPostion = 2
	}
}
