/*
 * Lays out bars in pixels and paints them. updateDimension walks the main row, the row in sBars
 * and any 2D rows in turn. It gives each bar a color, size and position from the module settings
 * and records the total width and height. paint then draws every bar at an offset. Widths are
 * truncated to whole pixels, and gaps are at least one pixel.
 */
using System.Drawing;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class E09 : E01
	{
		public E06[] bars;

		/// <summary>
		/// Placed one symbol interval after the main row, using sModuleHeightInPixel, with their
		/// bottoms aligned to the main row's bottom.
		/// </summary>
		public E06[] sBars;

		public E06[][] bars2D;

		/// <summary>
		/// Also scales any module height set on a bar: a module height of 10 at 2 pixels gives a
		/// bar 20 pixels tall.
		/// </summary>
		private int moduleWidthInPixel;

		/// <summary>
		/// When set, each bar whose module width is not 1 gets wideNarrowRatio modules instead of
		/// its own width.
		/// </summary>
		private bool twoWidth;

		private float wideNarrowRatio;

		private int moduleHeightInPixel;

		private int sModuleHeightInPixel;

		private float trackFullRatio;

		private float ascenderFullRatio;

		private float descenderFullRatio;

		private float intervalWidthRatio;

		private int symbolIntervalInPixel;

		private Color darkBarColor;

		private Color lightBarColor;

		public E09()
		{
			bars = null;
			sBars = null;
			bars2D = null;
			moduleWidthInPixel = 1;
			twoWidth = false;
			wideNarrowRatio = 2f;
			moduleHeightInPixel = 80;
			sModuleHeightInPixel = 64;
			trackFullRatio = 1f;
			ascenderFullRatio = 1f;
			descenderFullRatio = 1f;
			intervalWidthRatio = 1f;
			symbolIntervalInPixel = 1;
			darkBarColor = Color.Black;
			lightBarColor = Color.White;
		}

		public bool updateDimension()
		{
			int num = 0;
			int num2 = 0;
			if (bars != null)
			{
				for (int i = 0; i < bars.Length; i++)
				{
					if (bars[i] != null)
					{
						layoutBar(bars[i], num, 0);
						num += bars[i].width;
						// In the main row the last bar gets no gap after it. In sBars and 2D rows,
						// every interval bar gets a gap, including the last.
						if (bars[i].abstractBar.isInterval() && i < bars.Length - 1)
						{
							num += getIntervalWidthInPixel(moduleWidthInPixel);
						}
					}
				}
				// sBars add no height of their own.
				num2 += moduleHeightInPixel;
			}
			if (sBars != null)
			{
				num += symbolIntervalInPixel;
				for (int j = 0; j < sBars.Length; j++)
				{
					if (sBars[j] != null)
					{
						layoutBar(sBars[j], num, 0, false);
						num += sBars[j].width;
						if (sBars[j].abstractBar.isInterval())
						{
							num += getIntervalWidthInPixel(moduleWidthInPixel);
						}
					}
				}
			}
			if (bars2D != null)
			{
				// The first 2D row continues from where the earlier rows ended, and later rows
				// restart at x 0. The widest row sets the width.
				int num3 = 0;
				for (int k = 0; k < bars2D.Length; k++)
				{
					for (int l = 0; l < bars2D[k].Length; l++)
					{
						layoutBar(bars2D[k][l], num, num2);
						num += bars2D[k][l].width;
						if (bars2D[k][l].abstractBar.isInterval())
						{
							num += getIntervalWidthInPixel(moduleWidthInPixel);
						}
					}
					if (num3 < num)
					{
						num3 = num;
					}
					if (k < bars2D.Length - 1)
					{
						num = 0;
					}
					// A row whose first bar has a module height uses that height times the module
					// width. Otherwise it uses the default row height.
					if (bars2D[k][0].abstractBar.getModuleHeight() > 0.0)
					{
						num2 += (int)(bars2D[k][0].abstractBar.getModuleHeight() * (double)moduleWidthInPixel);
					}
					else
					{
						num2 += moduleHeightInPixel;
					}
				}
				num = num3;
			}
			width = num;
			height = num2;
			return true;
		}

		/// <summary>
		/// Bars of type -1 are left untouched. Example with 3-pixel modules: module width 1 gives 3
		/// pixels, width 1.5 gives 4, and twoWidth with ratio 2 gives 6.
		/// </summary>
		private void layoutBar(E06 borderBar, int startX, int startY, bool isUpper = true)
		{
			if (borderBar.abstractBar.getType() == -1)
			{
				return;
			}
			if (borderBar.abstractBar.getType() == 0)
			{
				borderBar.color = darkBarColor;
			}
			else
			{
				borderBar.color = lightBarColor;
			}
			if (borderBar.abstractBar.getModuleWidth() == 1f)
			{
				borderBar.width = moduleWidthInPixel;
			}
			else if (twoWidth)
			{
				borderBar.width = (int)(wideNarrowRatio * (float)moduleWidthInPixel);
			}
			else
			{
				borderBar.width = (int)(borderBar.abstractBar.getModuleWidth() * (float)moduleWidthInPixel);
			}
			borderBar.x = startX + x;
			float num = (isUpper ? ((float)moduleHeightInPixel) : ((float)sModuleHeightInPixel));
			// A non-zero extended type scales the row height by the bar's ratio, for example 80 ×
			// 0.3 = 24. Type 4 rounds instead of truncating.
			if (borderBar.abstractBar.getTypeEx() != 0)
			{
				if (borderBar.abstractBar.getTypeEx() != 4)
				{
					borderBar.height = (int)(num * borderBar.abstractBar.getHeightRatio());
				}
				else
				{
					borderBar.height = (int)(num * borderBar.abstractBar.getHeightRatio() + 0.5);
				}
			}
			else
			{
				borderBar.height = (isUpper ? moduleHeightInPixel : sModuleHeightInPixel);
			}
			// An explicit module height replaces any height computed above.
			if (borderBar.abstractBar.getModuleHeight() > 0f)
			{
				borderBar.height = (int)(borderBar.abstractBar.getModuleHeight() * (double)moduleWidthInPixel);
			}
			borderBar.y = y;
			// Type 2 centers the bar in the row, so 80 and 24 give an offset of 28. Type 4 aligns
			// the bar to the bottom, and other types stay at the top.
			switch (borderBar.abstractBar.getTypeEx())
			{
				case 2:
					borderBar.y += (int)((num - (float)borderBar.height) / 2f);
					break;
				case 4:
					borderBar.y += (int)(num - (float)borderBar.height);
					break;
			}
			borderBar.y += startY;
			// Pushes lower-row bars down so their bottoms meet the main row's bottom.
			if (!isUpper)
			{
				borderBar.y += moduleHeightInPixel - sModuleHeightInPixel;
			}
		}

		/// <summary>
		/// Draws the main row, then sBars, then the 2D rows, with the same offset for every bar.
		/// Call it after updateDimension, which sets each bar's position, size and color.
		/// </summary>
		public void paint(Graphics graphics, int x, int y)
		{
			if (bars != null)
			{
				for (int i = 0; i < bars.Length; i++)
				{
					bars[i].paint(graphics, x, y);
				}
			}
			if (sBars != null)
			{
				for (int j = 0; j < sBars.Length; j++)
				{
					sBars[j].paint(graphics, x, y);
				}
			}
			if (bars2D != null)
			{
				for (int k = 0; k < bars2D.Length; k++)
				{
					for (int l = 0; l < bars2D[k].Length; l++)
					{
						bars2D[k][l].paint(graphics, x, y);
					}
				}
			}
		}

		public int getModuleWidthInPixel()
		{
			return moduleWidthInPixel;
		}

		public void setModuleWidthInPixel(int moduleWidthInPixel)
		{
			this.moduleWidthInPixel = moduleWidthInPixel;
		}

		public bool IsTwoWidth()
		{
			return twoWidth;
		}

		public void setTwoWidth(bool twoWidth)
		{
			this.twoWidth = twoWidth;
		}

		public float getWideNarrowRatio()
		{
			return wideNarrowRatio;
		}

		public void setWideNarrowRatio(float wideNarrowRatio)
		{
			this.wideNarrowRatio = wideNarrowRatio;
		}

		public int getModuleHeightInPixel()
		{
			return moduleHeightInPixel;
		}

		public void setModuleHeightInPixel(int moduleHeightInPixel)
		{
			this.moduleHeightInPixel = moduleHeightInPixel;
		}

		public int getsModuleHeightInPixel()
		{
			return sModuleHeightInPixel;
		}

		public void setsModuleHeightInPixel(int sModuleHeightInPixel)
		{
			this.sModuleHeightInPixel = sModuleHeightInPixel;
		}

		public float getTrackFullRatio()
		{
			return trackFullRatio;
		}

		public void setTrackFullRatio(float trackFullRatio)
		{
			this.trackFullRatio = trackFullRatio;
		}

		public float getAscenderFullRatio()
		{
			return ascenderFullRatio;
		}

		public void setAscenderFullRatio(float ascenderFullRatio)
		{
			this.ascenderFullRatio = ascenderFullRatio;
		}

		public float getDescenderFullRatio()
		{
			return descenderFullRatio;
		}

		public void setDescenderFullRatio(float descenderFullRatio)
		{
			this.descenderFullRatio = descenderFullRatio;
		}

		public float getIntervalWidthRatio()
		{
			return intervalWidthRatio;
		}

		public void setIntervalWidthRatio(float intervalWidthRatio)
		{
			this.intervalWidthRatio = intervalWidthRatio;
		}

		/// <summary>
		/// Truncates the product but never returns less than 1: ratio 0.5 at 1 pixel gives 1, and
		/// ratio 2.5 at 2 pixels gives 5.
		/// </summary>
		public int getIntervalWidthInPixel(int moduleWidth)
		{
			float num = intervalWidthRatio * (float)moduleWidth;
			if (!(num > 1f))
			{
				return 1;
			}
			return (int)num;
		}

		public int getSymbolIntervalInPixel()
		{
			return symbolIntervalInPixel;
		}

		/// <summary>
		/// Values of 0 or less are ignored, which keeps the gap at least one pixel.
		/// </summary>
		public void setSymbolIntervalInPixel(int symbolIntervalInPixel)
		{
			if (symbolIntervalInPixel > 0)
			{
				this.symbolIntervalInPixel = symbolIntervalInPixel;
			}
		}

		public Color getDarkBarColor()
		{
			return darkBarColor;
		}

		public void setDarkBarColor(Color darkBarColor)
		{
			this.darkBarColor = darkBarColor;
		}

		public Color getLightBarColor()
		{
			return lightBarColor;
		}

		public void setLightBarColor(Color lightBarColor)
		{
			this.lightBarColor = lightBarColor;
		}
	}
}
