using System.IO;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;

using System;
using System.Drawing;
using System.Drawing.Imaging;
using E00 = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00;
using J02 = GALDALIA.NetWinBarcodeGeneratorTrial.Native.G02;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Upce
{
	public class Upce
	{
		#region Fields and Constants

		public static LinearType DefaultType = LinearType.UPCE;
		public static String DefaultData = "246810";
		public static bool DefaultAddCheckSum = false;
		public static bool DefaultResizeImage = false;
		public static UnitofMeasurement DefaultUOM = UnitofMeasurement.Pixel;
		public static float DefaultBarWidth = 1.0f;
		public static float DefaultBarHeight = 90;
		public static float DefaultLeftMargin = 5.0f;
		public static float DefaultRightMargin = 5.0f;
		public static float DefaultTopMargin = 5.0f;
		public static float DefaultBottomMargin = 5.0f;
		public static int DefaultResolution = 96;
		public static Rotation DefaultRotate = Rotation.RotateDown;
		public static float DefaultImageWidth = 180f;
		public static float DefaultImageHeight = 110f;
		public static Color DefaultBarColor = Color.Black;
		public static Color DefaultBackgroundColor = Color.White;
		public static bool DefaultShowText = true;
		public static Font DefaultTextFont = new Font("Calibri", 10f, FontStyle.Regular);
		public static Color DefaultTextFontColor = Color.Black;
		public static bool DefaultShowCheckSumChar = false;
		public static ImageFormat DefaultImageFormat = ImageFormat.Jpeg;

		public static String DefaultSData = "";
		public static float DefaultSSeparation = 12;
		public static int DefaultUPCENumber = 1;
		public static float DefaultInterGap = 2;

		public static float DefaultN = 3;
		public static bool DefaultShowStartStopChar = false;
		public static G02 DefaultBearerBars = G02.None;
		public static float DefaultBearerBarWidth = 1;
		public static bool DefaultProcessTilde = false;
		public static G01 DefaultCodabarStartChar = G01.A;
		public static G01 DefaultCodabarStopChar = G01.A;
		public static float DefaultBarHeightRatio = 0.5f;
		#endregion

		private LinearType m_type;
		private String m_data;
		private bool m_addCheckSum;
		private bool m_resizeImage;
		private UnitofMeasurement m_uom;
		private float m_barWidth;
		private float m_barHeight;
		private float m_leftMargin;
		private float m_rightMargin;
		private float m_topMargin;
		private float m_bottomMargin;
		private int m_resolution;
		private Rotation m_rotate;
		private float m_imageWidth;
		private float m_imageHeight;
		private Color m_barColor;
		private Color m_backgroundColor;
		private bool m_showText;
		private Font m_textFont;
		private Color m_textFontColor;
		private bool m_showCheckSumChar;
		private ImageFormat m_imageFormat;

		private String m_sData;
		private float m_supSpace;
		private int m_upceNumberSystem;
		private float m_interGap;

		private float m_N;
		private bool m_showStartStopInText;
		private G02 m_bearerBars;
		private float m_bearerBarHori;
		private bool m_processTilde;
		private G01 m_startChar;
		private G01 m_stopChar;
		private float m_shortTallRatio;

		private E00 m_barcode;

		// Initializes a new instance of the Upce class.
		public Upce()
		{
			m_type = DefaultType;
			m_data = DefaultData;
			m_addCheckSum = DefaultAddCheckSum;
			m_resizeImage = DefaultResizeImage;
			m_uom = DefaultUOM;
			m_barWidth = DefaultBarWidth;
			m_barHeight = DefaultBarHeight;
			m_leftMargin = DefaultLeftMargin;
			m_rightMargin = DefaultRightMargin;
			m_topMargin = DefaultTopMargin;
			m_bottomMargin = DefaultBottomMargin;
			m_resolution = DefaultResolution;
			m_rotate = DefaultRotate;
			m_imageWidth = DefaultImageWidth;
			m_imageHeight = DefaultImageHeight;
			m_barColor = DefaultBarColor;
			m_backgroundColor = DefaultBackgroundColor;
			m_showText = DefaultShowText;
			m_textFont = DefaultTextFont;
			m_textFontColor = DefaultTextFontColor;
			m_showCheckSumChar = DefaultShowCheckSumChar;
			m_imageFormat = DefaultImageFormat;

			m_sData = DefaultSData;
			m_supSpace = DefaultSSeparation;
			m_upceNumberSystem = DefaultUPCENumber;
			m_interGap = DefaultInterGap;

			m_N = DefaultN;
			m_showStartStopInText = DefaultShowStartStopChar;
			m_bearerBars = DefaultBearerBars;
			m_bearerBarHori = DefaultBearerBarWidth;
			m_processTilde = DefaultProcessTilde;
			m_startChar = DefaultCodabarStartChar;
			m_stopChar = DefaultCodabarStopChar;
			m_shortTallRatio = DefaultBarHeightRatio;

			m_barcode = new E00();
		}

		#region internal functions

		// Copies the current settings into a new inner barcode renderer
		internal void MakeInner()
		{
			m_barcode = new E00();
			m_barcode.setType(Convert_TypeBarcodeInner(m_type));
			m_barcode.setData(m_data);
			m_barcode.setAddCheckSum(m_addCheckSum);
			m_barcode.setAutoResizing(m_resizeImage);

			m_barcode.setUOM(BarcodeUtils.GetBarcodeInnerUOM(m_uom));
			m_barcode.setBarWidth(m_barWidth);
			m_barcode.setBarHeight(m_barHeight);
			m_barcode.setLeftMargin(m_leftMargin);
			m_barcode.setRightMargin(m_rightMargin);
			m_barcode.setTopMargin(m_topMargin);
			m_barcode.setBottomMargin(m_bottomMargin);
			m_barcode.setResolution(m_resolution);

			m_barcode.setRotate(BarcodeUtils.GetBarcodeInnerRotate(m_rotate));
			m_barcode.setBarcodeWidth(m_imageWidth);
			m_barcode.setBarcodeHeight(m_imageHeight);
			m_barcode.setForeColor(m_barColor);
			m_barcode.setBackgroundColor(m_backgroundColor);
			m_barcode.setShowText(m_showText);
			m_barcode.setTextFont(m_textFont);
			m_barcode.setTextColor(m_textFontColor);
			m_barcode.setShowCheckSumChar(m_showCheckSumChar);
			m_barcode.setSData(m_sData);
			m_barcode.setSupSpace(m_supSpace);
			m_barcode.setUpceNumberSystem(m_upceNumberSystem);
			m_barcode.setI(m_interGap);
			m_barcode.setN(m_N);
			m_barcode.setShowStartStopInText(m_showStartStopInText);

			if (m_type == LinearType.MSI_CODE)
			{
				if (m_bearerBars == G02.Horizontal)
				{
					m_barcode.setBearerBar(1);
					m_barcode.setBearerBarHori(m_bearerBarHori);
					m_barcode.setBearerBarVert(m_bearerBarHori);
				}
				else if (m_bearerBars == G02.Vertical)
				{
					m_barcode.setBearerBar(2);
					m_barcode.setBearerBarHori(m_bearerBarHori);
				}
				else
				{
					m_barcode.setBearerBar(0);
				}
			}
			else
			{
				m_barcode.setBearerBar(0);
			}

			m_barcode.setProcessTilde(m_processTilde);
			m_barcode.setStartChar(Convert_G01(m_startChar));
			m_barcode.setStopChar(Convert_G01(m_stopChar));
			m_barcode.setShortTallRatio(m_shortTallRatio);

			m_barcode.setExceptionMode(2);
			m_barcode.setExceptionMessage("Invalid Settings");
			m_barcode.setExceptionPosition(0);
		}

		// Barcode inner function execute call
		public byte[] GenerateasBytes()
		{
			try
			{
				MemoryStream ms = new MemoryStream();
				this.GenerateBarcode(ms);
				return ms.ToArray();
			}
			catch (Exception)
			{
				return null;
			}
		}
	    #endregion


		#region method of Barcode inner function execute call

		// Barcode inner function execute call
		public void GenerateBarcode(Graphics graphics)
		{
			MakeInner();

			m_barcode.renderBarcode(graphics);
		}
		
		// Barcode inner function execute call
		public Bitmap GenerateBarcode()
		{
			MakeInner();

			return m_barcode.renderBarcode();
		}
		
		// Barcode inner function execute call
		public void GenerateBarcode(String filename)
		{
			MakeInner();

			m_barcode.setImageFormat(m_imageFormat);

			m_barcode.renderBarcode(filename);
		}
		
		// Barcode inner function execute call
		public void GenerateBarcode(Stream fileStream)
		{
			MakeInner();

			m_barcode.renderBarcode(fileStream ,m_imageFormat );
		}
		#endregion


		#region Get Value From Barcode Value

		/// <summary>
		/// Gets or sets the Barcode Type. <seealso cref="LinearType"/>.
		/// </summary>
		public LinearType SetType
		{
			get { return m_type; }
			set { m_type = value; }
		}

		/// <summary>
		/// Gets or sets a barcode data value.
		/// </summary>
		public String SetData
		{
			get { return m_data; }
			set { m_data = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating if additional symmetrical check digits should be generated. The resulting check digit may then optionally appear in the text.
		/// </summary>
		public bool ApplyCheckDigit
		{
			get { return m_addCheckSum; }
			set { m_addCheckSum = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating that resize the barcode image automatically.
		/// </summary>
		public bool AutoSize
		{
			get { return m_resizeImage; }
			set { m_resizeImage = value; }
		}

		/// <summary>
		/// Gets or sets the unit of measure (UOM) constant
		/// </summary>
		public UnitofMeasurement SetUOM
		{
			get { return m_uom; }
			set
			{
				if (m_uom != value)
				{
					Calc_Size_with_UOM(m_uom, value);
				}

				m_uom = value;
			}
		}

		/// <summary>
		/// Gets or sets the"bar width" value of class members «UOM» .
		/// </summary>
		public float SetX
		{
			get { return m_barWidth; }
			set { m_barWidth = value; }
		}

		/// <summary>
		/// Gets or sets the bar height value of class members «UOM».
		/// </summary>
		public float SetY
		{
			get { return m_barHeight; }
			set { m_barHeight = value; }
		}

		/// <summary>
		/// Gets or sets the left margin value of class members «UOM». 
		/// </summary>
		public float SetLeftSpace
		{
			get { return m_leftMargin; }
			set { m_leftMargin = value; }
		}

		/// <summary>
		/// Gets or sets the right margin value of class members «UOM». 
		/// </summary>
		public float SetRightSpace
		{
			get { return m_rightMargin; }
			set { m_rightMargin = value; }
		}

		/// <summary>
		/// Gets or sets the top margin value of class members «UOM». 
		/// </summary>
		public float SetTopSpace
		{
			get { return m_topMargin; }
			set { m_topMargin = value; }
		}

		/// <summary>
		/// Gets or sets the bottom margin value of class members «UOM». 
		/// </summary>
		public float SetBottomSpace
		{
			get { return m_bottomMargin; }
			set { m_bottomMargin = value; }
		}

		/// <summary>
		/// Gets or sets the barcode image's dpi.
		/// </summary>
		public int SetDPI
		{
			get { return m_resolution; }
			set { m_resolution = value; }
		}

		/// <summary>
		/// Gets or sets a rotation value of barcode image.
		/// </summary>
		public Rotation SetRotation
		{
			get { return m_rotate; }
			set { m_rotate = value; }
		}

		/// <summary>
		/// Gets or sets the image width value of class members «UOM».
		/// </summary>
		public float SetWidth
		{
			get { return m_imageWidth; }
			set { m_imageWidth = value; }
		}

		/// <summary>
		/// Gets or sets the image height value of class members «UOM».
		/// </summary>
		public float SetHeight
		{
			get { return m_imageHeight; }
			set { m_imageHeight = value; }
		}

		/// <summary>
		/// Gets or sets the barcode image's background color value.
		/// </summary>
		public Color SetBackgroundColor
		{
			get { return m_backgroundColor; }
			set { m_backgroundColor = value; }
		}

		/// <summary>
		/// Gets or sets the barcode image's bar'color value.
		/// </summary>
		public Color SetColor
		{
			get { return m_barColor; }
			set { m_barColor = value; }
		}

		/// <summary>
		/// Gets or sets that display the barcode image data text.
		/// </summary>
		public bool SetTextVisible
		{
			get { return m_showText; }
			set { m_showText = value; }
		}

		/// <summary>
		/// Gets or sets that a barcode image text font.
		/// </summary>
		public Font SetFont
		{
			get { return m_textFont; }
			set { m_textFont = value; }
		}

		/// <summary>
		/// Gets or sets that display the additional symmetrical check digit characters in the text.
		/// </summary>
		public bool ShowCheckSumChar
		{
			get { return m_showCheckSumChar; }
			set { m_showCheckSumChar = value; }
		}

		/// <summary>
		/// Gets or sets that ground the barcode image's text color value.
		/// </summary>
		public Color SetFontColor
		{
			get { return m_textFontColor; }
			set { m_textFontColor = value; }
		}

		/// <summary>
		/// Gets or sets the barcode image's format value.
		/// </summary>
		public ImageFormat SetImageFormat
		{
			get { return m_imageFormat; }
			set { m_imageFormat = value; }
		}

		/// <summary>
		/// Gets or sets the "UPCE(send data)" value is of class members. 
		/// </summary>
		public String XD
		{
			get { return m_sData; }
			set { m_sData = value; }
		}

		/// <summary>
		/// Gets or sets the "Supplemental Separation" value of class members «UOM». 
		/// </summary>
		public float XZ
		{
			get { return m_supSpace; }
			set { m_supSpace = value; }
		}

		/// <summary>
		/// Gets or sets the "UPCE Number System". 
		/// </summary>
		public int SetUpceNumberSystem
		{
			get { return m_upceNumberSystem; }
			set { m_upceNumberSystem = value; }
		}

		/// <summary>
		/// Gets or sets the "inter gap" value of class members «UOM». 
		/// </summary>
		public float IG
		{
			get { return m_interGap; }
			set { m_interGap = value; }
		}

		/// <summary>
		/// Gets or sets the "Narrow (bar-or-space) element width" value.
		/// </summary>
		public float SetWidetoNarrowXRatio
		{
			get { return m_N; }
			set { m_N = value; }
		}

		/// <summary>
		/// Gets or sets the "Start/Stop characters should be visible." value.
		/// </summary>
		public bool SetStartStopCharsVisible
		{
			get { return m_showStartStopInText; }
			set { m_showStartStopInText = value; }
		}

		/// <summary>
		/// Gets or sets the "Provide bearer bar(s) for ITF(-14)".
		/// </summary>
		public G02 ZIF
		{
			get { return m_bearerBars; }
			set { m_bearerBars = value; }
		}

		/// <summary>
		/// Gets or sets the "Process a (tilde)(~) is ignored value." 
		/// </summary>
		public bool ApplyTilde
		{
			get { return m_processTilde; }
			set { m_processTilde = value; }
		}

		/// <summary>
		/// Gets or sets the for Codabar barcode symbol's "start character"value.
		/// </summary>
		public G01 CBSC
		{
			get { return m_startChar; }
			set { m_startChar = value; }
		}

		/// <summary>
		/// Gets or sets the for Codabar barcode symbol's "stop character" value.
		/// </summary>
		public G01 CBEC
		{
			get { return m_stopChar; }
			set { m_stopChar = value; }
		}

		/// <summary>
		/// Gets or sets the wide bar width height value of "bar height" value. 
		/// </summary>
		public float SetYRatio
		{
			get { return m_shortTallRatio; }
			set { m_shortTallRatio = value; }
		}

		/// <summary>
		/// Gets or sets the "Bearer bar horizontal line width" value.
		/// </summary>
		public float XMY
		{
			get { return m_bearerBarHori; }
			set { m_bearerBarHori = value; }
		}

		/// <summary>
		/// Gets the barcode image width value pixel type. 
		/// </summary>
		/// <returns>Barcode width of pixel-type.</returns>
		public int GetBarcodeWidthinPixel()
		{
			return m_barcode.getGeneratedBarcodeImageWidthInPixel();
		}

		/// <summary>
		/// Gets the barcode image height value pixel type. 
		/// </summary>
		/// <returns>Barcode height of pixel-type</returns>
		public int GetBarcodeHeightinPixel()
		{
			return m_barcode.getGeneratedBarcodeImageHeightInPixel();
		}
		#endregion

		#region various type size converts
		private void Calc_Size_with_UOM(UnitofMeasurement before, UnitofMeasurement after)
		{
			m_barWidth = BarcodeUtils.GetSize(before, after, m_barWidth, m_resolution, false);
			m_barHeight = BarcodeUtils.GetSize(before, after, m_barHeight, m_resolution, false);
			m_leftMargin = BarcodeUtils.GetSize(before, after, m_leftMargin, m_resolution, true);
			m_rightMargin = BarcodeUtils.GetSize(before, after, m_rightMargin, m_resolution, true);
			m_topMargin = BarcodeUtils.GetSize(before, after, m_topMargin, m_resolution, true);
			m_bottomMargin = BarcodeUtils.GetSize(before, after, m_bottomMargin, m_resolution, true);
			m_imageWidth = BarcodeUtils.GetSize(before, after, m_imageWidth, m_resolution, true);
			m_imageHeight = BarcodeUtils.GetSize(before, after, m_imageHeight, m_resolution, true);
			m_supSpace = BarcodeUtils.GetSize(before, after, m_supSpace, m_resolution, true);
		}
		#endregion

		#region value converts
		private static int Convert_TypeBarcodeInner(LinearType type)
		{
			LinearType ty = type;
			switch (ty)
			{
				default:
					return 43;
			}
		}

		private static int Convert_J02(J02 j02)
		{
			J02 j = j02;
			switch (j)
			{
				case J02.None: return 0;
				case J02.Horizontal: return 1;
				case J02.Vertical: return 2;
				default: return 0;
			}
		}

		private static char Convert_G01(G01 g01)
		{
			G01 g = g01;
			switch (g)
			{
				case G01.A: return 'A';
				case G01.B: return 'B';
				case G01.C: return 'C';
				case G01.D: return 'D';
				default: return 'A';
			}
		}
		#endregion
	}
}
