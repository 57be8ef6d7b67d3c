/*
 * Holds the text lines drawn with a barcode, together with a main font and colour and a minor font
 * and colour. updateDimension measures each line and updateLocation positions the lines and sums
 * them into a bounding rectangle. The measuring has to come first, because the rectangle uses each
 * line's width and height. paint draws every line, using the minor style for lines whose textType
 * is 1 and the main style for all others.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace EvbeVexGeneratorTrial.Supports
{
	class TextBlock : ComponentBase
	{
        public TextLine[] textStrs;
        public Font textFont;
        public Color textColor;
        public Font minorTextFont1;
        public Color minorTextColor1;
		  public Rectangle boundary;

		  public TextBlock()
		  {
			  boundary = Rectangle.Empty;
              textStrs = null;
              textFont = new Font("Arial", 12, FontStyle.Regular);
              textColor = Color.Black;
			  minorTextFont1 = new Font("Arial", 10, FontStyle.Regular);
			  minorTextColor1 = Color.Black;
		  }
        
		public bool updateDimension()
		{
            // With no lines, this returns false and nothing is measured.
            if (textStrs == null){ return false; }
			TextLine[] txtStrArr = textStrs;
            for (int i = 0; i < txtStrArr.Length; i++)
             {
                // A scratch 100 by 100 bitmap is created only to get a Graphics for MeasureString.
                // It is disposed after each line.
                Image image = new Bitmap(100, 100, PixelFormat.Format32bppArgb);
				Graphics g = Graphics.FromImage(image);
				SizeF metrics;
				if ( (txtStrArr[i].textType  == 1))
				   metrics = g.MeasureString(txtStrArr[i].textStr  , minorTextFont1);
				else
				   metrics = g.MeasureString(txtStrArr[i].textStr  , textFont);
				// Adding 0.5 before truncation rounds to the nearest pixel, so 12.6 becomes 13.
				txtStrArr[i].width = (int)(metrics.Width + 0.5F);
				txtStrArr[i].height = (int)(metrics.Height + 0.5F);
				g.Dispose();
				image.Dispose();
			 }
			return true;
		}
		  
		public void updateLocation()
		{
			// The extreme starting values make the first line set all four bounds.
			int minX  = 65535, minY  = 65535, maxX  = -65535, maxY  = -65535;
            if (textStrs == null){ return; }
            for (int i = 0; i < textStrs.Length; i++)
            {
				textStrs[i].updateLocation();
				if (textStrs[i].x < minX) minX = textStrs[i].x;
				if (textStrs[i].x + textStrs[i].width > maxX) maxX = textStrs[i].x + textStrs[i].width;
				if (textStrs[i].y < minY) minY = textStrs[i].y;
				if (textStrs[i].y + textStrs[i].height > maxY) maxY = textStrs[i].y + textStrs[i].height;
			}
			// When the box is empty, for example when every line has zero width, boundary keeps
			// its earlier value.
			if (minX < maxX  && minY < maxY ) boundary = new Rectangle(minX, minY, (maxX-minX), (maxY-minY) );
		}
		  
		public void paint(Graphics graphics, int x, int y)
		{
			if (textStrs == null) return;
            for (int i = 0; i < textStrs.Length; i++)
            {
				 if (textStrs[i].textType == 1)
				 {
					// The colour is written onto each line before painting, so it overrides any
					// colour the line held.
					textStrs[i].color = minorTextColor1;
					textStrs[i].paint(graphics, x, y, minorTextFont1);
				 }
				 else
				 {
					textStrs[i].color = textColor;
					textStrs[i].paint(graphics, x, y, textFont);
				 }
		  }             

		  

		}


	}
}
