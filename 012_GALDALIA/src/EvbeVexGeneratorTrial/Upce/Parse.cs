/*
 * Converts request text into the barcode enums, returning a fallback for unrecognised text and the
 * supplied default for null. Only ParseType reads a number; the others compare fixed strings.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Upce;

namespace GALDALIA.EvbeVexGeneratorTrial.Upce
{
	public class Parse
	{
		public static LinearType ParseType(string strType)
		{
			try
			{
				int type = Int32.Parse(strType);
				// Numbers from 0 to 41 are cast straight to LinearType; any other number or
				// unreadable text gives CODE128.
				if (type < 0 || type > 41)
				{
					return LinearType.CODE128;
				}
				return (LinearType) type;
			}
			catch (Exception)
			{
				return LinearType.CODE128;
			}
		}

		public static UnitofMeasurement ParseUnitOfMeasure(string strUOM, UnitofMeasurement defaultUOM)
		{
			if (strUOM == null)
			{
				return defaultUOM;
			}
			// Names match in any case, and the digits 0, 1 and 2 give Pixel, Cm and Inch.
			if (strUOM.ToUpper().Equals("PIXEL") || strUOM.Equals("0"))
			{
				return UnitofMeasurement.Pixel;
			}
			else if (strUOM.ToUpper().Equals("CM") || strUOM.Equals("1"))
			{
				return UnitofMeasurement.Cm;
			}
			else if (strUOM.ToUpper().Equals("INCH") || strUOM.Equals("2"))
			{
				return UnitofMeasurement.Inch;
			}
			return defaultUOM;
		}

		public static Rotation ParseRotate(string strRotate, Rotation defaultRotate)
		{
			if (strRotate == null)
			{
				return defaultRotate;
			}
			// Only the exact strings "0" to "3" are read, as RotateDown, RotateRight, RotateUp and
			// RotateLeft.
			if (strRotate.Equals("0"))
			{
				return Rotation.RotateDown;
			}
			else if (strRotate.Equals("1"))
			{
				return Rotation.RotateRight;
			}
			else if (strRotate.Equals("2"))
			{
				return Rotation.RotateUp;
			}
			else if (strRotate.Equals("3"))
			{
				return Rotation.RotateLeft;
			}
			return defaultRotate;
		}

		public static NetWinBarcodeGeneratorTrial.Native.G02 ParseSib(string strBearerBars, NetWinBarcodeGeneratorTrial.Native.G02 defaultBearerBars)
		{
			if (strBearerBars == null)
			{
				return defaultBearerBars;
			}
			// "0", "1" and "2" map to G02.None, Horizontal and Vertical; anything else keeps the
			// default.
			if (strBearerBars.Equals("0"))
			{
				return NetWinBarcodeGeneratorTrial.Native.G02.None;
			}
			else if (strBearerBars.Equals("1"))
			{
				return NetWinBarcodeGeneratorTrial.Native.G02.Horizontal;
			}
			else if (strBearerBars.Equals("2"))
			{
				return NetWinBarcodeGeneratorTrial.Native.G02.Vertical;
			}
			return defaultBearerBars;
		}

		public static NetWinBarcodeGeneratorTrial.Native.G01 ParseCsc(string text, NetWinBarcodeGeneratorTrial.Native.G01 defaultValue)
		{
			if (text == null)
			{
				return defaultValue;
			}
			// The single letters A to D, in either case, map to the G01 member of the same name.
			if (text.ToUpper().Equals("A"))
			{
				return NetWinBarcodeGeneratorTrial.Native.G01.A;
			}
			else if (text.ToUpper().Equals("B"))
			{
				return NetWinBarcodeGeneratorTrial.Native.G01.B;
			}
			else if (text.ToUpper().Equals("C"))
			{
				return NetWinBarcodeGeneratorTrial.Native.G01.C;
			}
			else if (text.ToUpper().Equals("D"))
			{
				return NetWinBarcodeGeneratorTrial.Native.G01.D;
			}
			return defaultValue;
		}
	}
}
