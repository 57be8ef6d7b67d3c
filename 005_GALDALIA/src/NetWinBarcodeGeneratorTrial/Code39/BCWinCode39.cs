using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using bcgTrialString = GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Code39
{
    /// <summary>
    /// The Barcode UnitofMeasurement enumeration is used to
    /// parameterize the UnitofMeasurement setting of BCGControl.
    /// </summary>
    public enum UnitofMeasurement
    {
        /// <summary>
        /// Barcode UOM = Pixel.
        /// </summary>
        Pixel = 0,

        /// <summary>
        /// Barcode UOM = Centimeter.
        /// </summary>
        Cm = 1,

        /// <summary>
        /// Barcode UOM = Inch.
        /// </summary>
        Inch = 2,
    }

	/// <summary>
	/// The Barcode Rotation enumeration is used to
	/// parameterize the Rotation setting of BCGControl.
	/// </summary>
	public enum Rotation
	{
		/// <summary>
		/// Barcode Rotation = Down.
		/// </summary>
		RotateDown = 0,

		/// <summary>
		/// Barcode Rotation = Right.
		/// </summary>
		RotateRight = 1,

		/// <summary>
		/// Barcode Rotation = Up.
		/// </summary>
		RotateUp = 2,

		/// <summary>
		/// Barcode Rotation = Left.
		/// </summary>
		RotateLeft = 3
	}

    /// <summary>
    /// The Barcode LinearType enumeration is used to
    /// parameterize the LinearType setting of BCGControl.
    /// </summary>
    public enum LinearType
    {
        /// <summary>
        /// Barcode encode = Code39.
        /// Valid input characters include A-Z, 0-9, space, dollar 
        /// sign($), slash, (/), hyphen(-), full stop(.) and plus sign(+).
        /// You can alternatively use asterisk(*) to represent start/stop characters.
        /// </summary>
        Code39 = 4,
    }
}

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
    #region Barcode Usercontrol
    /// <summary>
    /// The Code39 Barcode Generator Usercontrol.
    /// Create 1D (linear) barcode with Code39, providing a visible read bar code.
    /// </summary>
    [ToolboxBitmap(typeof(BCWinCode39), "logo.bmp")]
    public class BCWinCode39 : System.Windows.Forms.UserControl
    {
        #region Variable Declaration
        private GALDALIA.NetWinBarcodeGeneratorTrial.Code39.LinearType mLinearType = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultType;
        private string mData = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultData;
        private bool mApplyCheckDigit = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultAddCheckSum;
        private bool mAutoSize = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultResizeImage;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Code39.UnitofMeasurement mUOM = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultUOM;
        private float mBarWidth = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBarWidth;
        private float mBarHeight = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBarHeight;
        private float mLeftMargin = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultLeftMargin;
        private float mRightMargin = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultRightMargin;
        private float mTopMargin = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultTopMargin;
        private float mBottomMargin = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBottomMargin;
        private int mResolution = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultResolution;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Code39.Rotation mRotation = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultRotate;
        private float mImageWidth = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultImageWidth;
        private float mImageHeight = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultImageHeight;
        private Color mBackgroundColor = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBackgroundColor;
        private Color mBarColor = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBarColor;
        private bool mShowText = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultShowText;
        private Font mTextFont = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultTextFont;
        private Color mTextFontColor = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultTextFontColor;
        private bool mShowCheckSumChar = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultShowCheckSumChar;
        private ImageFormat mImageFormat = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultImageFormat;
        private string mSData = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultSData;
        private float mSSeparation = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultSSeparation;
        private int mUPCENumber = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultUPCENumber;
        private float mInterGap = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultInterGap;
        private float mWideNarrowRatio = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultN;
        private bool mShowStartStopChar = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultShowStartStopChar;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G02 mBearerBars = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBearerBars;
        private float mBearerBarWidth = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBearerBarWidth;
        private bool mProcessTilde = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultProcessTilde;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G01 mCodabarStartChar = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultCodabarStartChar;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G01 mCodabarStopChar = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultCodabarStopChar;
        private float mBarHeightRatio = NetWinBarcodeGeneratorTrial.Code39.Code39.DefaultBarHeightRatio;

        NetWinBarcodeGeneratorTrial.Code39.Code39 bcg;

        #endregion

        #region Constructor, Destructor
        public BCWinCode39()
        {
            bcg = new NetWinBarcodeGeneratorTrial.Code39.Code39();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public override void Refresh()
        {
            base.Refresh();
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LinearWinForm
            // 
            this.Name = "LinearWinForm";
            this.Size = new System.Drawing.Size(277, 76);
            this.ResumeLayout(false);
        }
        #endregion

        #region Override Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            this.GenerateBarcode(e.Graphics);
            base.OnPaint(e);
        }
        #endregion

        /// <summary>
        /// Assign all parameter values to the barcode generator depending on user input
        /// </summary>
        private void parameterConfig()
        {
            this.bcg.SetType = this.SetType;
            this.bcg.SetData = this.SetData;
            this.bcg.ApplyCheckDigit = this.ApplyCheckDigit;
            this.bcg.AutoSize = this.AutoSize;
            this.bcg.SetUOM = this.SetUOM;
            this.bcg.SetX = this.SetX;
            this.bcg.SetY = this.SetY;
            this.bcg.SetLeftSpace = this.SetLeftSpace;
            this.bcg.SetRightSpace = this.SetRightSpace;
            this.bcg.SetTopSpace = this.SetTopSpace;
            this.bcg.SetBottomSpace = this.SetBottomSpace;
            this.bcg.SetDPI = this.SetDPI;
            this.bcg.SetRotation = this.SetRotation;
            this.bcg.SetWidth = this.SetWidth;
            this.bcg.SetHeight = this.SetHeight;
            this.bcg.SetBackgroundColor = this.SetBackgroundColor;
            this.bcg.SetColor = this.SetColor;
            this.bcg.SetTextVisible = this.SetTextVisible;
            this.bcg.SetFont = this.SetFont;
            this.bcg.SetFontColor = this.SetFontColor;
            this.bcg.ShowCheckSumChar = this.mShowCheckSumChar;
            this.bcg.SetImageFormat = this.SetImageFormat;
            this.bcg.XD = this.mSData;
            this.bcg.XZ = this.mSSeparation;
            this.bcg.ZX = this.mUPCENumber;
            this.bcg.IG = this.IG;
            this.bcg.SetWidetoNarrowXRatio = this.SetWidetoNarrowXRatio;
            this.bcg.SetStartStopCharsVisible = this.SetStartStopCharsVisible;
            this.bcg.ZIF = this.mBearerBars;
            this.bcg.XMY = this.mBearerBarWidth;
            this.bcg.ApplyTilde = this.ApplyTilde;
            this.bcg.CBSC = this.mCodabarStartChar;
            this.bcg.CBEC = this.mCodabarStopChar;
            this.bcg.SetYRatio = this.SetYRatio;
        }

        #region Function Methods
        /// <summary>
        /// This function is to draw barcode on the control according to given Graphics object.
        /// NOTE that the value of SetDPI will be set to Graphics.DpiX.
        /// </summary>
        /// <param name="graphics">Graphics object</param>
        public void GenerateBarcode(Graphics graphics)
        {
            this.parameterConfig();

            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1;

            // set parameter value using the graphics properties
            int dpi = this.bcg.SetDPI;
            bcg.SetDPI = (int)graphics.DpiX;

            this.bcg.GenerateBarcode(graphics);

            // reset dpi value
            this.bcg.SetDPI = dpi;

            //resize the width of BCG Control
            if ((int)this.SetRotation == 0 || this.SetRotation == NetWinBarcodeGeneratorTrial.Code39.Rotation.RotateUp)
            {
                this.Width = this.bcg.GetBarcodeWidthinPixel();
                this.Height = this.bcg.GetBarcodeHeightinPixel();
            }
            else
            {
                this.Width = this.bcg.GetBarcodeHeightinPixel();
                this.Height = this.bcg.GetBarcodeWidthinPixel();
            }

        }

        /// <summary>
        /// This function is to create bitmap image for barcode based on parameter configs.
        /// </summary>
        /// <returns>bitmap image of barcode</returns>
        public Bitmap GenerateBarcode()
        {
            this.parameterConfig();

            return bcg.GenerateBarcode();
        }

        /// <summary>
        /// This function is to save barcode as an image in the stream.
        /// </summary>
        /// <param name="fileStream">the stream to write the generated image</param>
        public void SaveAsImage(Stream fileStream)
        {
            this.parameterConfig();

            this.bcg.GenerateBarcode(fileStream);
        }

        /// <summary>
        /// This function is to save barcode as an image. 
        /// All supported image formats can be found in the parameter list of BCG.ImageFormat Enumeration.
        /// </summary>
        /// <param name="filename">the file name to save generated image, 
        /// the file name must include a path string.
        /// Ex. C:\image\image.gif</param>
        public void SaveAsImage(string filename)
        {
            this.parameterConfig();

            this.bcg.GenerateBarcode(filename);
        }

        #endregion

        #region Properties - Barcode Common

        /// <summary>
        /// Type of barcode that used for barcode process.
        /// </summary>
        [Category("Barcode General"), Description("Specify what barcode type will be created.")]
        public NetWinBarcodeGeneratorTrial.Code39.LinearType SetType
        {
            get { return this.mLinearType; }
            set { this.mLinearType = value; }
        }
        /// <summary>
        /// A string value which would be processed into barcode image.
        /// </summary>
        [Category("Barcode General"), Description("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
            get { return this.mData; }
            set { this.mData = value; this.Invalidate(); }
        }

        [Category("Barcode General"), Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
        public bool ApplyCheckDigit
        {
            get { return this.mApplyCheckDigit; }
            set { this.mApplyCheckDigit = value; }
        }

        [Category("Barcode General"), Description("Specify the image format for saving created barcode.")]
        public ImageFormat SetImageFormat
        {
            get { return this.mImageFormat; }
            set { this.mImageFormat = value; }
        }

        #endregion
        #region Properties - Size Settings

        /// <summary>
        /// Automatically resize image based on input data and width/height settings.
        /// </summary>
        [Category("Size Settings"), Description("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get { return this.mAutoSize; }
            set { this.mAutoSize = value; }
        }

        /// <summary>
        /// Specify the unit of measurement for XYWH inputs. 
        /// This will not work for resolution with DPI.
        /// </summary>
        [Category("Size Settings"), Description("Specify the unit of measurement for size settings.")]
        public NetWinBarcodeGeneratorTrial.Code39.UnitofMeasurement SetUOM
        {
            get { return this.mUOM; }
            set { this.mUOM = value; }
        }
        /// <summary>
        ///Dimension of the smallest element in barcode.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module width of barcode image.")]
        public float SetX
        {
            get { return this.mBarWidth; }
            set { this.mBarWidth = value; }
        }
        /// <summary>
        ///Dimension of the smallest element in barcode.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module height of barcode image.")]
        public float SetY
        {
            get { return this.mBarHeight; }
            set { this.mBarHeight = value; }
        }
        /// <summary>
        /// Left space for the barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get { return this.mLeftMargin; }
            set { this.mLeftMargin = value; }
        }
        /// <summary>
        /// Right space for the barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            get { return this.mRightMargin; }
            set { this.mRightMargin = value; }
        }
        /// <summary>
        /// Top space for the barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get { return this.mTopMargin; }
            set { this.mTopMargin = value; }
        }
        /// <summary>
        /// Bottom space for the barcode image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get { return this.mBottomMargin; }
            set { this.mBottomMargin = value; }
        }
        /// <summary>
        /// Barcode image resolution. 
        /// </summary>
        [Category("Size Settings"), Description("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            get { return this.mResolution; }
            set { this.mResolution = value; }
        }
        /// <summary>
        /// Defines the rotation for an image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the rotation orientation of barcode image.")]
        public NetWinBarcodeGeneratorTrial.Code39.Rotation SetRotation
        {
            get { return this.mRotation; }
            set { this.mRotation = value; }
        }
        /// <summary>
        /// Width of the image.
        /// </summary>                
        [Category("Size Settings"), Description("Specify the width of barcode image.")]
        public float SetWidth
        {
            get { return this.mImageWidth; }
            set { this.mImageWidth = value; }
        }
        /// <summary>
        /// Height of the image.
        /// </summary>
        [Category("Size Settings"), Description("Specify the height of barcode image.")]
        public float SetHeight
        {
            get { return this.mImageHeight; }
            set { this.mImageHeight = value; }
        }

        #endregion
        #region Properties - Color Settings

        /// <summary>
        /// Defines the background color of the image to generate.
        /// </summary>
        [Category("Color Settings"), Description("Specify the background color of created barcode image.")]
        public Color SetBackgroundColor
        {
            get { return this.mBackgroundColor; }
            set { this.mBackgroundColor = value; }
        }
        /// <summary>
        /// Defines the color of the bars.
        /// </summary>
        [Category("Color Settings"), Description("Specify the bar color of created barcode image.")]
        public Color SetColor
        {
            get { return this.mBarColor; }
            set { this.mBarColor = value; }
        }

        #endregion
        #region Properties - Text Settings

        /// <summary>
        /// Define whether the text (set by a SetData or self import) should be showed as a human-readable text under the barcode.
        /// </summary>
        [Category("Text Settings"), Description("Enable it to show the input data of barcode.")]
        public bool SetTextVisible
        {
            get { return this.mShowText; }
            set { this.mShowText = value; }
        }
        /// <summary>
        /// Define the font types used for the human-readable texts.
        /// </summary>
        [Category("Text Settings"), Description("Specify the font style of barcode visible text.")]
        public Font SetFont
        {
            get { return this.mTextFont; }
            set { this.mTextFont = value; }
        }
        /// <summary>
        /// Define the colors used for the human-readable text.
        /// </summary>
        [Category("Text Settings"), Description("Specify the color of barcode visible text.")]
        public Color SetFontColor
        {
            get { return this.mTextFontColor; }
            set { this.mTextFontColor = value; }
        }

        #endregion

        #region Properties - Code39 Special
        [Category("Code39 Special"), Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
        public float IG
        {
            get { return this.mInterGap; }
            set { this.mInterGap = value; }
        }
        [Category("Code39 Special"), Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
        public float SetWidetoNarrowXRatio
        {
            get { return this.mWideNarrowRatio; }
            set { this.mWideNarrowRatio = value; }
        }
        [Category("Code39 Special"), Description("Enable it to show the start and stop characters in Code39 text.")]
        public bool SetStartStopCharsVisible
        {
            get { return this.mShowStartStopChar; }
            set { this.mShowStartStopChar = value; }
        }
        #endregion

        #region Properties - Code128 & Gs1128 Special
        [Category("Code128 & Gs1128 Special"), Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
        public bool ApplyTilde
        {
            get { return this.mProcessTilde; }
            set { this.mProcessTilde = value; }
        }
        #endregion

        #region Properties - Planet/Postnet Special
        [Category("Planet/Postnet Special"), Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
        public float SetYRatio
        {
            get { return this.mBarHeightRatio; }
            set { this.mBarHeightRatio = value; }
        }
        #endregion
    }
    #endregion
}
