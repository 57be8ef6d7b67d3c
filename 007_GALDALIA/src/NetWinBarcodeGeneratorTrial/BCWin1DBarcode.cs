/*
 * Hosts a one-dimensional barcode generator as a Windows Forms control. Each setting lives in a
 * private field seeded from an All1D default, and the public properties only read and write those
 * fields. Before any drawing or export, updateValue pushes every field into the single All1D
 * instance, so the generator always works from the control's current settings. Painting goes
 * through GenerateBarcode(Graphics), which draws at the screen's resolution and then sizes the
 * control to the barcode. The Bitmap and SaveAsImage overloads produce output at the configured
 * DPI. Only changing SetData repaints by itself; other changes appear at the next paint or export.
 */
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
	/// <summary>
	/// The designer toolbox shows this control with the bitmap resource named logo.bmp, looked up
	/// relative to this type.
	/// </summary>
	[ToolboxBitmap(typeof(BCWin1DBarcode), "logo.bmp")]
	public class BCWin1DBarcode: System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Each field starts from the matching All1D default and is the only store for its
		/// property. The generator sees a change only after updateValue copies it over, which every
		/// generate and save method does first.
		/// </summary>
		private LinearType _setType = All1D.DefaultType;
		private string _setData = All1D.DefaultData;
        private bool _applyCheckDigit = All1D.DefaultAddCheckSum;
        private bool _autosize = All1D.DefaultResizeImage;
        private UnitofMeasurement _setuom = All1D.DefaultUOM;
		private float _setbarwidth = All1D.DefaultBarWidth;
		private float _setbarheight = All1D.DefaultBarHeight;
		private float _setleftspace = All1D.DefaultLeftMargin;
		private float _setrightspace = All1D.DefaultRightMargin;
		private float _settopspace = All1D.DefaultTopMargin;
		private float _setbottomspace = All1D.DefaultBottomMargin;
		private int _setdpi = All1D.DefaultResolution;
		private Rotation _rotate = All1D.DefaultRotate;
		private float _setwidth = All1D.DefaultImageWidth;
		private float _setheight = All1D.DefaultImageHeight;
		private System.Drawing.Color _setbackgroundcolor = All1D.DefaultBackgroundColor;
		private System.Drawing.Color _setbarcolor = All1D.DefaultBarColor;
		private bool _settextvisible = All1D.DefaultShowText;
		private System.Drawing.Font _setvisiblefont = All1D.DefaultTextFont;
		private System.Drawing.Color _setvisiblefontcolor = All1D.DefaultTextFontColor;
        private bool _showCheckSumChar= All1D.DefaultShowCheckSumChar;
		private System.Drawing.Imaging.ImageFormat _setimageformat = All1D.DefaultImageFormat;
        private string _sd = All1D.DefaultSData;
		private float _ss = All1D.DefaultSSeparation;
		private int _setupcenumbersystem = All1D.DefaultUPCENumber;
		private float _ig = All1D.DefaultInterGap;
		private float _c = All1D.DefaultN;
		private bool _showstartstopchar= All1D.DefaultShowStartStopChar;
        private Itf14BearerBar _bb = All1D.DefaultBearerBars;
		private float _bbx = All1D.DefaultBearerBarWidth;
		private bool _applytilde = All1D.DefaultProcessTilde;
		private GALDALIA.NetWinBarcodeGeneratorTrial.All.CodabarSpecialChars _setlstartchar = All1D.DefaultCodabarStartChar;
		private GALDALIA.NetWinBarcodeGeneratorTrial.All.CodabarSpecialChars _setlstopchar = All1D.DefaultCodabarStopChar;
		private float _setyx = All1D.DefaultBarHeightRatio;

        /// <summary>
        /// One generator instance serves painting and every export. updateValue overwrites its
        /// settings field by field on each call, so a value set on it directly would not survive
        /// the next paint or save.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.All.All1D objBCAll1D = new GALDALIA.NetWinBarcodeGeneratorTrial.All.All1D(); 

		/// <summary>
		/// Nothing is set up here, because the field initializers already hold every default. The
		/// control's size is assigned by GenerateBarcode on the first paint.
		/// </summary>
		public BCWin1DBarcode()
		{
		}
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		public override void Refresh()
		{
			base.Refresh();
		}

		/// <summary>
		/// The barcode is drawn before base.OnPaint raises the Paint event, so any Paint handlers
		/// draw on top of it.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
            GenerateBarcode(e.Graphics);
            base.OnPaint(e);
		}

        /// <summary>
        /// Copies all settings into objBCAll1D in one pass; every public generate and save method
        /// calls it first, which keeps the generator in step with properties set since the last
        /// call. A new field added to this control needs a line here too, or the generator keeps
        /// its own default for it.
        /// </summary>
        private void updateValue()
        {
            objBCAll1D.SetType = _setType;
            objBCAll1D.SetData = _setData;
            objBCAll1D.ApplyCheckDigit = _applyCheckDigit;
            objBCAll1D.AutoSize = _autosize;
            objBCAll1D.SetUOM = _setuom;
            objBCAll1D.SetX = _setbarwidth;
            objBCAll1D.SetY = _setbarheight;
            objBCAll1D.SetLeftSpace = _setleftspace;
            objBCAll1D.SetRightSpace = _setrightspace;
            objBCAll1D.SetTopSpace = _settopspace;
            objBCAll1D.SetBottomSpace = _setbottomspace;
            objBCAll1D.SetDPI = _setdpi;
            objBCAll1D.SetRotation = _rotate;
            objBCAll1D.SetWidth = _setwidth;
            objBCAll1D.SetHeight = _setheight;
            objBCAll1D.SetBackgroundColor = _setbackgroundcolor;
            objBCAll1D.SetColor = _setbarcolor;
            objBCAll1D.SetTextVisible = _settextvisible;
            objBCAll1D.SetFont = _setvisiblefont;
            objBCAll1D.SetFontColor = _setvisiblefontcolor;
            objBCAll1D.ShowCheckSumChar = _showCheckSumChar;
            objBCAll1D.SetImageFormat = _setimageformat;
            objBCAll1D.XD = _sd;
            objBCAll1D.XZ = _ss;
            objBCAll1D.SetUpceNumberSystem = _setupcenumbersystem;
            objBCAll1D.IG = _ig;
            objBCAll1D.SetWidetoNarrowXRatio = _c;
            objBCAll1D.SetStartStopCharsVisible = _showstartstopchar;
            objBCAll1D.SetItf14BearerBar = _bb;
            objBCAll1D.SetItf14BearerBarX = _bbx;
            objBCAll1D.ApplyTilde = _applytilde;
            objBCAll1D.SetCodabarStartChar = _setlstartchar;
            objBCAll1D.SetCodabarStopChar = _setlstopchar;
            objBCAll1D.SetYRatio = _setyx;
        }
		/// <summary>
		/// Method is used to paint barcode image by graphics. 
		/// </summary>
		/// <param name="graphics">Specify System.Windows.Forms.Control.CreateGraphics.</param>
        public void GenerateBarcode(Graphics graphics)
        {
            // The generator is refreshed before the graphics is touched, so the draw below uses
            // the current property values.
            updateValue();

            // Pixel units at scale 1 make the generator's coordinates map straight to device
            // pixels, whatever unit and scale the caller's Graphics had before.
            graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            graphics.PageScale = 1;
            // The configured DPI is saved, replaced by the device's horizontal DPI for this draw
            // only, and then restored, so the Bitmap and file overloads still use SetDPI. With
            // SetDPI 300 on a 96 DPI screen, the draw runs at 96 and the generator holds 300 again
            // afterwards. A fractional DpiX is truncated by the int cast. If the draw throws, the
            // restore is skipped, but the next updateValue resets the DPI anyway.
            int _tempdpi = objBCAll1D.SetDPI;
            objBCAll1D.SetDPI = (int)graphics.DpiX;
            objBCAll1D.GenerateBarcode(graphics);
            objBCAll1D.SetDPI = _tempdpi;

            // These two rotations take the barcode width as the control width, and every other
            // Rotation value swaps the two. For a barcode 300 pixels wide and 80 high, the control
            // becomes 300 by 80 here, or 80 wide and 300 high under any other rotation.
            if (this.SetRotation == Rotation.RotateNoneFlipNone || this.SetRotation == Rotation.RotateUp)
            {
                this.Width = objBCAll1D.GetBarcodeWidthinPixel();
                this.Height = objBCAll1D.GetBarcodeHeightinPixel();
            }
            else
            {
                this.Width = objBCAll1D.GetBarcodeHeightinPixel();
                this.Height = objBCAll1D.GetBarcodeWidthinPixel();
            }

        }

        /// <summary>
		/// Method is used to return barcode image as System.Drawing.Bitmap. 
		/// </summary>
		/// <returns>Returns barcode image as System.Drawing.Bitmap.</returns>
		public System.Drawing.Bitmap GenerateBarcode()
		{
            // Unlike the Graphics overload, the DPI is not swapped and the control's size is left
            // alone, so the bitmap follows SetDPI.
            updateValue();
            return objBCAll1D.GenerateBarcode();
		}

		/// <summary>
		/// Method is used to save barcode image as filestream. Only PNG, JPEG and Gif files can be saved.
		/// </summary>
		/// <param name="fileStream">Specify the output filestream of barcode image.</param>
		public void SaveAsImage(System.IO.Stream fileStream)
        {
            // Runs at SetDPI like the Bitmap overload, using the SetImageFormat value that
            // updateValue has just pushed to the generator.
            updateValue();
            objBCAll1D.GenerateBarcode(fileStream);
		}

		/// <summary>
		/// Method is used to save barcode image as file. Only PNG, JPEG and Gif files can be saved.
		/// </summary>
		/// <param name="filename">Specify the filename of new barcode image file.</param>
		public void SaveAsImage(string filename)
        {
            // Same flow as the stream overload, except the generator is handed the file name
            // instead of a stream.
            updateValue();
            objBCAll1D.GenerateBarcode(filename);
		}
		

			
		/// <summary>
		/// Changing the type does not repaint the control; call Invalidate or Refresh to see the
		/// new symbol on screen. The same holds for every property below except SetData.
		/// </summary>
		[System.ComponentModel.Description("Specify what barcode type will be created.")]
		[System.ComponentModel.Category("Barcode General")]
		public LinearType SetType {
			get { return _setType; }
			set { _setType = value; }
		}
		
		[System.ComponentModel.Description("Specify the input data that will be encoded in barcode.")]
		[System.ComponentModel.Category("Barcode General")]
		public string SetData {
			get { return _setData; }
			// This is the only setter that calls Invalidate. It queues a repaint, and the barcode
			// is redrawn later in OnPaint with all current field values.
			set { _setData = value; this.Invalidate(); }
		}
		[System.ComponentModel.Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
		[System.ComponentModel.Category("Barcode General")]
        public bool ApplyCheckDigit
        {
            get { return _applyCheckDigit; }
            set { _applyCheckDigit = value; }
        }
		[System.ComponentModel.Description("Specify the image format for saving created barcode.")]
		[System.ComponentModel.Category("Barcode General")]
		public System.Drawing.Imaging.ImageFormat SetImageFormat {
			get { return _setimageformat; }
			set { _setimageformat = value; }
		}
		
		/// <summary>
		/// Declared without override or new, this bool hides the inherited AutoSize. Code that
		/// holds the control as a Control or UserControl therefore reads and writes the base
		/// property, not _autosize.
		/// </summary>
		[System.ComponentModel.Description("Enable it to resize barcode image automatically based on input data.")]
		[System.ComponentModel.Category("Size Settings")]
		public bool AutoSize {
			get { return _autosize; }
			set { _autosize = value; }
		}
		[System.ComponentModel.Description("Specify the unit of measurement for size settings.")]
		[System.ComponentModel.Category("Size Settings")]
		public UnitofMeasurement SetUOM {
			get { return _setuom; }
			set { _setuom = value; }
		}
		[System.ComponentModel.Description("Specify the module width of barcode image.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetX {
			get { return _setbarwidth; }
			set { _setbarwidth = value; }
		}
		[System.ComponentModel.Description("Specify the module height of barcode image.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetY {
			get { return _setbarheight; }
			set { _setbarheight = value; }
		}
		[System.ComponentModel.Description("Specify the left space of barcode image bars.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetLeftSpace {
			get { return _setleftspace; }
			set { _setleftspace = value; }
		}
		[System.ComponentModel.Description("Specify the right space of barcode image bars.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetRightSpace {
			get { return _setrightspace; }
			set { _setrightspace = value; }
		}
		[System.ComponentModel.Description("Specify the space upper barcode image bars.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetTopSpace {
			get { return _settopspace; }
			set { _settopspace = value; }
		}
		[System.ComponentModel.Description("Specify the space below barcode image bars.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetBottomSpace {
			get { return _setbottomspace; }
			set { _setbottomspace = value; }
		}
		/// <summary>
		/// This value is used for Bitmap and file output. Screen painting replaces it temporarily
		/// with the device DPI, as shown in GenerateBarcode(Graphics).
		/// </summary>
		[System.ComponentModel.Description("Specify barcode image resolution in DPI.")]
		[System.ComponentModel.Category("Size Settings")]
		public int SetDPI {
			get { return _setdpi; }
			set { _setdpi = value; }
		}
		/// <summary>
		/// Besides setting orientation, this value decides whether the control's width and height
		/// are swapped after each paint.
		/// </summary>
		[System.ComponentModel.Description("Specify the rotation orientation of barcode image.")]
		[System.ComponentModel.Category("Size Settings")]
		public Rotation SetRotation {
			get { return _rotate; }
			set { _rotate = value; }
		}
		/// <summary>
		/// Passed to the generator's SetWidth and SetHeight. These are not the control's Width and
		/// Height, which GenerateBarcode sets from the generator's pixel sizes after drawing.
		/// </summary>
		[System.ComponentModel.Description("Specify the width of barcode image.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetWidth {
			get { return _setwidth; }
			set { _setwidth = value; }
		}
		[System.ComponentModel.Description("Specify the height of barcode image.")]
		[System.ComponentModel.Category("Size Settings")]
		public float SetHeight {
			get { return _setheight; }
			set { _setheight = value; }
		}

		[System.ComponentModel.Description("Specify the background color of created barcode image.")]
		[System.ComponentModel.Category("Color Settings")]
		public System.Drawing.Color SetBackgroundColor {
			get { return _setbackgroundcolor; }
			set { _setbackgroundcolor = value; }
		}
		[System.ComponentModel.Description("Specify the bar color of created barcode image.")]
		[System.ComponentModel.Category("Color Settings")]
		public System.Drawing.Color SetColor {
			get { return _setbarcolor; }
			set { _setbarcolor = value; }
		}
		[System.ComponentModel.Description("Enable it to show the input data of barcode.")]
		[System.ComponentModel.Category("Text Settings")]
		public bool SetTextVisible {
			get { return _settextvisible; }
			set { _settextvisible = value; }
		}
		[System.ComponentModel.Description("Specify the font style of barcode visible text.")]
		[System.ComponentModel.Category("Text Settings")]
		public System.Drawing.Font SetFont {
			get { return _setvisiblefont; }
			set { _setvisiblefont = value; }
		}
		[System.ComponentModel.Description("Specify the color of barcode visible text.")]
		[System.ComponentModel.Category("Text Settings")]
		public System.Drawing.Color SetFontColor {
			get { return _setvisiblefontcolor; }
			set { _setvisiblefontcolor = value; }
		}
		[System.ComponentModel.Description("Choose the number system of Upce, 0 or 1.")]
		[System.ComponentModel.Category("Upce Special")]
		public int SetUpceNumberSystem {
			get { return _setupcenumbersystem; }
			set { _setupcenumbersystem = value; }
		}
		[System.ComponentModel.Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
		[System.ComponentModel.Category("Code39 Special")]
		public float IG {
			get { return _ig; }
			set { _ig = value; }
		}
		[System.ComponentModel.Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
		[System.ComponentModel.Category("Code39 Special")]
		public float SetWidetoNarrowXRatio {
			get { return _c; }
			set { _c = value; }
		}
		[System.ComponentModel.Description("Enable it to show the start and stop characters in Code39 text.")]
		[System.ComponentModel.Category("Code39 Special")]
		public bool SetStartStopCharsVisible {
			get { return _showstartstopchar; }
			set { _showstartstopchar = value; }
		}
        [System.ComponentModel.Description("Set the horizontal & vertical bearer bars surrounded Itf14 symbol.")]
		[System.ComponentModel.Category("Itf14 Special")]
		public Itf14BearerBar SetItf14BearerBar {
			get { return _bb; }
			set { _bb = value; }
		}
        [System.ComponentModel.Description("Set the width of horizontal & vertical bearer bars surrounded Itf14 symbol.")]
		[System.ComponentModel.Category("Itf14 Special")]
		public float SetItf14BearerBarX {
			get { return _bbx; }
			set { _bbx = value; }
		}
		[System.ComponentModel.Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
		[System.ComponentModel.Category("Code128 & Gs1128 Special")]
		public bool ApplyTilde {
			get { return _applytilde; }
			set { _applytilde = value; }
		}
		[System.ComponentModel.Description("Choose a start character for Codabar from A, B, C, and D.")]
		[System.ComponentModel.Category("Codabar Special")]
		public GALDALIA.NetWinBarcodeGeneratorTrial.All.CodabarSpecialChars SetCodabarStartChar {
			get { return _setlstartchar; }
			set { _setlstartchar = value; }
		}
		[System.ComponentModel.Description("Choose a stop character for Codabar from A, B, C, and D.")]
		[System.ComponentModel.Category("Codabar Special")]
		public GALDALIA.NetWinBarcodeGeneratorTrial.All.CodabarSpecialChars SetCodabarStopChar {
			get { return _setlstopchar; }
			set { _setlstopchar = value; }
		}
		[System.ComponentModel.Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
		[System.ComponentModel.Category("Planet/Postnet Special")]
		public float SetYRatio {
			get { return _setyx; }
			set { _setyx = value; }
		}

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
	}
}
