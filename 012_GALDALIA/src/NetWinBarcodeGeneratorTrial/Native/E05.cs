using System;
using System.Drawing;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	/// <summary>
	/// A human-readable text placed against a run of bars (startBarId .. stopBarId) of its symbol.
	/// </summary>
	internal class E05 : E01
	{
		public const int TEXT_STANDARD = 0;
		public const int TEXT_MINOR = 1;

		public const int TEXT_POSITION_BOTTOMCENTER = 0;
		public const int TEXT_POSITION_BOTTOMLEFT = 1;
		public const int TEXT_POSITION_BOTTOMRIGHT = 2;
		public const int TEXT_POSITION_TOPCENTER = 3;

		public String textStr;
		public int textType;
		public int position;
		public int startBarId;
		public int stopBarId;
		public int distanceX;
		public int distanceY;
		public E06[] parentSymbol;

		public E05() : base(Color.Black)
		{
			textStr = "";
			textType = TEXT_STANDARD;
			position = TEXT_POSITION_BOTTOMCENTER;
			startBarId = 0;
			stopBarId = -1;
			distanceX = 0;
			distanceY = 0;
			parentSymbol = null;
		}

		public void updateLocation()
		{
			if (parentSymbol == null || parentSymbol.Length == 0)
				return;

			int last = parentSymbol.Length - 1;
			int start = Math.Max(0, Math.Min(startBarId, last));
			int stop = (stopBarId < 0) ? last : Math.Min(stopBarId, last);
			if (stop < start)
				stop = start;

			int left = parentSymbol[start].x;
			int right = parentSymbol[stop].x + parentSymbol[stop].width;
			int top = int.MaxValue;
			int bottom = int.MinValue;
			for (int i = start; i <= stop; i++)
			{
				if (parentSymbol[i].height <= 0)
					continue;
				top = Math.Min(top, parentSymbol[i].y);
				bottom = Math.Max(bottom, parentSymbol[i].y + parentSymbol[i].height);
			}
			if (top == int.MaxValue)
			{
				top = parentSymbol[start].y;
				bottom = top;
			}

			switch (position)
			{
				case TEXT_POSITION_BOTTOMLEFT:
					x = left - width - distanceX;
					y = bottom + distanceY;
					break;
				case TEXT_POSITION_BOTTOMRIGHT:
					x = right + distanceX;
					y = bottom + distanceY;
					break;
				case TEXT_POSITION_TOPCENTER:
					x = (left + right - width) / 2 + distanceX;
					y = top - height + distanceY;
					break;
				default:
					x = (left + right - width) / 2 + distanceX;
					y = bottom + distanceY;
					break;
			}
		}

		public void paint(Graphics graphics, int x, int y, Font font)
		{
			if (textStr == null || textStr.Length == 0)
				return;
			using (SolidBrush brush = new SolidBrush(color))
				graphics.DrawString(textStr, font, brush, x + this.x, y + this.y);
		}
	}
}
