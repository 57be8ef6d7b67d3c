/*
 * Shows a UPC-E barcode as a Windows Forms control. Its settings live in the control's own private
 * fields and are copied onto one Upce.Upce generator just before each render. Each public render
 * or save method first calls AssignDefaultValuestoBarcodeGenerationInstance, so the generator
 * never works from stale settings, and only then asks it to draw. Painting goes from OnPaint into
 * GenerateBarcode(Graphics), which draws at the screen's resolution and then resizes the control
 * to the barcode's pixel size, swapping the two sides for sideways rotations. The designer
 * properties are plain field accessors; only SetData also invalidates the control so that a new
 * value is repainted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using GALDALIA.NetWinBarcodeGeneratorTrial.Upce;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
    /// <summary>
    /// UpceMain Winform UserControl
    /// </summary>
    [ToolboxBitmap(typeof(BCWinUpce), "logo.bmp")]
    public class BCWinUpce : System.Windows.Forms.UserControl
    {
        #region Instance Variables
        /// <summary>
        /// These fields hold the settings that AssignDefaultValuestoBarcodeGenerationInstance
        /// copies onto dInstance. The constructor starts each one from the matching Upce.Upce
        /// default.
        /// </summary>
        private LinearType setType;
        private string setData;
        private bool applyCheckDigit;
        private bool autoSize;
        private UnitofMeasurement setUOM;
        private float setX;
        private float setY;
        private float setLeftSpace;
        private float setRightSpace;
        private float setTopSpace;
        private float setBottomSpace;
        private int setDPI;
        private Rotation setRotation;
        private float setWidth;
        private float setHeight;
        private System.Drawing.Color setBackgroundColor;
        private System.Drawing.Color setColor;
        private bool setTextVisible;
        private Font setFont;
        private Color setFontColor;
        /// <summary>
        /// No property in this class writes this field, so it keeps its constructor default. The
        /// same holds for setSData, setSSeparation, setBearerBars, setBearerBarWidth and the two
        /// Codabar fields below.
        /// </summary>
        private bool setShowCheckSumChar;
        private ImageFormat setImageFormat;
        private string setSData;
        private float setSSeparation;
        private int setUpceNumberSystem;
        private float setIG;
        private float setWidetoNarrowXRatio;
        private bool setStartStopCharsVisible;
        private G02 setBearerBars;
        private float setBearerBarWidth;
        private bool setProcessTilde;
        private G01 setCodabarStartChar;
        private G01 setCodabarStopChar;
        private float setYRatio;
        /// <summary>
        /// This is the single generator that all rendering goes through. It is created once and
        /// reconfigured field by field before each use, so between calls its properties hold
        /// whatever the last call assigned.
        /// </summary>
        private Upce.Upce dInstance;
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public BCWinUpce()
        {
            // Every setting is seeded from the generator's static defaults, so a freshly placed
            // control renders like a default Upce.Upce.
            setType = Upce.Upce.DefaultType;
            setData = Upce.Upce.DefaultData;
            applyCheckDigit = Upce.Upce.DefaultAddCheckSum;
            autoSize = Upce.Upce.DefaultResizeImage;
            setUOM = Upce.Upce.DefaultUOM;
            setX = Upce.Upce.DefaultBarWidth;
            setY = Upce.Upce.DefaultBarHeight;
            setLeftSpace = Upce.Upce.DefaultLeftMargin;
            setRightSpace = Upce.Upce.DefaultRightMargin;
            setTopSpace = Upce.Upce.DefaultTopMargin;
            setBottomSpace = Upce.Upce.DefaultBottomMargin;
            setDPI = Upce.Upce.DefaultResolution;
            setRotation = Upce.Upce.DefaultRotate;
            setWidth = Upce.Upce.DefaultImageWidth;
            setHeight = Upce.Upce.DefaultImageHeight;
            setColor = Upce.Upce.DefaultBarColor;
            setBackgroundColor = Upce.Upce.DefaultBackgroundColor;
            setTextVisible = Upce.Upce.DefaultShowText;
            setFont = Upce.Upce.DefaultTextFont;
            setFontColor = Upce.Upce.DefaultTextFontColor;
            setShowCheckSumChar = Upce.Upce.DefaultShowCheckSumChar;
            setSData = Upce.Upce.DefaultSData;
            setSSeparation = Upce.Upce.DefaultSSeparation;
            setUpceNumberSystem = Upce.Upce.DefaultUPCENumber;
            setIG = Upce.Upce.DefaultInterGap;
            setWidetoNarrowXRatio = Upce.Upce.DefaultN;
            setStartStopCharsVisible = Upce.Upce.DefaultShowStartStopChar;
            setBearerBars = Upce.Upce.DefaultBearerBars;
            setBearerBarWidth = Upce.Upce.DefaultBearerBarWidth;
            setProcessTilde = Upce.Upce.DefaultProcessTilde;
            setCodabarStartChar = Upce.Upce.DefaultCodabarStartChar;
            setCodabarStopChar = Upce.Upce.DefaultCodabarStopChar;
            setImageFormat = Upce.Upce.DefaultImageFormat;
            setYRatio = Upce.Upce.DefaultBarHeightRatio;
            // The generator is created after the fields are seeded, but none of its properties are
            // set here. They are first copied over when a render or save method runs.
            dInstance = new Upce.Upce();
        }
        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose( bool disposing )
        {
            // Only the base UserControl disposal runs; this class does not dispose dInstance or
            // setFont itself.
            base.Dispose( disposing );
        }
        /// <summary>
        /// Redraws the control.
        /// </summary>
        public override void Refresh()
        {
            // Adds nothing to the base behaviour; the resulting repaint still goes through
            // OnPaint, which reapplies all settings.
            base.Refresh();
        }
        /// <summary>
        /// Draws the barcode onto the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The barcode is drawn before the base call, which raises the Paint event, so handlers
            // attached to the control draw on top of the barcode.
            this.GenerateBarcode(e.Graphics);
            base.OnPaint(e);
        }
        /// <summary>
        /// Copies every field onto the generator, overwriting whatever an earlier call left there,
        /// including the SetDPI that GenerateBarcode(Graphics) changes for the duration of a draw.
        /// Every render or save method must call this first, because the generator keeps no link
        /// back to these fields.
        /// </summary>
        private void AssignDefaultValuestoBarcodeGenerationInstance()
        {
            dInstance.SetType = setType;
            dInstance.SetData = setData;
            dInstance.ApplyCheckDigit = applyCheckDigit;
            dInstance.AutoSize = autoSize;
            dInstance.SetUOM = setUOM;
            dInstance.SetX = setX;
            dInstance.SetY = setY;
            dInstance.SetLeftSpace = setLeftSpace;
            dInstance.SetRightSpace = setRightSpace;
            dInstance.SetTopSpace = setTopSpace;
            dInstance.SetBottomSpace = setBottomSpace;
            dInstance.SetDPI = setDPI;
            dInstance.SetRotation = setRotation;
            dInstance.SetWidth = setWidth;
            dInstance.SetHeight = setHeight;
            dInstance.SetBackgroundColor = setBackgroundColor;
            dInstance.SetColor = setColor;
            dInstance.SetTextVisible = setTextVisible;
            dInstance.SetFont = setFont;
            dInstance.SetFontColor = setFontColor;
            dInstance.ShowCheckSumChar = setShowCheckSumChar;
            dInstance.SetImageFormat = setImageFormat;
            // XD, XZ, ZIF, XMY, CBSC and CBEC receive fields that no property of this control
            // exposes, so they always get their constructor defaults.
            dInstance.XD = setSData;
            dInstance.XZ = setSSeparation;
            dInstance.SetUpceNumberSystem = setUpceNumberSystem;
            dInstance.IG = setIG;
            dInstance.SetWidetoNarrowXRatio = setWidetoNarrowXRatio;
            dInstance.SetStartStopCharsVisible = setStartStopCharsVisible;
            dInstance.ZIF = setBearerBars;
            dInstance.XMY = setBearerBarWidth;
            dInstance.ApplyTilde = setProcessTilde;
            dInstance.CBSC = setCodabarStartChar;
            dInstance.CBEC = setCodabarStopChar;
            dInstance.SetYRatio = setYRatio;
        }
        /// <summary>
        /// Displays the barcode for review.
        /// </summary>
        /// <param name="graphics">Graphics object to draw onto.</param>
        public void GenerateBarcode(System.Drawing.Graphics graphics)
        {
            // Reapplies the fields before drawing, so property changes made since the last paint
            // take effect.
            AssignDefaultValuestoBarcodeGenerationInstance();
            // set up PageUnit
            graphics.PageUnit = GraphicsUnit.Pixel;
            // Pixel units at scale 1 make one drawing unit equal one device pixel, which matches
            // the pixel sizes read back from the generator below.
            graphics.PageScale = 1;
            // The stored DPI is set aside and replaced by the surface's horizontal DPI for this
            // draw only, so the on-screen barcode matches the display. Restoring it afterwards
            // puts the generator back to the field value. For example, with SetDPI 300 on a 96 DPI
            // screen, the draw uses 96 and the generator returns to 300.
            int oldDPI = dInstance.SetDPI;
            dInstance.SetDPI = (int)graphics.DpiX;
            dInstance.GenerateBarcode(graphics);
            dInstance.SetDPI = oldDPI;
            // For Down and Up the control takes the generator's width and height as they are. For
            // Right and Left the two sides swap. A barcode 200 pixels wide and 80 high under
            // RotateLeft makes the control 80 wide and 200 high.
            if (SetRotation == Rotation.RotateDown || SetRotation == Rotation.RotateUp)
            {
                this.Width = dInstance.GetBarcodeWidthinPixel();
                this.Height = dInstance.GetBarcodeHeightinPixel();
            }
            else
            {
                this.Width = dInstance.GetBarcodeHeightinPixel();
                this.Height = dInstance.GetBarcodeWidthinPixel();
            }
            // clean up graphics context
        }
        /// <summary>
        /// Generates the barcode and returns it as a bitmap.
        /// </summary>
        /// <returns>Bitmap image of the barcode.</returns>
        public Bitmap GenerateBarcode()
        {
            // No Graphics is involved here, so the field DPI is used as it is, with no screen
            // override. The generator's bitmap is returned directly.
            AssignDefaultValuestoBarcodeGenerationInstance();
            return dInstance.GenerateBarcode();
        }
        /// <summary>
        /// Saves the barcode as a stream.
        /// </summary>
        /// <param name="fileStream">Stream object.</param>
        public void SaveAsImage(System.IO.Stream fileStream)
        {
            // Refreshes all settings, SetImageFormat among them, then lets the generator write the
            // image into the supplied stream.
            AssignDefaultValuestoBarcodeGenerationInstance();
            dInstance.GenerateBarcode(fileStream);
        }
        /// <summary>
        /// Save barcode to an image file.
        /// </summary>
        /// <param name="filename">Complete file name where you would like the image file saved.</param>
        public void SaveAsImage(string filename)
        {
            // Works like the stream overload, except that the generator is given a file path to
            // write to.
            AssignDefaultValuestoBarcodeGenerationInstance();
            dInstance.GenerateBarcode(filename);
        }


        #region Barcode Design Time Properties
        /// <summary>
        /// Type of barcode
        /// </summary>
		[Category( "Barcode General" ),Description("Specify what barcode type will be created.")]
		public LinearType SetType
		{
			// LinearType declares only Upce, so that is the only named value this can hold.
			get{ return setType;}
			set{ setType = value;}
		}
        /// <summary>
        /// Input data encoded in the barcode.
        /// </summary>
        [Category("Barcode General"), Description("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
            get { return setData; }
            // This is the only setter that calls Invalidate, so new data repaints at once. Changes
            // to any other property show only at the next paint.
            set{ setData = value; this.Invalidate();}
        }
        /// <summary>
        /// Adds the check digit automatically.
        /// </summary>
        [Category("Barcode General"), Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
        public bool ApplyCheckDigit
        {
            get { return applyCheckDigit; }
            set { applyCheckDigit = value; }
        }
        /// <summary>
        /// Image format used when saving.
        /// </summary>
        [Category("Barcode General"), Description("Specify the image format for saving created barcode.")]
        public ImageFormat SetImageFormat
        {
            get { return setImageFormat; }
            set { setImageFormat = value; }
        }
        /// <summary>
        /// Resizes the image based on the input data.
        /// </summary>
        [Category("Size Settings"), Description("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get { return autoSize; }
            // This declaration hides the UserControl AutoSize property rather than overriding it.
            // Code that reaches the control through a Control or UserControl reference therefore
            // reads the base value, not this field.
            set { autoSize = value; }
        }
        /// <summary>
        /// Unit of measurement for size settings.
        /// </summary>
        [Category("Size Settings"), Description("Specify the unit of measurement for size settings.")]
        public UnitofMeasurement SetUOM
        {
            // Copied to the generator along with the size settings. The control does no unit
            // conversion of its own, and its final size comes back from the generator in pixels.
            get { return setUOM; }
            set { setUOM = value; }
        }
        /// <summary>
        /// Module width.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module width of barcode image.")]
        public float SetX
        {
            // Stored as given, with no check for zero or negative values; the generator receives
            // it on the next render.
            get { return setX; }
            set { setX = value; }
        }
        /// <summary>
        /// Module height.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module height of barcode image.")]
        public float SetY
        {
            get { return setY; }
            set { setY = value; }
        }
        /// <summary>
        /// Left space.
        /// </summary>
        [Category("Size Settings"), Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            // The four space settings are passed on unchanged. The control's own size comes only
            // from the generator's reported pixel width and height, not from adding these up here.
            get { return setLeftSpace; }
            set { setLeftSpace = value; }
        }
        /// <summary>
        /// Right space.
        /// </summary>
        [Category("Size Settings"), Description("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            get { return setRightSpace; }
            set { setRightSpace = value; }
        }
        /// <summary>
        /// Top space.
        /// </summary>
        [Category("Size Settings"), Description("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get { return setTopSpace; }
            set { setTopSpace = value; }
        }
        /// <summary>
        /// Bottom space.
        /// </summary>
        [Category("Size Settings"), Description("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get { return setBottomSpace; }
            set { setBottomSpace = value; }
        }
        /// <summary>
        /// Resolution in DPI.
        /// </summary>
        [Category("Size Settings"), Description("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            // Used as it is for returned bitmaps and saved files. Painting on the control
            // substitutes the screen DPI, then restores this value on the generator.
            get { return setDPI; }
            set { setDPI = value; }
        }
        /// <summary>
        /// Rotation orientation.
        /// </summary>
        [Category("Size Settings"), Description("Specify the rotation orientation of barcode image.")]
        public Rotation SetRotation
        {
            get { return setRotation; }
            // Also decides whether GenerateBarcode(Graphics) swaps the control's width and height
            // after drawing.
            set { setRotation = value; }
        }
        /// <summary>
        /// Image width.
        /// </summary>
        [Category("Size Settings"), Description("Specify the width of barcode image.")]
        public float SetWidth
        {
            // Handed to the generator only. After each paint the control's on-screen size is reset
            // from the generator's pixel results, so resizing the control directly does not last
            // past a repaint.
            get { return setWidth; }
            set { setWidth = value; }
        }
        /// <summary>
        /// Image height.
        /// </summary>
        [Category("Size Settings"), Description("Specify the height of barcode image.")]
        public float SetHeight
        {
            get { return setHeight; }
            set { setHeight = value; }
        }
        /// <summary>
        /// Background color.
        /// </summary>
        [Category("Color Settings"), Description("Specify the background color of created barcode image.")]
        public System.Drawing.Color SetBackgroundColor
        {
            get { return setBackgroundColor; }
            set { setBackgroundColor = value; }
        }
        /// <summary>
        /// Bar color.
        /// </summary>
        [Category("Color Settings"), Description("Specify the bar color of created barcode image.")]
        public System.Drawing.Color SetColor
        {
            get { return setColor; }
            set { setColor = value; }
        }
        /// <summary>
        /// Shows the input data as text.
        /// </summary>
        [Category("Text Settings"), Description("Enable it to show the input data of barcode.")]
        public bool SetTextVisible
        {
            get { return setTextVisible; }
            set { setTextVisible = value; }
        }
        /// <summary>
        /// Text font.
        /// </summary>
        [Category("Text Settings"), Description("Specify the font style of barcode visible text.")]
        public Font SetFont
        {
            // The same Font reference is handed to the generator on each render.
            get { return setFont; }
            set { setFont = value; }
        }
        /// <summary>
        /// Text color.
        /// </summary>
        [Category("Text Settings"), Description("Specify the color of barcode visible text.")]
        public Color SetFontColor
        {
            get { return setFontColor; }
            set { setFontColor = value; }
        }
        /// <summary>
        /// Number system, 0 or 1.
        /// </summary>
        [Category("Upce Special"), Description("Choose the number system of Upce, 0 or 1.")]
        public int SetUpceNumberSystem
        {
            // Not range-checked here; whatever int is set is passed on unchanged.
            get { return setUpceNumberSystem; }
            set { setUpceNumberSystem = value; }
        }
        /// <summary>
        /// Inter-character gap.
        /// </summary>
        [Category("Code39 Special"), Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
        public float IG
        {
            get { return setIG; }
            set { setIG = value; }
        }
        /// <summary>
        /// Wide to narrow bar ratio.
        /// </summary>
        [Category("Code39 Special"), Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
        public float SetWidetoNarrowXRatio
        {
            get { return setWidetoNarrowXRatio; }
            set { setWidetoNarrowXRatio = value; }
        }
        /// <summary>
        /// Shows start and stop characters.
        /// </summary>
        [Category("Code39 Special"), Description("Enable it to show the start and stop characters in Code39 text.")]
        public bool SetStartStopCharsVisible
        {
            get { return setStartStopCharsVisible; }
            set { setStartStopCharsVisible = value; }
        }
        /// <summary>
        /// Processes tilde special characters.
        /// </summary>
        [Category("Code128 & Gs1128 Special"), Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
        public bool ApplyTilde
        {
            // Backed by setProcessTilde and forwarded to the generator's ApplyTilde.
            get { return setProcessTilde; }
            set { setProcessTilde = value; }
        }
        /// <summary>
        /// Short to tall bar height ratio.
        /// </summary>
        [Category("Planet/Postnet Special"), Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
        public float SetYRatio
        {
            get { return setYRatio; }
            set { setYRatio = value; }
        }
        #region IDE Generated Code
		/// <summary>
		/// Suspends layout while setting the name and a 277 by 76 size, then resumes with false so
		/// that no layout pass is forced at once.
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
        #endregion
        #endregion
    }
}
