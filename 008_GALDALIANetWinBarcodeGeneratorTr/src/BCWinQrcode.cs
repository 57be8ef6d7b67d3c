using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using All2D = GALDALIA.NetWinBarcodeGeneratorTrial.All2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
    /// <summary>
    /// A 2D Qrcode control applied in Windows Forms
    /// </summary>
    [ToolboxBitmap(typeof(BCWinQrcode), "logo.bmp")]
    public class BCWinQrcode : UserControl
    {
        private string m_data;
        private bool m_process_Tilde;
        private All2D.QrcodeEncodingMode m_encoding;
        private All2D.QrcodeECL m_ecl;
        private int m_eci;
        private All2D.QrcodeFNC1 m_fnc1;
        private bool m_structureAppend;
        private int m_structureAppendCount;
        private int m_structureAppendIndex;
        private All2D.QrcodeVersion m_version;
        private System.Drawing.Imaging.ImageFormat m_imageFormat;
        private bool m_resize_image;
        private All2D.UnitofMeasurement m_uom;
        private float m_moduleSize;
        private float m_leftMargin;
        private float m_rightMargin;
        private float m_topMargin;
        private float m_bottomMargin;
        private int m_resolution;
        private All2D.Rotation m_rotate;
        private float m_barcode_width;
        private float m_barcode_height;
        Color m_backgroundcolor;
        Color m_modulecolor;

        private All2D.Qrcode m_qrcode;

        /// <summary>
        /// Create a new instance of the BCWinQrcode control, and specify the default property values
        /// </summary>
        public BCWinQrcode()
        {
            m_data = All2D.Qrcode.DefaultData;
            m_process_Tilde = All2D.Qrcode.DefaultProcessTilde;
            m_encoding = All2D.Qrcode.DefaultEncoding;
            m_ecl = All2D.Qrcode.DefaultECL;
            m_eci = All2D.Qrcode.DefaultECI;
            m_fnc1 = All2D.Qrcode.DefaultFNC1Mode;
            m_structureAppend = All2D.Qrcode.DefaultEnableStructuredAppend;
            m_structureAppendCount = All2D.Qrcode.DefaultStructuredAppendCount;
            m_structureAppendIndex = All2D.Qrcode.DefaultStructuredAppendIndex;
            m_version = All2D.Qrcode.DefaultVersion;
            m_imageFormat = All2D.Qrcode.DefaultImageFormat;
            m_resize_image = All2D.Qrcode.DefaultResizeImage;
            m_uom = All2D.Qrcode.DefaultUOM;
            m_moduleSize = All2D.Qrcode.DefaultModuleSize;
            m_leftMargin = All2D.Qrcode.DefaultLeftMargin;
            m_rightMargin = All2D.Qrcode.DefaultRightMargin;
            m_topMargin = All2D.Qrcode.DefaultTopMargin;
            m_bottomMargin = All2D.Qrcode.DefaultBottomMargin;
            m_resolution = All2D.Qrcode.DefaultResolution;
            m_rotate = All2D.Qrcode.DefaultRotate;
            m_barcode_width = All2D.Qrcode.DefaultImageWidth;
            m_barcode_height = All2D.Qrcode.DefaultImageHeight;
            m_modulecolor = All2D.Qrcode.DefaultModuleColor;
            m_backgroundcolor = All2D.Qrcode.DefaultBackgroundColor;
            m_qrcode = new All2D.Qrcode();
        }

        /// <summary>
        /// Release unmanaged resources
        /// </summary>
        /// <param name="disposing">Specify a value indicates whether release managed and unmanaged resources or only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Override OnPaint event of Control
        /// </summary>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            CopyBarcodeProperty();

            this.GenerateBarcode(e.Graphics);
        }

        private void CopyBarcodeProperty()
        {
            m_qrcode.SetData = m_data;
            m_qrcode.ApplyTilde = m_process_Tilde;
            m_qrcode.SetEncodingMode = m_encoding;
            m_qrcode.SetECL = m_ecl;
            m_qrcode.SetECI = m_eci;
            m_qrcode.SetFNC1 = m_fnc1;
            m_qrcode.ApplyStructuredAppend = m_structureAppend;
            m_qrcode.StructuredAppendCount = m_structureAppendCount;
            m_qrcode.StructuredAppendIndex = m_structureAppendIndex;
            m_qrcode.SetQrcodeVersion = m_version;
            m_qrcode.SetImageFormat = m_imageFormat;
            m_qrcode.AutoSize = m_resize_image;
            m_qrcode.SetUOM = m_uom;
            m_qrcode.SetModuleSize = m_moduleSize;
            m_qrcode.SetLeftSpace = m_leftMargin;
            m_qrcode.SetRightSpace = m_rightMargin;
            m_qrcode.SetTopSpace = m_topMargin;
            m_qrcode.SetBottomSpace = m_bottomMargin;
            m_qrcode.SetDPI = m_resolution;
            m_qrcode.SetRotation = m_rotate;
            m_qrcode.SetWidth = m_barcode_width;
            m_qrcode.SetHeight = m_barcode_height;
            m_qrcode.SetBackgroundColor = m_backgroundcolor;
            m_qrcode.SetModuleColor = m_modulecolor;
        }

        /// <summary>
        /// Generate Qrcode barcode to a Graphics Object, created by user
        /// </summary>
        /// <param name="graphics">Graphics Object, created by User</param>
        public void GenerateBarcode(Graphics graphics)
        {
            CopyBarcodeProperty();

            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1.0f;

            int savedDPI = m_qrcode.SetDPI;

            m_qrcode.SetDPI = (int)graphics.DpiX;

            m_qrcode.GenerateBarcode(graphics);

            m_qrcode.SetDPI = savedDPI;

            if (this.SetRotation == All2D.Rotation.RotateNoneClockwise || this.SetRotation == All2D.Rotation.RotateUp)
            {
                this.Width = m_qrcode.GetBarcodeWidthinPixel();
                this.Height = m_qrcode.GetBarcodeHeightinPixel();
            }
            else
            {
                this.Width = m_qrcode.GetBarcodeHeightinPixel();
                this.Height = m_qrcode.GetBarcodeWidthinPixel();
            }
        }

        /// <summary>
        /// Return barcode image content as a Bitmap instance
        /// </summary>
        /// <returns>Barcode image content</returns>
        public Bitmap GenerateBarcode()
        {
            CopyBarcodeProperty();
            return m_qrcode.GenerateBarcode();
        }

        /// <summary>
        /// Save barcode image to a stream
        /// </summary>
        /// <param name="fileStream">Receive barcode image content</param>
        public void SaveAsImage(Stream fileStream)
        {
            CopyBarcodeProperty();
            m_qrcode.GenerateBarcode(fileStream);
        }

        /// <summary>
        /// Save barcode image to a specificed file
        /// </summary>
        /// <param name="filename">The image file name</param>
        public void SaveAsImage(String filename)
        {
            CopyBarcodeProperty();
            m_qrcode.GenerateBarcode(filename);
        }

        /// <summary>
        /// Specify the input data that will be encoded in barcode
        /// </summary>
        [Category("Barcode General")]
        [Description("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
        get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// Specify the process tilde setting of Qrcode
        /// </summary>
        [Category("Barcode General")]
        [Description("Enable it to specify special characters in Qrcode input data.")]
        public bool ApplyTilde
        {
            get { return m_process_Tilde; }
            set { m_process_Tilde = value; }
        }

        /// <summary>
        /// Specify the encoding mode of Qrcode
        /// </summary>
        [Description("Specify the encoding mode of Qrcode.")]
        [Category("Barcode General")]
        public All2D.QrcodeEncodingMode SetEncodingMode
        {
            get { return m_encoding; }
            set { m_encoding = value; }
        }

        /// <summary>
        /// Specify the error correction level of Qrcode
        /// </summary>
        [Description("Specify the error correction level of Qrcode, including L, M, Q, and H.")]
        [Category("Barcode General")]
        public All2D.QrcodeECL SetECL
        {
            get { return m_ecl; }
            set { m_ecl = value; }
        }

        /// <summary>
        /// Specify the ECI of Qrcode
        /// </summary>
        [Description("Specify the ECI for Qrcode which enables it to encode multiple character sets and other data interpretations into one symbol.")]
        [Category("Barcode General")]
        public int SetECI
        {
            get { return m_eci; }
            set { m_eci = value; }
        }

        /// <summary>
        /// Specify the FNC1 mode of Qrcode
        /// </summary>
        [Description("Specify the FNC1 mode for GS1 compatible Qrcode.")]
        [Category("Barcode General")]
        public All2D.QrcodeFNC1 SetFNC1
        {
            get { return m_fnc1; }
            set { m_fnc1 = value; }
        }

        /// <summary>
        /// Specify the structure append setting of Qrcode
        /// </summary>
        [Category("Barcode General")]
        [Description("Enable it to append multiple Qrcode into one symbol.")]
        public bool ApplyStructuredAppend
        {
            get { return m_structureAppend; }
            set { m_structureAppend = value; }
        }

        /// <summary>
        /// Specify the structure append count of Qrcode
        /// </summary>
        [Category("Barcode General")]
        [Description("Specify the structured append count of Qrcode.")]
        public int StructuredAppendCount
        {
            get { return m_structureAppendCount; }
            set { m_structureAppendCount = value; }
        }

        /// <summary>
        /// Specify the structure append index of Qrcode
        /// </summary>
        [Category("Barcode General")]
        [Description("Specify the structured append index of Qrcode.")]
        public int StructuredAppendIndex
        {
            get { return m_structureAppendIndex; }
            set { m_structureAppendIndex = value; }
        }

        /// <summary>
        /// Specify the version of Qrcode
        /// </summary>
        [Category("Barcode General")]
        [Description("Specify the version of Qrcode, valid from Version1 to Version40.")]
        public All2D.QrcodeVersion SetQrcodeVersion
        {
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// Specify the output barcode image format
        /// </summary>
        [Category("Barcode General")]
        [Description("Specify the image format for saving created barcode.")]
        public System.Drawing.Imaging.ImageFormat SetImageFormat
        {
            get { return m_imageFormat; }
            set { m_imageFormat = value; }
        }

        /// <summary>
        /// Enable it to resize barcode image automatically according to input data
        /// </summary>
        [Category("Size Settings")]
        [Description("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get { return m_resize_image; }
            set { m_resize_image = value; }
        }

        /// <summary>
        /// Specify the unit of measurement for size settings
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the unit of measurement for size settings.")]
        public All2D.UnitofMeasurement SetUOM
        {
            get { return m_uom; }
            set { m_uom = value; }
        }

        /// <summary>
        /// Specify the module width of Qrcode
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the module width of barcode image.")]
        public float SetModuleSize
        {
            get { return m_moduleSize; }
            set { m_moduleSize = value; }
        }

        /// <summary>
        /// Specify the left space of barcode image
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get { return m_leftMargin; }
            set { m_leftMargin = value; }
        }

        /// <summary>
        /// Specify the right space of barcode image
        /// </summary>
        [Description("Specify the right space of barcode image bars.")]
        [Category("Size Settings")]
        public float SetRightSpace
        {
            get { return m_rightMargin; }
            set { m_rightMargin = value; }
        }

        /// <summary>
        /// Specify the top space of barcode image
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get { return m_topMargin; }
            set { m_topMargin = value; }
        }

        /// <summary>
        /// Specify the bottom space of barcode image
        /// </summary>
        [Category("Size Settings")]
        [Description("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get { return m_bottomMargin; }
            set { m_bottomMargin = value; }
        }

        /// <summary>
        /// Specify the output barcode image resolution in DPI
        /// </summary>
        [Description("Specify barcode image resolution in DPI.")]
        [Category("Size Settings")]
        public int SetDPI
        {
            get { return m_resolution; }
            set { m_resolution = value; }
        }

        /// <summary>
        /// Specify the rotation of output barcode image
        /// </summary>
        [Description("Specify the rotation orientation of barcode image.")]
        [Category("Size Settings")]
        public All2D.Rotation SetRotation
        {
            get { return m_rotate; }
            set { m_rotate = value; }
        }

        /// <summary>
        /// Specify the width of output barcode image
        /// </summary>
        [Description("Specify the width of barcode image.")]
        [Category("Size Settings")]
        public float SetWidth
        {
            get { return m_barcode_width; }
            set { m_barcode_width = value; }
        }

        /// <summary>
        /// Specify the height of output barcode image
        /// </summary>
        [Description("Specify the height of barcode image.")]
        [Category("Size Settings")]
        public float SetHeight
        {
            get { return m_barcode_height; }
            set { m_barcode_height = value; }
        }

        /// <summary>
        /// Specify the background color of  barcode image
        /// </summary>
        [Description("Specify the background color of created barcode image.")]
        [Category("Color Settings")]
        public System.Drawing.Color SetBackgroundColor
        {
            get { return m_backgroundcolor; }
            set { m_backgroundcolor = value; }
        }

        /// <summary>
        /// Specify the module color of  barcode image
        /// </summary>
        [Category("Color Settings")]
        [Description("Specify the module color of created barcode image.")]
        public System.Drawing.Color SetModuleColor
        {
            get { return m_modulecolor; }
            set { m_modulecolor = value; }
        }
    }

}
