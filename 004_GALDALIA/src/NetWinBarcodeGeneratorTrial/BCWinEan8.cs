/*
 * Wraps the Ean8.Ean8 generator in a Windows Forms control whose designer-visible properties are
 * kept in private fields seeded from that class's static defaults. Every output path, whether
 * painting, returning a Bitmap or saving to a stream or file, first calls assign to copy all
 * fields onto the single _barcode instance, so changed settings take effect only at the next
 * generation. Painting draws straight onto the supplied Graphics at that surface's DPI and then
 * resizes the control to the barcode's pixel size, swapping width and height for the sideways
 * rotations. Only the SetData setter requests a repaint itself.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
	/// <summary>
    /// Encapsulates Barcode Creation functionality of Ean8
    /// </summary>
	[ToolboxBitmap(typeof(BCWinEan8),"logo.bmp")]
    public class BCWinEan8 : System.Windows.Forms.UserControl
	{
		#region member Declaration

        /// <summary>
        /// Every setting starts from the matching static default on Ean8.Ean8 and reaches the
        /// generator only when assign runs, so changing a field alone has no effect on _barcode
        /// until the next generation call.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.LinearType _type = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultType;
        private string _data = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultData;
        private bool _applyCheckDigit = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultAddCheckSum;
        private bool _autoSize = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultResizeImage;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.UnitofMeasurement _uom = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultUOM;
        private float _barWidth = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBarWidth;
        private float _barHeight = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBarHeight;
        private float _leftMargin = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultLeftMargin;
        private float _rightMargin = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultRightMargin;
        private float _topMargin = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultTopMargin;
        private float _bottomMargin = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBottomMargin;
        /// <summary>
        /// Used as the core's DPI for Bitmap, stream and file output; GenerateBarcode(Graphics)
        /// substitutes the drawing surface's DPI for the length of the draw.
        /// </summary>
        private int _resolution = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultResolution;
        /// <summary>
        /// RotateDown and RotateUp keep the barcode's width and height as the control's;
        /// RotateRight and RotateLeft swap them after painting.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Rotation _rotation = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultRotate;
        private float _imageWidth = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultImageWidth;
        private float _imageHeight = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultImageHeight;

        private Color _barColor = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBarColor;
        private Color _backgroundColor = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBackgroundColor;

        private bool _showText = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultShowText;
        private System.Drawing.Font _textFont = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultTextFont;
        private Color _textFontColor = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultTextFontColor;

        private bool _showCheckSumChar = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultShowCheckSumChar;
        private System.Drawing.Imaging.ImageFormat _imageFormat = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultImageFormat;

        private string _supplementData = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultSData;
        private float _supplementSeparation = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultSSeparation;

        private int _upceNumber = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultUPCENumber;

        private float _interGap = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultInterGap;

        private float _wideToNarrowRatio = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultN;
        private bool _showStartStopChars = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultShowStartStopChar;

        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G02 _bearerBars = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBearerBars;
        private float _bearerBarWidth = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBearerBarWidth;
        private bool _processTilde = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultProcessTilde;

        //CODABAR
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G01 _codabarStartChar = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultCodabarStartChar;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G01 _codabarStopChar = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultCodabarStopChar;

        private float _barHeightRatio = GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8.DefaultBarHeightRatio;

        /// <summary>
        /// One generator instance lives as long as the control and is reused by every output
        /// method; assign rewrites its settings before each use, so each call sees the control's
        /// current properties.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8 _barcode = new GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Ean8();

		#endregion member Declaration

		#region Constructor
		/// <summary>
		/// Nothing to do here: all state is set by the field initializers above.
		/// </summary>
		public BCWinEan8()
		{
		}

		#endregion

		#region Dispose 
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
        }
		#endregion

		#region when Control refresh, generate the barcode
		/// <summary>
		/// Only forwards to the base class; the base Refresh invalidates and repaints, which
		/// reaches OnPaint and regenerates the barcode.
		/// </summary>
		public override void  Refresh()
        {
            base.Refresh();
        }
		#endregion
		
		#region when Paint effect, generate barcode

		/// <summary>
		/// Draws the barcode before base.OnPaint so that handlers of the Paint event, raised by the
		/// base method, draw on top of it.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
            GenerateBarcode(e.Graphics);
            base.OnPaint(e);
		}

        /// <summary>
        /// Copy property setting to core class.
        /// </summary>
        private void assign()
        {
            // Copies every field to the core, one property per field; a new setting must be added
            // here too or it never reaches _barcode.
            _barcode.SetType = _type;
            _barcode.SetData = _data;
            _barcode.ApplyCheckDigit = _applyCheckDigit;
            _barcode.AutoSize = _autoSize;
            _barcode.SetUOM = _uom;
            _barcode.SetX = _barWidth;
            _barcode.SetY = _barHeight;
            _barcode.SetLeftSpace = _leftMargin;
            _barcode.SetRightSpace = _rightMargin;
            _barcode.SetTopSpace = _topMargin;
            _barcode.SetBottomSpace = _bottomMargin;
            _barcode.SetDPI = _resolution;
            _barcode.SetRotation = _rotation;
            _barcode.SetWidth = _imageWidth;
            _barcode.SetHeight = _imageHeight;
            _barcode.SetBackgroundColor = _backgroundColor;
            _barcode.SetColor = _barColor;
            _barcode.SetTextVisible = _showText;
            _barcode.SetFont = _textFont;
            _barcode.SetFontColor = _textFontColor;
            _barcode.ShowCheckSumChar = _showCheckSumChar;
            _barcode.SetImageFormat = _imageFormat;
            _barcode.XD = _supplementData;
            _barcode.XZ = _supplementSeparation;
            _barcode.ZX = _upceNumber;
            _barcode.IG = _interGap;
            _barcode.SetWidetoNarrowXRatio = _wideToNarrowRatio;
            _barcode.SetStartStopCharsVisible = _showStartStopChars;
            _barcode.ZIF = _bearerBars;
            _barcode.XMY = _bearerBarWidth;
            _barcode.ApplyTilde = _processTilde;
            _barcode.CBSC = _codabarStartChar;
            _barcode.CBEC = _codabarStopChar;
            _barcode.SetYRatio = _barHeightRatio;
        }

		/// <summary>
		/// Draws onto whatever Graphics is passed in, then resizes this control to match the drawn
		/// barcode.
		/// </summary>
		public void GenerateBarcode(Graphics graphics)
		{
            assign();

            // Forces pixel units so the core's coordinates land on device pixels whatever page
            // unit the caller had set.
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1; //If there is no scale then it should not differ
            // For this draw the core gets the surface's horizontal DPI, truncated to int (96.0
            // gives 96), instead of SetDPI; restoring the old value afterwards leaves _barcode
            // matching _resolution for later calls.
            int oldDPI = _barcode.SetDPI;
            _barcode.SetDPI = (int)(graphics.DpiX);
            _barcode.GenerateBarcode(graphics);
            _barcode.SetDPI = oldDPI;

            // Example: a barcode 200 px wide and 80 px high makes the control 200 by 80 for
            // RotateDown or RotateUp, and 80 by 200 for RotateRight or RotateLeft.
            if ((this._rotation == GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Rotation.RotateDown)
                || (this._rotation == GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Rotation.RotateUp))
			{
				this.Width = _barcode.GetBarcodeWidthinPixel();
				this.Height = _barcode.GetBarcodeHeightinPixel();
			}
			else
			{
				this.Width = _barcode.GetBarcodeHeightinPixel();
				this.Height = _barcode.GetBarcodeWidthinPixel();
			}

		}
		#endregion

		/// <summary>
		/// Returns a new image from the core using the stored SetDPI rather than screen DPI; unlike
		/// painting, it leaves the control's size unchanged.
		/// </summary>
		public System.Drawing.Bitmap GenerateBarcode()
		{
            assign();
			return _barcode.GenerateBarcode();
		}

		/// <summary>
		/// Writes the image to the given stream; format and resolution come from SetImageFormat and
		/// SetDPI through assign, and the control is not resized.
		/// </summary>
		public void SaveAsImage(System.IO.Stream fileStream)
		{
            assign();
			_barcode.GenerateBarcode(fileStream);
		}

		/// <summary>
		/// Same as the stream overload, except that the core writes to the named file.
		/// </summary>
		public void SaveAsImage(string filename)
		{
            assign();
			_barcode.GenerateBarcode(filename);
		}
		#region get/set property
        /// <summary>
        /// Category and Description group and explain each property in the designer's property
        /// grid.
        /// </summary>
        [Category("Barcode General"), Description("Specify what barcode type will be created.")]
        public Ean8.LinearType SetType
		{
            get { return _type; }
            // Unlike SetData, this setter does not call Invalidate, so the change shows only at
            // the next paint or generation call.
            set { _type = (GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.LinearType)value; }
		}

        [Category("Barcode General"), Description("Specify the input data that will be encoded in barcode.")]
        public string SetData
		{
            get { return _data; }
            // Invalidate queues a repaint, so new data is drawn through OnPaint without the caller
            // having to refresh.
            set { _data = value; this.Invalidate(); }
		}

        [Category("Barcode General"), Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
		public bool ApplyCheckDigit
		{
            get { return _applyCheckDigit; }
            set { _applyCheckDigit = value; }
		}

        [Category("Barcode General"), Description("Specify the image format for saving created barcode.")]
        public System.Drawing.Imaging.ImageFormat SetImageFormat
        {
            get { return _imageFormat; }
            set { _imageFormat = value; }
        }

        [Category("Size Settings"), Description("Enable it to resize barcode image automatically based on input data.")]
		public bool AutoSize
		{
            get { return _autoSize; }
            set { _autoSize = value; }
		}

        [Category("Size Settings"), Description("Specify the unit of measurement for size settings.")]
		public GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.UnitofMeasurement SetUOM
		{
            get { return _uom; }
            set { _uom = (GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.UnitofMeasurement)value; }
		}

        /// <summary>
        /// The public names SetX and SetY map to _barWidth and _barHeight and are passed to the
        /// core under the same names.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module width of barcode image.")]
		public float SetX
		{
            get { return _barWidth; }
            set { _barWidth = (float)value; }
		}

        [Category("Size Settings"), Description("Specify the module height of barcode image.")]
		public float SetY
		{
            get { return _barHeight; }
            set { _barHeight = (float)value; }
		}

        [Category("Size Settings"), Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get { return _leftMargin; }
            set { _leftMargin = (float)value; }
        }

        [Category("Size Settings"), Description("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            get { return _rightMargin; }
            set { _rightMargin = (float)value; }
        }

        [Category("Size Settings"), Description("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get { return _topMargin; }
            set { _topMargin = (float)value; }
        }

        [Category("Size Settings"), Description("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get { return _bottomMargin; }
            set { _bottomMargin = (float)value; }
        }

        /// <summary>
        /// Applies to Bitmap, stream and file output only; painting temporarily uses the Graphics
        /// object's DpiX instead.
        /// </summary>
        [Category("Size Settings"), Description("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            get { return _resolution; }
            set { _resolution = (int)value; }
        }

        /// <summary>
        /// Also decides whether the control's width and height are swapped after painting.
        /// </summary>
        [Category("Size Settings"), Description("Specify the rotation orientation of barcode image.")]
		public GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Rotation SetRotation
		{
            get { return _rotation; }
            set { _rotation = (GALDALIA.NetWinBarcodeGeneratorTrial.Ean8.Rotation)value; }
		}

        /// <summary>
        /// Passed to the core as SetWidth; the control's own Width is set from the core's measured
        /// pixel size after painting, not from this value.
        /// </summary>
        [Category("Size Settings"), Description("Specify the width of barcode image.")]
		public float SetWidth
		{
            get { return _imageWidth; }
            set { _imageWidth = (float)value; }
		}

        [Category("Size Settings"), Description("Specify the height of barcode image.")]
		public float SetHeight
		{
            get { return _imageHeight; }
            set { _imageHeight = (float)value; }
		}

        [Category("Color Settings"), Description("Specify the background color of created barcode image.")]
        public System.Drawing.Color SetBackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = (System.Drawing.Color)value; }
        }

        [Category("Color Settings"), Description("Specify the bar color of created barcode image.")]
        public System.Drawing.Color SetColor
        {
            get { return _barColor; }
            set { _barColor = (System.Drawing.Color)value; }
        }

        [Category("Text Settings"), Description("Enable it to show the input data of barcode.")]
        public bool SetTextVisible
        {
            get { return _showText; }
            set { _showText = (bool)value; }
        }

        [Category("Text Settings"), Description("Specify the font style of barcode visible text.")]
        public System.Drawing.Font SetFont
        {
            get { return _textFont; }
            set { _textFont = value; }
        }

        [Category("Text Settings"), Description("Specify the color of barcode visible text.")]
        public System.Drawing.Color SetFontColor
        {
            get { return _textFontColor; }
            set { _textFontColor = value; }
        }

        [Category("Code39 Special"), Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
        public float IG
        {
            get { return _interGap; }
            set { _interGap = (float)value; }
        }

        [Category("Code39 Special"), Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
        public float SetWidetoNarrowXRatio
        {
            get { return _wideToNarrowRatio; }
            set { _wideToNarrowRatio = (float)value; }
        }

        [Category("Code39 Special"), Description("Enable it to show the start and stop characters in Code39 text.")]
        public bool SetStartStopCharsVisible
        {
            get { return _showStartStopChars; }
            set { _showStartStopChars = (bool)value; }
        }

        [Category("Code128 & Gs1128 Special"), Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
		public bool ApplyTilde
		{
            get { return _processTilde; }
            set { _processTilde = value; }
		}


        [Category("Planet/Postnet Special"), Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
		public float SetYRatio
		{
            get { return _barHeightRatio; }
            set { _barHeightRatio = (float)value; }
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
	}
}
