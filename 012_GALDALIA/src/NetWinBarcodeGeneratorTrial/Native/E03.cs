using System;
using System.Drawing;
using System.Drawing.Imaging;

using GALDALIA.NetWinBarcodeGeneratorTrial.Enums;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class E03 : E01 
	{
		private E09 symbol;
		private E02 quietZone;
		private E07 bearerBar;
		private E08 textArea;

		private A00 barcodeSpec;
		private bool checksumEnabled;
		private int bearerBarMode;
		private int quietZoneMode;
		private bool hriEnabled;

		public Font textFont;
		public Color textColor;
		public Font minorTextFont1;
		public Color minorTextColor1;
		public int barWidth;
		public int barHeight;

		public int leftMargin;
		public int rightMargin;
		public int topMargin;
		public int bottomMargin;

		public int textMargin;
		public int shortBar;
		public int tallBar;
		public int bearerBarHori;
		public int bearerBarVert;
		public int supSpace;

		public Color barColor;
		public Color spaceColor;

		private bool demoTextEnabled;
		private String demoText;
		private Font demoTextFont;
		private Color demoTextColor;

		private int demoTextFrequency;
		private int demoTextState;

		public E03()
			: base()
		{
			symbol = new E09();
			quietZone = new E02();
			bearerBar = new E07();
			textArea = new E08();
			barcodeSpec = null;

			bearerBarMode = 0;

			quietZoneMode = 0;

			checksumEnabled = false;

			bearerBarMode = 0;

			quietZoneMode = 0;

			hriEnabled = true;

			textFont = new Font("Arial", (float)9, FontStyle.Regular);
			textColor = Color.Black;
			minorTextFont1 = new Font("Arial", (float)9, FontStyle.Regular);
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

			demoTextEnabled = false;
			demoText = "";
			demoTextFont = new Font("Arial", (float)12, FontStyle.Regular);
			demoTextColor = Color.Red;

			demoTextFrequency = 1;
			demoTextState = 0;
		}

		public void updateFeatureStatus(bool hasChecksum, int quietZoneType, int bearerBarType, bool hasHRI)
		{
			checksumEnabled = this.barcodeSpec.validateChecksum(hasChecksum);

			quietZoneMode = this.barcodeSpec.validateQuietZone(quietZoneType);

			bearerBarMode = this.barcodeSpec.validateBearerBar(bearerBarType);

			hriEnabled = this.barcodeSpec.validateHRI(hasHRI);
		}

		public void assignFeatureParameters(bool hasChecksum, int quietZoneType, int bearerBarType, bool hasHRI)
		{
			int leadingLength = barWidth * 10;
			int edges = barWidth * 10;

			switch (quietZoneMode)
			{
				case 1:
					quietZone.leadingWidth = leadingLength;
					quietZone.trailingWidth = leadingLength;
					quietZone.topWidth = edges;
					quietZone.bottomWidth = edges;
					break;
				case 2:
					quietZone.leadingWidth = leadingLength;
					quietZone.trailingWidth = leadingLength;
					quietZone.topWidth = 0;
					quietZone.bottomWidth = 0;
					break;
				default:
					quietZone.leadingWidth = 0;
					quietZone.trailingWidth = 0;
					quietZone.topWidth = 0;
					quietZone.bottomWidth = 0;
					break;
			}

			switch (bearerBarMode)
			{
				case 1:
					bearerBar.leftWidth = bearerBarHori;
					bearerBar.rightWidth = bearerBarHori;
					bearerBar.topWidth = bearerBarVert;
					bearerBar.bottomWidth = bearerBarVert;
					break;
				case 2:
					bearerBar.leftWidth = 0;
					bearerBar.rightWidth = 0;
					bearerBar.topWidth = bearerBarVert;
					bearerBar.bottomWidth = bearerBarVert;
					break;
				default:
					bearerBar.leftWidth = 0;
					bearerBar.rightWidth = 0;
					bearerBar.topWidth = 0;
					bearerBar.bottomWidth = 0;
					break;
			}
		}

		public int translateMessage(C01 userInput)
		{
			if (this.barcodeSpec == null)
				return 4096;

			int[] codewordSeq = this.barcodeSpec.convertCodeword(userInput);

			if (this.checksumEnabled)
				codewordSeq = this.barcodeSpec.appendCheckSum(codewordSeq);

			// for 1D barcode symbology
			E04[] ab = this.barcodeSpec.translate(codewordSeq);
			if (ab != null && ab.Length > 0)
			{
				symbol.bars = new E06[ab.Length];
				for (int i = 0; i < ab.Length; i++)
				{
					symbol.bars[i] = new E06();
					symbol.bars[i].abstractBar = ab[i];
				}
			}

			// for 2D barcode symbology
			E04[][] ab2 = null;
			if (this.barcodeSpec.getType() == F02.Pdf417)
			{
				ab2 = ((Supports.C03)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.MICROPDF417)
			{
				ab2 = ((C04)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.Datamatrix)
			{
				ab2 = ((Supports.E00)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.Qrcode)
			{
				ab2 = ((B05)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.MICROQRCODE)
			{
				ab2 = ((B06)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.RSS14STACKED)
			{
				ab2 = ((I07)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.RSS14STACKEDOMNI)
			{
				ab2 = ((I05)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.RSSEXPANDEDSTACKED)
			{
				ab2 = ((I09)this.barcodeSpec).translate2D(codewordSeq);
			}
#if WITH_2D_ENCODERS
			if (this.barcodeSpec.getType() == F02.COMPOSITE_CCA)
			{
				ab2 = ((F05)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.COMPOSITE_CCB)
			{
				ab2 = ((F04)this.barcodeSpec).translate2D(codewordSeq);
			}
			else if (this.barcodeSpec.getType() == F02.COMPOSITE_CCC)
			{
				ab2 = ((Supports.F03)this.barcodeSpec).translate2D(codewordSeq);
			}
#endif

			if (ab2 != null && ab2.Length > 0)
			{
				symbol.bars2D = new E06[ab2.Length][];
				for (int i = 0; i < ab2.Length; i++)
				{
					symbol.bars2D[i] = new E06[ab2[0].Length];
				}

				for (int i = 0; i < ab2.Length; i++)
				{
					for (int j = 0; j < ab2[i].Length; j++)
					{
						symbol.bars2D[i][j] = new E06();
						symbol.bars2D[i][j].abstractBar = ab2[i][j];
					}
				}
			}

			return 0;
		} // end of translateMessage

		public int translateSMessage(int[] msgValSeq)
		{
			if (this.barcodeSpec == null)
				return 4096;

			E04[] ab = this.barcodeSpec.translate(msgValSeq, 1);
			if (ab == null || ab.Length <= 0)
				return 256;

			symbol.sBars = new E06[ab.Length];
			for (int i = 0; i < ab.Length; i++)
			{
				symbol.sBars[i] = new E06();
				symbol.sBars[i].abstractBar = ab[i];
			}

			return 0;
		}  // end of translateSMessage


		public void prepareHRI(int[] msgValSeq, int[] sMsgValSeq)
		{
			if (!this.hriEnabled)
				return;

			E05[] ats = this.barcodeSpec.convertToHRI(msgValSeq, this.checksumEnabled);
			E05[] ats2 = this.barcodeSpec.convertToHRI(sMsgValSeq, this.checksumEnabled, 1);

			if (ats != null && ats.Length > 0)
			{
				if (ats2 != null && ats2.Length > 0)
				{
					textArea.textStrs = new E05[ats.Length + ats2.Length];
					for (int i = 0; i < ats.Length; i++)
					{
						textArea.textStrs[i] = ats[i];
						textArea.textStrs[i].parentSymbol = symbol.bars;
					}
					for (int i = ats.Length; i < textArea.textStrs.Length; i++)
					{
						textArea.textStrs[i] = ats2[i - ats.Length];
						textArea.textStrs[i].parentSymbol = symbol.sBars;
					}
				}
				else
				{
					textArea.textStrs = new E05[ats.Length];
					for (int i = 0; i < textArea.textStrs.Length; i++)
					{
						textArea.textStrs[i] = ats[i];
						textArea.textStrs[i].parentSymbol = symbol.bars;
					}
				}
			} // if (ats != null && ats.length > 0)
		} // end of prepareHRI

		public void updateBarcodeColor()
		{
			// The color of the whole barcode panel
			this.color = this.spaceColor;

			// The color of the bearer bars
			bearerBar.color = this.barColor;

			// The color of the quiet zone
			quietZone.color = this.spaceColor;

			// For dark modules
			this.symbol.setDarkBarColor(this.barColor);

			// For light modules
			this.symbol.setLightBarColor(this.spaceColor);

			// text color
			textArea.color = this.spaceColor;
			textArea.textColor = this.textColor;
			textArea.minorTextColor1 = this.minorTextColor1;
		}

		public void updateBarcodeDimensionParameters()
		{
			symbol.setModuleWidthInPixel(barWidth);

			float heightWidthRatio = this.barcodeSpec.getHeightWidthRatio();
			if (heightWidthRatio > 0.0f)
			{
				symbol.setModuleHeightInPixel((int)(barWidth * heightWidthRatio));
			}
			else
			{
				symbol.setModuleHeightInPixel(barHeight);
			}

			symbol.setTwoWidth(this.barcodeSpec.isTypeTwoWidth());

			float wideNarrowRatio = this.barcodeSpec.getWideNarrowRatio();
			symbol.setWideNarrowRatio(wideNarrowRatio);

			float intervalWidthRatio = this.barcodeSpec.getIntervalWidthRatio();
			symbol.setIntervalWidthRatio(intervalWidthRatio);

			float supplementaryPrimeRatio = this.barcodeSpec.getSupplementaryPrimeRatio();
			symbol.setsModuleHeightInPixel((int)(supplementaryPrimeRatio * barHeight));
			symbol.setSymbolIntervalInPixel(supSpace);

			// Information about the text messages
			textArea.textFont = textFont;
			textArea.minorTextFont1 = minorTextFont1;
		}

		// isAutoresizing: whether the barcode is scaled to fill the given size
		// barAlignmentMode (horizontal):
		//   0 - left
		//   1 - center
		//   2 - right
		public void calculateBarcodeDimension(bool isAutoresizing, int barAlignmentMode)
		{
			int realWidth = this.width;
			int realHeight = this.height;

			if (symbol.bars2D == null || symbol.bars2D.Length == 0)
			{
				this.resizeLinearBarcode(isAutoresizing, barAlignmentMode, realWidth, realHeight);
			}
			else
			{
				this.resize2DBarcode(isAutoresizing, barAlignmentMode, realWidth, realHeight);
			}
		}

		private void resizeLinearBarcode(bool isAutoresizing, int barAlignmentMode, int targetWidth, int targetHeight)
		{
			this.updateBarcodeDimensionParameters();
			this.updateBarcodeDimension();

			if (targetWidth > width)
			{
				if (isAutoresizing)
				{ // auto-fit shape
					int scale = targetWidth / width;
					this.quietZone.expand(scale, 1);
					this.bearerBar.expand(scale, scale);

					this.barWidth *= scale;
					this.updateBarcodeDimensionParameters();
					this.updateBarcodeDimension();
				}

				int extra = targetWidth - width;
				if (barAlignmentMode == 0)
				{ // horizontally left
					this.rightMargin += extra;
				}
				else if (barAlignmentMode == 2)
				{ // horizontally right
					this.leftMargin += extra;
				}
				else
				{
					this.leftMargin += extra / 2;
					this.rightMargin += extra - extra / 2;
				}
			}// end of if (targetWidth > width)

			if (targetHeight > height)
			{
				if (isAutoresizing)
				{
					this.barHeight += (targetHeight - height);
					this.updateBarcodeDimensionParameters();
					this.updateBarcodeDimension();
				}

				int extra = targetHeight - height;
				this.topMargin += extra / 2;
				this.bottomMargin += extra - extra / 2;
			}// end of if (targetHeight > height)
		}


		private void resize2DBarcode(bool isAutoresizing, int barAlignmentMode, int targetWidth, int targetHeight)
		{
			this.updateBarcodeDimensionParameters();
			this.updateBarcodeDimension();

			int scaleX = 1;
			if (isAutoresizing && targetWidth > width)
			{
				scaleX = targetWidth / width;
			}

			int scaleY = 1;
			if (isAutoresizing && targetHeight > height)
			{
				scaleY = targetHeight / height;
			}

			this.barWidth *= scaleX;
			this.barHeight *= scaleY;
			this.quietZone.expand(scaleX, scaleY);
			this.bearerBar.expand(scaleX, scaleY);

			this.updateBarcodeDimensionParameters();
			this.updateBarcodeDimension();

			int extra = targetWidth - width;
			if (extra > 0)
			{
				if (barAlignmentMode == 0)
				{ // horizontally left
					this.rightMargin += extra;
				}
				else if (barAlignmentMode == 2)
				{ // horizontally right
					this.leftMargin += extra;
				}
				else
				{
					this.leftMargin += extra / 2;
					this.rightMargin += extra - extra / 2;
				}
			}

			extra = targetHeight - height;
			if (extra > 0)
			{
				this.topMargin += extra / 2;
				this.bottomMargin += extra - extra / 2;
			}
		}

		public void updateBarcodeDimension()
		{
			// The coordinates of the barcode panel on the whole image
			this.locateSubPanels(0, 0);

			// Calculate the dimension of the sub-panels
			symbol.updateDimension();
			textArea.updateDimension();

			// Define the dimension of the quiet zone
			quietZone.width = quietZone.leadingWidth + symbol.width + quietZone.trailingWidth;
			quietZone.height = quietZone.topWidth + symbol.height + quietZone.bottomWidth;

			// Define the dimension of the bearer bars
			bearerBar.width = bearerBar.leftWidth + quietZone.width + bearerBar.rightWidth;
			bearerBar.height = bearerBar.topWidth + quietZone.height + bearerBar.bottomWidth;

			textArea.updateLocation();

			// Define the dimension of the whole barcode panel
			this.width = bearerBar.width;
			this.height = bearerBar.height;

			// For those symbologies with height range, need to update the dimension
			// when the text message area is smaller than the barcode symbol area

			// if text messages are in negative y-coordinate
			if (textArea.boundary != null && textArea.boundary.y < 0)
			{
				int offsetY = -textArea.boundary.y;
				this.locateSubPanels(0, offsetY);

				symbol.updateDimension();
				textArea.updateLocation();

				this.height = bearerBar.height + offsetY;
			}

			// if text messages exceeds the barcode symbol area
			int bottomYOfText = 0;
			if (this.textArea != null && this.hriEnabled)
			{
				if (this.textArea.textStrs != null)
					bottomYOfText = this.textArea.textStrs[0].y + this.textArea.textStrs[0].height;
			}
			if (this.height < bottomYOfText)
			{
				this.height = bottomYOfText;
			}
		}  // end of updateBarcodeDimension


		private void locateSubPanels(int originX, int originY)
		{
			// coordinates of the bearer bars
			bearerBar.x = originX;
			bearerBar.y = originY;

			// coordinates of the quiet zone
			quietZone.x = bearerBar.x + bearerBar.leftWidth;
			quietZone.y = bearerBar.y + bearerBar.topWidth;

			// coordinates of the barcode symbol
			symbol.x = quietZone.x + quietZone.leadingWidth;
			symbol.y = quietZone.y + quietZone.topWidth;
		}

		public void paint(Graphics graphics, int rotateAngle, int trialFieldHeight)
		{
			// calculate size
			int panelWidth = width + leftMargin + rightMargin;
			int panelHeight = height + topMargin + bottomMargin;
			x = leftMargin;
			y = topMargin;

			if (rotateAngle == F02.ANGLE_90)
			{
				x += trialFieldHeight;
				panelWidth += trialFieldHeight;
			}
			else if (rotateAngle == F02.ANGLE_180)
			{
				y += trialFieldHeight;
				panelHeight += trialFieldHeight;
			}
			else if (rotateAngle == F02.ANGLE_270)
			{
				panelWidth += trialFieldHeight;
			}
			else if (rotateAngle == F02.ANGLE_0)
			{
				panelHeight += trialFieldHeight;
			}

			// set the whole panel drawn only with background color
			using (SolidBrush panelBrush = new SolidBrush(this.color))
				graphics.FillRectangle(panelBrush, 0, 0, panelWidth, panelHeight);

			this.paintBarcode(graphics);
		}  // end of paint

		protected Bitmap bfx(Bitmap image, int angle, int imgWidth, int imgHeight)
		{
			int imageWidth = image.Width;
			int imageHeight = image.Height;

			if (imgWidth > imageWidth)
				imgWidth = imageWidth;
			if (imgHeight > imageHeight)
				imgHeight = imageHeight;

			Bitmap ret = null;

			if (angle == 90)
			{
				ret = new Bitmap(imgHeight, imgWidth, PixelFormat.Format32bppArgb);
				for (int i = 0; i < imgWidth; ++i)
				{
					for (int j = 0; j < imgHeight; ++j)
					{
						ret.SetPixel(j, imgWidth - (i + 1), image.GetPixel(i, j));
					}
				}

			}

			if (angle == 180)
			{
				ret = new Bitmap(imgWidth, imgHeight, PixelFormat.Format32bppArgb);
				for (int i = 0; i < imgWidth; ++i)
				{
					for (int j = 0; j < imgHeight; ++j)
					{
						ret.SetPixel(imgWidth - (i + 1), imgHeight - (j + 1), image.GetPixel(i, j));
					}
				}
			}

			if (angle == 270)
			{
				ret = new Bitmap(imgHeight, imgWidth, PixelFormat.Format32bppArgb);
				for (int i = 0; i < imgWidth; ++i)
				{
					for (int j = 0; j < imgHeight; ++j)
					{
						ret.SetPixel(imgHeight - (j + 1), i, image.GetPixel(i, j));
					}
				}
			}

			return ret;
		}

		private void paintBarcode(Graphics graphics)
		{
			// The color of the barcode panel
			using (SolidBrush panelBrush = new SolidBrush(this.color))
				graphics.FillRectangle(panelBrush, x, y, width, height);

			// bearer bars
			if (this.bearerBar.width > 0 && this.bearerBar.height > 0)
			{
				if (this.bearerBar.topWidth > 0)
					using (SolidBrush bearerBrush = new SolidBrush(this.bearerBar.color))
						graphics.FillRectangle(bearerBrush, x + this.bearerBar.x, y + this.bearerBar.y, this.bearerBar.width, this.bearerBar.topWidth);
				if (this.bearerBar.bottomWidth > 0)
					using (SolidBrush bearerBrush = new SolidBrush(this.bearerBar.color))
						graphics.FillRectangle(bearerBrush, x + this.bearerBar.x, y + this.quietZone.y + this.quietZone.height, this.bearerBar.width, this.bearerBar.bottomWidth);
				if (this.bearerBar.leftWidth > 0)
					using (SolidBrush bearerBrush = new SolidBrush(this.bearerBar.color))
						graphics.FillRectangle(bearerBrush, x + this.bearerBar.x, y + this.bearerBar.y, this.bearerBar.leftWidth, this.bearerBar.height);
				if (this.bearerBar.rightWidth > 0)
					using (SolidBrush bearerBrush = new SolidBrush(this.bearerBar.color))
						graphics.FillRectangle(bearerBrush, x + this.quietZone.x + this.quietZone.width, y + this.bearerBar.y, this.bearerBar.rightWidth, this.bearerBar.height);
			}

			// quiet zone
			if (this.quietZone.width > 0 && this.quietZone.height > 0)
			{
				using (SolidBrush quietBrush = new SolidBrush(this.quietZone.color))
					graphics.FillRectangle(quietBrush, x + this.quietZone.x, y + this.quietZone.y, this.quietZone.width, this.quietZone.height);
			}

			this.symbol.paint(graphics, x, y);

			if (this.hriEnabled)
				this.textArea.paint(graphics, x, y);

			// demo text
			if (this.demoTextEnabled && isDemoTextShown() && demoTextState == 0)
			{
				using (SolidBrush demoBrush = new SolidBrush(demoTextColor))
					graphics.DrawString(demoText, demoTextFont, demoBrush, (float)(x + symbol.x), (float)(y + symbol.y));
			}
		}

		private bool isDemoTextShown()
		{
			if (demoTextFrequency < 2)
			{
				return true;
			}
			else
			{
				Random random = new Random();
				return (random.Next(1000) % demoTextFrequency == 0);
			}
		}

		public A00 getBarcodeSpec()
		{
			return barcodeSpec;
		}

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

		public void setaaa(bool value)
		{
			demoTextEnabled = value;
		}

		public void setbbb(String value)
		{
			demoText = value;
		}

		public void setccc(Font font)
		{
			demoTextFont = font;
		}

		public void setddd(Color color)
		{
			demoTextColor = color;
		}

		public void seteee(int value)
		{
			demoTextFrequency = value < 2 ? 1 : value;
		}

		public void setfff(int value)
		{
			demoTextState = value;
		}
	} // End of Class E03
} // End of Namespace
