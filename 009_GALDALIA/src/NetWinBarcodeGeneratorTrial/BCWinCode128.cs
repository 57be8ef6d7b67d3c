/*
 * A Windows Forms control that keeps barcode settings in its own fields and renders them through
 * one shared Code128.Code128 generator. The public properties only read and write those fields.
 * applySettings copies every field into the generator, and each drawing or saving method calls it
 * first, so a change takes effect at the next render. When painted, the control draws straight
 * onto the supplied Graphics at the screen's DPI, then resizes itself to the barcode's pixel size.
 * GenerateBarcode() returns a Bitmap and the SaveAsImage overloads write to a stream or a file,
 * all at the DPI held in SetDPI.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial.Code128;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
	[ToolboxBitmap(typeof(BCWinCode128), "logo.bmp")]
	public class BCWinCode128 : UserControl
	{
		/// <summary>
		/// Each setting starts from the generator's matching default. The generator only sees these
		/// values when applySettings runs, so editing a field changes nothing until the next
		/// render.
		/// </summary>
		private LinearType barcodeType = Code128.Code128.DefaultType;

		private string data = Code128.Code128.DefaultData;

		private bool applyCheckDigit = Code128.Code128.DefaultAddCheckSum;

		private bool autoSize = Code128.Code128.DefaultResizeImage;

		private UnitofMeasurement unitOfMeasure = Code128.Code128.DefaultUOM;

		private float barWidth = Code128.Code128.DefaultBarWidth;

		private float barHeight = Code128.Code128.DefaultBarHeight;

		private float leftMargin = Code128.Code128.DefaultLeftMargin;

		private float rightMargin = Code128.Code128.DefaultRightMargin;

		private float topMargin = Code128.Code128.DefaultTopMargin;

		private float bottomMargin = Code128.Code128.DefaultBottomMargin;

		private int resolution = Code128.Code128.DefaultResolution;

		private Rotation rotation = Code128.Code128.DefaultRotate;

		private float imageWidth = Code128.Code128.DefaultImageWidth;

		private float imageHeight = Code128.Code128.DefaultImageHeight;

		/// <summary>
		/// This field and the next several are filled in the constructor rather than by
		/// initializers, but still from the generator's defaults.
		/// </summary>
		private Color backgroundColor;

		private Color barColor;

		private bool showText;

		private Font textFont;

		private Color textFontColor;

		/// <summary>
		/// showChecksumChar has no public property here, so it keeps its constructor default and is
		/// passed unchanged to the generator.
		/// </summary>
		private bool showChecksumChar;

		private ImageFormat imageFormat = Code128.Code128.DefaultImageFormat;

		/// <summary>
		/// supplementData, supplementSeparation and upceNumber have no property on this control and
		/// are set nowhere else, so the generator always receives their defaults.
		/// </summary>
		private string supplementData = Code128.Code128.DefaultSData;

		private float supplementSeparation = Code128.Code128.DefaultSSeparation;

		private int upceNumber = Code128.Code128.DefaultUPCENumber;

		private float interGap = Code128.Code128.DefaultInterGap;

		private float wideToNarrowRatio = Code128.Code128.DefaultN;

		private bool showStartStopChar = Code128.Code128.DefaultShowStartStopChar;

		/// <summary>
		/// bearerBars, bearerBarWidth and the two codabar fields are likewise set only in the
		/// constructor and forwarded as they are in applySettings.
		/// </summary>
		private G02 bearerBars;

		private float bearerBarWidth;

		private bool processTilde;

		private G01 codabarStartChar;

		private G01 codabarStopChar;

		private float barHeightRatio;

		/// <summary>
		/// One generator is reused by all output methods. Its settings are overwritten from the
		/// fields above before every use.
		/// </summary>
		private Code128.Code128 generator;

		[Category("Barcode General")]
		[Description("Specify what barcode type will be created.")]
		public LinearType SetType
		{
			get
			{
				return barcodeType;
			}
			set
			{
				barcodeType = value;
			}
		}

		[Description("Specify the input data that will be encoded in barcode.")]
		[Category("Barcode General")]
		public string SetData
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
				// Only this setter invalidates the control. Changes to other properties appear at
				// the next repaint triggered by something else.
				this.Invalidate();
			}
		}

		[Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
		[Category("Barcode General")]
		public bool ApplyCheckDigit
		{
			get
			{
				return applyCheckDigit;
			}
			set
			{
				applyCheckDigit = value;
			}
		}

		[Category("Barcode General")]
		[Description("Specify the image format for saving created barcode.")]
		public ImageFormat SetImageFormat
		{
			get
			{
				return imageFormat;
			}
			set
			{
				imageFormat = value;
			}
		}

		[Category("Size Settings")]
		[Description("Enable it to resize barcode image automatically based on input data.")]
		public bool AutoSize
		{
			get
			{
				return autoSize;
			}
			set
			{
				autoSize = value;
			}
		}

		[Category("Size Settings")]
		[Description("Specify the unit of measurement for size settings.")]
		public UnitofMeasurement SetUOM
		{
			get
			{
				return unitOfMeasure;
			}
			set
			{
				unitOfMeasure = value;
			}
		}

		[Description("Specify the module width of barcode image.")]
		[Category("Size Settings")]
		public float SetX
		{
			get
			{
				return barWidth;
			}
			set
			{
				barWidth = value;
			}
		}

		[Category("Size Settings")]
		[Description("Specify the module height of barcode image.")]
		public float SetY
		{
			get
			{
				return barHeight;
			}
			set
			{
				barHeight = value;
			}
		}

		[Category("Size Settings")]
		[Description("Specify the left space of barcode image bars.")]
		public float SetLeftSpace
		{
			get
			{
				return leftMargin;
			}
			set
			{
				leftMargin = value;
			}
		}

		[Category("Size Settings")]
		[Description("Specify the right space of barcode image bars.")]
		public float SetRightSpace
		{
			get
			{
				return rightMargin;
			}
			set
			{
				rightMargin = value;
			}
		}

		[Description("Specify the space upper barcode image bars.")]
		[Category("Size Settings")]
		public float SetTopSpace
		{
			get
			{
				return topMargin;
			}
			set
			{
				topMargin = value;
			}
		}

		[Description("Specify the space below barcode image bars.")]
		[Category("Size Settings")]
		public float SetBottomSpace
		{
			get
			{
				return bottomMargin;
			}
			set
			{
				bottomMargin = value;
			}
		}

		[Category("Size Settings")]
		[Description("Specify barcode image resolution in DPI.")]
		public int SetDPI
		{
			get
			{
				return resolution;
			}
			set
			{
				resolution = value;
			}
		}

		[Description("Specify the rotation orientation of barcode image.")]
		[Category("Size Settings")]
		public Rotation SetRotation
		{
			get
			{
				return rotation;
			}
			set
			{
				rotation = value;
			}
		}

		[Description("Specify the width of barcode image.")]
		[Category("Size Settings")]
		public float SetWidth
		{
			get
			{
				return imageWidth;
			}
			set
			{
				imageWidth = value;
			}
		}

		[Category("Size Settings")]
		[Description("Specify the height of barcode image.")]
		public float SetHeight
		{
			get
			{
				return imageHeight;
			}
			set
			{
				imageHeight = value;
			}
		}

		[Description("Specify the background color of created barcode image.")]
		[Category("Color Settings")]
		public Color SetBackgroundColor
		{
			get
			{
				return backgroundColor;
			}
			set
			{
				backgroundColor = value;
			}
		}

		[Category("Color Settings")]
		[Description("Specify the bar color of created barcode image.")]
		public Color SetColor
		{
			get
			{
				return barColor;
			}
			set
			{
				barColor = value;
			}
		}

		[Category("Text Settings")]
		[Description("Enable it to show the input data of barcode.")]
		public bool SetTextVisible
		{
			get
			{
				return showText;
			}
			set
			{
				showText = value;
			}
		}

		[Category("Text Settings")]
		[Description("Specify the font style of barcode visible text.")]
		public Font SetFont
		{
			get
			{
				return textFont;
			}
			set
			{
				textFont = value;
			}
		}

		[Category("Text Settings")]
		[Description("Specify the color of barcode visible text.")]
		public Color SetFontColor
		{
			get
			{
				return textFontColor;
			}
			set
			{
				textFontColor = value;
			}
		}

		[Category("Code39 Special")]
		[Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
		public float IG
		{
			get
			{
				return interGap;
			}
			set
			{
				interGap = value;
			}
		}

		[Category("Code39 Special")]
		[Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
		public float SetWidetoNarrowXRatio
		{
			get
			{
				return wideToNarrowRatio;
			}
			set
			{
				wideToNarrowRatio = value;
			}
		}

		[Description("Enable it to show the start and stop characters in Code39 text.")]
		[Category("Code39 Special")]
		public bool SetStartStopCharsVisible
		{
			get
			{
				return showStartStopChar;
			}
			set
			{
				showStartStopChar = value;
			}
		}

		[Category("Code128 & Gs1128 Special")]
		[Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
		public bool ApplyTilde
		{
			get
			{
				return processTilde;
			}
			set
			{
				processTilde = value;
			}
		}

		[Category("Planet/Postnet Special")]
		[Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
		public float SetYRatio
		{
			get
			{
				return barHeightRatio;
			}
			set
			{
				barHeightRatio = value;
			}
		}

		public BCWinCode128()
		{
			backgroundColor = Code128.Code128.DefaultBackgroundColor;
			barColor = Code128.Code128.DefaultBarColor;
			showText = Code128.Code128.DefaultShowText;
			textFont = Code128.Code128.DefaultTextFont;
			textFontColor = Code128.Code128.DefaultTextFontColor;
			showChecksumChar = Code128.Code128.DefaultShowCheckSumChar;
			bearerBars = Code128.Code128.DefaultBearerBars;
			bearerBarWidth = Code128.Code128.DefaultBearerBarWidth;
			processTilde = Code128.Code128.DefaultProcessTilde;
			codabarStartChar = Code128.Code128.DefaultCodabarStartChar;
			codabarStopChar = Code128.Code128.DefaultCodabarStopChar;
			barHeightRatio = Code128.Code128.DefaultBarHeightRatio;
			// The generator is created here, but it holds none of this control's settings until
			// applySettings runs.
			generator = new Code128.Code128();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		public override void Refresh()
		{
			base.Refresh();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The barcode is drawn before base.OnPaint raises the Paint event, so any Paint
			// handlers draw on top of it.
			GenerateBarcode(e.Graphics);
			base.OnPaint(e);
		}

		/// <summary>
		/// Copies every field into the generator. Since all public output methods call this first,
		/// a render never uses values left over from an earlier call.
		/// </summary>
		private void applySettings()
		{
			generator.SetType = barcodeType;
			generator.SetData = data;
			generator.ApplyCheckDigit = applyCheckDigit;
			generator.AutoSize = autoSize;
			generator.SetUOM = unitOfMeasure;
			generator.SetX = barWidth;
			generator.SetY = barHeight;
			generator.SetLeftSpace = leftMargin;
			generator.SetRightSpace = rightMargin;
			generator.SetTopSpace = topMargin;
			generator.SetBottomSpace = bottomMargin;
			generator.SetDPI = resolution;
			generator.SetRotation = rotation;
			generator.SetWidth = imageWidth;
			generator.SetHeight = imageHeight;
			generator.SetBackgroundColor = backgroundColor;
			generator.SetColor = barColor;
			generator.SetTextVisible = showText;
			generator.SetFont = textFont;
			generator.SetFontColor = textFontColor;
			generator.ShowCheckSumChar = showChecksumChar;
			generator.SetImageFormat = imageFormat;
			generator.XD = supplementData;
			generator.XZ = supplementSeparation;
			generator.ZX = upceNumber;
			generator.IG = interGap;
			generator.SetWidetoNarrowXRatio = wideToNarrowRatio;
			generator.SetStartStopCharsVisible = showStartStopChar;
			generator.ZIF = bearerBars;
			generator.XMY = bearerBarWidth;
			generator.ApplyTilde = processTilde;
			generator.CBSC = codabarStartChar;
			generator.CBEC = codabarStopChar;
			generator.SetYRatio = barHeightRatio;
		}

		public void GenerateBarcode(Graphics graphics)
		{
			applySettings();
			// Pixel units at scale 1 make the generator's pixel measurements map one to one onto
			// control coordinates.
			graphics.PageUnit = GraphicsUnit.Pixel;
			graphics.PageScale = 1f;
			// The screen's horizontal DPI replaces SetDPI only for this draw and is restored
			// afterwards. For example, with SetDPI 300 on a 96 DPI screen, the barcode draws at 96
			// and the generator is then set back to 300.
			int savedDpi = generator.SetDPI;
			generator.SetDPI = (int)graphics.DpiX;
			generator.GenerateBarcode(graphics);
			generator.SetDPI = savedDpi;
			// A quarter turn swaps the dimensions. A barcode 200 px wide and 80 px tall becomes an
			// 80 × 200 control under RotateRight or RotateLeft, but stays 200 × 80 under
			// RotateDown or RotateUp.
			if (SetRotation == Rotation.RotateDown || SetRotation == Rotation.RotateUp)
			{
				base.Width = generator.GetBarcodeWidthinPixel();
				base.Height = generator.GetBarcodeHeightinPixel();
			}
			else
			{
				base.Width = generator.GetBarcodeHeightinPixel();
				base.Height = generator.GetBarcodeWidthinPixel();
			}
		}

		/// <summary>
		/// No DPI swap happens here, so the bitmap uses the resolution set in SetDPI.
		/// </summary>
		public Bitmap GenerateBarcode()
		{
			applySettings();
			return generator.GenerateBarcode();
		}

		/// <summary>
		/// applySettings also hands SetImageFormat to the generator before it writes to the stream.
		/// </summary>
		public void SaveAsImage(Stream fileStream)
		{
			applySettings();
			generator.GenerateBarcode(fileStream);
		}

		/// <summary>
		/// This behaves the same as the stream overload but takes a file path.
		/// </summary>
		public void SaveAsImage(string filename)
		{
			applySettings();
			generator.GenerateBarcode(filename);
		}

		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.Name = "LinearWinForm";
			base.Size = new Size(277, 76);
			base.ResumeLayout(false);
		}
	}
}
