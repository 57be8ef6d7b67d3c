using System;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Upce
{
	public class Parse
	{
		public static LinearType ParseType(string strType)
		{
			try
			{
				int type = Int32.Parse(strType);
				if (type < 0 || type > 41)
				{
					return LinearType.Auto;
				}
				return (LinearType) type;
			}
			catch (Exception)
			{
				return LinearType.Auto;
			}
		}

		public static UnitofMeasurement ParseUnitOfMeasure(string strUOM, UnitofMeasurement defaultUOM)
		{
			if (strUOM == null)
			{
				return defaultUOM;
			}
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

		public static Native.H01 ParseSib(string strBearerBars, Native.H01 defaultBearerBars)
		{
			if (strBearerBars == null)
			{
				return defaultBearerBars;
			}
			if (strBearerBars.Equals("0"))
			{
				return Native.H01.BearerBarNone;
			}
			else if (strBearerBars.Equals("1"))
			{
				return Native.H01.BearerBarTop;
			}
			else if (strBearerBars.Equals("2"))
			{
				return Native.H01.BearerBarBTB;
			}
			return defaultBearerBars;
		}

		public static Native.H00 ParseCsc(string text, Native.H00 defaultValue)
		{
			if (text == null)
			{
				return defaultValue;
			}
			if (text.ToUpper().Equals("A"))
			{
				return Native.H00.SymbEntInCsA;
			}
			else if (text.ToUpper().Equals("B"))
			{
				return Native.H00.SymbEntInCsB;
			}
			else if (text.ToUpper().Equals("C"))
			{
				return Native.H00.SymbEntInCsC;
			}
			else if (text.ToUpper().Equals("D"))
			{
				return Native.H00.SymbEntInCsD;
			}
			return defaultValue;
		}
	}
}
