namespace GALDALIA.NetWinBarcodeGeneratorTrial.All
{
	/// <summary>
	/// QR Code encoding modes (the renderer's data mode codes)
	/// </summary>
	public enum QrcodeEncodingMode
	{
		Automatic = 0,
		Alphanumeric = 1,
		Byte = 2,
		Numeric = 3,
		Kanji = 4
	}

	/// <summary>
	/// QR Code error correction levels
	/// </summary>
	public enum QrcodeECL
	{
		LevelL = 0,
		LevelM = 1,
		LevelQ = 2,
		LevelH = 3
	}

	/// <summary>
	/// QR Code versions (symbol sizes 21x21 to 177x177 modules)
	/// </summary>
	public enum QrcodeVersion
	{
		Version1 = 1,
		Version2 = 2,
		Version3 = 3,
		Version4 = 4,
		Version5 = 5,
		Version6 = 6,
		Version7 = 7,
		Version8 = 8,
		Version9 = 9,
		Version10 = 10,
		Version11 = 11,
		Version12 = 12,
		Version13 = 13,
		Version14 = 14,
		Version15 = 15,
		Version16 = 16,
		Version17 = 17,
		Version18 = 18,
		Version19 = 19,
		Version20 = 20,
		Version21 = 21,
		Version22 = 22,
		Version23 = 23,
		Version24 = 24,
		Version25 = 25,
		Version26 = 26,
		Version27 = 27,
		Version28 = 28,
		Version29 = 29,
		Version30 = 30,
		Version31 = 31,
		Version32 = 32,
		Version33 = 33,
		Version34 = 34,
		Version35 = 35,
		Version36 = 36,
		Version37 = 37,
		Version38 = 38,
		Version39 = 39,
		Version40 = 40
	}
}
