namespace GALDALIA.NetWinBarcodeGeneratorTrial.All
{
	/// <summary>
	/// Specify the encoding mode of Datamatrix
	/// </summary>
	public enum DatamatrixEncodingMode
	{
		/// <summary>
		/// Datamatrix is encoded in automatic mode.
		/// </summary>
		Automatic=0,
		/// <summary>
		/// Datamatrix is encoded in ASCII mode.
		/// </summary>
		ASCII=1,
		/// <summary>
		/// Datamatrix is encoded in C40 mode.
		/// </summary>
		C40=2,
		/// <summary>
		/// Datamatrix is encoded in Text mode.
		/// </summary>
		Text=3,
		/// <summary>
		/// Datamatrix is encoded in X12 mode.
		/// </summary>
		X12=4,
		/// <summary>
		/// Datamatrix is encoded in EDIFACT mode.
		/// </summary>
		EDIFACT=5,
		/// <summary>
		/// Datamatrix is encoded in Base256 mode.
		/// </summary>
		Base256=6
	}

	/// <summary>
	/// Specify the format mode of Datamatrix.
	/// </summary>
	public enum DatamatrixFormat
	{
		/// <summary>
		/// Datamatrix format mode is 10X10
		/// </summary>
		Format10x10=0,
		/// <summary>
		/// Datamatrix format mode is 12X12
		/// </summary>
		Format12X12=1,
		/// <summary>
		/// Datamatrix format mode is 14X14
		/// </summary>
		Format14X14=2,
		/// <summary>
		/// Datamatrix format mode is 16X16
		/// </summary>
		Format16X16=3,
		/// <summary>
		/// Datamatrix format mode is 18X18
		/// </summary>
		Format18X18=4,
		/// <summary>
		/// Datamatrix format mode is 20X20
		/// </summary>
		Format20X20=5,
		/// <summary>
		/// Datamatrix format mode is 22X22
		/// </summary>
		Format22X22=6,
		/// <summary>
		/// Datamatrix format mode is 24X24
		/// </summary>
		Format24X24=7,
		/// <summary>
		/// Datamatrix format mode is 26X26
		/// </summary>
		Format26X26=8,
		/// <summary>
		/// Datamatrix format mode is 32X32
		/// </summary>
		Format32X32=9,
		/// <summary>
		/// Datamatrix format mode is 36X36
		/// </summary>
		Format36X36=10,
		/// <summary>
		/// Datamatrix format mode is 40X40
		/// </summary>
		Format40X40=11,
		/// <summary>
		/// Datamatrix format mode is 44X44
		/// </summary>
		Format44X44=12,
		/// <summary>
		/// Datamatrix format mode is 48X48
		/// </summary>
		Format48X48=13,
		/// <summary>
		/// Datamatrix format mode is 52X52
		/// </summary>
		Format52X52=14,
		/// <summary>
		/// Datamatrix format mode is 64X64
		/// </summary>
		Format64X64=15,
		/// <summary>
		/// Datamatrix format mode is 72X72
		/// </summary>
		Format72X72=16,
		/// <summary>
		/// Datamatrix format mode is 80X80
		/// </summary>
		Format80X80=17,
		/// <summary>
		/// Datamatrix format mode is 88X88
		/// </summary>
		Format88X88=18,
		/// <summary>
		/// Datamatrix format mode is 96X96
		/// </summary>
		Format96X96=19,
		/// <summary>
		/// Datamatrix format mode is 104X104
		/// </summary>
		Format104X104=20,
		/// <summary>
		/// Datamatrix format mode is 120X120
		/// </summary>
		Format120X120=21,
		/// <summary>
		/// Datamatrix format mode is 132X132
		/// </summary>
		Format132X132=22,
		/// <summary>
		/// Datamatrix format mode is 144X144
		/// </summary>
		Format144X144=23,
		/// <summary>
		/// Datamatrix format mode is 8X18
		/// </summary>
		Format8X18=24,
		/// <summary>
		/// Datamatrix format mode is 8X32
		/// </summary>
		Format8X32=25,
		/// <summary>
		/// Datamatrix format mode is 12X26
		/// </summary>
		Format12X26=26,
		/// <summary>
		/// Datamatrix format mode is 12X36
		/// </summary>
		Format12X36=27,
		/// <summary>
		/// Datamatrix format mode is 16X36
		/// </summary>
		Format16X36=28,
		/// <summary>
		/// Datamatrix format mode is 16X48
		/// </summary>
		Format16X48=29
	}

	/// <summary>
	/// Specify the unit of measurement for size settings.
	/// </summary>
	public enum UnitofMeasurement
	{
		/// <summary>
		/// Unit of measurement is pixel
		/// </summary>
		Pixel=0,
		/// <summary>
		/// Unit of measurement is centimeter
		/// </summary>
		Cm=1,
		/// <summary>
		/// Unit of measurement is inch
		/// </summary>
		Inch=2
	}

	/// <summary>
	/// Specify the rotation orientation of barcode image.
	/// </summary>
	public enum Rotation
	{
		/// <summary>
		/// No rotation
		/// </summary>
		RotateDown=0,
		/// <summary>
		/// Rotate 90 degree
		/// </summary>
		RotateRight=1,
		/// <summary>
		/// Rotate 180 degree
		/// </summary>
		RotateUp=2,
		/// <summary>
		/// Rotate 270 degree
		/// </summary>
		RotateLeft=3,
		/// <summary>
		/// No rotation (the name the 1-D and 2-D controls use)
		/// </summary>
		RotateNoneFlipNone=0,
		RotateNoneClockwise=0
	}

	/// <summary>
	/// Specify the FNC1 mode for GS1 compatible Datamatrix.
	/// </summary>
	public enum DatamatrixFNC1
	{
		/// <summary>
		/// FNC1 mode No
		/// </summary>
		None=0,
		/// <summary>
		/// FNC1 character is added at the first position of symbol
		/// </summary>
		FirstPosition=1,
		/// <summary>
		/// FNC1 character is added at the second position of symbol
		/// </summary>
		SecondPostion=2
	}
}
