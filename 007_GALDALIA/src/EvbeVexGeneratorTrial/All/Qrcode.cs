/*
 * Holds QR code settings in fields that the constructor fills from the public static defaults, and
 * on each generation copies them into a new F06 encoder that renders to a Graphics, a Bitmap, a
 * file or a stream. Every GenerateBarcode overload calls aaf first, so property changes only take
 * effect on the next generation call. Changing SetUOM converts the stored sizes to the new unit
 * through BarcodeUtils.GetSize, using the current dpi. The pixel size queries read the encoder
 * built by the most recent generation.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GALDALIA.EvbeVexGeneratorTrial.All
{
    /// <summary>
    /// Component used to represent Qrcode 2d barcode symbology.
    /// </summary>
    public class Qrcode
    {
        private string data;
        
        private bool applyTilde;

        private QrcodeEncodingMode encodingMode;

        private QrcodeECL ecl;

        private int eci;

        private QrcodeFNC1 fnc1;

        private bool structuredAppend;
        private int structuredAppendCount, structuredAppendIndex;

        /// <summary>
        /// These statics are only read by the constructor, so changing one affects instances
        /// created afterwards, not existing ones.
        /// </summary>
        public static string DefaultData = "WWW.SAMPLE.EXAMPLE";
        public static bool DefaultProcessTilde = false;
        public static QrcodeEncodingMode DefaultEncoding = QrcodeEncodingMode.Automatic;
        public static QrcodeECL DefaultECL = QrcodeECL.LevelM;
        public static int DefaultECI = 1;
        public static QrcodeFNC1 DefaultFNC1Mode = QrcodeFNC1.None;
        public static bool DefaultEnableStructuredAppend = false;
        public static int DefaultStructuredAppendCount = 0;
        public static int DefaultStructuredAppendIndex = 0;

        /// <summary>
        /// Specify input data to be encoded in barcode.
        /// </summary>
        public string SetData
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Default false.
        /// </summary>
        public bool ApplyTilde
        {
            get { return applyTilde; }
            set { applyTilde = value; }
        }

        /// <summary>
        /// Specify the encoding mode of input data.
        /// </summary>
        public QrcodeEncodingMode SetEncodingMode
        {
            get { return encodingMode; }
            set { encodingMode = value; }
        }

        /// <summary>
        /// Specify the error correction level of Qrcode symbol.
        /// </summary>
        public QrcodeECL SetECL
        {
            get { return ecl; }
            set { ecl = value; }
        }

        /// <summary>
        /// Specify the ECI value.
        /// </summary>
        public int SetECI
        {
            get { return eci; }
            set { eci = value; }
        }

        public QrcodeFNC1 SetFNC1
        {
            get { return fnc1; }
            set { fnc1 = value; }
        }

        public bool ApplyStructuredAppend
        {
            get { return structuredAppend; }
            set { structuredAppend = value; }
        }

        public int StructuredAppendCount
        {
            get { return structuredAppendCount; }
            set { structuredAppendCount = value; }
        }

        public int StructuredAppendIndex
        {
            get { return structuredAppendIndex; }
            set { structuredAppendIndex = value; }
        }

        public static QrcodeVersion DefaultVersion = QrcodeVersion.Version3;

        QrcodeVersion version;
        /// <summary>
        /// Specify the version of Qrcode.
        /// </summary>
        public QrcodeVersion SetQrcodeVersion
        {
            get { return version; }
            set { version = value; }
        }

        public static ImageFormat DefaultImageFormat = ImageFormat.Png;

        private ImageFormat imageFormat;
        /// <summary>
        /// Specify the image format for saving generated barcode.
        /// </summary>
        public ImageFormat SetImageFormat
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }

        public static bool DefaultResizeImage = false;

        bool autoSize;
        /// <summary>
        /// Enable it to resize barcode image automatically based on input data.
        /// </summary>
        public bool AutoSize
        {
            get { return autoSize; }
            set { autoSize = value; }
        }

        public static UnitofMeasurement DefaultUOM = UnitofMeasurement.Pixel;

        UnitofMeasurement uom;
        /// <summary>
        /// Specify the unit of measurement for size settings.
        /// </summary>
        public UnitofMeasurement SetUOM
        {
            get { return uom; }
            set 
            {
                // Setting the same unit again skips conversion, so repeated assignments do not
                // rescale the sizes a second time.
                if (uom != value)
                {
                    // This runs before uom is assigned, so this.uom still holds the old unit to
                    // convert from.
                    CompatibleSizeUnitSetting(this.uom, value);
                }

                // Assigned after conversion; reversing these steps would make the conversion go
                // from the new unit to itself.
                uom = value; 
            }
        }

        public static float DefaultModuleSize = 3f;

        /// <summary>
        /// One value serves as both module width and height in aaf, which keeps modules square.
        /// </summary>
        float moduleSize;
        /// <summary>
        /// Specify the module size of barcode image, module is represented by square.
        /// </summary>
        public float SetModuleSize
        {
            get { return moduleSize; }
            set { moduleSize = value; }
        }

        public static float DefaultLeftMargin = 5f;

        float leftSpace;
        /// <summary>
        /// Specify the left space of barcode image bars.
        /// </summary>
        public float SetLeftSpace
        {
            get { return leftSpace; }
            set { leftSpace = value; }
        }

        public static float DefaultRightMargin = 5f;

        float rightSpace;
        /// <summary>
        /// Specify the right space of barcode image bars.
        /// </summary>
        public float SetRightSpace
        {
            get { return rightSpace; }
            set { rightSpace = value; }
        }

        public static float DefaultTopMargin = 5f;

        float topSpace;
        /// <summary>
        /// Specify the space upper barcode image bars.
        /// </summary>
        public float SetTopSpace
        {
            get { return topSpace; }
            set { topSpace = value; }
        }

        public static float DefaultBottomMargin = 5f;

        float bottomSpace;
        /// <summary>
        /// Specify the space below barcode image bars.
        /// </summary>
        public float SetBottomSpace
        {
            get { return bottomSpace; }
            set { bottomSpace = value; }
        }

        public static int DefaultResolution = 96;

        /// <summary>
        /// The unit conversion in CompatibleSizeUnitSetting uses dpi at the moment SetUOM changes,
        /// so set SetDPI first if the conversion should use the new resolution.
        /// </summary>
        int dpi;
        /// <summary>
        /// Specify barcode image resolution in DPI.
        /// </summary>
        public int SetDPI
        {
            get { return dpi; }
            set { dpi = value; }
        }

        public static Rotation DefaultRotate = Rotation.RotateDown;

        Rotation rotation;
        /// <summary>
        /// Specify the rotation orientation of barcode image.
        /// </summary>
        public Rotation SetRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public static float DefaultImageWidth = 0f;

        float width;
        /// <summary>
        /// Specify the width of barcode image.
        /// </summary>
        public float SetWidth
        {
            get { return width; }
            set { width = value; }
        }

        public static float DefaultImageHeight = 0f;

        float height;
        /// <summary>
        /// Specify the height of barcode image.
        /// </summary>
        public float SetHeight
        {
            get { return height; }
            set { height = value; }
        }

        public static Color DefaultModuleColor = Color.Black;

        Color moduleColor;
        /// <summary>
        /// Specify  the module color of barcode image.
        /// </summary>
        public Color SetModuleColor
        {
            get { return moduleColor; }
            set { moduleColor = value; }
        }

        public static Color DefaultBackgroundColor = Color.White;

        Color backgroundColor;
        /// <summary>
        /// Specify the background color of created barcode image.
        /// </summary>
        public Color SetBackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        /// <summary>
        /// Create a Qrcode class
        /// </summary>
        public Qrcode()
        {
            // Each field is copied from the matching static default, so an instance does not track
            // later changes to those statics.
            data = DefaultData;
            applyTilde = DefaultProcessTilde;
            encodingMode = DefaultEncoding;
            ecl = DefaultECL;
            eci = DefaultECI;
            fnc1 = DefaultFNC1Mode;
            structuredAppend = DefaultEnableStructuredAppend;
            structuredAppendCount = DefaultStructuredAppendCount;
            structuredAppendIndex = DefaultStructuredAppendIndex;
            version = DefaultVersion;
            imageFormat = DefaultImageFormat;
            autoSize = DefaultResizeImage;
            uom = DefaultUOM;
            moduleSize = DefaultModuleSize;
            leftSpace = DefaultLeftMargin;
            rightSpace = DefaultRightMargin;
            topSpace = DefaultTopMargin;
            bottomSpace = DefaultBottomMargin;
            dpi = DefaultResolution;
            rotation = DefaultRotate;
            width = DefaultImageWidth;
            height = DefaultImageHeight;
            moduleColor = DefaultModuleColor;
            backgroundColor = DefaultBackgroundColor;
            // Created here so the pixel size getters have an encoder before any generation; aaf
            // replaces it on every run.
            this.encoder = new F06();
        }

        F06 encoder;

        /// <summary>
        /// Builds a new F06 on each call, so no settings from an earlier run remain on the encoder.
        /// Enum properties are passed as their underlying integers, so changing the numeric values
        /// of those enums changes what the encoder receives; the unit and rotation go through
        /// BarcodeUtils mappings instead.
        /// </summary>
        internal void aaf()
        {
            encoder = new F06();
            encoder.setType(103);
            encoder.setData(data);
            encoder.setProcessTilde(applyTilde);
            encoder.setDataMode((int)encodingMode);
            encoder.setEcl((int)ecl);
            encoder.setEci(eci);
            encoder.setFnc1Mode((int)fnc1);
            encoder.setStructuredAppend(structuredAppend);
            encoder.setSymbolCount(structuredAppendCount);
            encoder.setSymbolIndex(structuredAppendIndex);
            encoder.setVersion((int)version);
            encoder.setAutoResizing(autoSize);
            encoder.setUOM(BarcodeUtils.GetBarcodeInnerUOM(uom));
            // Both dimensions get moduleSize, matching the single square-module setting.
            encoder.setBarWidth(moduleSize);
            encoder.setBarHeight(moduleSize);
            encoder.setLeftMargin(leftSpace);
            encoder.setRightMargin(rightSpace);
            encoder.setTopMargin(topSpace);
            encoder.setBottomMargin(bottomSpace);
            encoder.setResolution(dpi);
            encoder.setRotate(BarcodeUtils.GetBarcodeInnerRotate(rotation));
            encoder.setBarcodeWidth(width);
            encoder.setBarcodeHeight(height);
            encoder.setForeColor(moduleColor);
            encoder.setBackgroundColor(backgroundColor);
        }

        /// <summary>
        /// Generate barcode as array of bytes with default barcode generation setting.
        /// </summary>
        /// <returns>Array of bytes</returns> 
        public byte[] GenerateasBytes()
        {
            // Any exception from generation is swallowed and null is returned, so callers must
            // check for null rather than catch. The stream overload supplies imageFormat, so the
            // bytes use that format.
            try
            {
                MemoryStream ms = new MemoryStream();
                GenerateBarcode(ms);
                return ms.ToArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Draws onto the caller's Graphics; imageFormat is not passed because no encoded image is
        /// written.
        /// </summary>
        public void GenerateBarcode(Graphics graphics)
        {
            this.aaf();
            this.encoder.renderBarcode(graphics);
        }

        /// <summary>
        /// Returns the rendered Bitmap directly; imageFormat plays no part in this path.
        /// </summary>
        public Bitmap GenerateBarcode()
        {
            this.aaf();
            return this.encoder.renderBarcode();
        }

        public void GenerateBarcode(string filename)
        {
            this.aaf();
            // The format must be set after aaf, because aaf replaces the encoder and a format set
            // earlier would be lost.
            this.encoder.setImageFormat(this.imageFormat);
            this.encoder.renderBarcode(filename);
        }

        public void GenerateBarcode(System.IO.Stream fileStream)
        {
            this.aaf();
            // Here the format is passed as an argument instead of being stored on the encoder.
            this.encoder.renderBarcode(fileStream, this.imageFormat);
        }

        /// <summary>
        /// Reads the encoder from the last generation; before any generation it asks the
        /// unconfigured encoder made in the constructor.
        /// </summary>
        public int GetBarcodeWidthinPixel()
        {
            return encoder.getGeneratedBarcodeImageWidthInPixel();
        }

        public int GetBarcodeHeightinPixel()
        {
            return encoder.getGeneratedBarcodeImageHeightInPixel();
        }

        /// <summary>
        /// Converts the seven size fields from one unit to another at the current dpi. Only
        /// moduleSize passes false as the last argument; the margins and image dimensions pass
        /// true.
        /// </summary>
        void CompatibleSizeUnitSetting(UnitofMeasurement fromUOM, UnitofMeasurement toUOM)
        {
            moduleSize = BarcodeUtils.GetSize(fromUOM, toUOM, moduleSize, dpi, false);
            leftSpace = BarcodeUtils.GetSize(fromUOM, toUOM, leftSpace, dpi, true);
            rightSpace = BarcodeUtils.GetSize(fromUOM, toUOM, rightSpace, dpi, true);
            topSpace = BarcodeUtils.GetSize(fromUOM, toUOM, topSpace, dpi, true);
            bottomSpace = BarcodeUtils.GetSize(fromUOM, toUOM, bottomSpace, dpi, true);
            width = BarcodeUtils.GetSize(fromUOM, toUOM, width, dpi, true);
            height = BarcodeUtils.GetSize(fromUOM, toUOM, height, dpi, true);
        }
    }
}
