/*
 * E08 holds a set of E05 text entries with a main and a minor font and color, and works them
 * through GDI+ in three steps. updateDimension measures each string, updateLocation lets each
 * entry place itself and merges their rectangles into boundary, and paint draws them. The bounds
 * in updateLocation read the width and height that updateDimension writes. Entries of type
 * TEXT_MINOR use minorTextFont1 and minorTextColor1, and all others use textFont and textColor.
 */
using System.Drawing;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
    class E08 : E01
    {
        public E05[] textStrs;

        public Font textFont;
        public Color textColor;

        public Font minorTextFont1;
        public Color minorTextColor1;
        
        public E00 boundary;

        public E08() 
        {
            boundary = null;
            textStrs = null;
            textFont = new Font("Arial", 12, FontStyle.Regular);
            textColor = Color.Black;
            minorTextFont1 = new Font("Arial", 10, FontStyle.Regular);
            minorTextColor1 = Color.Black; 
        }

        /// <summary>
        /// Returns false when there are no entries. Each size is rounded by adding 0.5 and
        /// truncating, so a width of 12.6 becomes 13 and 12.4 becomes 12.
        /// </summary>
        public bool updateDimension()
        {
            if (textStrs == null) return false;
            for (int i = 0; i < textStrs.Length; i++)
            {

                // The 100×100 bitmap only supplies a Graphics to measure with; both are disposed
                // for each entry.
                Image img = new Bitmap(100, 100, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics gf = System.Drawing.Graphics.FromImage(img);
                System.Drawing.SizeF _textSize;

                if (textStrs[i].textType == E05.TEXT_MINOR)
                {
                    _textSize = gf.MeasureString(textStrs[i].textStr, minorTextFont1);
                }
                else
                {
                    _textSize = gf.MeasureString(textStrs[i].textStr, textFont);
                }

                textStrs[i].width = (int)(_textSize.Width + 0.5f);
                textStrs[i].height = (int)(_textSize.Height + 0.5f);
                gf.Dispose();
                img.Dispose();
            }
            return true;
        }
        public void updateLocation()
        {
            // The ±65535 starting values let the first entry set all four bounds. boundary is
            // replaced only when the result has positive width and height; otherwise it keeps its
            // previous value, which may be null.
            int minX = 65535, minY = 65535;
            int maxX = -65535, maxY = -65535;
            if (textStrs == null) return;
            for (int i = 0; i < textStrs.Length; i++)
            {
                textStrs[i].updateLocation();
                if (textStrs[i].x < minX) minX = textStrs[i].x;
                if (textStrs[i].x + textStrs[i].width > maxX) maxX = textStrs[i].x + textStrs[i].width;
                if (textStrs[i].y < minY) minY = textStrs[i].y;
                if (textStrs[i].y + textStrs[i].height > maxY) maxY = textStrs[i].y + textStrs[i].height;
            }
            if (minX < maxX && minY < maxY)
            {
                boundary = new E00(minX, minY, maxX - minX, maxY - minY);
            }
        }

        /// <summary>
        /// Writes the chosen color into each entry before painting it, overwriting any color the
        /// entry held.
        /// </summary>
        public void paint(Graphics graphics, int x, int y)
        {
            if (textStrs == null) return;
            for (int i = 0; i < textStrs.Length; i++)
            {
                if (textStrs[i].textType == E05.TEXT_MINOR)
                {
                    textStrs[i].color = minorTextColor1;
                    textStrs[i].paint(graphics, x, y, minorTextFont1);
                }
                else
                {//0:TEXT_STANDARD; 2:TEXT_STANDARD_NOWRAP
                    textStrs[i].color = textColor;
                    textStrs[i].paint(graphics, x, y, textFont);
                }

            }
        }
    }
}
