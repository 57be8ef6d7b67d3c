/*
 * Static helpers that map public enums to internal codes and read typed values from a name/value
 * collection with defaults. They also convert image formats and fonts to and from text, strings to
 * and from ASCII bytes, and sizes between pixels, centimetres and inches. Every parameter reader
 * goes through parseParamterString, which turns the default into text so the typed parse handles
 * it like a supplied value. Conversions between pixels and centimetres or inches go through
 * ConvertDPItoPPC, whose whole-number pixels per centimetre make results differ slightly from
 * exact inch arithmetic.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Upce
{
	public class BarcodeUtils
	{
		/// <summary>
		/// Pixel, Cm and Inch map to 0, 1 and 2; any other value maps to 0, like Pixel.
		/// </summary>
		public static int GetBarcodeInnerUOM(UnitofMeasurement uom)
		{
			switch (uom)
			{
				case UnitofMeasurement.Pixel:
					return 0;
				case UnitofMeasurement.Cm:
					return 1;
				case UnitofMeasurement.Inch:
					return 2;
			}
			return 0;
		}

		/// <summary>
		/// RotateDown, RotateRight, RotateUp and RotateLeft map to 0 to 3; any other value maps to
		/// 0.
		/// </summary>
		public static int GetBarcodeInnerRotate(Rotation rotate)
		{
			switch (rotate)
			{
				case Rotation.RotateDown:
					return 0;
				case Rotation.RotateRight:
					return 1;
				case Rotation.RotateUp:
					return 2;
				case Rotation.RotateLeft:
					return 3;
			}
			return 0;
		}

		 public static string parseParamterString(NameValueCollection queryString, string[] names, string defaultValue)
        {
            if (names == null || names.Length == 0)
            {
                return defaultValue;
            }
            // Names are tried in order and the first one present wins, even if its value is empty.
            // NameValueCollection.Get joins the values of a repeated key with commas.
            for (int i = 0; i < names.Length; i++)
            {
                string val = queryString.Get(names[i]);
                if (val != null)
                {
                    return val;
                }
            }
            return defaultValue;
        }

        public static bool ParseParamterBool(NameValueCollection queryString, string[] names, bool defaultValue)
        {
            // The default becomes "True" or "False", which lowercases to "true" or "false", so a
            // true default passes the check below.
            string val = parseParamterString(queryString, names, defaultValue + "");
            val = val.ToLower();
            // Only y, yes, t and true, in any case, count as true; "1" or any other text gives
            // false.
            if (val.Equals("y") || val.Equals("yes") || val.Equals("t") || val.Equals("true"))
            {
                return true;
            }
            return false;
        }

        public static int parseParamterInt(NameValueCollection queryString, string[] names, int defaultValue)
        {
            string val = parseParamterString(queryString, names, defaultValue + "");
            val = val.ToLower();
            int result;
            return int.TryParse(val, out result) ? result : defaultValue;
        }

        public static float parseParamterFloat(NameValueCollection queryString, string[] names, float defaultValue)
        {
            string val = parseParamterString(queryString, names, defaultValue + "");
            val = val.ToLower();
            // float.Parse uses the current culture and throws on text it cannot read, whereas
            // parseParamterInt falls back to the default.
            return float.Parse(val);
        }

        public static byte parseParamterByte(NameValueCollection queryString, string[] names, byte defaultValue)
        {
            string val = parseParamterString(queryString, names, defaultValue + "");
            val = val.ToLower();
            // Byte.Parse throws for text that is not numeric or lies outside 0 to 255.
            return Byte.Parse(val);
        }

        public static ImageFormat parseParamterImageFormat(NameValueCollection queryString, string[] names, ImageFormat defaultValue)
        {
            // A default format with no text form becomes "", which ConvertStringtoImageFormat maps
            // back to the default.
            string val = parseParamterString(queryString, names, ConvertImageFormattoString(defaultValue));
            return ConvertStringtoImageFormat(val, defaultValue);
        }

        public static ImageFormat ConvertStringtoImageFormat(string value, ImageFormat defaultValue)
        {
            // Matching ignores case and accepts jpg or jpeg and tif or tiff; any other text
            // returns defaultValue.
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

        /// <summary>
        /// Tiff is written as "tif" and Jpeg as "jpg", and ConvertStringtoImageFormat reads both
        /// back; any other format gives "".
        /// </summary>
        public static string ConvertImageFormattoString(ImageFormat format)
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
            return "";
        }

        /// <summary>
        /// Reads "name|size|style", such as "Arial|12|Bold,Italic". Anything other than exactly
        /// three parts returns defaultFont, and a blank part takes the default font's value. Any
        /// exception, such as an unreadable size, also returns defaultFont.
        /// </summary>
        public static System.Drawing.Font parseFont(string value, System.Drawing.Font defaultFont)
        {
            if (value == null || value.Length == 0)
            {
                return defaultFont;
            }
            System.Drawing.Font result;
            try
            {
                string[] tmp = value.Split('|');
                if (tmp == null || tmp.Length != 3)
                {
                    return defaultFont;
                }
                string fontName = tmp[0];
                float size = defaultFont.Size;
                FontStyle style = defaultFont.Style;
                if (fontName.Trim().Equals(""))
                {
                    fontName = defaultFont.Name;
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
                    style = parseStringFontStyle(tmp[2], defaultFont.Style);
                }
                result = new System.Drawing.Font(fontName, size, style);
            }
            catch (Exception)
            {
                result = defaultFont;
            }
            return result;
        }

        /// <summary>
        /// Writes the form parseFont reads, such as "Arial|12|Bold,Italic,". The trailing comma
        /// yields an empty token that parseStringFontStyle ignores, and Strikeout is not written.
        /// </summary>
        private static string getFontValue(System.Drawing.Font font)
        {
            if (font == null)
            {
                return "";
            }
            string sep = "|";
            string ret = font.Name + sep;
            ret = ret + font.Size + sep;
            bool hasStyle = false;
            if (font.Bold)
            {
                ret += "Bold,";
                hasStyle = true;
            }
            if (font.Italic)
            {
                ret += "Italic,";
                hasStyle = true;
            }
            if (font.Underline)
            {
                ret += "Underline,";
                hasStyle = true;
            }
            if (!hasStyle)
            {
                ret += "Regular";
            }
            return ret;
        }

        private static System.Drawing.FontStyle parseStringFontStyle(String strStyle, System.Drawing.FontStyle defaultStyle)
        {
            System.Drawing.FontStyle style = FontStyle.Regular;
            // Splits on commas and spaces, and each token is lowercased before the switch, so
            // "BOLD" and "bold" both add Bold. Unknown or empty tokens add nothing to Regular.
            String[] arrStyle = strStyle.Split(new char[] {',',' '});
            foreach(String tmp in arrStyle)
            {
                switch (tmp.ToLower())
                {
                    case "bold":
                    case "Bold":
                        style |=  (FontStyle.Bold);
                        break;
                    case "Italic":
                    case "italic":
                        style |= FontStyle.Italic;
                        break;
                    case "Underline":
                    case "underline":
                        style |= FontStyle.Underline;
                        break;
                    case "Strikeout":
                    case "strikeout":
                        style |= FontStyle.Strikeout;
                        break;
                    case "Regular":
                    case "regular":
                        break;
                }
            }
            return style;
        }

        public static byte[] StringtoByteArray(string str)
        {
            if (str == null || str.Length == 0)
            {
                return new byte[0];
            }
            // ASCIIEncoding turns each character outside 0 to 127 into '?' (63).
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        public static int[] StringtoIntArray(string str)
        {
            byte[] chars = StringtoByteArray(str);
            int[] ret = new int[chars.Length];
            for (int i = 0; i < ret.Length; i++)
            {
                // Each byte becomes an int from 0 to 127.
                ret[i] = chars[i];
            }
            return ret;
        }

        public static string ByteArraytoString(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return "";
            }
            // Bytes above 127 decode as '?'.
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetString(data);
        }
        #region size and uom functions

        public static int ConvertDPItoPPC(int dpi)
        {
            // Truncates the result: 300 dpi gives 118.11, so 118.
            return (int) (dpi/2.54);
        }

        /// <summary>
        /// allow0 matters only when the target is pixels, where a result below 1 becomes 1 unless
        /// allow0 is true. Any from value other than Cm or Inch is treated as pixels.
        /// </summary>
        public static float GetSize(UnitofMeasurement from, UnitofMeasurement to, float size, int resolution, bool allow0)
        {
            if (from == to)
            {
                return size;
            }
            float result;
            if (from == UnitofMeasurement.Cm)
            {
                if (to == UnitofMeasurement.Inch)
                {
                    result = size/2.54f;
                }
                else
                {
                    result = getSizePixelfromCM(resolution, size, allow0);
                }
            }
            else if (from == UnitofMeasurement.Inch)
            {
                if (to == UnitofMeasurement.Cm)
                {
                    result = size*2.54f;
                }
                else
                {
                    // Inches go to pixels through centimetres and the truncated rate: 1 inch at
                    // 300 dpi is 2.54 × 118 = 299.72, so 299 pixels, not 300.
                    result = getSizePixelfromInch(resolution, size, allow0);
                }
            }
            else
            {
                int ppc = ConvertDPItoPPC(resolution);
                if (to == UnitofMeasurement.Cm)
                {
                    // Pixels to centimetres divides by the truncated rate, while pixels to inches
                    // divides by the dpi itself.
                    result = size/ppc;
                }
                else
                {
                    result = size/resolution;
                }
            }
            return result;
        }

        /// <summary>
        /// Truncates toward zero and raises anything below 1 to 1 unless allow0 is true.
        /// </summary>
        public static int getSizePixelfromPixel(float pixel, bool allow0)
        {
            if (!allow0 && pixel < 1)
            {
                return 1;
            }
            return (int) pixel;
        }

        public static int getSizePixelfromCM(int resolution, float sizeCM, bool allow0)
        {
            int ppc = ConvertDPItoPPC(resolution);
            int result = (int) (sizeCM*ppc);
            if (!allow0 && result < 1)
            {
                result = 1;
            }
            return result;
        }

        public static int getSizePixelfromInch(int resolution, float sizeInch, bool allow0)
        {
            float cm = (float) (2.54*sizeInch);
            return getSizePixelfromCM(resolution, cm, allow0);
        }

        public static float getSizeCM(int resolution, int sizePixel)
        {
            int ppc = ConvertDPItoPPC(resolution);
            // For example, 236 pixels at 300 dpi is 236 / 118 = 2 cm.
            return (float) (sizePixel*1.0/ppc);
        }

        /// <summary>
        /// Reads the horizontal resolution of a new 1000 × 1000 bitmap, which the using block
        /// disposes of before returning.
        /// </summary>
        public static float getSystemResolution()
        {
            Bitmap bitmap;
            using (bitmap = new Bitmap(1000, 1000))
            {
                return bitmap.HorizontalResolution;
            }
        }

		#endregion
	}
}
