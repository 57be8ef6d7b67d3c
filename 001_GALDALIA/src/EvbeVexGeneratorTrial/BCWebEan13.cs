using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	[ToolboxBitmap(typeof(BCWebEan13), "logo.bmp")]
	public class BCWebEan13 : WebControl
	{
		private NetWinBarcodeGeneratorTrial.Ean13.LinearType barcodeType;
		private string data;
		private bool addCheckSum;
		private bool resizeImage;
		private NetWinBarcodeGeneratorTrial.Ean13.UnitofMeasurement uom;
		private float barWidth;
		private float barHeight;
		private float leftMargin;
		private float rightMargin;
		private float topMargin;
		private float bottomMargin;
		private int resolution;
		private NetWinBarcodeGeneratorTrial.Ean13.Rotation rotate;
		private float imageWidth;
		private float imageHeight;
		private Color backgroundColor;
		private Color barColor;
		private bool showText;
		private Font textFont;
		private Color textFontColor;
		private ImageFormat imageFormat;
		private string supplementData;
		private float supplementSeparation;
		private int upceNumber;
		private float interGap;
		private float wideNarrowRatio;
		private bool showStartStopChar;
		private NetWinBarcodeGeneratorTrial.Native.G02 bearerBars;
		private float bearerBarWidth;
		private bool processTilde;
		private NetWinBarcodeGeneratorTrial.Native.G01 codabarStartChar;
		private NetWinBarcodeGeneratorTrial.Native.G01 codabarStopChar;
		private float barHeightRatio;
		private Ean13.Ean13 barcode;
		private string imagePage = "GALDALIA.EvbeVexGeneratorTrial.Ean13.aspx";

		public BCWebEan13() : base(HtmlTextWriterTag.Img)
		{
			barcodeType = Ean13.Ean13.DefaultType;
			data = Ean13.Ean13.DefaultData;
			addCheckSum = Ean13.Ean13.DefaultAddCheckSum;
			resizeImage = Ean13.Ean13.DefaultResizeImage;
			uom = Ean13.Ean13.DefaultUOM;
			barWidth = Ean13.Ean13.DefaultBarWidth;
			barHeight = Ean13.Ean13.DefaultBarHeight;
			leftMargin = Ean13.Ean13.DefaultLeftMargin;
			rightMargin = Ean13.Ean13.DefaultRightMargin;
			topMargin = Ean13.Ean13.DefaultTopMargin;
			bottomMargin = Ean13.Ean13.DefaultBottomMargin;
			resolution = Ean13.Ean13.DefaultResolution;
			rotate = Ean13.Ean13.DefaultRotate;
			imageWidth = Ean13.Ean13.DefaultImageWidth;
			imageHeight = Ean13.Ean13.DefaultImageHeight;
			barColor = Ean13.Ean13.DefaultBarColor;
			backgroundColor = Ean13.Ean13.DefaultBackgroundColor;
			showText = Ean13.Ean13.DefaultShowText;
			textFont = Ean13.Ean13.DefaultTextFont;
			textFontColor = Ean13.Ean13.DefaultTextFontColor;
			imageFormat = Ean13.Ean13.DefaultImageFormat;
			supplementData = Ean13.Ean13.DefaultSData;
			supplementSeparation = Ean13.Ean13.DefaultSSeparation;
			upceNumber = Ean13.Ean13.DefaultUPCENumber;
			interGap = Ean13.Ean13.DefaultInterGap;
			wideNarrowRatio = Ean13.Ean13.DefaultN;
			showStartStopChar = Ean13.Ean13.DefaultShowStartStopChar;
			bearerBars = Ean13.Ean13.DefaultBearerBars;
			bearerBarWidth = Ean13.Ean13.DefaultBearerBarWidth;
			processTilde = Ean13.Ean13.DefaultProcessTilde;
			codabarStartChar = Ean13.Ean13.DefaultCodabarStartChar;
			codabarStopChar = Ean13.Ean13.DefaultCodabarStopChar;
			barHeightRatio = Ean13.Ean13.DefaultBarHeightRatio;
			barcode = new Ean13.Ean13();
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		protected override void AddAttributesToRender(HtmlTextWriter output)
		{
			barcode.SetType = barcodeType;
			barcode.SetData = data;
			barcode.ApplyCheckDigit = addCheckSum;
			barcode.AutoSize = resizeImage;
			barcode.SetUOM = uom;
			barcode.SetX = barWidth;
			barcode.SetY = barHeight;
			barcode.SetLeftSpace = leftMargin;
			barcode.SetRightSpace = rightMargin;
			barcode.SetTopSpace = topMargin;
			barcode.SetBottomSpace = bottomMargin;
			barcode.SetDPI = resolution;
			barcode.SetRotation = rotate;
			barcode.SetWidth = imageWidth;
			barcode.SetHeight = imageHeight;
			barcode.SetBackgroundColor = backgroundColor;
			barcode.SetColor = barColor;
			barcode.SetTextVisible = showText;
			barcode.SetFont = textFont;
			barcode.SetFontColor = textFontColor;
			barcode.SetImageFormat = imageFormat;
			barcode.XD = supplementData;
			barcode.XZ = supplementSeparation;
			barcode.ZX = upceNumber;
			barcode.IG = interGap;
			barcode.SetWidetoNarrowXRatio = wideNarrowRatio;
			barcode.SetStartStopCharsVisible = showStartStopChar;
			barcode.ZIF = bearerBars;
			barcode.ApplyTilde = processTilde;
			barcode.CBSC = codabarStartChar;
			barcode.CBEC = codabarStopChar;
			barcode.SetYRatio = barHeightRatio;
			barcode.ApplySettings();
			output.AddAttribute(HtmlTextWriterAttribute.Src, buildImageUrl(imagePage), false);
			base.AddAttributesToRender(output);
		}

		private string buildImageUrl(string page)
		{
			string query = PrepareImageUrlParams();
			if (query != "")
			{
				return page + "?" + query;
			}
			return page;
		}

		public string PrepareImageUrlParams()
		{
			NameValueCollection parameters = WebEan13Response.PrepareHttpString1D(barcode);
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < parameters.Count; i++)
			{
				if (i != 0)
				{
					builder.Append("&");
				}
				builder.Append(parameters.GetKey(i));
				builder.Append("=");
				builder.Append(HttpUtility.UrlEncode(parameters.Get(i)));
			}
			return builder.ToString();
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
		}

		protected override void RenderContents(HtmlTextWriter output)
		{
			base.RenderContents(output);
		}

		[Description("Specify what barcode type will be created.")]
		[Category("Barcode General")]
		public NetWinBarcodeGeneratorTrial.Ean13.LinearType SetType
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

		[Category("Barcode General")]
		[Description("Specify the input data that will be encoded in barcode.")]
		public string SetData
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
			}
		}

		[Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
		[Category("Barcode General")]
		public bool ApplyCheckDigit
		{
			get
			{
				return addCheckSum;
			}
			set
			{
				addCheckSum = value;
			}
		}

		[Description("Specify the image format for saving created barcode.")]
		[Category("Barcode General")]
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

		[Description("Enable it to resize barcode image automatically based on input data.")]
		[Category("Size Settings")]
		public bool AutoSize
		{
			get
			{
				return resizeImage;
			}
			set
			{
				resizeImage = value;
			}
		}

		[Description("Specify the unit of measurement for size settings.")]
		[Category("Size Settings")]
		public NetWinBarcodeGeneratorTrial.Ean13.UnitofMeasurement SetUOM
		{
			get
			{
				return uom;
			}
			set
			{
				uom = value;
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

		[Description("Specify the module height of barcode image.")]
		[Category("Size Settings")]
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
		public NetWinBarcodeGeneratorTrial.Ean13.Rotation SetRotation
		{
			get
			{
				return rotate;
			}
			set
			{
				rotate = value;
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

		[Category("Color Settings")]
		[Description("Specify the background color of created barcode image.")]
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

		[Description("Specify the font style of barcode visible text.")]
		[Category("Text Settings")]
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
				return wideNarrowRatio;
			}
			set
			{
				wideNarrowRatio = value;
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

		[Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
		[Category("Code128 & Gs1128 Special")]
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
	}
}
