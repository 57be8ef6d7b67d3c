/*
 * Wraps a PDF417 barcode renderer as a Windows Forms control. Every setting lives in a private
 * field behind a designer-visible property. Each entry point (painting, generating a bitmap,
 * saving to a stream or a file) first calls ApplySettings to copy the fields onto the one Pdf417
 * instance, then asks that instance to render. When painting, the barcode is drawn straight onto
 * the control's Graphics at the device DPI, and the control is resized to the rendered pixel size.
 * Properties only store values; rendering reads them later.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
    /// <summary>
    /// ToolboxBitmap takes the designer toolbox icon from an embedded resource named logo.bmp,
    /// resolved relative to this type's namespace.
    /// </summary>
    [ToolboxBitmap(typeof(BCWinPdf417), "logo.bmp")]
    public class BCWinPdf417 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each field backs one public property below and reaches the renderer only through
        /// ApplySettings. Adding a setting therefore needs a field, a property and a line in
        /// ApplySettings.
        /// </summary>
        private string data;
        private bool processTilde;
        private Pdf417EncodingMode encodingMode;
        private Pdf417ECL ecl;
        private int rows;
        private int columns;
        private bool compact;
        private ImageFormat imageFormat;
        private bool resizeImage;
        private UnitofMeasurement uom;
        private float barWidth;
        private float barRatio;
        private float leftMargin;
        private float rightMargin;
        private float topMargin;
        private float bottomMargin;
        private int resolution;
        private Rotation rotate;
        private float imageWidth;
        private float imageHeight;
        private System.Drawing.Color backgroundColor;
        private System.Drawing.Color moduleColor;

        /// <summary>
        /// One renderer is reused by every generate and save call. Its settings are overwritten
        /// from these fields before each use, so values set on it directly do not survive the next
        /// call.
        /// </summary>
        private Pdf417.Pdf417 barcode;

        /// <summary>
        /// Seeds every field from the static defaults of Pdf417, so the control starts with the
        /// renderer's default settings.
        /// </summary>
        public BCWinPdf417()
        {
            data = Pdf417.Pdf417.DefaultData;
            processTilde = Pdf417.Pdf417.DefaultProcessTilde;
            encodingMode = Pdf417.Pdf417.DefaultEncoding;
            ecl = Pdf417.Pdf417.DefaultECL;
            rows = Pdf417.Pdf417.DefaultRows;
            columns = Pdf417.Pdf417.DefaultColumns;
            compact = Pdf417.Pdf417.DefaultCompact;
            imageFormat = Pdf417.Pdf417.DefaultImageFormat;
            resizeImage = Pdf417.Pdf417.DefaultResizeImage;
            uom = Pdf417.Pdf417.DefaultUOM;
            barWidth = Pdf417.Pdf417.DefaultBarWidth;
            barRatio = Pdf417.Pdf417.DefaultBarRatio;
            leftMargin = Pdf417.Pdf417.DefaultLeftMargin;
            rightMargin = Pdf417.Pdf417.DefaultRightMargin;
            topMargin = Pdf417.Pdf417.DefaultTopMargin;
            bottomMargin = Pdf417.Pdf417.DefaultBottomMargin;
            resolution = Pdf417.Pdf417.DefaultResolution;
            rotate = Pdf417.Pdf417.DefaultRotate;
            imageWidth = Pdf417.Pdf417.DefaultImageWidth;
            imageHeight = Pdf417.Pdf417.DefaultImageHeight;
            moduleColor = Pdf417.Pdf417.DefaultModuleColor;
            backgroundColor = Pdf417.Pdf417.DefaultBackgroundColor;

            barcode = new Pdf417.Pdf417();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws onto the paint Graphics. GenerateBarcode also resizes the control, so the
        /// control's size follows the data and settings on every repaint.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            ApplySettings();
            this.GenerateBarcode(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Copies all 22 stored settings onto barcode. Every rendering path calls this first, which
        /// is how property changes take effect; it does not trigger a repaint itself.
        /// </summary>
        private void ApplySettings()
        {
            barcode.SetData = data;
            barcode.ApplyTilde = processTilde;

            barcode.SetEncodingMode = encodingMode;
            barcode.SetECL = ecl;
            barcode.SetRows = rows;
            barcode.SetColumns = columns;
            barcode.Pdf417Compact = compact;

            barcode.SetImageFormat = imageFormat;
            barcode.AutoSize = resizeImage;
            barcode.SetUOM = uom;
            barcode.SetX = barWidth;
            barcode.SetXRatio = barRatio;
            barcode.SetLeftSpace = leftMargin;
            barcode.SetRightSpace = rightMargin;
            barcode.SetTopSpace = topMargin;
            barcode.SetBottomSpace = bottomMargin;
            barcode.SetDPI = resolution;
            barcode.SetRotation = rotate;
            barcode.SetWidth = imageWidth;
            barcode.SetHeight = imageHeight;
            barcode.SetBackgroundColor = backgroundColor;
            barcode.SetModuleColor = moduleColor;
        }

        public void GenerateBarcode(Graphics graphics)
        {
            ApplySettings();
            // Pixel units at scale 1 map the renderer's pixel coordinates one-to-one onto device
            // pixels, whatever PageUnit or PageScale the caller had set. The change stays on the
            // caller's Graphics after return.
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1.0f;
            // The stored resolution is replaced by the device's horizontal DPI for this draw only.
            // For example, a 96 DPI screen is drawn at 96 even when SetDPI is 300. The backup is
            // restored afterwards, and ApplySettings rewrites SetDPI from resolution on the next
            // call in any case.
            int iBackupDPI = barcode.SetDPI;
            barcode.SetDPI = (int)graphics.DpiX;
            barcode.GenerateBarcode(graphics);
            barcode.SetDPI = iBackupDPI;

            // For RotateDown and RotateUp, the renderer's pixel width becomes the control's Width
            // and its pixel height becomes Height. For any other rotation the two are exchanged.
            if ((SetRotation == Rotation.RotateDown) || (SetRotation == Rotation.RotateUp))
            {
                this.Width = barcode.GetBarcodeWidthinPixel();
                this.Height = barcode.GetBarcodeHeightinPixel();
            }
            else
            {
                this.Width = barcode.GetBarcodeHeightinPixel();
                this.Height = barcode.GetBarcodeWidthinPixel();
            }
        }

        /// <summary>
        /// Renders at the stored SetDPI, not a screen DPI, and leaves the control's size unchanged.
        /// </summary>
        public System.Drawing.Bitmap GenerateBarcode()
        {
            ApplySettings();
            return barcode.GenerateBarcode();
        }

        /// <summary>
        /// The stream and file overloads differ only in destination. Both refresh settings first,
        /// so the format and DPI used are the ones currently held by the properties.
        /// </summary>
        public void SaveAsImage(System.IO.Stream fileStream)
        {
            ApplySettings();
            barcode.GenerateBarcode(fileStream);
        }

        public void SaveAsImage(string filename)
        {
            ApplySettings();
            barcode.GenerateBarcode(filename);
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
                this.Invalidate();
            }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Enable it to specify special characters in Pdf417 input data.")]
        public bool ApplyTilde
        {
            get
            {
                return processTilde;
            }
            set
            {
                processTilde = value;
            }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the encoding mode of Pdf417.")]
        public Pdf417EncodingMode EncodingMode
        {
            get
            {
                return encodingMode;
            }
            set
            {
                encodingMode = value;
            }
        }

        /// <summary>
        /// Stored without a range check; any value set reaches the renderer unchanged at the next
        /// ApplySettings.
        /// </summary>
        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the error correction level of Pdf417, valid from Level0 to Level8. The minimum ECL recommended is Level2.")]
        public Pdf417ECL SetECL
        {
            get
            {
                return ecl;
            }
            set
            {
                ecl = value;
            }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the number of Pdf417 rows.")]
        public int SetRows
        {
            get
            {
                return rows;
            }
            set
            {
                rows = value;
            }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the number of Pdf417 columns.")]
        public int SetColumns
        {
            get
            {
                return columns;
            }
            set
            {
                columns = value;
            }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Enable it to create compact Pdf417 that requires less space than normal one.")]
        public bool Pdf417Compact
        {
            get
            {
                return compact;
            }
            set
            {
                compact = value;
            }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the image format for saving created barcode.")]
        public ImageFormat SetImageFormat
        {
            get
            {
                return imageFormat;
            }
            set
            {
                imageFormat = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get
            {
                return resizeImage;
            }
            set
            {
                resizeImage = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the unit of measurement for size settings.")]
        public UnitofMeasurement SetUOM
        {
            get
            {
                return uom;
            }
            set
            {
                uom = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the module width of barcode image.")]
        public float SetX
        {
            get
            {
                return barWidth;
            }
            set
            {
                barWidth = value;
            }
        }

        /// <summary>
        /// The setter accepts any float; the 0-to-1 range in the description is not checked in this
        /// class.
        /// </summary>
        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the ratio of module width to module height for Pdf417, valid from 0 to 1.")]
        public float SetXRatio
        {
            get
            {
                return barRatio;
            }
            set
            {
                barRatio = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get
            {
                return leftMargin;
            }
            set
            {
                leftMargin = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            get
            {
                return rightMargin;
            }
            set
            {
                rightMargin = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get
            {
                return topMargin;
            }
            set
            {
                topMargin = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get
            {
                return bottomMargin;
            }
            set
            {
                bottomMargin = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            get
            {
                return resolution;
            }
            set
            {
                resolution = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the rotation orientation of barcode image.")]
        public Rotation SetRotation
        {
            get
            {
                return rotate;
            }
            set
            {
                rotate = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the width of barcode image.")]
        public float SetWidth
        {
            get
            {
                return imageWidth;
            }
            set
            {
                imageWidth = value;
            }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the height of barcode image.")]
        public float SetHeight
        {
            get
            {
                return imageHeight;
            }
            set
            {
                imageHeight = value;
            }
        }

        [CategoryAttribute("Color Settings"),
        DescriptionAttribute("Specify the background color of created barcode image.")]
        public System.Drawing.Color SetBackgroundColor
        {
            get
            {
                return backgroundColor;
            }
            set
            {
                backgroundColor = value;
            }
        }

        [CategoryAttribute("Color Settings"),
        DescriptionAttribute("Specify the module color of created barcode image.")]
        public System.Drawing.Color SetModuleColor
        {
            get
            {
                return moduleColor;
            }
            set
            {
                moduleColor = value;
            }
        }
    }
}
