using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Collections.Specialized;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	using UpceBarcode = GALDALIA.EvbeVexGeneratorTrial.Upce.Upce;
	using Rotation = GALDALIA.NetWinBarcodeGeneratorTrial.Upce.Rotation;
	using LinearType = GALDALIA.NetWinBarcodeGeneratorTrial.Upce.LinearType;
	using UnitofMeasurement = GALDALIA.NetWinBarcodeGeneratorTrial.Upce.UnitofMeasurement;

	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
    
    /// <summary>
    /// Specify and encode input data to create an UPC-E barcode image. [Runtime]
	/// </summary>
    [ToolboxBitmap(typeof(BCWebUpce), "logo.bmp")]
    public class BCWebUpce : WebControl
    {
        private LinearType barcodeType;
        private string data;
        private bool addCheckSum;
        private bool autoSize;
        private UnitofMeasurement uom;
        private float barWidth;
        private float barHeight;
        private float leftMargin;
        private float rightMargin;
        private float topMargin;
        private float bottomMargin;
        private int resolution;
        private Rotation rotation;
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
        private int upceNumberSystem;
        private float interGap;
        private float wideToNarrowRatio;
        private bool showStartStopChars;
        private NetWinBarcodeGeneratorTrial.Native.G02 bearerBars;
        private float bearerBarWidth;
        private bool processTilde;
        private NetWinBarcodeGeneratorTrial.Native.G01 codabarStartChar;
        private NetWinBarcodeGeneratorTrial.Native.G01 codabarStopChar;
        private float barHeightRatio;

        private UpceBarcode barcode;
        private string imageHandlerUrl = "GALDALIA.EvbeVexGeneratorTrial.Upce.aspx";

        public BCWebUpce() : base(HtmlTextWriterTag.Img)
        {
            barcodeType = UpceBarcode.DefaultType;
            data = UpceBarcode.DefaultData;
            addCheckSum = UpceBarcode.DefaultAddCheckSum;
            autoSize = UpceBarcode.DefaultResizeImage;
            uom = UpceBarcode.DefaultUOM;
            barWidth = UpceBarcode.DefaultBarWidth;
            barHeight = UpceBarcode.DefaultBarHeight;
            leftMargin = UpceBarcode.DefaultLeftMargin;
            rightMargin = UpceBarcode.DefaultRightMargin;
            topMargin = UpceBarcode.DefaultTopMargin;
            bottomMargin = UpceBarcode.DefaultBottomMargin;
            resolution = UpceBarcode.DefaultResolution;
            rotation = UpceBarcode.DefaultRotate;
            imageWidth = UpceBarcode.DefaultImageWidth;
            imageHeight = UpceBarcode.DefaultImageHeight;
            barColor = UpceBarcode.DefaultBarColor;
            backgroundColor = UpceBarcode.DefaultBackgroundColor;
            showText = UpceBarcode.DefaultShowText;
            textFont = UpceBarcode.DefaultTextFont;
            textFontColor = UpceBarcode.DefaultTextFontColor;
            imageFormat = UpceBarcode.DefaultImageFormat;
            supplementData = UpceBarcode.DefaultSData;
            supplementSeparation = UpceBarcode.DefaultSSeparation;
            upceNumberSystem = UpceBarcode.DefaultUPCENumber;
            interGap = UpceBarcode.DefaultInterGap;
            wideToNarrowRatio = UpceBarcode.DefaultN;
            showStartStopChars = UpceBarcode.DefaultShowStartStopChar;
            bearerBars = UpceBarcode.DefaultBearerBars;
            bearerBarWidth = UpceBarcode.DefaultBearerBarWidth;
            processTilde = UpceBarcode.DefaultProcessTilde;
            codabarStartChar = UpceBarcode.DefaultCodabarStartChar;
            codabarStopChar = UpceBarcode.DefaultCodabarStopChar;
            barHeightRatio = UpceBarcode.DefaultBarHeightRatio;
            barcode = new UpceBarcode();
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
            barcode.AutoSize = autoSize;
            barcode.SetUOM = uom;
            barcode.SetX = barWidth;
            barcode.SetY = barHeight;
            barcode.SetLeftSpace = leftMargin;
            barcode.SetRightSpace = rightMargin;
            barcode.SetTopSpace = topMargin;
            barcode.SetBottomSpace = bottomMargin;
            barcode.SetDPI = resolution;
            barcode.SetRotation = rotation;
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
            barcode.SetUpceNumberSystem = upceNumberSystem;
            barcode.IG = interGap;
            barcode.SetWidetoNarrowXRatio = wideToNarrowRatio;
            barcode.SetStartStopCharsVisible = showStartStopChars;
            barcode.ZIF = bearerBars;
            barcode.ApplyTilde = processTilde;
            barcode.CBSC = codabarStartChar;
            barcode.CBEC = codabarStopChar;
            barcode.SetYRatio = barHeightRatio;

            barcode.MakeInner();

            output.AddAttribute(HtmlTextWriterAttribute.Src, buildImageUrl(imageHandlerUrl), false);
            base.AddAttributesToRender(output);
        }

        private string buildImageUrl(string c)
        {
        	string query = PrepareImageUrlParams();
			if (query != "")
			{
                return c + "?" + query;
			}
			return c;
		}
            
		public string PrepareImageUrlParams()
		{
            NameValueCollection parameters = WebUpceResponse.PrepareHttpString1D(barcode);
            
            System.Text.StringBuilder value = new System.Text.StringBuilder();
            for (int i = 0; i < parameters.Count; i++)
            {
                if (i != 0)
				{
                    value.Append("&");
				}
				value.Append(parameters.GetKey(i));
                value.Append("=");
                value.Append(HttpUtility.UrlEncode(parameters.Get(i)));
            }
    
            return value.ToString();
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            base.RenderContents(output);
        }

        #region API Methods

        /// <summary>
        /// Specify what barcode type will be created.
        /// </summary>
        [Description("Specify what barcode type will be created.")]
        [Category("Barcode General")]
        public LinearType SetType
        {
            get { return barcodeType; }
            set { barcodeType = value; }
        }

        /// <summary>
        /// Specify the input data that will be encoded in barcode.
        /// </summary>
        [Category("Barcode General")]
        [Description("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.
        /// </summary>
        [Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
        [Category("Barcode General")]
        public bool ApplyCheckDigit
        {
            get { return addCheckSum; }
            set { addCheckSum = value; }
        }

        /// <summary>
        /// Specify the image format for saving created barcode.
        /// </summary>
        [Category("Barcode General")]
        [Description("Specify the image format for saving created barcode.")]
        public ImageFormat SetImageFormat
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }

        /// <summary>
        /// Enable it to resize barcode image automatically based on input data.
        /// </summary>
        [Description("Enable it to resize barcode image automatically based on input data.")]
        [Category("Size Settings")]
        public bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; }
        }

        /// <summary>
		/// Specify the unit of measurement for size settings.
        /// </summary>
        [Description("Specify the unit of measurement for size settings.")]
        [Category("Size Settings")]
        public UnitofMeasurement SetUOM
        {
            get { return uom; }
            set { uom = value; }
        }

        /// <summary>
        /// Specify the module width of barcode image.
        /// </summary>
        [Description("Specify the module width of barcode image.")]
        [Category("Size Settings")]
        public float SetX
        {
            get { return barWidth; }
            set { barWidth = value; }
        }

        /// <summary>
        /// Specify the module height of barcode image.
        /// </summary>
        [Description("Specify the module height of barcode image.")]
        [Category("Size Settings")]
        public float SetY
        {
            get { return barHeight; }
            set { barHeight = value; }
        }

        /// <summary>
        /// Specify the left space of barcode image bars.
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get { return leftMargin; }
            set { leftMargin = value; }
        }

        /// <summary>
        /// Specify the right space of barcode image bars.
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            get { return rightMargin; }
            set { rightMargin = value; }
        }

        /// <summary>
        /// Specify the space upper barcode image bars.
        /// </summary>
        [Description("Specify the space upper barcode image bars.")]
        [Category("Size Settings")]
        public float SetTopSpace
        {
            get { return topMargin; }
            set { topMargin = value; }
        }

        /// <summary>
        /// Specify the space below barcode image bars.
        /// </summary>
        [Description("Specify the space below barcode image bars.")]
        [Category("Size Settings")]
        public float SetBottomSpace
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }

        /// <summary>
		/// Specify barcode image resolution in DPI.
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            get { return resolution; }
            set { resolution = value; }
        }

        /// <summary>
        /// Specify the rotation orientation of barcode image.
        /// </summary>
        [Description("Specify the rotation orientation of barcode image.")]
        [Category("Size Settings")]
        public Rotation SetRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Specify the width of barcode image.
        /// </summary>
        [Description("Specify the width of barcode image.")]
        [Category("Size Settings")]
        public float SetWidth
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }

        /// <summary>
        /// Specify the height of barcode image.
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the height of barcode image.")]
        public float SetHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }

        /// <summary>
        /// Specify the background color of created barcode image.
        /// </summary>
        [Description("Specify the background color of created barcode image.")]
        [Category("Color Settings")]
        public Color SetBackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
		/// Specify the bar color of created barcode image.
        /// </summary>
        [Category("Color Settings")]
        [Description("Specify the bar color of created barcode image.")]
        public Color SetColor
        {
            get { return barColor; }
            set { barColor = value; }
        }

        /// <summary>
        /// Enable it to show the input data of barcode.
        /// </summary>
        [Category("Text Settings")]
        [Description("Enable it to show the input data of barcode.")]
        public bool SetTextVisible
        {
            get { return showText; }
            set { showText = value; }
        }

        /// <summary>
        /// Specify the font style of barcode visible text.
        /// </summary>
        [Description("Specify the font style of barcode visible text.")]
        [Category("Text Settings")]
        public Font SetFont
        {
            get { return textFont; }
            set { textFont = value; }
        }

        /// <summary>
        /// Specify the color of barcode visible text.
        /// </summary>
        [Category("Text Settings")]
        [Description("Specify the color of barcode visible text.")]
        public Color SetFontColor
        {
            get { return textFontColor; }
            set { textFontColor = value; }
        }

        /// <summary>
        /// Choose the number system of Upce, 0 or 1.
        /// </summary>
        [Description("Choose the number system of Upce, 0 or 1.")]
        [Category("Upce Special")]
        public int SetUpceNumberSystem
        {
            get { return upceNumberSystem; }
            set { upceNumberSystem = value; }
        }

        /// <summary>
        /// Inter-characters gap for Code39 whose value is a multiple of SetX.
        /// </summary>
        [Category("Code39 Special")]
        [Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
        public float IG
        {
            get { return interGap; }
            set { interGap = value; }
        }

        /// <summary>
        /// Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.
        /// </summary>
        [Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
        [Category("Code39 Special")]
        public float SetWidetoNarrowXRatio
        {
            get { return wideToNarrowRatio; }
            set { wideToNarrowRatio = value; }
        }

        /// <summary>
        /// Enable it to show the start and stop characters in Code39 text.
        /// </summary>
        [Description("Enable it to show the start and stop characters in Code39 text.")]
        [Category("Code39 Special")]
        public bool SetStartStopCharsVisible
        {
            get { return showStartStopChars; }
            set { showStartStopChars = value; }
        }

        /// <summary>
        /// Enable it to specify special characters in Code128 and Gs1128 input data.
        /// </summary>
        [Category("Code128 & Gs1128 Special")]
        [Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
        public bool ApplyTilde
        {
            get { return processTilde; }
            set { processTilde = value; }
        }

        /// <summary>
        /// Specify the height ratio of short bar to tall bar for Planet and Postnet.
        /// </summary>
        [Category("Planet/Postnet Special")]
        [Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
        public float SetYRatio
        {
            get { return barHeightRatio; }
            set { barHeightRatio = value; }
        }

        #endregion API Methods
    }  
}
