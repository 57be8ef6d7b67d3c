namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Helper methods for font measurements.
    /// </summary>
    internal class E00
    {
        /// <summary>
        /// Gets the font height.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns>The font height in pixels.</returns>
        public static int GetFontHeight(Font font)
        {
            float pointHeight = GetFontPointHeight(font);

            FontFamily family = font.FontFamily;

            FontStyle style = FontStyle.Regular;

            // how many inch per font point?
            double inchPerPoint = pointHeight / family.GetLineSpacing(style);

            // in pixels
            return (int) Math.Ceiling(inchPerPoint * family.GetLineSpacing(style));
        }

        /// <summary>
        /// Gets the font top margin.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns>The top margin in pixels.</returns>
        public static int GetFontTopMargin(Font font)
        {
            float pointHeight = GetFontPointHeight(font);

            FontFamily family = font.FontFamily;

            FontStyle style = FontStyle.Regular;

            // how many inch per font point?
            double inchPerPoint = pointHeight / family.GetLineSpacing(style);

            // font point of line gap
            double gap = family.GetLineSpacing(style) - family.GetEmHeight(style);

            // in pixels
            return (int) Math.Ceiling(inchPerPoint * (gap));
        }

        /// <summary>
        /// Gets the height of the font point.
        /// </summary>
        /// <param name="font">The font.</param>
        /// <returns>one glyph line height in font point space</returns>
        private static float GetFontPointHeight(Font font)
        {
            // image and graphics are only used to measure string height, not really draw any
            Image image = new Bitmap(100, 100, PixelFormat.Format32bppArgb);
            Graphics graphics = Graphics.FromImage(image);
            SizeF size = graphics.MeasureString("A", font);
            graphics.Dispose();
            image.Dispose();
            return size.Height;
        }
    }
}
