/*
 * Static helpers for the barcode front end. They map unit and rotation enums to codes, read typed
 * settings from a name/value collection, and convert image formats and fonts to and from text.
 * They also convert ASCII strings and bytes, and convert sizes between pixels, centimetres and
 * inches. Every parameter reader goes through parseParamterString, passing its default as text so
 * the same parse handles both found and missing values.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Collections.Specialized;



namespace GALDALIA.NetWinBarcodeGeneratorTrial.Upce
{
	public class BarcodeUtils
	{
		#region value converts
		/// <summary>
		/// Maps Pixel to 0, Cm to 1 and Inch to 2; any other value falls back to 0.
		/// </summary>
		public static int GetBarcodeInnerUOM(UnitofMeasurement uom)
		{
			UnitofMeasurement u = uom;
			switch (u)
			{
				case UnitofMeasurement.Pixel: return 0;
				case UnitofMeasurement.Cm: return 1;
				case UnitofMeasurement.Inch: return 2;
				default: return 0;
			}
		}

		/// <summary>
		/// Codes run 0 to 3 in the order Down, Right, Up, Left; unknown values map to 0.
		/// </summary>
		public static int GetBarcodeInnerRotate(Rotation rotate)
		{
			Rotation r = rotate;
			switch (r)
			{
				case Rotation.RotateDown: return 0;
				case Rotation.RotateRight: return 1;
				case Rotation.RotateUp: return 2;
				case Rotation.RotateLeft: return 3;
				default: return 0;
			}
		}
		#endregion

		#region parsing http parameters

		/// <summary>
		/// Tries each name in order and returns the first one present, since Get yields null for a
		/// missing name. Null or empty names, or no match, give the default.
		/// </summary>
		public static String parseParamterString(NameValueCollection queryString, String[] names,String defaultValue)
		{
			if (names == null || names.Length == 0)
			{
				return defaultValue;
			}

			for (int i = 0; i < names.Length; i++)
			{

				String v = queryString.Get(names[i]);
				if (v != null)
					return v;
			}

			return defaultValue;

		}

		public static bool ParseParamterBool(NameValueCollection queryString, String[] names, bool defaultValue)
		{
			// A bool default becomes "True" or "False", which lowercases to "true" or "false", so
			// a true default survives; any text other than y, yes, t or true reads as false.
			String str = parseParamterString(queryString, names,defaultValue + "");
			str = str.ToLower();
			if (str.Equals("y") || str.Equals("yes") || str.Equals("t") || str.Equals("true"))
			{
				return true;
			}
			return false;
		}


		public static int parseParamterInt(NameValueCollection queryString, String[] names, int defaultValue)
		{

			String str = parseParamterString(queryString, names,defaultValue + "");

			str = str.ToLower();

			int result;
			// Unparsable text falls back to the default.
			return Int32.TryParse(str, out result) ? result : defaultValue;

		}


		public static float parseParamterFloat(NameValueCollection queryString, String[] names, float defaultValue)
		{

			String str = parseParamterString(queryString, names,defaultValue + "");

			str = str.ToLower();

			// Single.Parse throws FormatException on non-numeric text, so the caller sees the
			// exception rather than the default.
			return Single.Parse(str);
		}

		public static byte parseParamterByte(NameValueCollection queryString, String[] names, byte defaultValue)
		{

			String str = parseParamterString(queryString, names, defaultValue + "");

			str = str.ToLower();

			// Byte.Parse throws on non-numeric text or values outside 0 to 255.
			return Byte.Parse(str);
			
		}

		public static ImageFormat parseParamterImageFormat(NameValueCollection queryString, String[] names,ImageFormat defaultValue)
		{
			// The default is turned into its short name so a missing parameter maps back through
			// ConvertStringtoImageFormat; an unlisted default gives "" and still ends at the
			// default.
			String str = parseParamterString(queryString, names,ConvertImageFormattoString (defaultValue));
			return ConvertStringtoImageFormat(str, defaultValue);
		}

		public static ImageFormat ConvertStringtoImageFormat(String value, ImageFormat defaultValue)
		{
			// Matching ignores case and accepts jpg/jpeg and tif/tiff; any other name returns the
			// default.
			value = value.ToLower();
			if (value.Equals("gif"))
			{
				return ImageFormat.Gif;
			}
			else if (value.Equals("jpg") || value.Equals("jpeg"))
			{
				return ImageFormat.Jpeg;
			}
			else if (value.Equals("png"))
			{
				return ImageFormat.Png;
			}
			else if (value.Equals("bmp"))
			{
				return ImageFormat.Bmp;
			}
			else if (value.Equals("tiff") || value.Equals("tif"))
			{
				return ImageFormat.Tiff;
			}

			return defaultValue;
		}

		public static String ConvertImageFormattoString(ImageFormat format)
		{
			if (format == ImageFormat.Gif)
			{
				return "gif";
			}
			else if (format == ImageFormat.Jpeg)
			{
				return "jpg";
			}
			else if (format == ImageFormat.Png)
			{
				return "png";
			}
			else if (format == ImageFormat.Bmp)
			{
				return "bmp";
			}
			else if (format == ImageFormat.Tiff)
			{
				return "tif";
			}

			// Formats other than the five listed give an empty string.
			return "";
		}

		/// <summary>
		/// Reads "name|size|style", e.g. "Arial|12|Bold,Italic", and a blank part takes the default
		/// font's value. A part count other than three, or any exception such as an unparsable
		/// size, returns the default font.
		/// </summary>
		public static Font parseFont(String value, Font defaultFont)
		{
			if (value == null || value.Length == 0)
			{
				return defaultFont;
			}

			try
			{
				String[] tmp = value.Split('|');
				if (tmp == null || tmp.Length != 3)
				{
					return defaultFont;
				}

				String name = tmp[0];
				float size = defaultFont.Size;
				FontStyle style = defaultFont.Style;


				if (name.Trim().Equals(""))
				{
					name = defaultFont.Name;
				}

				if (tmp[1].Trim().Equals(""))
				{
					size = defaultFont.Size;
				}
				else
				{
					size = float.Parse(tmp[1].Trim());
				}

				if (tmp[2].Trim().Equals(""))
				{
					style = defaultFont.Style;
				}
				else
				{
					style = ConverttoFontStyle(tmp[2], defaultFont.Style);
				}

				return (new Font(name, size, style));

			}
			catch (Exception)
			{
				return defaultFont;
			}
		}



		/// <summary>
		/// Writes the form parseFont reads back: name, size, then comma-terminated styles, e.g.
		/// "Arial|12|Bold,Italic,", or "Regular" when none is set. Strikeout is not written, and a
		/// null font gives an empty string.
		/// </summary>
		internal static String Convert_Font(Font f)
		{
			if (f == null)
			{
				return "";
			}

			String div = "|";
			String sret = f.Name + div;
			sret += f.Size + div;
			bool hasStyle = false;
			if (f.Bold)
			{
				sret += "Bold,";
				hasStyle = true;
			}

			if (f.Italic)
			{
				sret += "Italic,";
				hasStyle = true;
			}

			if (f.Underline)
			{
				sret += "Underline,";
				hasStyle = true;
			}

			if (!hasStyle)
			{
				sret += "Regular";
			}
			return sret;
		}

		private static FontStyle ConverttoFontStyle(String value, FontStyle defaultStyle)
		{
			FontStyle sty = FontStyle.Regular;
			// A trailing comma leaves empty tokens, which match no case and are skipped; unknown
			// words are ignored, and the result starts from Regular.
			String[] styArray = value.Split(new Char[] { ',', ' ' });

			foreach (String st in styArray)
			{

				switch (st.ToLower())
				{
					case "bold":
					case "Bold":
						sty |= FontStyle.Bold;
						break;
					case "italic":
					case "Italic":
						sty |= FontStyle.Italic;
						break;
					case "underline":
					case "Underline":
						sty |= FontStyle.Underline;
						break;
					case "strikeout":
					case "Strikeout":
						sty |= FontStyle.Strikeout;
						break;
					case "regular":
					case "Regular":
						break;
				}
			}
			return sty;
		}

		#endregion

		#region Convert type
		public static byte[] StringtoByteArray(String str)
		{
			if (str == null || str.Length == 0)
			{
				return new byte[0];
			}

			// ASCIIEncoding writes '?' for characters outside ASCII.
			ASCIIEncoding encoding = new ASCIIEncoding();
			return encoding.GetBytes(str);
		}

		public static int[] StringtoIntArray(String str)
		{
			byte[] b = StringtoByteArray(str);

			int[] ret = new int[b.Length];

			for (int i = 0; i < ret.Length; i++)
			{
				ret[i] = b[i];
			}

			return ret;
		}


		public static String ByteArraytoString(byte[] data)
		{
			if (data == null || data.Length == 0)
			{
				return "";
			}

			ASCIIEncoding encoding = new ASCIIEncoding();
			return encoding.GetString(data);
		}
		#endregion

		#region size measurement unit convert
		public static int ConvertDPItoPPC(int dpi)
		{
			// Truncates pixels per centimetre, e.g. 96 dpi gives 37 because 96/2.54 is about 37.8.
			return (int) (dpi / 2.54);
		}

		/// <summary>
		/// Cm and Inch convert by 2.54. Conversions to pixels go through helpers that can clamp to
		/// 1, while conversions from pixels divide by the truncated PPC or by dpi and ignore
		/// allow0. At 96 dpi, 2 cm becomes 74 pixels, and 74 pixels become 2 cm.
		/// </summary>
		public static float GetSize(UnitofMeasurement from, UnitofMeasurement to, float size, int resolution, bool allow0)
		{
			if (from == to)
			{
				return size;
			}

			float retSize;
			if (from == UnitofMeasurement.Cm)
			{
				if (to == UnitofMeasurement.Inch)
				{
					retSize = size / 2.54f;
				}
				else
				{
					retSize = getSizePixelfromCM(resolution, size, allow0);
				}
			}
			else if (from == UnitofMeasurement.Inch)
			{
				if (to == UnitofMeasurement.Cm)
				{
					retSize = size * 2.54f;
				}
				else
				{
					retSize = getSizePixelfromInch(resolution, size, allow0);
				}
			}
			else
			{
				int PPC = ConvertDPItoPPC(resolution);
				if (to == UnitofMeasurement.Cm)
				{
					retSize = size / PPC;
				}
				else
				{
					retSize = size / resolution;
				}
			}

			return retSize;
		}

		public static int getSizePixelfromPixel(float pixel, bool allow0)
		{
			// Unless allow0 is set, anything under one pixel, negatives included, becomes 1;
			// otherwise the value is truncated.
			if (!allow0 && pixel < 1)
			{
				return 1;
			}

			return (Int32) pixel;
		}

		public static int getSizePixelfromCM(int resolution, float sizeCM, bool allow0)
		{
			int PPC = ConvertDPItoPPC(resolution);

			int pixel = (Int32) (sizeCM * PPC);

			if (!allow0 && pixel < 1)
			{
				pixel = 1;
			}

			return pixel;
		}

		public static int getSizePixelfromInch(int resolution, float sizeInch, bool allow0)
		{
			// For example, 0.5 inch at 96 dpi gives 48 pixels.
			int pixel = (Int32) (sizeInch * resolution);
			return (!allow0 && pixel < 1) ? 1 : pixel;
		}

		public static float getSizeCM(int resolution, int sizePixel)
		{
			int PPC = ConvertDPItoPPC(resolution);
			return (Single) (sizePixel * 1.0 / PPC);
		}
		#endregion

		#region Environment
		public static float getSystemResolution()
		{
			// Reads the horizontal resolution of a new bitmap, which the using block disposes.
			using (Bitmap bm = new Bitmap(1000, 1000))
			{
				return bm.HorizontalResolution;
			}
		}
		#endregion
	}

}
