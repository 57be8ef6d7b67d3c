/*
 * Shared helpers for the PDF417 generator: they map the public rotation and unit enums to the
 * integer codes passed to the rendering engine, and read typed settings from a
 * NameValueCollection. They also parse and format fonts, convert between strings and ASCII bytes,
 * and convert sizes between pixels, centimetres and inches. Each typed parser first turns its
 * default into text and passes it to parseParamterString. The text it gets back is then converted,
 * so a missing key and a present key go through the same conversion. Size conversions depend on a
 * resolution in dots per inch, as used by Pdf417.convertOtherSize when its unit changes.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417
{
    public class BarcodeUtils
    {

        /// <summary>
        /// Returns the integer code Pdf417.BuildEngine passes to setUOM; an int cast to
        /// UnitofMeasurement outside the declared values falls to 0, the pixel code.
        /// </summary>
        public static int GetBarcodeInnerUOM(UnitofMeasurement uom)
        {
            switch (uom)
            {
                case UnitofMeasurement.Pixel: return 0;
                case UnitofMeasurement.Cm: return 1;
                case UnitofMeasurement.Inch: return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Same idea for rotation: codes follow the enum order, and any undeclared value is treated
        /// as RotateDown (0).
        /// </summary>
        public static int GetBarcodeInnerRotate(Rotation rotate)
        {
            switch (rotate)
            {
                case Rotation.RotateDown: return 0;
                case Rotation.RotateRight: return 1;
                case Rotation.RotateUp: return 2;
                case Rotation.RotateLeft: return 3;
                default:
                    return 0;
            }
        }


        /// <summary>
        /// Tries the names in order and returns the first key present in the collection, so earlier
        /// names take priority; a key present with an empty value returns "" rather than the
        /// default.
        /// </summary>
        public static string parseParamterString(NameValueCollection queryString, string[] names, string defaultValue)
        {
            if (names == null || names.Length == 0)
            {
                return defaultValue;
            }
            // NameValueCollection.Get returns null for an absent key and joins several values for
            // one key with commas.
            for (int i = 0; i < names.Length; i++)
            {
                string value = queryString.Get(names[i]);
                if (value != null)
                {
                    return value;
                }
            }
            return defaultValue;
        }

        public static Boolean ParseParamterBool(NameValueCollection queryString, string[] names, Boolean defaultValue)
        {
            // The default is turned into text ("True" or "False") so it passes through the same
            // test below; a default of true gives "true" and so returns true.
            string value = parseParamterString(queryString, names, defaultValue + "");
            value = value.ToLower();
            
            // Only y, yes, t and true, in any case, count as true; every other string, such as "1"
            // or "on", gives false.
            if (value.Equals("y") || value.Equals("yes")
                || value.Equals("t") || value.Equals("true"))
            {
                return true;
            }

            return false;
        }

        public static int parseParamterInt(NameValueCollection queryString, string[] names, int defaultValue)
        {
            string value = parseParamterString(queryString, names, defaultValue + "");
            value = value.ToLower();

            int result;
            // A value that does not parse, such as "abc", gives the default; the default itself,
            // e.g. 5, round-trips through "5".
            return int.TryParse(value, out result) ? result : defaultValue;
        }

        public static float parseParamterFloat(NameValueCollection queryString, string[] names, float defaultValue)
        {
            string value = parseParamterString(queryString, names, defaultValue + "");
            value = value.ToLower();

            // Unlike the int version there is no TryParse, so text that float.Parse cannot read
            // throws to the caller.
            return float.Parse(value);
        }

        public static byte parseParamterByte(NameValueCollection queryString, string[] names, byte defaultValue)
        {
            string value = parseParamterString(queryString, names, defaultValue + "");
            value = value.ToLower();

            return byte.Parse(value);
        }

        public static ImageFormat parseParamterImageFormat(NameValueCollection queryString, string[] names, ImageFormat defaultValue)
        {
            // When no name is found, the default's own name goes back through
            // ConvertStringtoImageFormat; a format without a name here becomes "" and so still
            // yields defaultValue.
            string value = parseParamterString(queryString, names, ConvertImageFormattoString(defaultValue));
           
            return ConvertStringtoImageFormat(value, defaultValue);
        }

        /// <summary>
        /// Matching is case-insensitive and accepts both short and long spellings for JPEG and
        /// TIFF.
        /// </summary>
        public static ImageFormat ConvertStringtoImageFormat(string value, ImageFormat defaultValue)
        {
            value = value.ToLower();
            if (value.Equals("gif"))
            {
                return ImageFormat.Gif;
            }
            if (value.Equals("jpg") || value.Equals("jpeg"))
            {
                return ImageFormat.Jpeg;
            }
            if (value.Equals("png"))
            {
                return ImageFormat.Png;
            }

            if (value.Equals("bmp"))
            {
                return ImageFormat.Bmp;
            }

            if (value.Equals("tiff") || value.Equals("tif"))
            {
                return ImageFormat.Tiff;
            }
            return defaultValue;
        }

        /// <summary>
        /// Inverse of ConvertStringtoImageFormat for the five listed formats, using the short
        /// spellings jpg and tif; any other instance gives "".
        /// </summary>
        public static string ConvertImageFormattoString(ImageFormat format)
        {

            if (format == ImageFormat.Gif)            
            {
                return "gif";                
            }
            if (format == ImageFormat.Jpeg) 
            {
                return "jpg";                             
            }
            if (format == ImageFormat.Png) 
            {
                return "png";                                
            }

            if (format == ImageFormat.Bmp)
            {
                return "bmp";                
            }

            if (format == ImageFormat.Tiff) 
            {
                return "tif";                
            }
            return "";

        }

        /// <summary>
        /// parse the format name|size|styles
        /// </summary>       
        /// <param name="value"></param>
        /// <returns></returns>
        public static Font parseFont(string value, Font defaultFont)
        {
            // Expects exactly "name|size|styles", e.g. "Arial|12|Bold,Italic"; an empty name or
            // size part falls back to the default font's value.
            if (value == null || value.Length == 0)
            {
                return defaultFont;
            }
            try
            {
                String[] ss = value.Split('|');
                // "Arial|12" has two parts and returns the default font unchanged.
                if (ss == null || ss.Length != 3)
                {
                    return defaultFont;
                }

                string name = ss[0];
                float size = defaultFont.Size;
                FontStyle style = defaultFont.Style;



                if (name.Trim().Equals(""))
                {
                    name = defaultFont.Name;
                }

                if (ss[1].Trim().Equals(""))
                {
                    size = defaultFont.Size;
                }
                else
                {
                    size = float.Parse(ss[1].Trim());
                }

                if (ss[2].Trim().Equals(""))
                {
                    style = defaultFont.Style;
                }
                else
                {
                    style = ConvertStringToFontStyle(ss[2], defaultFont.Style);
                }

                // A size that float.Parse rejects, or a Font constructor failure, lands in the
                // catch below and yields the default font.
                Font font = new Font(name, size, style);

                return font;

            }
            catch (Exception)
            {
                return defaultFont;
            }


        }
        /// <summary>
        /// Writes the same name|size|styles layout parseFont reads; styles end with a trailing
        /// comma, e.g. "Arial|12|Bold,", which the style parser tolerates because empty pieces
        /// match no case.
        /// </summary>
        private static String ConvertFontToString(Font font)
        {
            if (font == null)
            {
                return "";
            }
            String split = "|";

            String stringvalue = font.Name + split;
            stringvalue += font.Size + split;


            bool hasStyle = false;

            if (font.Bold)
            {
                stringvalue += "Bold,";
                hasStyle = true;
            }
            if (font.Italic)
            {
                stringvalue += "Italic,";
                hasStyle = true;
            }
            if (font.Underline)
            {
                stringvalue += "Underline,";
                hasStyle = true;
            }

            if (!hasStyle)
            {
                stringvalue += "Regular";
            }

            return stringvalue;
        }

        /// <summary>
        /// Starts from Regular (zero) and ORs in every recognised word, so "bold italic" and
        /// "Bold,Italic" both give Bold|Italic; unknown words are ignored.
        /// </summary>
        private static FontStyle ConvertStringToFontStyle(String stringvalue, FontStyle defaultStyle)
        {
            FontStyle style = FontStyle.Regular;
            String[] ss = stringvalue.Split(',', ' ');
            for (int i = 0; i < ss.Length; i++)
            {

                switch (ss[i].ToLower())
                {
                    case "bold":
                    case "Bold":
                        style |= FontStyle.Bold;
                        break;
                    case "italic":
                    case "Italic":
                        style |= FontStyle.Italic;
                        break;
                    case "underline":
                    case "Underline":
                        style |= FontStyle.Underline;
                        break;
                    case "strikeout":
                    case "Strikeout":
                        style |= FontStyle.Strikeout;
                        break;
                    case "regular":
                    case "Regular":
                        break;
                }

            }

            return style;
        }

        public static byte[] StringtoByteArray(string str)
        {
            // Null and empty both give an empty array, never null.
            if (str == null || str.Length == 0) { return new byte[0]; }

            // ASCIIEncoding replaces characters above 127 with '?', so non-ASCII input does not
            // survive a round trip.
            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Widens each ASCII byte to an int, so every element lies between 0 and 127.
        /// </summary>
        public static int[] StringtoIntArray(string str)
        {
            byte[] chars = StringtoByteArray(str);

            int[] intArray = new int[chars.Length];
            for (int i = 0; i < intArray.Length; i++)
            {
                intArray[i] = chars[i];
            }
            return intArray;
        }

        public static string ByteArraytoString(byte[] data)
        {
            if (data == null || data.Length == 0) { return ""; }

            ASCIIEncoding encoding = new ASCIIEncoding();
            return encoding.GetString(data);
        }

        /// <summary>
        /// Converts dots per inch to whole pixels per centimetre by truncation, e.g. 96 / 2.54 =
        /// 37.79 gives 37.
        /// </summary>
        public static int ConvertDPItoPPC(int dpi)
        {
            return (int)(dpi / 2.54);
        }

        /// <summary>
        /// Worked at 96 dpi: 2 cm becomes 74 px (2 × 37), 1.5 in becomes 144 px, and 74 px becomes
        /// 2.0 cm; same-unit calls return size untouched, with no clamping.
        /// </summary>
        public static float GetSize(UnitofMeasurement from, UnitofMeasurement to, float size, int resolution, bool allow0)
        {
            if (from == to)
            {
                return size;
            }
            float returnSize = 0f;
            if (from == UnitofMeasurement.Cm)
            {
                if (to == UnitofMeasurement.Inch)
                {
                    returnSize = size / 2.54f;

                }
                else
                {
                    // allow0 is honoured only on the pixel-producing branches, where results below
                    // 1 become 1 unless zero is allowed.
                    returnSize = getSizePixelfromCM(resolution, size, allow0);
                }

            }
            else if (from == UnitofMeasurement.Inch)
            {
                if (to == UnitofMeasurement.Cm)
                {
                    returnSize = size * 2.54f;
                }
                else
                {
                    returnSize = getSizePixelfromInch(resolution, size, allow0);
                }
            }
            else
            {

                int dpi = ConvertDPItoPPC(resolution);
                if (to == UnitofMeasurement.Cm)
                {
                    // Pixels to centimetres divides by the truncated pixels-per-centimetre value
                    // so it matches getSizePixelfromCM.
                    returnSize = size / dpi;
                }
                else
                {
                    returnSize = size / resolution;
                }
            }
            return returnSize;

        }


        /// <summary>
        /// Truncates toward zero, so 0.6 gives 1 when allow0 is false and 0 when it is true.
        /// </summary>
        public static int getSizePixelfromPixel(float pixel, bool allow0)
        {
            if (!allow0 && pixel < 1)
            {
                return 1;
            }
            return (int)pixel;
        }


        public static int getSizePixelfromCM(int resolution, float sizeCM, bool allow0)
        {

            int dpi = ConvertDPItoPPC(resolution);
            int returnSizePixel = (int)(sizeCM * dpi);
            if (!allow0 && returnSizePixel < 1)
            {
                returnSizePixel = 1;
            }
            return returnSizePixel;
        }

        public static int getSizePixelfromInch(int resolution, float sizeInch, bool allow0)
        {

            int returnSizePixel = (int)(sizeInch * resolution);
            if (!allow0 && returnSizePixel < 1)
            {
                returnSizePixel = 1;
            }
            return returnSizePixel;
        }

        public static float getSizeCM(int resolution, int sizePixel)
        {
            int dpi = ConvertDPItoPPC(resolution);
            // Multiplying by 1.0 forces floating-point division, so 50 px at 96 dpi gives about
            // 1.35 cm instead of 1.
            return (float)(sizePixel * 1.0 / dpi);
        }


        /// <summary>
        /// Reads the horizontal resolution that a new in-memory bitmap reports; the using block
        /// disposes the bitmap after the value is read.
        /// </summary>
        public static float getSystemResolution()
        {
            using (Bitmap temp = new Bitmap(1000, 1000))
            {
                return temp.HorizontalResolution;
            }
        }



    }
}
