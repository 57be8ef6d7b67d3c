/*
 * Shows a QR Code symbol as a Windows Forms control. Properties keep settings in private fields,
 * and every draw or save first copies the whole set onto a single Qrcode instance via
 * InitializeParam before that instance renders. On paint, the symbol is drawn at the display's
 * horizontal DPI. The control is then resized from the engine's pixel measurements, with width and
 * height swapped for rotations other than RotateNoneClockwise and RotateUp, and base painting runs
 * last. Changing SetData invalidates the control so it redraws with the new content; every other
 * setter only stores its value until the next paint or save.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
    [ToolboxBitmap(typeof(BCWinQrcode), "logo.bmp")]
    public class BCWinQrcode : UserControl
    {
        /// <summary>
        /// Settings are kept on the control itself. The engine receives them only when
        /// InitializeParam runs, so reading the engine directly between calls may show older
        /// values.
        /// </summary>
        private string m_SetData;
        private bool m_ApplyTilde;
        private QrcodeEncodingMode m_SetEncodingMode;
        private QrcodeECL m_SetECL;
        private int m_SetECI;
        private QrcodeFNC1 m_SetFNC1;
        /// <summary>
        /// These three are copied to the engine together. The count and index are passed unchanged
        /// whatever ApplyStructuredAppend holds, and this control does not relate the index to the
        /// count.
        /// </summary>
        private bool m_ApplyStructuredAppend;
        private int m_StructuredAppendCount;
        private int m_StructuredAppendIndex;
        private QrcodeVersion m_SetQrcodeVersion;
        private System.Drawing.Imaging.ImageFormat m_SetImageFormat;
        private bool m_AutoSize;
        private UnitofMeasurement m_SetUOM;
        private float m_SetModuleSize;
        private float m_SetLeftSpace;
        private float m_SetRightSpace;
        private float m_SetTopSpace;
        private float m_SetBottomSpace;
        private int m_SetDPI;
        private Rotation m_SetRotation;
        private float m_SetWidth;
        private float m_SetHeight;
        private Color m_SetBackgroundColor;
        private Color m_SetModuleColor;
        /// <summary>
        /// One engine, created in the constructor and reused for every paint, bitmap and file. It
        /// keeps whatever settings were last pushed to it.
        /// </summary>
        private Qrcode barcodeQrcode;

        /// <summary>
        /// Each setting starts from the matching Qrcode static default, so an untouched control
        /// produces the engine's default symbol. The engine itself is built last.
        /// </summary>
        public BCWinQrcode()
        {
            m_SetData = Qrcode.DefaultData;
            m_ApplyTilde = Qrcode.DefaultProcessTilde;
            m_SetEncodingMode = Qrcode.DefaultEncoding;
            m_SetECL = Qrcode.DefaultECL;
            m_SetECI = Qrcode.DefaultECI;
            m_SetFNC1 = Qrcode.DefaultFNC1Mode;
            m_ApplyStructuredAppend = Qrcode.DefaultEnableStructuredAppend;
            m_StructuredAppendCount = Qrcode.DefaultStructuredAppendCount;
            m_StructuredAppendIndex = Qrcode.DefaultStructuredAppendIndex;
            m_SetQrcodeVersion = Qrcode.DefaultVersion;
            m_SetImageFormat = Qrcode.DefaultImageFormat;
            m_AutoSize = Qrcode.DefaultResizeImage;
            m_SetUOM = Qrcode.DefaultUOM;
            m_SetModuleSize = Qrcode.DefaultModuleSize;
            m_SetLeftSpace = Qrcode.DefaultLeftMargin;
            m_SetRightSpace = Qrcode.DefaultRightMargin;
            m_SetTopSpace = Qrcode.DefaultTopMargin;
            m_SetBottomSpace = Qrcode.DefaultBottomMargin;
            m_SetDPI = Qrcode.DefaultResolution;
            m_SetRotation = Qrcode.DefaultRotate;
            m_SetWidth = Qrcode.DefaultImageWidth;
            m_SetHeight = Qrcode.DefaultImageHeight;
            m_SetModuleColor = Qrcode.DefaultModuleColor;
            m_SetBackgroundColor = Qrcode.DefaultBackgroundColor;
            barcodeQrcode = new Qrcode();
        }
        #region "Protected Functions"
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// InitializeParam runs here and again inside GenerateBarcode(Graphics); the drawing relies
        /// on the second call. base.OnPaint comes after the symbol is drawn, so any Paint handler
        /// attached to the control draws on top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            InitializeParam();
            GenerateBarcode(e.Graphics);
            base.OnPaint(e);
        }
        #endregion

        #region "Private Functions"////////////////////////////////////////
        /// <summary>
        /// Pushes all twenty-four stored settings onto the engine. Every rendering entry point
        /// calls this first, so a setting added to this control needs a line here to have any
        /// effect.
        /// </summary>
        private void InitializeParam()
        {
            barcodeQrcode.SetData = m_SetData;
            barcodeQrcode.ApplyTilde = m_ApplyTilde;
            barcodeQrcode.SetEncodingMode = m_SetEncodingMode;
            barcodeQrcode.SetECL = m_SetECL;
            barcodeQrcode.SetECI = m_SetECI;
            barcodeQrcode.SetFNC1 = m_SetFNC1;
            barcodeQrcode.ApplyStructuredAppend = m_ApplyStructuredAppend;
            barcodeQrcode.StructuredAppendCount = m_StructuredAppendCount;
            barcodeQrcode.StructuredAppendIndex = m_StructuredAppendIndex;
            barcodeQrcode.SetQrcodeVersion = m_SetQrcodeVersion;
            barcodeQrcode.SetImageFormat = m_SetImageFormat;
            barcodeQrcode.AutoSize = m_AutoSize;
            barcodeQrcode.SetUOM = m_SetUOM;
            barcodeQrcode.SetModuleSize = m_SetModuleSize;
            barcodeQrcode.SetLeftSpace = m_SetLeftSpace;
            barcodeQrcode.SetRightSpace = m_SetRightSpace;
            barcodeQrcode.SetTopSpace = m_SetTopSpace;
            barcodeQrcode.SetBottomSpace = m_SetBottomSpace;
            barcodeQrcode.SetDPI = m_SetDPI;
            barcodeQrcode.SetRotation = m_SetRotation;
            barcodeQrcode.SetWidth = m_SetWidth;
            barcodeQrcode.SetHeight = m_SetHeight;
            barcodeQrcode.SetBackgroundColor = m_SetBackgroundColor;
            barcodeQrcode.SetModuleColor = m_SetModuleColor;
        }
        #endregion

        #region "Public Functions"
        /// <summary>
        /// Draws onto the given surface, then resizes the control to fit the symbol. The Graphics
        /// stays owned by the caller (or the framework) and is not disposed here.
        /// </summary>
        public void GenerateBarcode(Graphics graphics)
        {
            InitializeParam();
            // Pixel units at scale 1 make the engine's pixel coordinates map directly to device
            // pixels. The caller's Graphics keeps these settings after the call.
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1.0f;
            // The configured SetDPI is saved, replaced by the display's DpiX (truncated to int)
            // for the draw, then put back. A control set to 300 DPI therefore draws at 96 on a
            // 96-DPI screen but still saves at 300. An exception from the draw skips the restore,
            // but the next InitializeParam rewrites the engine's DPI from m_SetDPI.
            int dpi = barcodeQrcode.SetDPI;
            barcodeQrcode.SetDPI = (int)graphics.DpiX;
            barcodeQrcode.GenerateBarcode(graphics);
            barcodeQrcode.SetDPI = dpi;
            // Only RotateNoneClockwise and RotateUp keep the engine's width as the control's
            // width. Any other rotation swaps them, so a symbol measured 150 wide by 170 high
            // becomes a control 170 wide by 150 high. The test reads this control's own
            // SetRotation, which InitializeParam has just copied to the engine.
            if (SetRotation == Rotation.RotateNoneClockwise || SetRotation == Rotation.RotateUp)
            {
                Width = barcodeQrcode.GetBarcodeWidthinPixel();
                Height = barcodeQrcode.GetBarcodeHeightinPixel();
            }
            else
            {
                Width = barcodeQrcode.GetBarcodeHeightinPixel();
                Height = barcodeQrcode.GetBarcodeWidthinPixel();
            }
        }
        /// <summary>
        /// Renders a Bitmap at the configured DPI and does not change the control's Width or
        /// Height.
        /// </summary>
        public Bitmap GenerateBarcode()
        {
            InitializeParam();
            return barcodeQrcode.GenerateBarcode();
        }
        /// <summary>
        /// Encodes to the caller's stream using SetImageFormat. This method leaves the stream open.
        /// </summary>
        public void SaveAsImage(Stream fileStream)
        {
            InitializeParam();
            barcodeQrcode.GenerateBarcode(fileStream);
        }
        /// <summary>
        /// Path-based counterpart of the stream overload; only the engine is called, so file
        /// creation and format handling happen there.
        /// </summary>
        public void SaveAsImage(string filename)
        {
            InitializeParam();
            barcodeQrcode.GenerateBarcode(filename);
        }
        #endregion

        #region "Public Properties"/////////////////////////////
        /// <summary>
        /// The only setter in this control that calls Invalidate, so a data change schedules a
        /// repaint. The other properties below only store their value, which takes effect at the
        /// next paint or save.
        /// </summary>
        [DescriptionAttribute("Specify the input data that will be encoded in barcode.")]
        [CategoryAttribute("Barcode General")]
        public string SetData
        {
            get { return m_SetData; }
            set { m_SetData = value; this.Invalidate(); }
        }
        [DescriptionAttribute("Enable it to specify special characters in Qrcode input data.")]
        [CategoryAttribute("Barcode General")]
        public bool ApplyTilde
        {
            get { return m_ApplyTilde; }
            set { m_ApplyTilde = value; }
        }
        [DescriptionAttribute("Specify the encoding mode of Qrcode.")]
        [CategoryAttribute("Barcode General")]
        public QrcodeEncodingMode SetEncodingMode
        {
            get { return m_SetEncodingMode; }
            set { m_SetEncodingMode = value; }
        }
        [DescriptionAttribute("Specify the error correction level of Qrcode, including L, M, Q, and H.")]
        [CategoryAttribute("Barcode General")]
        public QrcodeECL SetECL
        {
            get { return m_SetECL; }
            set { m_SetECL = value; }
        }
        /// <summary>
        /// The integer is passed to the engine unchanged, with no range check in this control.
        /// </summary>
        [DescriptionAttribute("Specify the ECI for Qrcode which enables it to encode multiple character sets and other data interpretations into one symbol.")]
        [CategoryAttribute("Barcode General")]
        public int SetECI
        {
            get { return m_SetECI; }
            set { m_SetECI = value; }
        }
        [DescriptionAttribute("Specify the FNC1 mode for GS1 compatible Qrcode.")]
        [CategoryAttribute("Barcode General")]
        public QrcodeFNC1 SetFNC1
        {
            get { return m_SetFNC1; }
            set { m_SetFNC1 = value; }
        }
        [DescriptionAttribute("Enable it to append multiple Qrcode into one symbol.")]
        [CategoryAttribute("Barcode General")]
        public bool ApplyStructuredAppend
        {
            get { return m_ApplyStructuredAppend; }
            set { m_ApplyStructuredAppend = value; }
        }
        [DescriptionAttribute("Specify the structured append count of Qrcode.")]
        [CategoryAttribute("Barcode General")]
        public int StructuredAppendCount
        {
            get { return m_StructuredAppendCount; }
            set { m_StructuredAppendCount = value; }
        }
        [DescriptionAttribute("Specify the structured append index of Qrcode.")]
        [CategoryAttribute("Barcode General")]
        public int StructuredAppendIndex
        {
            get { return m_StructuredAppendIndex; }
            set { m_StructuredAppendIndex = value; }
        }
        [DescriptionAttribute("Specify the version of Qrcode, valid from Version1 to Version40.")]
        [CategoryAttribute("Barcode General")]
        public QrcodeVersion SetQrcodeVersion
        {
            get { return m_SetQrcodeVersion; }
            set { m_SetQrcodeVersion = value; }
        }
        [DescriptionAttribute("Specify the image format for saving created barcode.")]
        [CategoryAttribute("Barcode General")]
        public System.Drawing.Imaging.ImageFormat SetImageFormat
        {
            get { return m_SetImageFormat; }
            set { m_SetImageFormat = value; }
        }
        [DescriptionAttribute("Enable it to resize barcode image automatically based on input data.")]
        [CategoryAttribute("Size Settings")]
        public bool AutoSize
        {
            get { return m_AutoSize; }
            set { m_AutoSize = value; }
        }
        [DescriptionAttribute("Specify the unit of measurement for size settings.")]
        [CategoryAttribute("Size Settings")]
        public UnitofMeasurement SetUOM
        {
            get { return m_SetUOM; }
            set { m_SetUOM = value; }
        }
        [DescriptionAttribute("Specify the module width of barcode image.")]
        [CategoryAttribute("Size Settings")]
        public float SetModuleSize
        {
            get { return m_SetModuleSize; }
            set { m_SetModuleSize = value; }
        }
        [DescriptionAttribute("Specify the left space of barcode image bars.")]
        [CategoryAttribute("Size Settings")]
        public float SetLeftSpace
        {
            get { return m_SetLeftSpace; }
            set { m_SetLeftSpace = value; }
        }
        [DescriptionAttribute("Specify the right space of barcode image bars.")]
        [CategoryAttribute("Size Settings")]
        public float SetRightSpace
        {
            get { return m_SetRightSpace; }
            set { m_SetRightSpace = value; }
        }
        [DescriptionAttribute("Specify the space upper barcode image bars.")]
        [CategoryAttribute("Size Settings")]
        public float SetTopSpace
        {
            get { return m_SetTopSpace; }
            set { m_SetTopSpace = value; }
        }
        [DescriptionAttribute("Specify the space below barcode image bars.")]
        [CategoryAttribute("Size Settings")]
        public float SetBottomSpace
        {
            get { return m_SetBottomSpace; }
            set { m_SetBottomSpace = value; }
        }
        /// <summary>
        /// Used for GenerateBarcode() and SaveAsImage. Screen painting temporarily substitutes the
        /// display's DpiX.
        /// </summary>
        [DescriptionAttribute("Specify barcode image resolution in DPI.")]
        [CategoryAttribute("Size Settings")]
        public int SetDPI
        {
            get { return m_SetDPI; }
            set { m_SetDPI = value; }
        }
        /// <summary>
        /// Also drives the width/height swap in GenerateBarcode(Graphics), not just the engine's
        /// drawing.
        /// </summary>
        [DescriptionAttribute("Specify the rotation orientation of barcode image.")]
        [CategoryAttribute("Size Settings")]
        public Rotation SetRotation
        {
            get { return m_SetRotation; }
            set { m_SetRotation = value; }
        }
        [DescriptionAttribute("Specify the width of barcode image.")]
        [CategoryAttribute("Size Settings")]
        public float SetWidth
        {
            get { return m_SetWidth; }
            set { m_SetWidth = value; }
        }
        [DescriptionAttribute("Specify the height of barcode image.")]
        [CategoryAttribute("Size Settings")]
        public float SetHeight
        {
            get { return m_SetHeight; }
            set { m_SetHeight = value; }
        }
        [DescriptionAttribute("Specify the background color of created barcode image.")]
        [CategoryAttribute("Color Settings")]
        public Color SetBackgroundColor
        {
            get { return m_SetBackgroundColor; }
            set { m_SetBackgroundColor = value; }
        }
        [DescriptionAttribute("Specify the module color of created barcode image.")]
        [CategoryAttribute("Color Settings")]
        public Color SetModuleColor
        {
            get { return m_SetModuleColor; }
            set { m_SetModuleColor = value; }
        }
        #endregion
    }
}
