namespace GALDALIA.EvbeVexGeneratorTrial
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Web.UI;

    using GALDALIA.NetWinBarcodeGeneratorTrial.All;
    using All = GALDALIA.NetWinBarcodeGeneratorTrial.All;

    /// <summary>
    /// Asp.Net server control used to represent the one dimensional barcode.
    /// Developer can specify the barcode type, data to be encoded, barcode image properties and the rendering style.
    /// </summary>
    [ToolboxBitmap(typeof(BCWeb1DBarcode), "logo.bmp")]
    public class BCWeb1DBarcode : System.Web.UI.WebControls.WebControl
    {
        /// <summary>
        /// The handler page name is relative, so the browser resolves it against the page that
        /// hosts the control.
        /// </summary>
        private string imageHandlerUrl = "GALDALIA.EvbeVexGeneratorTrial.All1D.aspx";

        /// <summary>
        /// Rendered as an img tag; every setting starts from the All1D defaults so an unconfigured
        /// control still yields a valid image link.
        /// </summary>
        public BCWeb1DBarcode()
            : base(HtmlTextWriterTag.Img)
        {
            linearType = All1D.DefaultType;
            data = All1D.DefaultData;
            applyCheckDigit = All1D.DefaultAddCheckSum;
            autoSize = All1D.DefaultResizeImage;
            uom = All1D.DefaultUOM;
            barWidth = All1D.DefaultBarWidth;
            barHeight = All1D.DefaultBarHeight;
            leftSpace = All1D.DefaultLeftMargin;
            rightSpace = All1D.DefaultRightMargin;
            topSpace = All1D.DefaultTopMargin;
            bottomSpace = All1D.DefaultBottomMargin;
            dpi = All1D.DefaultResolution;
            rotation = All1D.DefaultRotate;
            imageWidth = All1D.DefaultImageWidth;
            imageHeight = All1D.DefaultImageHeight;
            barColor = All1D.DefaultBarColor;
            backgroundColor = All1D.DefaultBackgroundColor;
            textVisible = All1D.DefaultShowText;
            textFont = All1D.DefaultTextFont;
            fontColor = All1D.DefaultTextFontColor;
            imageFormat = All1D.DefaultImageFormat;
            supplementData = All1D.DefaultSData;
            supplementSeparation = All1D.DefaultSSeparation;
            upceNumberSystem = All1D.DefaultUPCENumber;
            interGap = All1D.DefaultInterGap;
            wideToNarrowRatio = All1D.DefaultN;
            startStopCharsVisible = All1D.DefaultShowStartStopChar;
            itf14BearerBar = All1D.DefaultBearerBars;
            itf14BearerBarWidth = All1D.DefaultBearerBarWidth;
            applyTilde = All1D.DefaultProcessTilde;
            codabarStartChar = All1D.DefaultCodabarStartChar;
            codabarStopChar = All1D.DefaultCodabarStopChar;
            barHeightRatio = All1D.DefaultBarHeightRatio;
            // One All1D instance is kept per control and refilled from the fields on each render.
            barcode = new All1D();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// All settings must be copied into the barcode object before the query string is built,
        /// because the URL is generated from that object, not from the control's fields.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter output)
        {
            this.barcode.SetType = linearType;
            this.barcode.SetData = data;
            this.barcode.ApplyCheckDigit = applyCheckDigit;
            this.barcode.AutoSize = autoSize;
            this.barcode.SetUOM = uom;
            this.barcode.SetX = barWidth;
            this.barcode.SetY = barHeight;
            this.barcode.SetLeftSpace = leftSpace;
            this.barcode.SetRightSpace = rightSpace;
            this.barcode.SetTopSpace = topSpace;
            this.barcode.SetBottomSpace = bottomSpace;
            this.barcode.SetDPI = dpi;
            this.barcode.SetRotation = rotation;
            this.barcode.SetWidth = imageWidth;
            this.barcode.SetHeight = imageHeight;
            this.barcode.SetBackgroundColor = backgroundColor;
            this.barcode.SetColor = barColor;
            this.barcode.SetTextVisible = textVisible;
            this.barcode.SetFont = textFont;
            this.barcode.SetFontColor = fontColor;
            this.barcode.SetImageFormat = imageFormat;
            // Supplement data and separation are stored in fields but have no public property on
            // this control, so they always keep their defaults here.
            this.barcode.XD = supplementData;
            this.barcode.XZ = supplementSeparation;
            this.barcode.SetUpceNumberSystem = upceNumberSystem;
            this.barcode.IG = interGap;
            this.barcode.SetWidetoNarrowXRatio = wideToNarrowRatio;
            this.barcode.SetStartStopCharsVisible = startStopCharsVisible;
            this.barcode.SetItf14BearerBar = itf14BearerBar;
            this.barcode.SetItf14BearerBarX = itf14BearerBarWidth;
            this.barcode.ApplyTilde = applyTilde;
            this.barcode.SetCodabarStartChar = codabarStartChar;
            this.barcode.SetCodabarStopChar = codabarStopChar;
            this.barcode.SetYRatio = barHeightRatio;
            // Called after all setters and before the URL is built; the parameters read below
            // depend on it having run.
            this.barcode.ApplySettings();
            // The src value is written unencoded because each parameter value was already
            // URL-encoded when the query was built.
            output.AddAttribute(HtmlTextWriterAttribute.Src, BuildImageUrl(imageHandlerUrl), false);
            base.AddAttributesToRender(output);
        }

        /// <summary>
        /// With no parameters the bare handler URL is returned, so no trailing question mark
        /// appears.
        /// </summary>
        string BuildImageUrl(string baseUrl)
        {
            string query = this.PrepareImageUrlParams();
            if (!string.IsNullOrEmpty(query))
            {
                return baseUrl + "?" + query;
            }

            return baseUrl;
        }

        /// <summary>
        /// Builds "key=value" pairs joined by ampersands in collection order; for two parameters
        /// the result looks like "a=1&amp;b=2".
        /// </summary>
        public string PrepareImageUrlParams()
        {
            System.Collections.Specialized.NameValueCollection parameters = GALDALIA.EvbeVexGeneratorTrial.Web1DBarcodeResponse.PrepareHttpString1D(this.barcode);
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            for (int i = 0; i < parameters.Count; i++)
            {
                // The separator goes before every pair except the first, so the string never
                // starts or ends with an ampersand.
                if (i != 0)
                {
                    builder.Append("&");
                }

                // Only values are URL-encoded; keys are appended as given, so they must not
                // contain reserved characters.
                builder.Append(parameters.GetKey(i));
                builder.Append("=");
                // Encoding keeps spaces, ampersands and other reserved characters in the data from
                // breaking the query string.
                builder.Append(System.Web.HttpUtility.UrlEncode(parameters.Get(i)));
            }

            return builder.ToString();
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            base.RenderContents(output);
        }

        private All1D barcode;

        /// <summary>
        /// Supplement settings are held privately and passed through to the barcode at render time.
        /// </summary>
        private string supplementData;

        private float supplementSeparation;

        #region Main properties

        /// <summary>
        /// Specify what barcode type will be created.
        /// </summary>
        [Category("Barcode General"), Description("Specify what barcode type will be created.")]
        public All.LinearType SetType
        {
            get { return linearType; }
            set { linearType = value; }
        }

        /// <summary>
        /// Holds the barcode symbology; copied to the barcode object on each render.
        /// </summary>
        private All.LinearType linearType;

        /// <summary>
        /// Specify the input data that will be encoded in barcode.
        /// </summary>
        [Category("Barcode General"), Description("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
            get { return data; }
            set { data = value; }
        }

        string data;

        /// <summary>
        /// Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.
        /// </summary>
        [Category("Barcode General"), Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
        public bool ApplyCheckDigit
        {
            get { return applyCheckDigit; }
            set { applyCheckDigit = value; }
        }

        bool applyCheckDigit;

        /// <summary>
        /// Specify the image format for saving created barcode.
        /// </summary>
        [Category("Barcode General"), Description("Specify the image format for saving created barcode.")]
        public System.Drawing.Imaging.ImageFormat SetImageFormat
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }

        System.Drawing.Imaging.ImageFormat imageFormat;

        #endregion

        #region Size Settings

        /// <summary>
        /// Enable it to resize barcode image automatically based on input data.
        /// </summary>
        [Category("Size Settings"), Description("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; }
        }

        bool autoSize;

        /// <summary>
        /// Specify the unit of measurement for size settings.
        /// </summary>
        [Category("Size Settings"), Description("Specify the unit of measurement for size settings.")]
        public All.UnitofMeasurement SetUOM
        {
            get { return uom; }
            set { uom = value; }
        }

        All.UnitofMeasurement uom;

        /// <summary>
        /// Specify the module width of barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module width of barcode image.")]
        public float SetX
        {
            get { return barWidth; }
            set { barWidth = value; }
        }

        float barWidth;

        /// <summary>
        /// Specify the module height of barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module height of barcode image.")]
        public float SetY
        {
            get { return barHeight; }
            set { barHeight = value; }
        }

        float barHeight;

        /// <summary>
        /// Specify the left space of barcode image bars.
        /// </summary>
        [Category("Size Settings"), Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get { return leftSpace; }
            set { leftSpace = value; }
        }

        float leftSpace;

        /// <summary>
        /// Specify the right space of barcode image bars.
        /// </summary>
        [Category("Size Settings"), Description("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            get { return rightSpace; }
            set { rightSpace = value; }
        }

        float rightSpace;

        /// <summary>
        /// Specify the space upper barcode image bars.
        /// </summary>
        [Category("Size Settings"), Description("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get { return topSpace; }
            set { topSpace = value; }
        }

        float topSpace;

        /// <summary>
        /// Specify the space below barcode image bars.
        /// </summary>
        [Category("Size Settings"), Description("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get { return bottomSpace; }
            set { bottomSpace = value; }
        }

        float bottomSpace;

        /// <summary>
        /// Specify barcode image resolution in DPI.
        /// </summary>
        [Category("Size Settings"), Description("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            get { return dpi; }
            set { dpi = value; }
        }

        int dpi;

        /// <summary>
        /// Specify the rotation orientation of barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the rotation orientation of barcode image.")]
        public All.Rotation SetRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        All.Rotation rotation;

        /// <summary>
        /// Specify the width of barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the width of barcode image.")]
        public float SetWidth
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }

        float imageWidth;

        /// <summary>
        /// Specify the height of barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the height of barcode image.")]
        public float SetHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }

        float imageHeight;

        #endregion

        #region Color Settings

        /// <summary>
        /// Specify the background color of created barcode image.
        /// </summary>
        [Category("Color Settings"), Description("Specify the background color of created barcode image.")]
        public System.Drawing.Color SetBackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        System.Drawing.Color backgroundColor;

        /// <summary>
        /// Specify the bar color of created barcode image.
        /// </summary>
        [Category("Color Settings"), Description("Specify the bar color of created barcode image.")]
        public System.Drawing.Color SetColor
        {
            get { return barColor; }
            set { barColor = value; }
        }

        System.Drawing.Color barColor;

        #endregion

        #region Text Settings

        /// <summary>
        /// Enable it to show the input data of barcode.
        /// </summary>
        [Category("Text Settings"), Description("Enable it to show the input data of barcode.")]
        public bool SetTextVisible
        {
            get { return textVisible; }
            set { textVisible = value; }
        }

        bool textVisible;

        /// <summary>
        /// Specify the font style of barcode visible text.
        /// </summary>
        [Category("Text Settings"), Description("Specify the font style of barcode visible text.")]
        public System.Drawing.Font SetFont
        {
            get { return textFont; }
            set { textFont = value; }
        }

        /// <summary>
        /// A Font is held by reference; the same instance is handed to the barcode object on
        /// render.
        /// </summary>
        System.Drawing.Font textFont;

        /// <summary>
        /// Specify the color of barcode visible text.
        /// </summary>
        [Category("Text Settings"), Description("Specify the color of barcode visible text.")]
        public System.Drawing.Color SetFontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        System.Drawing.Color fontColor;

        #endregion

        #region Upce Special        

        /// <summary>
        /// Choose the number system of Upce, 0 or 1.
        /// </summary>
        [Category("Upce Special"), Description("Choose the number system of Upce, 0 or 1.")]
        public int SetUpceNumberSystem
        {
            // The setter accepts any integer; the 0 or 1 rule in the description is not checked
            // here.
            get { return upceNumberSystem; }
            set { upceNumberSystem = value; }
        }

        int upceNumberSystem;
     
        #endregion

        #region Code39 Special

        /// <summary>
        /// Inter-characters gap for Code39 whose value is a multiple of SetX.
        /// </summary>
        [Category("Code39 Special"), Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
        public float IG
        {
            get { return interGap; }
            set { interGap = value; }
        }

        float interGap;

        /// <summary>
        /// Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.
        /// </summary>
        [Category("Code39 Special"), Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
        public float SetWidetoNarrowXRatio
        {
            // No range check here; values outside 2 to 3 are passed on unchanged.
            get { return wideToNarrowRatio; }
            set { wideToNarrowRatio = value; }
        }

        float wideToNarrowRatio;

        /// <summary>
        /// Enable it to show the start and stop characters in Code39 text.
        /// </summary>
        [Category("Code39 Special"), Description("Enable it to show the start and stop characters in Code39 text.")]
        public bool SetStartStopCharsVisible
        {
            get { return startStopCharsVisible; }
            set { startStopCharsVisible = value; }
        }

        bool startStopCharsVisible;

        #endregion

        #region Itf14 Special

        /// <summary>
        /// Set the horizontal & vertical bearer bars surrounded Itf14 symbol.
        /// </summary> 
        [Category("Itf14 Special"), Description("Set the horizontal & vertical bearer bars surrounded Itf14 symbol.")]
        public All.Itf14BearerBar SetItf14BearerBar
        {
            get { return itf14BearerBar; }
            set { itf14BearerBar = value; }
        }

        All.Itf14BearerBar itf14BearerBar;

        /// <summary>
        /// Set the width of horizontal & vertical bearer bars surrounded Itf14 symbol.
        /// </summary>
        [Category("Itf14 Special"), Description("Set the width of horizontal & vertical bearer bars surrounded Itf14 symbol.")]
        public float SetItf14BearerBarX
        {
            get { return itf14BearerBarWidth; }
            set { itf14BearerBarWidth = value; }
        }

        float itf14BearerBarWidth;

        #endregion

        #region Code128 & Gs1128 Special

        /// <summary>
        /// Enable it to specify special characters in Code128 and Gs1128 input data.
        /// </summary> 
        [Category("Code128 & Gs1128 Special"), Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
        public bool ApplyTilde
        {
            get { return applyTilde; }
            set { applyTilde = value; }
        }

        bool applyTilde;

        #endregion

        #region Codabar Special

        /// <summary>
        /// Choose a start character for Codabar from A, B, C, and D.
        /// </summary> 
        [Category("Codabar Special"), Description("Choose a start character for Codabar from A, B, C, and D.")]
        public All.CodabarSpecialChars SetCodabarStartChar
        {
            get { return codabarStartChar; }
            set { codabarStartChar = value; }
        }

        All.CodabarSpecialChars codabarStartChar;

        /// <summary>
        /// Choose a stop character for Codabar from A, B, C, and D.
        /// </summary> 
        [Category("Codabar Special"), Description("Choose a stop character for Codabar from A, B, C, and D.")]
        public All.CodabarSpecialChars SetCodabarStopChar
        {
            get { return codabarStopChar; }
            set { codabarStopChar = value; }
        }

        All.CodabarSpecialChars codabarStopChar;

        #endregion

        #region Planet/Postnet Special

        /// <summary>
        /// Specify the height ratio of short bar to tall bar for Planet and Postnet.
        /// </summary> 
        [Category("Planet/Postnet Special"), Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
        public float SetYRatio
        {
            get { return barHeightRatio; }
            set { barHeightRatio = value; }
        }

        float barHeightRatio;

        #endregion
    }
}
