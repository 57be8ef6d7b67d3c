/*
 * Turns text settings into the barcode enums, and null or unknown text gives a default. Type codes
 * are numeric only, units accept a name or a digit, and rotations accept only a digit.
 */
using System;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Upce
{
	public class Parse
	{

		public static LinearType ParseType(String strType)
		{
			try
			{
				// Null, non-numeric or overflowing text throws and, like a code outside 0 to 41,
				// yields CODE128.
				int tmpType = Int32.Parse(strType);
				if (tmpType < 0 || tmpType > 41)
				{
					return LinearType.CODE128;
				}
				return (LinearType)tmpType;
			}
			catch (Exception)
			{
				return LinearType.CODE128;
			}
		}


		public static UnitofMeasurement ParseUnitOfMeasure(String strUOM, UnitofMeasurement defaultUOM)
		{

			if (strUOM == null)
			{
				return defaultUOM;
			}

			// Names compare without case, and the digits 0, 1 and 2 match the codes
			// GetBarcodeInnerUOM returns.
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



		public static Rotation ParseRotate(String strRotate, Rotation defaultRotate)
		{

			if (strRotate == null)
			{
				return defaultRotate;
			}

			// Digits 0 to 3 match the codes GetBarcodeInnerRotate returns for each rotation.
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


	}

}
