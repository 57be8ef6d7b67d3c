using System.Drawing;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	/// <summary>
	/// One drawn bar or space of the symbol, laid out from its bar element.
	/// </summary>
	internal class E06 : E01
	{
		public E04 abstractBar;

		public E06()
		{
			abstractBar = null;
		}

		public void paint(Graphics graphics, int x, int y)
		{
			if (width > 0 && height > 0)
			{
				using (SolidBrush brush = new SolidBrush(color))
					graphics.FillRectangle(brush, x + this.x, y + this.y, width, height);
			}
		}
	}
}
