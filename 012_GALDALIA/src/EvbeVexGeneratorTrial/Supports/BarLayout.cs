/*
 * Positions and colours the elements of a symbol in pixels and then paints them. updateDimension
 * must run before paint. It lays out the main row in bars, then the supplement row in sBars after
 * a gap of symbolIntervalPixels, then each row of bars2D, and sets width and height from the space
 * used. layoutBar derives each element's colour, width, height and vertical offset from its
 * abstractBar and from the pixel settings held in the fields, which the getters and setters
 * expose.
 */
using GALDALIA;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class BarLayout : C01
    {
        /// <summary>
        /// Pixel width of one module. Every element width, interval gap and bars2D row height
        /// scales with it.
        /// </summary>
        private int moduleWidthPixels;

        /// <summary>
        /// When set, every element whose module width is not exactly 1 is drawn at wideRatio
        /// modules instead of its own width.
        /// </summary>
        private bool twoWidthMode;

        private float wideRatio;

        private int barHeightPixels;

        /// <summary>
        /// Height of supplement elements. layoutBar pushes them down so that their bottoms line up
        /// with the main bars.
        /// </summary>
        private int supplementHeightPixels;

        private float trackRatio;

        private float ascenderRatio;

        private float descenderRatio;

        private float intervalRatio;

        private int symbolIntervalPixels;

        private System.Drawing.Color darkColor;

        private System.Drawing.Color lightColor;

        public C06[] bars;

        public C06[] sBars;

        public C06[][] bars2D;

        public BarLayout()
        {
            bars = null;
            sBars = null;
            bars2D = null;
            moduleWidthPixels = 1;
            twoWidthMode = false;
            wideRatio = 2.0f;
            barHeightPixels = 80;
            supplementHeightPixels = 64;
            trackRatio = 1.0f;
            ascenderRatio = 1.0f;
            descenderRatio = 1.0f;
            intervalRatio = 1.0f;
            symbolIntervalPixels = 1;
            darkColor = Color.Black;
            lightColor = Color.White;
        }

        public bool updateDimension()
        {
            int offsetX = 0;
            int offsetY = 0;
            // Null entries in bars are skipped. An interval gap follows each element flagged as an
            // interval, except the last element of bars.
            if (bars != null)
            {
                for (int i = 0; i < bars.Length; i++)
                {
                    if (bars[i] != null)
                    {
                        layoutBar(bars[i], offsetX, 0, true);
                        offsetX += bars[i].width;
                        if (bars[i].abstractBar.isInterval() && i < bars.Length - 1)
                        {
                            offsetX += getIntervalWidthInPixel(moduleWidthPixels);
                        }
                    }
                }

                // Only the main row adds to the height; supplement bars sit beside it at top 0.
                offsetY += barHeightPixels;
            }

            if (sBars != null)
            {
                // The supplement row starts symbolIntervalPixels to the right of where the main
                // row ended. Unlike the main row, it adds an interval gap after every interval
                // element, including the last.
                offsetX += symbolIntervalPixels;
                for (int i = 0; i < sBars.Length; i++)
                {
                    if (sBars[i] != null)
                    {
                        layoutBar(sBars[i], offsetX, 0, false);
                        offsetX += sBars[i].width;
                        if (sBars[i].abstractBar.isInterval())
                        {
                            offsetX += getIntervalWidthInPixel(moduleWidthPixels);
                        }
                    }
                }
            }

            if (bars2D != null)
            {
                // offsetX is not reset before the first row, so that row continues from where bars
                // and sBars stopped. It is reset to 0 only after each row but the last, and width
                // ends as the widest row.
                int maxWidth = 0;
                for (int j = 0; j < bars2D.Length; j++)
                {
                    for (int i = 0; i < bars2D[j].Length; i++)
                    {
                        layoutBar(bars2D[j][i], offsetX, offsetY, true);
                        offsetX += bars2D[j][i].width;
                        if (bars2D[j][i].abstractBar.isInterval())
                        {
                            offsetX += getIntervalWidthInPixel(moduleWidthPixels);
                        }
                    }

                    if (maxWidth < offsetX)
                    {
                        maxWidth = offsetX;
                    }

                    if (j < bars2D.Length - 1)
                    {
                        offsetX = 0;
                    }

                    // Row height comes from the first element of the row: its module height times
                    // moduleWidthPixels if positive, else barHeightPixels. Every row therefore
                    // needs at least one element. Example: module height 3 at 2 px per module
                    // gives a 6-pixel row.
                    if (bars2D[j][0].abstractBar.getModuleHeight() > 0)
                    {
                        offsetY += (int)(bars2D[j][0].abstractBar.getModuleHeight() * moduleWidthPixels);
                    }
                    else
                    {
                        offsetY += barHeightPixels;
                    }
                }

                offsetX = maxWidth;
            }

            width = offsetX;
            height = offsetY;
            return true;
        }

        private void layoutBar(C06 bar, int left, int top, bool isMain)
        {
            // Elements of type -1 get no colour, size or position here.
            if (bar.abstractBar.getType() == -1)
            {
                return;
            }

            if (bar.abstractBar.getType() == 0)
            {
                bar.color = darkColor;
            }
            else
            {
                bar.color = lightColor;
            }

            // Example at 3 px per module: a 1-module element is 3 px. In two-width mode, any other
            // element is (int)(2.0*3) = 6 px with the default ratio. Otherwise, a 2.5-module
            // element is (int)7.5 = 7 px.
            if (bar.abstractBar.getModuleWidth() == 1.0f)
            {
                bar.width = moduleWidthPixels;
            }
            else if (twoWidthMode)
            {
                bar.width = (int)(wideRatio * moduleWidthPixels);
            }
            else
            {
                bar.width = (int)(bar.abstractBar.getModuleWidth() * moduleWidthPixels);
            }

            bar.x = left + x;
            float fullHeight = isMain ? barHeightPixels : supplementHeightPixels;
            // typeEx 0 means full height. Any other typeEx scales the full height by
            // getHeightRatio, truncating, except typeEx 4, which rounds. A positive module height
            // then overrides both.
            if (bar.abstractBar.getTypeEx() != 0)
            {
                if (bar.abstractBar.getTypeEx() != 4)
                {
                    bar.height = (int)(fullHeight * bar.abstractBar.getHeightRatio());
                }
                else
                {
                    bar.height = (int)(fullHeight * bar.abstractBar.getHeightRatio() + 0.5);
                }
            }
            else
            {
                bar.height = isMain ? barHeightPixels : supplementHeightPixels;
            }

            if (bar.abstractBar.getModuleHeight() > 0)
            {
                bar.height = (int)(bar.abstractBar.getModuleHeight() * moduleWidthPixels);
            }

            bar.y = y;
            // typeEx 2 centres the element within the full height and typeEx 4 aligns it to the
            // bottom; other values stay at the top. Example: full height 80 and ratio 0.5 give
            // height 40, moved down 20 for typeEx 2 or 40 for typeEx 4.
            switch (bar.abstractBar.getTypeEx())
            {
                case 2:
                    bar.y += (int)((fullHeight - bar.height) / 2);
                    break;

                case 4:
                    bar.y += (int)(fullHeight - bar.height);
                    break;
            }

            bar.y += top;
            // Supplement elements move down by the height difference, 16 px with the defaults of
            // 80 and 64, so both rows share a bottom edge.
            if (!isMain)
            {
                bar.y += barHeightPixels - supplementHeightPixels;
            }
        }

        public void paint(System.Drawing.Graphics graphics, int x, int y)
        {
            // Paints the three groups in the same order updateDimension lays them out, passing x
            // and y to each element.
            if (bars != null)
            {
                for (int i = 0; i < bars.Length; i++)
                {
                    bars[i].paint(graphics, x, y);
                }
            }

            if (sBars != null)
            {
                for (int i = 0; i < sBars.Length; i++)
                {
                    sBars[i].paint(graphics, x, y);
                }
            }

            if (bars2D != null)
            {
                for (int row = 0; row < bars2D.Length; row++)
                {
                    for (int col = 0; col < bars2D[row].Length; col++)
                    {
                        bars2D[row][col].paint(graphics, x, y);
                    }
                }
            }
        }

        public int getModuleWidthInPixel()
        {
            return moduleWidthPixels;
        }

        public void setModuleWidthInPixel(int moduleWidthInPixel)
        {
            moduleWidthPixels = moduleWidthInPixel;
        }

        public bool IsTwoWidth()
        {
            return twoWidthMode;
        }

        public void setTwoWidth(bool twoWidth)
        {
            twoWidthMode = twoWidth;
        }

        public float getWideNarrowRatio()
        {
            return wideRatio;
        }

        public void setWideNarrowRatio(float wideNarrowRatio)
        {
            wideRatio = wideNarrowRatio;
        }

        public int getModuleHeightInPixel()
        {
            return barHeightPixels;
        }

        public void setModuleHeightInPixel(int moduleHeightInPixel)
        {
            barHeightPixels = moduleHeightInPixel;
        }

        public int getsModuleHeightInPixel()
        {
            return supplementHeightPixels;
        }

        public void setsModuleHeightInPixel(int sModuleHeightInPixel)
        {
            supplementHeightPixels = sModuleHeightInPixel;
        }

        public float getTrackFullRatio()
        {
            return trackRatio;
        }

        public void setTrackFullRatio(float trackFullRatio)
        {
            trackRatio = trackFullRatio;
        }

        public float getAscenderFullRatio()
        {
            return ascenderRatio;
        }

        public void setAscenderFullRatio(float ascenderFullRatio)
        {
            ascenderRatio = ascenderFullRatio;
        }

        public float getDescenderFullRatio()
        {
            return descenderRatio;
        }

        public void setDescenderFullRatio(float descenderFullRatio)
        {
            descenderRatio = descenderFullRatio;
        }

        public float getIntervalWidthRatio()
        {
            return intervalRatio;
        }

        public void setIntervalWidthRatio(float intervalWidthRatio)
        {
            intervalRatio = intervalWidthRatio;
        }

        public int getIntervalWidthInPixel(int moduleWidth)
        {
            // Never returns less than 1 pixel, and truncates above that. Example: ratio 1.0 at 3
            // px gives 3, and ratio 0.2 at 3 px gives 0.6 and so 1. A NaN ratio also gives 1,
            // because the test is !(a > 1).
            float a = intervalRatio * moduleWidth;
            if (!(a > 1.0f))
            {
                return 1;
            }

            return (int)a;
        }

        public int getSymbolIntervalInPixel()
        {
            return symbolIntervalPixels;
        }

        public void setSymbolIntervalInPixel(int symbolIntervalInPixel)
        {
            // Zero or negative values are ignored, and the previous gap is kept.
            if (symbolIntervalInPixel > 0)
            {
                symbolIntervalPixels = symbolIntervalInPixel;
            }
        }

        public System.Drawing.Color getDarkBarColor()
        {
            return darkColor;
        }

        public void setDarkBarColor(System.Drawing.Color darkBarColor)
        {
            darkColor = darkBarColor;
        }

        public System.Drawing.Color getLightBarColor()
        {
            return lightColor;
        }

        public void setLightBarColor(System.Drawing.Color lightBarColor)
        {
            lightColor = lightBarColor;
        }
    }
}
