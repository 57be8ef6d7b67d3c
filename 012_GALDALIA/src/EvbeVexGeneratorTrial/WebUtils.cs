using System;
using System.Drawing;
using System.Drawing.Imaging;

using BarcodeUtils = GALDALIA.NetWinBarcodeGeneratorTrial.Upce.BarcodeUtils;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	/// <summary>
	/// Reads the query values that the Prepare methods of the responses write (booleans and numbers as
	/// text, colours as Color.ToString(), fonts as name|size|style, image formats as gif/jpg/png/bmp/tif)
	/// and writes fonts and image formats. A value that can't be read gives the default.
	/// </summary>
	public class WebUtils
	{
		public static bool ParseBool(string value, bool defaultValue)
		{
			if (value == null)
			{
				return defaultValue;
			}
			value = value.ToLower();
			return value.Equals("y") || value.Equals("yes") || value.Equals("t") || value.Equals("true");
		}

		public static int ParseInt(string value, int defaultValue)
		{
			int result;
			return Int32.TryParse(value, out result) ? result : defaultValue;
		}

		public static float ParseFloat(string value, float defaultValue)
		{
			float result;
			return Single.TryParse(value, out result) ? result : defaultValue;
		}

		public static Color ParseColor(string value, Color defaultValue)
		{
			if (value == null)
			{
				return defaultValue;
			}
			// "Color [Black]" names a colour, "Color [A=255, R=0, G=0, B=128]" gives its components.
			int start = value.IndexOf('[');
			int end = value.LastIndexOf(']');
			string inner = start >= 0 && end > start ? value.Substring(start + 1, end - start - 1) : value;
			if (inner.IndexOf('=') < 0)
			{
				Color named = Color.FromName(inner.Trim());
				return named.IsKnownColor ? named : defaultValue;
			}
			int[] argb = new int[4];
			foreach (string part in inner.Split(','))
			{
				string[] pair = part.Split('=');
				int index = "ARGB".IndexOf(pair[0].Trim());
				if (pair.Length != 2 || pair[0].Trim().Length != 1 || index < 0 || !Int32.TryParse(pair[1], out argb[index]))
				{
					return defaultValue;
				}
			}
			try
			{
				return Color.FromArgb(argb[0], argb[1], argb[2], argb[3]);
			}
			catch (ArgumentException)
			{
				return defaultValue;
			}
		}

		public static Font ParseFont(string value, Font defaultFont)
		{
			return BarcodeUtils.parseFont(value, defaultFont);
		}

		public static string ConvertFont(Font font)
		{
			return BarcodeUtils.Convert_Font(font);
		}

		public static ImageFormat ParseImageFormat(string value, ImageFormat defaultValue)
		{
			return value == null ? defaultValue : BarcodeUtils.ConvertStringtoImageFormat(value, defaultValue);
		}

		public static string ConvertImageFormat(ImageFormat format)
		{
			return BarcodeUtils.ConvertImageFormattoString(format);
		}

		/// <summary>
		/// An enum value written by name or by number; one the enum does not define gives the default.
		/// </summary>
		public static T ParseEnum<T>(string value, T defaultValue)
		{
			if (value == null)
			{
				return defaultValue;
			}
			try
			{
				object result = Enum.Parse(typeof(T), value.Trim(), true);
				return Enum.IsDefined(typeof(T), result) ? (T)result : defaultValue;
			}
			catch (ArgumentException)
			{
				return defaultValue;
			}
		}
	}
}
