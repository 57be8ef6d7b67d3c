/*
 * Shows a PDF417 symbol as a Windows Forms control. The designer-visible properties only store
 * values in private fields. Every draw or save first copies all of them onto one shared Pdf417
 * engine through InitializeParam, then asks that engine to render. Painting goes OnPaint →
 * GenerateBarcode(Graphics), which draws at the screen's horizontal DPI and sizes the control from
 * the engine's pixel measurements, swapping width and height for rotations other than
 * RotateNoneClockwise and RotateUp. The Bitmap and SaveAsImage paths render at the configured
 * resolution instead. No setter repaints, so a changed property appears on screen at the next
 * paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
    [ToolboxBitmap(typeof(BCWinPdf417), "logo.bmp")]
    public class BCWinPdf417 : UserControl
    {
        /// <summary>
        /// Each field holds one setting between calls. None reaches the engine until
        /// InitializeParam copies it, so the engine's own values may lag behind these until the
        /// next draw or save.
        /// </summary>
        private string m_SetData;
        private bool m_ApplyTilde;
        private Pdf417EncodingMode m_EncodingMode;
        private Pdf417ECL m_SetECL;
        private int m_SetRows;
        private int m_SetColumns;
        private bool m_Pdf417Compact;
        private System.Drawing.Imaging.ImageFormat m_SetImageFormat;
        private bool m_AutoSize;
        private UnitofMeasurement m_SetUOM;
        private float m_SetX;
        private float m_SetXRatio;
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
        /// A single engine, created once and reused by every draw and save. Whatever
        /// InitializeParam last wrote stays on it between calls.
        /// </summary>
        private Pdf417 barcodePdf417;

        /// <summary>
        /// Seeds every setting from the engine's static defaults, so a freshly placed control
        /// matches what a new Pdf417 would produce. It then creates the engine that the settings
        /// will be pushed into.
        /// </summary>
        public BCWinPdf417()
        {
            m_SetData = Pdf417.DefaultData;
            m_ApplyTilde = Pdf417.DefaultProcessTilde;
            m_EncodingMode = Pdf417.DefaultEncoding;
            m_SetECL = Pdf417.DefaultECL;
            m_SetRows = Pdf417.DefaultRows;
            m_SetColumns = Pdf417.DefaultColumns;
            m_Pdf417Compact = Pdf417.DefaultCompact;
            m_SetImageFormat = Pdf417.DefaultImageFormat;
            m_AutoSize = Pdf417.DefaultResizeImage;
            m_SetUOM = Pdf417.DefaultUOM;
            m_SetX = Pdf417.DefaultBarWidth;
            m_SetXRatio = Pdf417.DefaultBarRatio;
            m_SetLeftSpace = Pdf417.DefaultLeftMargin;
            m_SetRightSpace = Pdf417.DefaultRightMargin;
            m_SetTopSpace = Pdf417.DefaultTopMargin;
            m_SetBottomSpace = Pdf417.DefaultBottomMargin;
            m_SetDPI = Pdf417.DefaultResolution;
            m_SetRotation = Pdf417.DefaultRotate;
            m_SetWidth = Pdf417.DefaultImageWidth;
            m_SetHeight = Pdf417.DefaultImageHeight;
            m_SetModuleColor = Pdf417.DefaultModuleColor;
            m_SetBackgroundColor = Pdf417.DefaultBackgroundColor;
            barcodePdf417 = new Pdf417();
        }
        #region "Protected Functions"
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Pushes the settings, then draws on the framework-supplied surface.
        /// GenerateBarcode(Graphics) pushes them again itself, so the drawing step does not depend
        /// on this first call.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            InitializeParam();
            GenerateBarcode(e.Graphics);
        }
        #endregion

        #region "Private Functions"////////////////////////////////////////
        /// <summary>
        /// Copies all twenty-two stored settings onto the engine in one pass. Every public
        /// rendering method calls this first, so a new setting needs a field, a property and a line
        /// here; otherwise the engine keeps its own value.
        /// </summary>
        private void InitializeParam()
        {
            barcodePdf417.SetData = m_SetData;
            barcodePdf417.ApplyTilde = m_ApplyTilde;
            barcodePdf417.SetEncodingMode = m_EncodingMode;
            barcodePdf417.SetECL = m_SetECL;
            barcodePdf417.SetRows = m_SetRows;
            barcodePdf417.SetColumns = m_SetColumns;
            barcodePdf417.Pdf417Compact = m_Pdf417Compact;
            barcodePdf417.SetImageFormat = m_SetImageFormat;
            barcodePdf417.AutoSize = m_AutoSize;
            barcodePdf417.SetUOM = m_SetUOM;
            barcodePdf417.SetX = m_SetX;
            barcodePdf417.SetXRatio = m_SetXRatio;
            barcodePdf417.SetLeftSpace = m_SetLeftSpace;
            barcodePdf417.SetRightSpace = m_SetRightSpace;
            barcodePdf417.SetTopSpace = m_SetTopSpace;
            barcodePdf417.SetBottomSpace = m_SetBottomSpace;
            barcodePdf417.SetDPI = m_SetDPI;
            barcodePdf417.SetRotation = m_SetRotation;
            barcodePdf417.SetWidth = m_SetWidth;
            barcodePdf417.SetHeight = m_SetHeight;
            barcodePdf417.SetBackgroundColor = m_SetBackgroundColor;
            barcodePdf417.SetModuleColor = m_SetModuleColor;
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
            // Pixel units at scale 1 make the engine's pixel-based drawing land one-to-one on the
            // device, whatever transform the caller set up. These changes remain on the caller's
            // Graphics afterwards.
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1.0f;
            // Screen drawing uses the surface's own horizontal resolution instead of the
            // configured one. For example, with SetDPI 300 on a 96-DPI display, the engine draws
            // at 96 and the stored 300 is put back right after, so later bitmap or file output
            // still uses 300. If the draw throws, the restore is skipped, but the next
            // InitializeParam rewrites the engine's DPI from m_SetDPI anyway.
            int dpi = barcodePdf417.SetDPI;
            barcodePdf417.SetDPI = (int)graphics.DpiX;
            barcodePdf417.GenerateBarcode(graphics);
            barcodePdf417.SetDPI = dpi;
            // The branches treat the engine's width and height as those of the upright symbol.
            // Only RotateNoneClockwise and RotateUp keep that orientation; any other value swaps
            // the axes, so a 200×80 pixel symbol makes the control 80 wide and 200 high. The
            // rotation is read from this control's property, which InitializeParam has just copied
            // to the engine.
            if (SetRotation == Rotation.RotateNoneClockwise || SetRotation == Rotation.RotateUp)
            {
                Width = barcodePdf417.GetBarcodeWidthinPixel();
                Height = barcodePdf417.GetBarcodeHeightinPixel();
            }
            else
            {
                Width = barcodePdf417.GetBarcodeHeightinPixel();
                Height = barcodePdf417.GetBarcodeWidthinPixel();
            }
        }
        /// <summary>
        /// Builds a Bitmap at the configured SetDPI rather than a screen resolution. The control's
        /// Width and Height are left untouched.
        /// </summary>
        public Bitmap GenerateBarcode()
        {
            InitializeParam();
            return barcodePdf417.GenerateBarcode();
        }
        /// <summary>
        /// Writes the encoded image to a caller-supplied stream, with SetImageFormat pushed to the
        /// engine just before. This method does not close or dispose the stream.
        /// </summary>
        public void SaveAsImage(Stream fileStream)
        {
            InitializeParam();
            barcodePdf417.GenerateBarcode(fileStream);
        }
        /// <summary>
        /// Same as the stream overload, but the engine receives a path instead of a stream.
        /// </summary>
        public void SaveAsImage(string filename)
        {
            InitializeParam();
            barcodePdf417.GenerateBarcode(filename);
        }
        #endregion

        #region "Public Properties"/////////////////////////////
        /// <summary>
        /// Like every property below, the setter only stores the value, with no validation and no
        /// Invalidate call. The engine sees it at the next draw or save.
        /// </summary>
        [DescriptionAttribute("Specify the input data that will be encoded in barcode.")]
        [CategoryAttribute("Barcode General")]
        public string SetData
        {
            get { return m_SetData; }
            set { m_SetData = value; }
        }
        [DescriptionAttribute("Enable it to specify special characters in Pdf417 input data.")]
        [CategoryAttribute("Barcode General")]
        public bool ApplyTilde
        {
            get { return m_ApplyTilde; }
            set { m_ApplyTilde = value; }
        }
        [DescriptionAttribute("Specify the encoding mode of Pdf417.")]
        [CategoryAttribute("Barcode General")]
        public Pdf417EncodingMode EncodingMode
        {
            get { return m_EncodingMode; }
            set { m_EncodingMode = value; }
        }
        [DescriptionAttribute("Specify the error correction level of Pdf417, valid from Level0 to Level8. The minimum ECL recommended is Level2.")]
        [CategoryAttribute("Barcode General")]
        public Pdf417ECL SetECL
        {
            get { return m_SetECL; }
            set { m_SetECL = value; }
        }
        [DescriptionAttribute("Specify the number of Pdf417 rows.")]
        [CategoryAttribute("Barcode General")]
        public int SetRows
        {
            get { return m_SetRows; }
            set { m_SetRows = value; }
        }
        [DescriptionAttribute("Specify the number of Pdf417 columns.")]
        [CategoryAttribute("Barcode General")]
        public int SetColumns
        {
            get { return m_SetColumns; }
            set { m_SetColumns = value; }
        }
        [DescriptionAttribute("Enable it to create compact Pdf417 that requires less space than normal one.")]
        [CategoryAttribute("Barcode General")]
        public bool Pdf417Compact
        {
            get { return m_Pdf417Compact; }
            set { m_Pdf417Compact = value; }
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
        public float SetX
        {
            get { return m_SetX; }
            set { m_SetX = value; }
        }
        [DescriptionAttribute("Specify the ratio of module width to module height for Pdf417, valid from 0 to 1.")]
        [CategoryAttribute("Size Settings")]
        public float SetXRatio
        {
            get { return m_SetXRatio; }
            set { m_SetXRatio = value; }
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
        /// Applies to GenerateBarcode() and SaveAsImage. On-screen painting substitutes the
        /// display's DpiX for the duration of the draw.
        /// </summary>
        [DescriptionAttribute("Specify barcode image resolution in DPI.")]
        [CategoryAttribute("Size Settings")]
        public int SetDPI
        {
            get { return m_SetDPI; }
            set { m_SetDPI = value; }
        }
        /// <summary>
        /// Besides being passed to the engine, this value decides whether GenerateBarcode(Graphics)
        /// swaps the control's Width and Height.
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
