/*
 * Turns a message into a laid-out, paintable barcode: a format object given through setBarcodeSpec
 * validates options and converts the message into abstract bars, which this class wraps, sizes and
 * draws. The layout nests the bars inside padding (barsBackground) and the padding inside bearer
 * bars (perimeterScheme), with text pieces (hriInfo) placed around them. The usual order is to set
 * the spec, call updateFeatureStatus then assignFeatureParameters, translate the main and any
 * supplementary message, prepare the text, apply colors, call calculateBarcodeDimension and
 * finally paint. Several of these steps read the spec without a null check, so it must be set
 * first.
 */
using System;
using System.Drawing;

using GALDALIA.EvbeVexGeneratorTrial.Resources;
using GALDALIA.EvbeVexGeneratorTrial.Native;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class C03 : C01
    {
        /// <summary>
        /// barsInfo holds the bars, barsBackground the padding around them, perimeterScheme the
        /// bearer bars around that and hriInfo the text; all four are created in the constructor
        /// and never replaced.
        /// </summary>
        private C09 barsInfo;
        private C02 barsBackground;
        private C07 perimeterScheme;
        private C08 hriInfo;
        /// <summary>
        /// Null until setBarcodeSpec; the two translate methods return 4096 while it is null, but
        /// the other methods dereference it directly.
        /// </summary>
        private A00 barcodeSpec;
        private bool hasChecksum;
        /// <summary>
        /// Set by updateFeatureStatus: 1 gives bearer bars on all four sides, 2 only top and
        /// bottom, any other value none.
        /// </summary>
        private int bearerBarStatus;
        /// <summary>
        /// Holds the value returned by validateQuietZone: 1 pads all four sides of the bars, 2 only
        /// leading and trailing, any other value no padding.
        /// </summary>
        private int trialFieldPosition;
        /// <summary>
        /// When false, prepareHRI builds no text, paint skips it and updateBarcodeDimension does
        /// not stretch the height down to the text.
        /// </summary>
        private bool hasHRI;

        public Font textFont;
        public Color textColor;
        public Font minorTextFont1;
        public Color minorTextColor1;

        /// <summary>
        /// Module width and bar height in pixels as handed to barsInfo; the resize methods multiply
        /// or grow them in place, so a later resize starts from the enlarged values.
        /// </summary>
        public int barWidth, barHeight;
        /// <summary>
        /// Added around width and height only when painting; the resize methods add leftover space
        /// to them instead of resetting them.
        /// </summary>
        public int leftMargin, rightMargin, topMargin, bottomMargin;
        public int textMargin;
        public int shortBar, tallBar;
        /// <summary>
        /// Bearer bar thickness for the left/right sides and for the top/bottom sides, copied into
        /// perimeterScheme by assignFeatureParameters.
        /// </summary>
        public int bearerBarHori, bearerBarVert;
        /// <summary>
        /// Pixel gap handed to barsInfo as the interval between the main and supplementary symbols.
        /// </summary>
        public int supSpace;
        public Color barColor, spaceColor;

        /// <summary>
        /// Overlay text settings, changed only through the setters in the trial region; a
        /// trialFrequency of 1 means the overlay is drawn on every paint.
        /// </summary>
        private bool showTrialText;
        private string trialText;
        private Font trialFont;
        private Color trialColor;
        private int trialFrequency;
        private int trialPosition;

        /// <summary>
        /// Starts with one-pixel modules, 80-pixel bars, no margins, 3-pixel bearer bars, black on
        /// white and the overlay off; both status fields start at 0, so there is no padding and no
        /// bearer bar until updateFeatureStatus runs.
        /// </summary>
        public C03()
        {
            barsInfo = new C09();
            barsBackground = new C02();
            perimeterScheme = new C07();
            hriInfo = new C08();

            barcodeSpec = null;
            bearerBarStatus = 0;
            trialFieldPosition = 0;
            hasChecksum = false;
            bearerBarStatus = 0;
            trialFieldPosition = 0;

            hasHRI = true;

            textFont = new Font("Arial", 9f, FontStyle.Regular);
            textColor = Color.Black;
            minorTextFont1 = new Font("Arial", 9f, FontStyle.Regular);
            minorTextColor1 = Color.Black;

            barWidth = 1;
            barHeight = 80;
            leftMargin = 0;
            rightMargin = 0;
            topMargin = 0;
            bottomMargin = 0;
            textMargin = 0;
            shortBar = 32;
            tallBar = 80;
            bearerBarHori = 3;
            bearerBarVert = 3;

            barColor = Color.Black;
            spaceColor = Color.White;
            #region trial
            showTrialText = false;
            trialText = "";
            trialFont = new Font("Arial", 12f, FontStyle.Regular);
            trialColor = Color.Red;
            trialFrequency = 1;
            trialPosition = 0;
            #endregion
        }

        /// <summary>
        /// Each requested option goes through the spec's matching validator and the returned value
        /// is stored, so the spec can override an option it does not allow. Only statuses are
        /// stored here; assignFeatureParameters must run afterwards to turn them into widths.
        /// </summary>
        public void updateFeatureStatus(bool hasChecksum, int quietZoneType, 
            int bearerBarType, bool hasHRI)
        {
            this.hasChecksum = barcodeSpec.validateChecksum(hasChecksum);
            this.trialFieldPosition = barcodeSpec.validateQuietZone(quietZoneType);
            this.bearerBarStatus = barcodeSpec.validateBearerBar(bearerBarType);

            this.hasHRI = barcodeSpec.validateHRI(hasHRI);
        }

        /// <summary>
        /// Converts the statuses saved by updateFeatureStatus into widths on barsBackground and
        /// perimeterScheme. Padding is ten times barWidth and the vertical size is also taken from
        /// barWidth, so with barWidth 2 each padded side gets 20 pixels. Run it before
        /// calculateBarcodeDimension, which may multiply these widths.
        /// </summary>
        public void assignFeatureParameters(bool hasChecksum, int quietZoneType, 
            int bearerBarType, bool hasHRI)
        {
            int barWidthInPixel = barWidth * 10;
            int barHeightInPixel = barWidth * 10;

            switch (trialFieldPosition)
            {
                case 1:
                    barsBackground.leadingWidth = barWidthInPixel;
                    barsBackground.trailingWidth = barWidthInPixel;
                    barsBackground.topWidth = barHeightInPixel;
                    barsBackground.bottomWidth = barHeightInPixel;
                    break;
                case 2:
                    barsBackground.leadingWidth = barWidthInPixel;
                    barsBackground.trailingWidth = barWidthInPixel;
                    barsBackground.topWidth = 0;
                    barsBackground.bottomWidth = 0;
                    break;
                default:
                    barsBackground.leadingWidth = 0;
                    barsBackground.trailingWidth = 0;
                    barsBackground.topWidth = 0;
                    barsBackground.bottomWidth = 0;
                    break;
            }

            switch (bearerBarStatus)
            {
                case 1:
                    perimeterScheme.leftWidth = bearerBarHori;
                    perimeterScheme.rightWidth = bearerBarHori;
                    perimeterScheme.topWidth = bearerBarVert;
                    perimeterScheme.bottomWidth = bearerBarVert;
                    break;
                // Status 2 keeps only the top and bottom bars, each bearerBarVert thick.
                case 2:
                    perimeterScheme.leftWidth = 0;
                    perimeterScheme.rightWidth = 0;
                    perimeterScheme.topWidth = bearerBarVert;
                    perimeterScheme.bottomWidth = bearerBarVert;
                    break;
                default:
                    perimeterScheme.leftWidth = 0;
                    perimeterScheme.rightWidth = 0;
                    perimeterScheme.topWidth = 0;
                    perimeterScheme.bottomWidth = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds the main symbol: the spec turns the input into codeword values, optionally
        /// appends a check value, then translates them into abstract bars wrapped one-to-one in C06
        /// objects. Returns 0 even when no bars come out, in which case the previous bars are kept.
        /// </summary>
        public int translateMessage(A01 userInput)
        {
            if (barcodeSpec == null)
            {
                return 4096;
            }

            int[] msgValSeq = barcodeSpec.convertCodeword(userInput);
            if (hasChecksum)
            {
                msgValSeq = barcodeSpec.appendCheckSum(msgValSeq);
            }
            C04[] symbol = barcodeSpec.translate(msgValSeq);
            if (symbol != null && symbol.Length > 0)
            {
                barsInfo.bars = new C06[symbol.Length];
                for (int i = 0; i < symbol.Length; ++i)
                {
                    barsInfo.bars[i] = new C06();
                    barsInfo.bars[i].abstractBar = symbol[i];
                }
            }

            // For the type codes listed the spec also yields a grid of rows, and the cast selects
            // that format's translate2D; any other code leaves dim2Symbol null, so bars2D keeps
            // whatever it held.
            C04[][] dim2Symbol = null;
            if (barcodeSpec.getType() == 101)
            {
                dim2Symbol = ((E03)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 104)
            {
                dim2Symbol = ((E04)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 102)
            {
                dim2Symbol = ((B00)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 103)
            {
                dim2Symbol = ((D05)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 105)
            {
                dim2Symbol = ((D06)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 49)
            {
                dim2Symbol = ((F07)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 50)
            {
                dim2Symbol = ((F05)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 53)
            {
                dim2Symbol = ((F09)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 201)
            {
                // The Resources. prefix is required because names declared in this namespace, such
                // as C03 itself, take precedence over those brought in by the using directive.
                dim2Symbol = ((Resources.C05)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 202)
            {
                dim2Symbol = ((Resources.C04)barcodeSpec).translate2D(msgValSeq);
            }
            else if (barcodeSpec.getType() == 203)
            {
                dim2Symbol = ((Resources.C03)barcodeSpec).translate2D(msgValSeq);
            }

            if (dim2Symbol != null && dim2Symbol.Length > 0)
            {
                // Every row is allocated with the first row's length; once bars2D is non-empty,
                // calculateBarcodeDimension takes the 2D path.
                barsInfo.bars2D = new C06[dim2Symbol.Length][];

                for (int i = 0; i < dim2Symbol.Length; ++i)
                {
                    barsInfo.bars2D[i] = new C06[dim2Symbol[0].Length];
                }

                for (int i = 0; i < dim2Symbol.Length; ++i)
                {
                    for (int j = 0; j < dim2Symbol[i].Length; ++j)
                    {
                        barsInfo.bars2D[i][j] = new C06();
                        barsInfo.bars2D[i][j].abstractBar = dim2Symbol[i][j];
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds the supplementary symbol from values the caller supplies, passing 1 to the spec's
        /// translate overload. Returns 4096 without a spec, 256 when nothing is produced (sBars is
        /// then left as before) and 0 once sBars is filled.
        /// </summary>
        public int translateSMessage(int[] msgValSeq)
        {
            if (barcodeSpec == null)
            {
                return 4096;
            }
            C04[] symbol = barcodeSpec.translate(msgValSeq, 1);
            if (symbol == null || symbol.Length <= 0)
            {
                return 256;
            }
            
            barsInfo.sBars = new C06[symbol.Length];
            for (int i = 0; i < symbol.Length; ++i)
            {
                barsInfo.sBars[i] = new C06();
                barsInfo.sBars[i].abstractBar = symbol[i];
            }
            return 0;
        }

        /// <summary>
        /// Gets text pieces from the spec for the main and the supplementary values and links each
        /// piece to the bar array it labels. Run it after both translate calls, because
        /// parentSymbol keeps the bars and sBars arrays that exist at this moment.
        /// </summary>
        public void prepareHRI(int[] msgValSeq, int[] sMsgValSeq)
        {
            if (!hasHRI)
            {
                return;
            }
            C05[] t1 = barcodeSpec.convertToHRI(msgValSeq, hasChecksum);
            C05[] t2 = barcodeSpec.convertToHRI(sMsgValSeq, hasChecksum, 1);

            // Main pieces come first, then supplementary ones; if the main text is empty nothing
            // is stored even when supplementary text exists, and textStrs keeps its earlier value.
            if (t1 != null && t1.Length > 0)
            {
                if (t2 != null && t2.Length > 0)
                {
                    hriInfo.textStrs = new C05[t1.Length + t2.Length];
                    for (int r = 0; r < t1.Length; ++r)
                    {
                        hriInfo.textStrs[r] = t1[r];
                        hriInfo.textStrs[r].parentSymbol = barsInfo.bars;
                    }
                    for (int r = t1.Length; r < hriInfo.textStrs.Length; ++r)
                    {
                        hriInfo.textStrs[r] = t2[r - t1.Length];
                        hriInfo.textStrs[r].parentSymbol = barsInfo.sBars;
                    }
                    return;
                }

                hriInfo.textStrs = new C05[t1.Length];
                for (int r = 0; r < hriInfo.textStrs.Length; ++r)
                {
                    hriInfo.textStrs[r] = t1[r];
                    hriInfo.textStrs[r].parentSymbol = barsInfo.bars;
                }
            }
        }

        /// <summary>
        /// The space color fills this element, the padding and the text background, while the bar
        /// color goes to the bearer bars and dark bars. Call it again after changing any color
        /// field, since each part holds its own Color value.
        /// </summary>
        public void updateBarcodeColor()
        {
            color = spaceColor;
            perimeterScheme.color = barColor;
            barsBackground.color = spaceColor;

            barsInfo.setDarkBarColor(barColor);
            barsInfo.setLightBarColor(spaceColor);

            hriInfo.color = spaceColor;
            hriInfo.textColor = textColor;
            hriInfo.minorTextColor1 = minorTextColor1;
        }

        /// <summary>
        /// Pushes pixel sizes and the spec's ratios into barsInfo and the fonts into hriInfo. A
        /// positive fixed height-to-width ratio overrides barHeight: barWidth 3 with ratio 1.5
        /// gives a module height of 4 after truncation. The supplementary height is the prime ratio
        /// times barHeight, also truncated, so 0.9 with 80 gives 72.
        /// </summary>
        public void updateBarcodeDimensionParameters()
        {            
            barsInfo.setModuleWidthInPixel(barWidth);
            float fixedRatio = barcodeSpec.getHeightWidthRatio();
            if (fixedRatio > 0)
            {
                barsInfo.setModuleHeightInPixel((int)(barWidth * fixedRatio));
            }
            else
            {
                barsInfo.setModuleHeightInPixel(barHeight);
            }
            barsInfo.setTwoWidth(barcodeSpec.isTypeTwoWidth());
            float wideNarrowRatio = barcodeSpec.getWideNarrowRatio();
            barsInfo.setWideNarrowRatio(wideNarrowRatio);
            float intervalWidthRatio = barcodeSpec.getIntervalWidthRatio();
            barsInfo.setIntervalWidthRatio(intervalWidthRatio);
            float primeRatio = barcodeSpec.getSupplementaryPrimeRatio();
            barsInfo.setsModuleHeightInPixel((int)(primeRatio * barHeight));
            barsInfo.setSymbolIntervalInPixel(supSpace);

            hriInfo.textFont = textFont;
            hriInfo.minorTextFont1 = minorTextFont1;
        }

        /// <summary>
        /// Treats the width and height held on entry as the target size, then measures the natural
        /// size and fits it to the target by whole-number scaling and extra margins.
        /// </summary>
        public void calculateBarcodeDimension(bool isAutoresizing, int barAlignmentMode)
        {
            int originalWidth = this.width;
            int originalHeight = this.height;

            if (barsInfo.bars2D == null || barsInfo.bars2D.Length == 0)
            {
                resetBarcodeDimension(isAutoresizing, barAlignmentMode, 
                    originalWidth, originalHeight);
            }
            else
            {
                resetBarcodeDimension2D(isAutoresizing, barAlignmentMode, 
                    originalWidth, originalHeight);
            }
        }

        private void resetBarcodeDimension(bool isAutoresizing, int barAlignmentMode, 
            int originalWidth, int originalHeight)
        {
            updateBarcodeDimensionParameters();
            updateBarcodeDimension();
            // Only a target wider than the natural size changes anything; a narrower one leaves
            // the barcode at its natural width.
            if (originalWidth > this.width)
            {
                if (isAutoresizing)
                {
                    // Integer division keeps the result within the target: 300 over a natural 95
                    // gives 3. Padding grows only horizontally, while the bearer bars grow by this
                    // factor on every side.
                    int multiplierX = originalWidth / this.width;
                    barsBackground.expand(multiplierX, 1);
                    perimeterScheme.expand(multiplierX, multiplierX);
                    barWidth *= multiplierX;
                    updateBarcodeDimensionParameters();
                    updateBarcodeDimension();
                }
                int additionalWidth = originalWidth - this.width;
                // Leftover width goes to the right margin in mode 0, the left margin in mode 2,
                // and is otherwise split with the odd pixel on the right, so 15 gives 7 left and 8
                // right.
                if (barAlignmentMode == 0)
                {
                    this.rightMargin += additionalWidth;
                }
                else if (barAlignmentMode == 2)
                {
                    this.leftMargin += additionalWidth;
                }
                else
                {
                    this.leftMargin += additionalWidth / 2;
                    this.rightMargin += additionalWidth - additionalWidth / 2;
                }
            }

            if (originalHeight > this.height)
            {
                if (isAutoresizing)
                {
                    // The whole height difference is added to the bars and the layout is measured
                    // again; whatever is still short of the target is split between top and bottom
                    // margins, the odd pixel at the bottom.
                    barHeight += originalHeight - this.height;
                    updateBarcodeDimensionParameters();
                    updateBarcodeDimension();
                }
                int additionalHeight = originalHeight - this.height;
                this.topMargin += additionalHeight / 2;
                this.bottomMargin += additionalHeight - additionalHeight / 2;
            }
        }

        /// <summary>
        /// Both factors come from the first measurement and are applied at once, width and height
        /// independently: a natural 50x50 with a target of 170x120 gives factors 3 and 2. Without
        /// autoresizing both stay 1 and only the margins take up the difference.
        /// </summary>
        private void resetBarcodeDimension2D(bool isAutoresizing, int barAlignmentMode,
            int originalWidth, int originalHeight)
        {
            updateBarcodeDimensionParameters();
            updateBarcodeDimension();

            int multiplierX = 1;
            if (isAutoresizing)
            {
                if (originalWidth > this.width)
                {
                    multiplierX = originalWidth / this.width;
                }
            }

            int multiplierY = 1;
            if (isAutoresizing)
            {
                if (originalHeight > this.height)
                {
                    multiplierY = originalHeight / this.height;
                }
            }

            // This runs even when both factors are 1, in which case the second measurement repeats
            // the first.
            barWidth *= multiplierX;
            barHeight *= multiplierY;
            barsBackground.expand(multiplierX, multiplierY);
            perimeterScheme.expand(multiplierX, multiplierY);
            updateBarcodeDimensionParameters();
            updateBarcodeDimension();

            int additionalWidth = originalWidth - this.width;
            if (additionalWidth > 0)
            {
                if (barAlignmentMode == 0)
                {
                    this.rightMargin += additionalWidth;
                }
                else if (barAlignmentMode == 2)
                {
                    this.leftMargin += additionalWidth;
                }
                else
                {
                    this.leftMargin += additionalWidth / 2;
                    this.rightMargin += additionalWidth - additionalWidth / 2;
                }
            }

            int additionalHeight = originalHeight - this.height;
            if (additionalHeight > 0)
            {
                this.topMargin += additionalHeight / 2;
                this.bottomMargin += additionalHeight - additionalHeight / 2;
            }
        }

        /// <summary>
        /// Places the parts from the origin and sums the nested sizes: bars 95 wide with 10-pixel
        /// padding on each side and 3-pixel bearer bars give a padded width of 115 and a total of
        /// 121. Height follows the same nesting and then grows to fit text above or below.
        /// </summary>
        public void updateBarcodeDimension()
        {
            this.setObjLocation(0, 0);
            barsInfo.updateDimension();
            hriInfo.updateDimension();

            barsBackground.width = barsBackground.leadingWidth
                + barsInfo.width + barsBackground.trailingWidth;

            barsBackground.height = barsBackground.topWidth + barsInfo.height
                + barsBackground.bottomWidth;
            
            perimeterScheme.width = perimeterScheme.leftWidth
                + barsBackground.width + perimeterScheme.rightWidth;

            perimeterScheme.height = perimeterScheme.topWidth + barsBackground.height
                + perimeterScheme.bottomWidth;

            hriInfo.updateLocation();
            width = perimeterScheme.width;
            height = perimeterScheme.height;

            // Text placed above the top edge has a negative y, so everything moves down by that
            // amount: a y of -14 shifts the bars 14 pixels and adds 14 to the height.
            if (hriInfo.boundary != null && hriInfo.boundary.y < 0)
            {
                int additionalHeight = 0 - hriInfo.boundary.y;
                setObjLocation(0, additionalHeight);
                barsInfo.updateDimension();
                hriInfo.updateLocation();
                height = perimeterScheme.height + additionalHeight;
            }

            int hriHeight = 0;
            if (hriInfo == null || !hasHRI)
            {
                return;
            }

            if (hriInfo.textStrs != null)
            {
                // Only the first text piece decides how far down the height reaches.
                hriHeight = hriInfo.textStrs[0].y + hriInfo.textStrs[0].height;
            }
            if (height < hriHeight)
            {
                height = hriHeight;
            }
        }

        /// <summary>
        /// Places each part inside the previous one: perimeter at (x, y), padding offset by the
        /// left and top bearer widths, bars further offset by the leading and top padding; sizes
        /// are not changed.
        /// </summary>
        private void setObjLocation(int x, int y)
        {
            perimeterScheme.x = x;
            perimeterScheme.y = y;

            barsBackground.x = perimeterScheme.x + perimeterScheme.leftWidth;
            barsBackground.y = perimeterScheme.y + perimeterScheme.topWidth;

            barsInfo.x = barsBackground.x + barsBackground.leadingWidth;
            barsInfo.y = barsBackground.y + barsBackground.topWidth;
        }

        /// <summary>
        /// Paints the whole image: margins are added around the laid-out size, and rotateAngle
        /// picks where trialFieldHeight extra pixels are reserved, 1 on the left, 2 at the top, 3
        /// on the right and 0 at the bottom; any other value reserves nothing. It overwrites x and
        /// y with the margin offset that the private paint uses as its origin.
        /// </summary>
        public void paint(Graphics graphics, int rotateAngle, int trialFieldHeight)
        {
            int actualWidth = width + leftMargin + rightMargin;
            int actualHeight = height + topMargin + bottomMargin;

            x = leftMargin;
            y = topMargin;

            if (rotateAngle == 1)
            {
                x += trialFieldHeight;
                actualWidth += trialFieldHeight;
            }
            else if (rotateAngle == 2)
            {
                y += trialFieldHeight;
                actualHeight += trialFieldHeight;
            }
            else if (rotateAngle == 3)
            {
                actualWidth += trialFieldHeight;
            }
            else if (rotateAngle == 0)
            {
                actualHeight += trialFieldHeight;
            }

            // The full area, margins and reserved strip included, is filled with the element color
            // before the content is drawn over it.
            graphics.FillRectangle(new SolidBrush(color), 0, 0, actualWidth, actualHeight);

            paint(graphics);
        }

        /// <summary>
        /// Copies the top-left newWidth by newHeight region of b, clamped to b's size, into a new
        /// 32-bit ARGB bitmap turned by 90, 180 or 270 degrees, one pixel at a time; any other
        /// degree returns null.
        /// </summary>
        protected Bitmap rotateImage(Bitmap b, int degree, int newWidth, int newHeight)
        {
            int oriWidth = b.Width;
            int oriHeight = b.Height;

            if (newWidth > oriWidth) newWidth = oriWidth;
            if (newHeight > oriHeight) newHeight = oriHeight;

            Bitmap returnBitmap = null;
            if (degree == 90)
            {
                returnBitmap = new Bitmap(newHeight, newWidth,
                   System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                for (int j = 0; j < newWidth; ++j)
                {
                    for (int i = 0; i < newHeight; ++i)
                    {
                        // Source pixel (j, i) goes to (i, newWidth - 1 - j), so the top row
                        // becomes the left column read from bottom to top; in a 4x2 region, (0, 0)
                        // lands at (0, 3).
                        returnBitmap.SetPixel(i, newWidth - (j + 1),
                            b.GetPixel(j, i));
                    }
                }
            }
            if (degree == 180)
            {
                returnBitmap = new Bitmap(newWidth , newHeight,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                for (int j = 0; j < newWidth; ++j)
                {
                    for (int i = 0; i < newHeight; ++i)
                    {
                        // Both coordinates are mirrored, so (0, 0) lands at (newWidth - 1,
                        // newHeight - 1).
                        returnBitmap.SetPixel(newWidth - (j + 1), newHeight - (i + 1),
                            b.GetPixel(j, i));
                    }
                }
            }
            if (degree == 270)
            {
                returnBitmap = new Bitmap(newHeight , newWidth,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                for (int j = 0; j < newWidth; ++j)
                {
                    for (int i = 0; i < newHeight; ++i)
                    {
                        // Source pixel (j, i) goes to (newHeight - 1 - i, j), so the top row
                        // becomes the right column read from top to bottom.
                        returnBitmap.SetPixel(newHeight - (i + 1), j,
                            b.GetPixel(j, i));
                    }
                }
            }
            return returnBitmap;
        }

        /// <summary>
        /// Draws back to front relative to the (x, y) set by the public paint: element fill, bearer
        /// bars, padding, bars, then text and overlay.
        /// </summary>
        private void paint(Graphics g)
        {
            g.FillRectangle(new SolidBrush(color), x, y, width, height);

            if (perimeterScheme.width > 0 && perimeterScheme.height > 0)
            {
                if (perimeterScheme.topWidth > 0)
                {
                    g.FillRectangle(new SolidBrush(perimeterScheme.color),
                        x + perimeterScheme.x, y + perimeterScheme.y,
                        perimeterScheme.width, perimeterScheme.topWidth);
                }
                // The bottom bearer bar starts just below the padding, so its y is taken from
                // barsBackground rather than perimeterScheme.
                if (perimeterScheme.bottomWidth > 0)
                {
                    g.FillRectangle(new SolidBrush(perimeterScheme.color),
                        x + perimeterScheme.x, y + barsBackground.y + barsBackground.height,
                        perimeterScheme.width, perimeterScheme.bottomWidth);
                }

                if (perimeterScheme.leftWidth > 0)
                {
                    g.FillRectangle(new SolidBrush(perimeterScheme.color),
                        x + perimeterScheme.x, y + perimeterScheme.y,
                        perimeterScheme.leftWidth, perimeterScheme.height);
                }
                // The right bearer bar likewise starts at the padding's right edge.
                if (perimeterScheme.rightWidth > 0)
                {
                    g.FillRectangle(new SolidBrush(perimeterScheme.color),
                        x + barsBackground.x + barsBackground.width, y + perimeterScheme.y,
                        perimeterScheme.rightWidth, perimeterScheme.height);
                }
            }
            if (barsBackground.width > 0 && barsBackground.height > 0)
            {
                g.FillRectangle(new SolidBrush(barsBackground.color),
                    x + barsBackground.x, y + barsBackground.y,
                    barsBackground.width, barsBackground.height);
            }

            barsInfo.paint(g, x, y);

            if (hasHRI)
            {
                hriInfo.paint(g, x, y);
            }

            // The overlay is drawn at the bars' origin only when it is enabled, trialPosition is 0
            // and the frequency check passes.
            if (showTrialText && shouldDrawTrialText() && trialPosition == 0)
                g.DrawString(trialText, trialFont, new SolidBrush(trialColor), x + barsInfo.x, y + barsInfo.y);
        }

        /// <summary>
        /// A frequency below 2 always draws; otherwise a random value from 0 to 999 must divide
        /// evenly by trialFrequency, so 4 succeeds for 250 of the 1000 values.
        /// </summary>
        private bool shouldDrawTrialText()
        {
            if (trialFrequency < 2) { return true; }
            Random r = new Random();
            return (r.Next(1000) % trialFrequency == 0);
        }

        public A00 getBarcodeSpec()
        {
            return barcodeSpec;
        }

        /// <summary>
        /// Replacing the spec does not clear the statuses, bars or text built with the previous
        /// one; they change only when those steps run again.
        /// </summary>
        public void setBarcodeSpec(A00 barcodeSpec)
        {
            this.barcodeSpec = barcodeSpec;
        }

        public void setBarColor(Color color)
        {
            barColor = color;
        }

        public void setSpaceColor(Color color)
        {
            spaceColor = color;
        }

        #region trial
        public void setaaa(bool value) { showTrialText = value; }
        public void setbbb(string value) { trialText = value; }
        public void setccc(Font font) { trialFont = font; }
        public void setddd(Color color) { trialColor = color; }
        /// <summary>
        /// Values below 2, zero and negatives included, are stored as 1, which shouldDrawTrialText
        /// treats as drawing every time.
        /// </summary>
        public void seteee(int value) { trialFrequency = (value < 2) ? 1 : value; }
        public void setfff(int value) { trialPosition = value; }
        #endregion
    }
}
