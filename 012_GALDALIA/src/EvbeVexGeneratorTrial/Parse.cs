using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	/// <summary>
	/// The Parse of one symbology's namespace (Ean13, Ean8, Code39, Code128, Planet, All), read as
	/// Upce.Parse reads Upce's: the type as a number 0..41, else the first type of the enum; the other
	/// settings as the Prepare methods write them, else the default given.
	/// </summary>
	public class Parse<TType, TRotation, TUnit>
	{
		public static TType ParseType(string strType)
		{
			int type;
			if (!Int32.TryParse(strType, out type) || type < 0 || type > 41)
			{
				return (TType)Enum.GetValues(typeof(TType)).GetValue(0);
			}
			return (TType)Enum.ToObject(typeof(TType), type);
		}

		public static TUnit ParseUnitOfMeasure(string strUOM, TUnit defaultUOM)
		{
			return WebUtils.ParseEnum(strUOM, defaultUOM);
		}

		public static TRotation ParseRotate(string strRotate, TRotation defaultRotate)
		{
			return WebUtils.ParseEnum(strRotate, defaultRotate);
		}

		public static G02 ParseSib(string strBearerBars, G02 defaultBearerBars)
		{
			return WebUtils.ParseEnum(strBearerBars, defaultBearerBars);
		}

		public static G01 ParseCsc(string text, G01 defaultValue)
		{
			return WebUtils.ParseEnum(text, defaultValue);
		}
	}
}

namespace GALDALIA.NetWinBarcodeGeneratorTrial.All
{
	/// <summary>Parse of the All namespace (All1D, Qrcode, Datamatrix).</summary>
	public class Parse : GALDALIA.EvbeVexGeneratorTrial.Parse<LinearType, Rotation, UnitofMeasurement>
	{
		public static Itf14BearerBar ParseSetItf14BearerBar(string value, Itf14BearerBar defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static CodabarSpecialChars ParseCodabarSpecialChars(string value, CodabarSpecialChars defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static DatamatrixEncodingMode ParseDatamatrixDataMode(string value, DatamatrixEncodingMode defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static DatamatrixFormat ParseDatamatrixFormatMode(string value, DatamatrixFormat defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static DatamatrixFNC1 ParseDatamatrixFNC1(string value, DatamatrixFNC1 defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static QrcodeEncodingMode ParseQrcodeDataMode(string value, QrcodeEncodingMode defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static QrcodeECL ParseQrcodeECL(string value, QrcodeECL defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static QrcodeFNC1 ParseQrcodeFNC1(string value, QrcodeFNC1 defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static QrcodeVersion ParseQrcodeVersion(string value, QrcodeVersion defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
	}
}

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417
{
	/// <summary>Parse of the Pdf417 namespace.</summary>
	public class Parse
	{
		public static Pdf417EncodingMode ParsePdf417DataMode(string value, Pdf417EncodingMode defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static Pdf417ECL ParsePDF417ECL(string value, Pdf417ECL defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static UnitofMeasurement ParseUnitOfMeasure(string value, UnitofMeasurement defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
		public static Rotation ParseRotate(string value, Rotation defaultValue) { return GALDALIA.EvbeVexGeneratorTrial.WebUtils.ParseEnum(value, defaultValue); }
	}
}
