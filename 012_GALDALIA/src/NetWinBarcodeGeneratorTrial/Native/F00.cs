/*
 * Converts sizes between pixels, centimetres and inches for a resolution in dots per inch, using
 * pixels per centimetre (dpi / 2.54) as the common step. Pixel results are truncated and, unless
 * allow0 is set, raised to at least 1. getFontSize scales a font's point size for the centimetre
 * and inch units.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    internal partial class F00 {

        /// <summary>
        /// Drawing unit. for PPC
        /// </summary>
        public static int UnitOfMeasure_Pixel = 0;

        public static int UnitOfMeasure_CM = 1;

        public static int UnitOfMeasure_Inch = 2;

        /// <summary>
        /// The int overload truncates, so 300 dpi gives 118 rather than 118.11.
        /// </summary>
        public static int ConvertDPItoPPC(int dpi) {
            return (int)(dpi / 2.54);
        }

        public static float ConvertDPItoPPC(float dpi) {
            return (dpi / 2.54f);
        }

        public static int convertPPC2DPI(int ppc) {
            return (int)(ppc * 2.54);
        }

        public static float convertPPC2DPI(float ppc) {
            return (ppc * 2.54f);
        }

        /// <param name="from">F00.UnitOfMeasure_Pixel or F00.UnitOfMeasure_CM or F00.UnitOfMeasure_Inch</param>
        /// <param name="to">F00.UnitOfMeasure_Pixel or F00.UnitOfMeasure_CM or F00.UnitOfMeasure_Inch</param>
        public static float GetSize(int from, int to, float size, int resolution, bool allow0) {
            // Matching units return the size unchanged, which also covers pixel to pixel.
            if (from == to) {
                return size;
            }

            float result;

            if (from == F00.UnitOfMeasure_CM) {
                if (to == F00.UnitOfMeasure_Inch) {
                    result = size / 2.54f;
                } else {
                    result = F00.getSizePixelfromCM(resolution, size, allow0);
                }
            } else if (from == F00.UnitOfMeasure_Inch) {
                if (to == F00.UnitOfMeasure_CM) {
                    result = size * 2.54f;
                } else {
                    result = F00.getSizePixelfromInch(resolution, size, allow0);
                }
            } else {
                // Any from value other than CM or Inch is treated as pixels. Converting to CM
                // divides by pixels per centimetre, and any other target divides by the dpi to
                // give inches, so 600 pixels at 300 dpi is 2 inches.
                float ppc = ConvertDPItoPPC((float)resolution);
                if (to == F00.UnitOfMeasure_CM) {
                    result = size / ppc;
                } else {
                    result = size / resolution;
                }
            }

            return result;
        }

        public static int getSizePixelfromPixel(float pixel, bool allow0) {
            // Values below 1, including negatives, become 1 unless allow0 is true; other values
            // drop their fraction, so 2.9 gives 2.
            if (!allow0 && pixel < 1) {
                return 1;
            }
            return (int)pixel;
        }

        public static int getSizePixelfromCM(int resolution, float sizeCM, bool allow0) {
            float ppc = ConvertDPItoPPC((float)resolution);

            // At 300 dpi, 2 cm is 2 * 118.11 = 236.2, truncated to 236 pixels.
            int result = (int)(sizeCM * ppc);

            if (!allow0 && result < 1) {
                result = 1;
            }

            return result;
        }

        public static int getSizePixelfromInch(int resolution, float sizeInch, bool allow0) {
            // Inches are converted to centimetres first, so inch sizes get the same truncation and
            // minimum of 1.
            float sizeCM = (float)(2.54 * sizeInch);
            return getSizePixelfromCM(resolution, sizeCM, allow0);
        }

        /// <summary>
        /// The division runs in double precision after multiplying by 1.0 and is then narrowed to
        /// float; getSizeCMfromPixel does the same division in float.
        /// </summary>
        public static float getSizeCM(int resolution, int sizePixel) {
            float ppc = ConvertDPItoPPC((float)resolution);

            return (float)(sizePixel * 1.0 / ppc);
        }

        public static float getSizeCMfromPixel(int resolution, int sizePixel) {
            float ppc = ConvertDPItoPPC((float)resolution);

            return (float)(sizePixel / ppc);
        }

        public static float geSizeInchfromPixel(int resolution, int sizePixel) {
            float sizeCM = getSizeCMfromPixel(resolution, sizePixel);
            return sizeCM / 2.54f;
        }

        /// <param name="uom">F00.UnitOfMeasure_Pixel or F00.UnitOfMeasure_CM or F00.UnitOfMeasure_Inch</param>
        public static System.Drawing.Font getFontSize(System.Drawing.Font aFont, int dpi, int uom) {
            // Pixel units return the same Font instance that was passed in, while the centimetre
            // and inch branches return a new Font.
            if (uom == F00.UnitOfMeasure_Inch || uom == F00.UnitOfMeasure_CM) {
                float pointSize = aFont.SizeInPoints;

                if (dpi < 72f) {
                    return new System.Drawing.Font(aFont.FontFamily, pointSize, aFont.Style);
                } else {
                    // The point size is multiplied by dpi / 72 and 0.5 is added, so a 10-point
                    // font at 300 dpi gets 10 * 300 / 72 + 0.5 = 42.17.
                    double size_MayBe = pointSize * dpi / 72.0 + .5;
                    return new System.Drawing.Font(aFont.FontFamily, (float)size_MayBe, aFont.Style);
                }
            } else {
                return aFont;
            }
        }
    }
}
