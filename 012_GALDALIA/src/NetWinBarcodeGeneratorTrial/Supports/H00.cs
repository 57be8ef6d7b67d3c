/*
 * Turns a Font's measured text height into whole-number metrics; each public method measures
 * afresh on a scratch bitmap and scales font-family design units by that height.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Get infomation about the Font and Image.
    /// </summary>
    internal class H00
    {

        public static int GetFontHeight(Font font)
        {
            float size = MeasureText(font);
            FontFamily ff = font.FontFamily;
            FontStyle style = System.Drawing.FontStyle.Regular;
            // Scale factor from design units to measured height, always taken from Regular-style
            // family metrics.
            double lineSpace = (double)size / ff.GetLineSpacing(style);
            // Multiplying back by line spacing gives the measured height, rounded up.
            return (int)Math.Ceiling(lineSpace * ff.GetLineSpacing(style));

        }

        public static int GetFontTopMargin(Font font)
        {
            float size = MeasureText(font);
            FontFamily ff = font.FontFamily;
            FontStyle style = System.Drawing.FontStyle.Regular;
            double lineSpace = (double)size / ff.GetLineSpacing(style);
            // Example: height 20, line spacing 2355, em height 2048 gives topBlank 307 and
            // Ceiling(20/2355*307)=Ceiling(2.61)=3.
            double topBlank = ff.GetLineSpacing(style) - ff.GetEmHeight(style);
            return (int)Math.Ceiling(lineSpace * topBlank);

        }

        private static float MeasureText(Font a)
        {
            // Create a dummy image
            Image tmpImage = new Bitmap(100, 100, PixelFormat.Format32bppArgb);
            Graphics tmpGraphics = Graphics.FromImage(tmpImage);
            SizeF actualSize = tmpGraphics.MeasureString("A", a);
            tmpGraphics.Dispose();
            tmpImage.Dispose();
            return actualSize.Height;
        }
    }

}
