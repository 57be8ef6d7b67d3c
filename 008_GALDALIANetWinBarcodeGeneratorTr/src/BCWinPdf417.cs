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
    /// A 2D PDF417 barcode control applied in Windows Forms
    /// </summary>
    [ToolboxBitmap(typeof(BCWinPdf417), "logo.bmp")]
    public class BCWinPdf417 : UserControl
    {
        private string m_data;
        private bool m_process_Tilde;
        private All2D.Pdf417EncodingMode m_encoding;
        private All2D.Pdf417ECL m_ecl;
        private int m_rows;
        private int m_columns;
        private bool m_compact;
        private System.Drawing.Imaging.ImageFormat m_imageFormat;
        private bool m_resize_image;
        private All2D.UnitofMeasurement m_uom;
        private float m_X;
        private float m_Y;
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

        private All2D.Pdf417 m_pdf417;

        /// <summary>
        /// Create a new instance of the BCWinPdf417 control, and specify the default property values
        /// </summary>
        public BCWinPdf417()
        {
            m_data = All2D.Pdf417.DefaultData;
            m_process_Tilde = All2D.Pdf417.DefaultProcessTilde;
            m_encoding = All2D.Pdf417.DefaultEncoding;
            m_ecl = All2D.Pdf417.DefaultECL;
            m_rows = All2D.Pdf417.DefaultRows;
            m_columns = All2D.Pdf417.DefaultColumns;
            m_compact = All2D.Pdf417.DefaultCompact;
            m_imageFormat = All2D.Pdf417.DefaultImageFormat;
            m_resize_image = All2D.Pdf417.DefaultResizeImage;
            m_uom = All2D.Pdf417.DefaultUOM;
            m_X = All2D.Pdf417.DefaultBarWidth;
            m_Y = All2D.Pdf417.DefaultBarRatio;
            m_leftMargin = All2D.Pdf417.DefaultLeftMargin;
            m_rightMargin = All2D.Pdf417.DefaultRightMargin;
            m_topMargin = All2D.Pdf417.DefaultTopMargin;
            m_bottomMargin = All2D.Pdf417.DefaultBottomMargin;
            m_resolution = All2D.Pdf417.DefaultResolution;
            m_rotate = All2D.Pdf417.DefaultRotate;
            m_barcode_width = All2D.Pdf417.DefaultImageWidth;
            m_barcode_height = All2D.Pdf417.DefaultImageHeight;
            m_modulecolor = All2D.Pdf417.DefaultModuleColor;
            m_backgroundcolor = All2D.Pdf417.DefaultBackgroundColor;
            m_pdf417 = new All2D.Pdf417();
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
            m_pdf417.SetData = m_data;
            m_pdf417.ApplyTilde = m_process_Tilde;
            m_pdf417.SetEncodingMode = m_encoding;
            m_pdf417.SetECL = m_ecl;
            m_pdf417.SetRows = m_rows;
            m_pdf417.SetColumns = m_columns;
            m_pdf417.Pdf417Compact = m_compact;
            m_pdf417.SetImageFormat = m_imageFormat;
            m_pdf417.AutoSize = m_resize_image;
            m_pdf417.SetUOM = m_uom;
            m_pdf417.SetX = m_X;
            m_pdf417.SetXRatio = m_Y;
            m_pdf417.SetLeftSpace = m_leftMargin;
            m_pdf417.SetRightSpace = m_rightMargin;
            m_pdf417.SetTopSpace = m_topMargin;
            m_pdf417.SetBottomSpace = m_bottomMargin;
            m_pdf417.SetDPI = m_resolution;
            m_pdf417.SetRotation = m_rotate;
            m_pdf417.SetWidth = m_barcode_width;
            m_pdf417.SetHeight = m_barcode_height;
            m_pdf417.SetBackgroundColor = m_backgroundcolor;
            m_pdf417.SetModuleColor = m_modulecolor;
        }

        /// <summary>
        /// Generate Pdf417 barcode to a Graphics Object, created by user
        /// </summary>
        /// <param name="graphics">Graphics Object, created by User</param>
        public void GenerateBarcode(Graphics graphics)
        {
            CopyBarcodeProperty();

            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1.0f;

            int savedDPI = m_pdf417.SetDPI;

            m_pdf417.SetDPI = (int)graphics.DpiX;

            m_pdf417.GenerateBarcode(graphics);

            m_pdf417.SetDPI = savedDPI;


            if (this.SetRotation == All2D.Rotation.RotateNoneClockwise || this.SetRotation == All2D.Rotation.RotateUp)
            {
                this.Width = m_pdf417.GetBarcodeWidthinPixel();
                this.Height = m_pdf417.GetBarcodeHeightinPixel();
            }
            else
            {
                this.Width = m_pdf417.GetBarcodeHeightinPixel();
                this.Height = m_pdf417.GetBarcodeWidthinPixel();
            }
        }

        /// <summary>
        /// Return barcode image content as a Bitmap instance
        /// </summary>
        /// <returns>Barcode image content</returns>
        public Bitmap GenerateBarcode()
        {
            CopyBarcodeProperty();
            return m_pdf417.GenerateBarcode();
        }

        /// <summary>
        /// Save barcode image to a stream
        /// </summary>
        /// <param name="fileStream">Receive barcode image content</param>
        public void SaveAsImage(Stream fileStream)
        {
            CopyBarcodeProperty();
            m_pdf417.GenerateBarcode(fileStream);
        }

        /// <summary>
        /// Save barcode image to a specificed file
        /// </summary>
        /// <param name="filename">The image file name</param>
        public void SaveAsImage(String filename)
        {
            CopyBarcodeProperty();
            m_pdf417.GenerateBarcode(filename);
        }

        /// <summary>
        /// Specify the input data that will be encoded in barcode
        /// </summary>
        [Description("Specify the input data that will be encoded in barcode.")]
        [Category("Barcode General")]
        public string SetData
        {
            get { return m_data; }
            set { m_data = value; }
        }

        /// <summary>
        /// Specify the process tilde setting of Pdf417
        /// </summary>
        [Description("Enable it to specify special characters in Pdf417 input data.")]
        [Category("Barcode General")]
        public bool ApplyTilde
        {
            get { return m_process_Tilde; }
            set { m_process_Tilde = value; }
        }

        /// <summary>
        /// Specify the encoding mode of Pdf417
        /// </summary>
        [Description("Specify the encoding mode of Pdf417.")]
        [Category("Barcode General")]
        public All2D.Pdf417EncodingMode EncodingMode
        {
            get { return m_encoding; }
            set { m_encoding = value; }
        }

        /// <summary>
        /// Specify the error correction level of Pdf417
        /// </summary>
        [Description("Specify the error correction level of Pdf417, valid from Level0 to Level8. The minimum ECL recommended is Level2.")]
        [Category("Barcode General")]
        public All2D.Pdf417ECL SetECL
        {
            get { return m_ecl; }
            set { m_ecl = value; }
        }

        /// <summary>
        /// Specify the number of rows in Pdf417 barcode
        /// </summary>
        [Description("Specify the number of Pdf417 rows.")]
        [Category("Barcode General")]
        public int SetRows
        {
            get { return m_rows; }
            set { m_rows = value; }
        }

        /// <summary>
        /// Specify the number of columns in Pdf417 barcode
        /// </summary>
        [Description("Specify the number of Pdf417 columns.")]
        [Category("Barcode General")]
        public int SetColumns
        {
            get { return m_columns; }
            set { m_columns = value; }
        }

        /// <summary>
        /// Enable it to compact barcode data area
        /// </summary>
        [Description("Enable it to create compact Pdf417 that requires less space than normal one.")]
        [Category("Barcode General")]
        public bool Pdf417Compact
        {
            get { return m_compact; }
            set { m_compact = value; }
        }

        /// <summary>
        /// Specify the output barcode image format
        /// </summary>
        [Description("Specify the image format for saving created barcode.")]
        [Category("Barcode General")]
        public System.Drawing.Imaging.ImageFormat SetImageFormat
        {
            get { return m_imageFormat; }
            set { m_imageFormat = value; }
        }

        /// <summary>
        /// Enable it to resize barcode image automatically according to input data
        /// </summary>
        [Description("Enable it to resize barcode image automatically based on input data.")]
        [Category("Size Settings")]
        public bool AutoSize
        {
            get { return m_resize_image; }
            set { m_resize_image = value; }
        }

        /// <summary>
        /// Specify the unit of measurement for size settings
        /// </summary>
        [Description("Specify the unit of measurement for size settings.")]
        [Category("Size Settings")]
        public All2D.UnitofMeasurement SetUOM
        {
            get { return m_uom; }
            set { m_uom = value; }
        }

        /// <summary>
        /// Specify the module width of Pdf417
        /// </summary>
        [Description("Specify the module width of barcode image.")]
        [Category("Size Settings")]
        public float SetX
        {
            get { return m_X; }
            set { m_X = value; }
        }

        /// <summary>
        /// Specify the ratio of module width to module height for Pdf417 barcode
        /// </summary>
        [Description("Specify the ratio of module width to module height for Pdf417, valid from 0 to 1.")]
        [Category("Size Settings")]
        public float SetXRatio
        {
            get { return m_Y; }
            set { m_Y = value; }
        }

        /// <summary>
        /// Specify the left space of barcode image
        /// </summary>
        [Description("Specify the left space of barcode image bars.")]
        [Category("Size Settings")]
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
        [Description("Specify the space upper barcode image bars.")]
        [Category("Size Settings")]
        public float SetTopSpace
        {
            get { return m_topMargin; }
            set { m_topMargin = value; }
        }

        /// <summary>
        /// Specify the bottom space of barcode image
        /// </summary>
        [Description("Specify the space below barcode image bars.")]
        [Category("Size Settings")]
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
        /// Specify the background color of output barcode image
        /// </summary>
        [Description("Specify the background color of created barcode image.")]
        [Category("Color Settings")]
        public System.Drawing.Color SetBackgroundColor
        {
            get { return m_backgroundcolor; }
            set { m_backgroundcolor = value; }
        }

        /// <summary>
        /// Specify the module color of output barcode image
        /// </summary>
        [Description("Specify the module color of created barcode image.")]
        [Category("Color Settings")]
        public System.Drawing.Color SetModuleColor
        {
            get { return m_modulecolor; }
            set { m_modulecolor = value; }
        }
    }

}
