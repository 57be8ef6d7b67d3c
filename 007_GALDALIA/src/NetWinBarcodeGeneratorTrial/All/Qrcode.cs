using NetWinBarcode = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.All
{
    /// <summary>
    /// Class to generate QRCode barcode
    /// </summary>
    /// <exclude />
    public class Qrcode
    {
		/// <summary>
        /// Holds the default data for the barcode which auto populates when this class is initialized.
        /// Set <see cref="Qrcode.SetData">Barcode Data</see> to customize your data string.
		/// </summary>
        /// <exclude/>
        public static string DefaultData = "WWW.SAMPLE-LABEL.EXAMPLE";


        /// <summary>
        /// Holds value to turn on or off Tilde (~)
		/// </summary>
        /// <remarks> Use <seealso cref="Qrcode.ApplyTilde"/> to set or change Tilde specification</remarks>
        /// <exclude />
        public static bool DefaultProcessTilde = false;


        /// <summary>
        /// Holds the default QRCode Encoding Mode.
        /// Set the <see cref="Qrcode.SetEncodingMode"> QRCode Encoding Mode.</see> Specification
		/// </summary>
        /// <exclude />
        public static QrcodeEncodingMode DefaultEncoding = QrcodeEncodingMode.Automatic;


        /// <summary>
        /// Holds the default QRCode Error Correction Levels.
        /// Set the <see cref="Qrcode.SetECL">QRCode ECL</see> Specification
		/// </summary>
        /// <exclude />
        public static QrcodeECL DefaultECL = QrcodeECL.LevelM;


        /// <summary>
        /// Holds the default QRCode Extended Channel Interpretations.
        /// Set <see cref="Qrcode.SetECI">QRCode ECI</see> Specification 
		/// </summary>
        /// <exclude />
        public static int DefaultECI = 1;


        /// <summary>
        /// Holds the default QRCode FNC1.
        /// Set<see cref="Qrcode.SetFNC1">QRCode FNC1</see> Specification 
		/// </summary>
        /// <exclude />
        public static QrcodeFNC1 DefaultFNC1Mode = QrcodeFNC1.None;


        /// <summary>
        /// Holds the default QRCode Structured Append
        /// Use <see cref="Qrcode.ApplyStructuredAppend"> ApplyStructuredAppend</see> Specification 
		/// </summary>
        /// <exclude />
        public static bool DefaultEnableStructuredAppend = false;


        /// <summary>
        /// Holds the default QRCode StructuredAppendCount
        /// Use <see cref="Qrcode.StructuredAppendCount">StructuredAppendCount</see> Specification 
		/// </summary>
        /// <exclude />
        public static int DefaultStructuredAppendCount = 0;


        /// <summary>
        /// Holds the default QRCode StructuredAppendIndex
        /// Use <see cref="Qrcode.StructuredAppendIndex">StructuredAppendIndex</see> Specification 
		/// </summary>
        /// <exclude />
        public static int DefaultStructuredAppendIndex = 0;


        /// <summary>
        /// Holds the default QRCode Version
        /// Set the <see cref="Qrcode.SetQrcodeVersion"> QRCode Version</see> Specification 
		/// </summary>
        /// <exclude />
        public static QrcodeVersion DefaultVersion = QrcodeVersion.Version3;


        /// <summary>
        /// Holds the default Image Format for generated barcode image.
		/// </summary>
        /// <remarks>Use <seealso cref="Qrcode.SetImageFormat">Image Format </seealso> to customize the image format</remarks>
        public static ImageFormat DefaultImageFormat = ImageFormat.Jpeg;


        /// <summary>
        /// Holds the default value, whether to resize the image to fit the barcode data.
        /// See <see cref="Qrcode.AutoSize">Auto Resize</see> Specification 
		/// </summary>
        /// <exclude/>
        public static bool DefaultResizeImage = false;


        /// <summary>
        /// Holds the default unit of measurement.
        /// Set <see cref="Qrcode.SetUOM">UOM</see> to Pixel to indicate measurement is in pixels. Set UOM to
		/// Inches to indicate measurements are in inches. 
		/// </summary>
        /// <remarks>All the barcode dimensional properties are based on this value.</remarks>
        /// <exclude />
        public static UnitofMeasurement DefaultUOM = UnitofMeasurement.Pixel;


        /// <summary>
        /// Holds the default value of module size in pixels of the barcode.
        /// Set <see cref="Qrcode.SetModuleSize">ModuleSize</see> to any valid pixel numbers in order to set module size.
		/// </summary>
        /// <exclude />
        public static float DefaultModuleSize = 3f;


        /// <summary>
        /// Holds the default value of left margin in pixels of the barcode image.
        /// Set <see cref="Qrcode.SetLeftSpace">leftmargin</see> to any valid pixel numbers in order to set leftmargin.
		/// </summary>
        /// <exclude />
        public static float DefaultLeftMargin = 5f;


        /// <summary>
        /// Holds the default value of right margin in pixels of the barcode image.
        /// Set <see cref="Qrcode.SetRightSpace">RightMargin</see> to any valid pixel numbers in order to set rightmargin.
		/// </summary>
        /// <exclude />
        public static float DefaultRightMargin = 5f;


        /// <summary>
        /// Holds the default value of top margin in pixels of the barcode image.
        /// Set <see cref="Qrcode.SetTopSpace">TopMargin</see> to any valid pixel numbers in order to set TopMargin.
		/// </summary>
        /// <exclude />
        public static float DefaultTopMargin = 5f;


        /// <summary>
        /// Holds the default value of bottom margin in pixels of the barcode image.
        /// Set <see cref="Qrcode.SetBottomSpace">BottomMargin</see> to any valid pixel numbers in order to set bottom margin.
		/// </summary>
        /// <exclude />
        public static float DefaultBottomMargin = 5f;


        /// <summary>
        /// Holds the default value of screen resolution for which the barcode image is produced.
        /// Set <see cref="Qrcode.SetDPI">DPI</see> to any valid dot-per-inch numbers in order to set the DPI.
		/// </summary>
        /// <remarks>Traditionally, most monitors are set to 96 dpi. Increase this setting if you want high resolution image.</remarks>
        /// <exclude />
        public static int DefaultResolution = 96;


        /// <summary>
        /// Holds the default rotation view of the barcode image.
        /// To rotate the barcode change <see cref="Qrcode.SetRotation">BarcodeRotation</see> to
		/// any valid rotation values.
		/// </summary> 
		/// <exclude/>
		public static Rotation DefaultRotate = Rotation.RotateDown;


        /// <summary>
        /// Holds the default value of image width in pixels.
        /// Set <see cref="Qrcode.SetWidth">BarcodeWidth</see>, together with <seealso cref="Qrcode.AutoSize"/> set to false,
		/// to stretch or shrink the barcode image to fit foreseen size.
		/// </summary>
        /// <exclude />
        public static float DefaultImageWidth = 0f;
        

        /// <summary>
        /// Holds the default value of image height in pixels.
        /// Set <see cref="Qrcode.SetHeight">BarcodeHeight</see>, together with <seealso cref="Qrcode.AutoSize"/> set to false,
		/// to stretch or shrink the barcode image to fit foreseen size.
		/// </summary>
        /// <exclude />
        public static float DefaultImageHeight = 0f;


        /// <summary>
        /// Holds the default color for the barcode bars
		/// </summary>
        /// <remarks>Use <seealso cref="Qrcode.SetModuleColor">Module Color </seealso> to customize color.</remarks>
        /// <exclude />
        public static Color DefaultModuleColor = Color.Black;


        /// <summary>
        /// Holds the default color for the background of the barcode image
		/// </summary>
        /// <remarks>Use <seealso cref="Qrcode.SetBackgroundColor">Background Color </seealso> to customize background</remarks>
        /// <exclude />
        public static Color DefaultBackgroundColor = Color.White;




        /// <summary>
        /// Instance settings seeded from the static defaults. ApplySettings sends them to a new
        /// renderer on each Generate call.
        /// </summary>
        private string data;
        private bool processTilde;
        private QrcodeEncodingMode encodingMode;
        private QrcodeECL ecl;
        private int eci;
        private QrcodeFNC1 fnc1Mode;
        private bool structuredAppend;
        private int structuredAppendCount;
        private int structuredAppendIndex;
        private QrcodeVersion version;
        private ImageFormat imageFormat;
        private bool resizeImage;
        private UnitofMeasurement uom;
        private float moduleSize;
        private float leftMargin;
        private float rightMargin;
        private float topMargin;
        private float bottomMargin;
        private int resolution;
        private Rotation rotate;
        private float imageWidth;
        private float imageHeight;
        private Color backgroundColor;
        private Color moduleColor;
        private NetWinBarcode barcode;

        /// <summary>
        /// Constructor to initialize Default Values
		/// </summary>
        /// <exclude />
        public Qrcode()
        {
            // Static defaults are copied once per instance here, so later changes to them affect
            // only new instances.
            data = Qrcode.DefaultData;                           
            processTilde = Qrcode.DefaultProcessTilde;              
            encodingMode = Qrcode.DefaultEncoding;                
            ecl = Qrcode.DefaultECL;                 
            eci = Qrcode.DefaultECI;                 
            fnc1Mode = Qrcode.DefaultFNC1Mode;
            structuredAppend = Qrcode.DefaultEnableStructuredAppend;
            structuredAppendCount = Qrcode.DefaultStructuredAppendCount;          
            structuredAppendIndex = Qrcode.DefaultStructuredAppendIndex;          
            version = Qrcode.DefaultVersion;  
            imageFormat = Qrcode.DefaultImageFormat;
            resizeImage = Qrcode.DefaultResizeImage;
            uom = Qrcode.DefaultUOM;  
            moduleSize = Qrcode.DefaultModuleSize;                
            leftMargin = Qrcode.DefaultLeftMargin;                
            rightMargin = Qrcode.DefaultRightMargin;               
            topMargin = Qrcode.DefaultTopMargin;                 
            bottomMargin = Qrcode.DefaultBottomMargin;              
            resolution = Qrcode.DefaultResolution;            
            rotate = Qrcode.DefaultRotate;                
            imageWidth = Qrcode.DefaultImageWidth;        
            imageHeight = Qrcode.DefaultImageHeight;   
            moduleColor = Qrcode.DefaultModuleColor;
            backgroundColor = Qrcode.DefaultBackgroundColor;
            // Lets the pixel-size getters run before any render. ApplySettings overwrites it.
            barcode = new NetWinBarcode();
        }


        /// <summary>
        /// A fresh renderer on every call keeps one render's settings out of the next, and the
        /// pixel-size getters then describe the last render.
        /// </summary>
        internal void ApplySettings()
        {
            barcode = new NetWinBarcode();
            // 103 is the renderer's QR Code type code; Data Matrix uses 102.
            barcode.setType(103); 
            barcode.setData(data);
            barcode.setProcessTilde(processTilde);
            // The enum casts here assume QrcodeEncodingMode, QrcodeECL, QrcodeFNC1 and
            // QrcodeVersion values equal the renderer's codes. Reordering any of them changes the
            // output.
            barcode.setDataMode((int)encodingMode);
            barcode.setEcl((int)ecl);
            // ECI is sent as a raw integer with no range check in this class.
            barcode.setEci(eci);
            barcode.setFnc1Mode((int)fnc1Mode);
            // Symbol count and index are always sent. Whether they are used depends on the
            // structured-append flag passed just before them. Both default to 0.
            barcode.setStructuredAppend(structuredAppend);
            barcode.setSymbolCount(structuredAppendCount);
            barcode.setSymbolIndex(structuredAppendIndex);
            barcode.setVersion((int)version);
            barcode.setAutoResizing(resizeImage);
            barcode.setUOM(BarcodeUtils.GetBarcodeInnerUOM(uom));
            // One module size for both axes gives square modules.
            barcode.setBarWidth(moduleSize);
            barcode.setBarHeight(moduleSize);
            barcode.setLeftMargin(leftMargin);
            barcode.setRightMargin(rightMargin);
            barcode.setTopMargin(topMargin);
            barcode.setBottomMargin(bottomMargin);
            barcode.setResolution(resolution);
            barcode.setRotate(BarcodeUtils.GetBarcodeInnerRotate(rotate));
            // Width and height default to 0. The result depends on the renderer and on AutoSize.
            barcode.setBarcodeWidth(imageWidth);
            barcode.setBarcodeHeight(imageHeight);
            barcode.setForeColor(moduleColor);
            barcode.setBackgroundColor(backgroundColor);
        }


		/// <summary>
		/// Method to convert the barcode image into byte array.
		/// </summary>
        /// <exclude />
		public Byte[] GenerateasBytes()
        {
            // Any exception becomes a null return, so callers must check for null.
            try
            {
                System.IO.MemoryStream filestream = new System.IO.MemoryStream();
                // The bytes use SetImageFormat through the stream overload.
                GenerateBarcode(filestream);
                Byte[] b_array = filestream.ToArray();
                return b_array;
            }
            catch { return null; }
        }


        /// <summary>
        /// Method to produce barcode image as a graphics object
        /// command. User can pass System.Drawing.Graphics class object.
        /// </summary>
        /// <exclude />
        public void GenerateBarcode(Graphics graphics)
        {
            // Draws onto the caller's Graphics; the image format is irrelevant here.
            ApplySettings();
            barcode.renderBarcode(graphics);
        }


        /// <summary>
        /// Method to produce barcode image into System.Image object
        /// </summary>
        /// <exclude />
        public Bitmap GenerateBarcode()
        {
            ApplySettings();
            return barcode.renderBarcode();
        }


        /// <summary>
        /// Method to produce barcode image into a file
        /// using custom file name.
        /// </summary>
        /// <param name="filename">
        /// The filename, where the barcode image is to be saved.
        /// </param>
        /// <exclude />
        public void GenerateBarcode(string filename)
        {
            ApplySettings();
            // The format has to be on the renderer before the file is written.
            barcode.setImageFormat(imageFormat);
            barcode.renderBarcode(filename);
        }


        /// <summary>
        /// Method to Generate the barcode into a Stream.
        /// </summary>
        /// <param name="fileStream">
        /// The stream where the barcode image is to be written.
        /// User can pass System.IO.File stream.
        /// </param>
        /// <exclude />
        public void GenerateBarcode(System.IO.Stream fileStream)
        {
            ApplySettings();
            barcode.renderBarcode(fileStream, imageFormat);
        }


        /// <summary>
        /// Property to specify The Barcode paylod
        /// </summary>
        public string SetData
        {
            get { return data; }
            set { data = value; }
        }


        /// <summary>
        /// Use property <seealso cref="Qrcode.ApplyTilde"/> to set or change Tilde specification
        /// </summary>
        public bool ApplyTilde 
        {
            get { return processTilde; }
            set { processTilde = value; }
        }


        /// <summary>
        /// Property to specify Qrcode Encoding Mode.
        /// </summary>
        public QrcodeEncodingMode SetEncodingMode
        {
            get { return encodingMode; }
            set { encodingMode = value; }
        }


        /// <summary>
        /// Qrcode ECL
        /// </summary>
        public QrcodeECL SetECL
        {
            get { return ecl;}
            set { ecl=value; }
        }


        /// <summary>
        /// Qrcode ECI
        /// </summary>
        public int SetECI 
        { 
            get { return eci; } 
            set { eci = value; }
        }


        /// <summary>
        /// Qrcode FNC1
        /// </summary>
        public QrcodeFNC1 SetFNC1
        {
            get { return fnc1Mode; }
            set { fnc1Mode = value; }
        }


        /// <summary>
        /// Property to setting QRCode Structured Append
        /// </summary>
        public bool ApplyStructuredAppend
        {
            get { return structuredAppend; }
            set { structuredAppend = value; }
        }


        /// <summary>
        /// Property to specify Qrcode Structured Append Count.
        /// </summary>
        public int StructuredAppendCount
        {
            get { return structuredAppendCount; }
            set { structuredAppendCount = value; }
        }


        /// <summary>
        /// Property to specify Qrcode Structured Append Index.
        /// </summary>
        public int StructuredAppendIndex
        {
            get { return structuredAppendIndex; }
            set { structuredAppendIndex = value; }
        }


        /// <summary>
        /// Property to set QrcodeVersion
        /// </summary>
        public QrcodeVersion SetQrcodeVersion
        {
            get { return version; }
            set { version = value; }
        }


        /// <summary>
        /// Property to setting QRCodeImageFormat
        /// </summary>
        public ImageFormat SetImageFormat
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }


        /// <summary>
        /// Property to indicate that whether the barcode image
        /// is to be resized to fully fit the barcode specification.
        /// </summary>
        public bool AutoSize
        {
            get { return resizeImage; }
            set { resizeImage = value; }
        }


        
        /// <summary>
        /// Property to specify which unit of measurement is to be used.
        /// This value affects all the barcode dimensions like bar density,
        /// size, margins, and image width and height.
        /// </summary>
        public UnitofMeasurement SetUOM 
        {
            get { return uom; }
            set
            {
                // ConvertUnits gets the old unit because it runs before assignment. Assigning an
                // unchanged unit skips the conversion.
                if (uom != value) { ConvertUnits(uom, value); }
                uom = value;
            }
        }
      

        /// <summary>
        /// Property to get or set the Barcode's module size.
        /// </summary>
        public float SetModuleSize 
        {
            get { return moduleSize;}
            set { moduleSize=value;}
        }


        /// <summary>
        /// Property to set the barcode's LeftMargin
        /// </summary>
        public float SetLeftSpace 
        {
            get { return leftMargin; }
            set { leftMargin=value; }
        }


        /// <summary>
        /// Property to set/get the barcode's RightMargin
        /// </summary>
       public float SetRightSpace 
       {
           get { return rightMargin; }
           set { rightMargin = value; }
       }


        /// <summary>
        /// Property to set/get the barcode's TopMargin
        /// </summary>
        public float SetTopSpace 
        {
            get {return topMargin;}
            set { topMargin = value; }
        }


        /// <summary>
        /// Property to set/get the barcode's BottomMargin
        /// </summary>
        public float SetBottomSpace
        {
            get { return bottomMargin;}
            set { bottomMargin=value;}
        }


        /// <summary>
        /// Property to set/get the barcode image's DPI
        /// The value typically needs to be changed when we are producing
        /// high resolution barcode output into an output device like printer. 
        /// </summary>
        public int SetDPI 
        {
            get { return resolution; }
            set  {  resolution = value;  }
        }


        /// <summary>
        /// Property to set/get the barcode's image rotation
        /// </summary>
        public Rotation SetRotation 
        {
           get { return rotate; }
           set { rotate = value; }
        }


        /// <summary>
        /// Property to set/get the barcode image's width.
        /// If AutoResize is true, this value will be overridden
        /// to support the barcode's specification
        /// </summary>
        public float SetWidth 
        {
            get { return imageWidth; }
            set { imageWidth = value; }
        }


        /// <summary>
        /// Property to set/get the barcode image's height.
        /// If AutoResize is true, this value will be overridden
        /// to support the barcode's specification
        /// </summary>
        public float SetHeight
        {
            get { return imageHeight; }
            set { imageHeight = value; }
        }


        /// <summary>
        /// Property to set/get the barocde image's background color
        /// </summary>
        public Color SetBackgroundColor 
        {
            get {return backgroundColor;}
            set {backgroundColor = value;}
        }


        /// <summary>
        /// Property to set/get the color of the barcode's bar
        /// </summary>
        public Color SetModuleColor
        {
            get { return moduleColor; }
            set { moduleColor = value; }
        }


        /// <summary>
        /// Property to Get barcode image width in Pixel.
        /// </summary>
        public int GetBarcodeWidthinPixel()
        {
            return barcode.getGeneratedBarcodeImageWidthInPixel();
        }


        /// <summary>
        /// Property to Get barcode image height in Pixel.
        /// </summary>
        public int GetBarcodeHeightinPixel()
        {
            return barcode.getGeneratedBarcodeImageHeightInPixel();
        }


        /// <summary>
        /// Rescales module size, margins and image size at the current DPI, so set SetDPI before
        /// changing units when the new DPI should be used. Module size is passed with false and the
        /// rest with true.
        /// </summary>
        private void ConvertUnits(UnitofMeasurement uomfrom, UnitofMeasurement uomto)
        {
            moduleSize = BarcodeUtils.GetSize(uomfrom, uomto, moduleSize, resolution, false);
            leftMargin = BarcodeUtils.GetSize(uomfrom, uomto, leftMargin, resolution, true);
            rightMargin = BarcodeUtils.GetSize(uomfrom, uomto, rightMargin, resolution, true);
            topMargin = BarcodeUtils.GetSize(uomfrom, uomto, topMargin, resolution, true);
            bottomMargin = BarcodeUtils.GetSize(uomfrom, uomto, bottomMargin, resolution, true);
            imageWidth = BarcodeUtils.GetSize(uomfrom, uomto, imageWidth, resolution, true);
            imageHeight = BarcodeUtils.GetSize(uomfrom, uomto, imageHeight, resolution, true);
        }

    }
}
