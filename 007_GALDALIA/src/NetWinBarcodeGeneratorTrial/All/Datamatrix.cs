using NetWinBarcode = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.All {

    /// <summary>
    /// Class to generate Datamatrix barcode
	/// </summary>
	/// <exclude />
	public class Datamatrix
    {
        /// <summary>
        /// Holds the default data for the barcode which auto populates when this class is initialized.
        /// Set the <see cref="SetData">Barcode Data</see> to customize your data string.
		/// </summary>
        /// <exclude />
        public static string DefaultData = "WWW.SAMPLE-LABEL.EXAMPLE";


        /// <summary>
        /// Holds value to turn on or off Tilde (~)
		/// </summary>
        /// <remarks> Use <seealso cref="Datamatrix.ApplyTilde"/> to set or change Tilde specification</remarks>
        /// <exclude />
        public static bool DefaultProcessTilde = false;


        /// <summary>
        /// Holds the default Datamatrix Encoding Mode.
        /// Set the <see cref="Datamatrix.SetEncodingMode"> Datamatrix Encoding Mode.</see> Specification
		/// </summary>
        /// <exclude />
        public static DatamatrixEncodingMode DefaultEncoding = DatamatrixEncodingMode.ASCII;


        /// <summary>
        /// Holds the default Datamatrix Format.
        /// See <see cref="Datamatrix.SetDatamatrixFormat"> Datamatrix Format.</see> Specification 
		/// </summary>
        /// <exclude />
        public static DatamatrixFormat DefaultFormat = DatamatrixFormat.Format16X16;


        /// <summary>
        /// Holds the default color for the barcode bars
		/// </summary>
        /// <remarks>Use <seealso cref="Datamatrix.SetModuleColor">Module Color </seealso> to customize color.</remarks>
        /// <exclude />
        public static Color DefaultModuleColor = Color.Black;


        /// <summary>
        /// Holds the default color for the background of the barcode image
		/// </summary>
        /// <remarks>Use <seealso cref="Datamatrix.SetBackgroundColor">Background Color </seealso> to customize background</remarks>
        /// <exclude />
        public static Color DefaultBackgroundColor = Color.White;


        /// <summary>
        /// Holds the default Image Format for generated barcode image.
		/// </summary>
        /// <remarks>Use <seealso cref="Datamatrix.SetImageFormat">Image Format </seealso> to customize the image format</remarks>
        public static ImageFormat DefaultImageFormat = ImageFormat.Jpeg;


        /// <summary>
        /// Holds the default value, whether to resize the image to fit the barcode data.
        /// See <see cref="Datamatrix.AutoSize">Auto Resize</see> Specification 
		/// </summary>
        /// <exclude/>
        public static bool DefaultResizeImage = false;


        /// <summary>
        /// Holds the default unit of measurement.
        /// Set <see cref="Datamatrix.SetUOM">UOM</see> to Pixel to indicate measurement is in pixels. Set UOM to
		/// Inches to indicate measurements are in inches. 
		/// </summary>
        /// <remarks>All the barcode dimensional properties are based on this value.</remarks>
        /// <exclude />
        public static UnitofMeasurement DefaultUOM = UnitofMeasurement.Pixel;


        /// <summary>
        /// Holds the default value of module size in pixels of the barcode.
        /// Set <see cref="Datamatrix.SetModuleSize">ModuleSize</see> to any valid pixel numbers in order to set module size.
		/// </summary>
        /// <exclude />
        public static float DefaultModuleSize = 3f;


        /// <summary>
        /// Holds the default value of left margin in pixels of the barcode image.
        /// Set <see cref="Datamatrix.SetLeftSpace">leftmargin</see> to any valid pixel numbers in order to set leftmargin.
		/// </summary>
        /// <exclude />
        public static float DefaultLeftMargin = 5f;


        /// <summary>
        /// Holds the default value of right margin in pixels of the barcode image.
        /// Set <see cref="Datamatrix.SetRightSpace">RightMargin</see> to any valid pixel numbers in order to set rightmargin.
		/// </summary>
        /// <exclude />
        public static float DefaultRightMargin = 5f;


        /// <summary>
        /// Holds the default value of top margin in pixels of the barcode image.
        /// Set <see cref="Datamatrix.SetTopSpace">TopMargin</see> to any valid pixel numbers in order to set TopMargin.
		/// </summary>
        /// <exclude />
        public static float DefaultTopMargin = 5f;


        /// <summary>
        /// Holds the default value of bottom margin in pixels of the barcode image.
        /// Set <see cref="Datamatrix.SetBottomSpace">BottomMargin</see> to any valid pixel numbers in order to set bottom margin.
		/// </summary>
        /// <exclude />
        public static float DefaultBottomMargin = 5f;


        /// <summary>
        /// Holds the default value of screen resolution for which the barcode image is produced.
        /// Set <see cref="Datamatrix.SetDPI">DPI</see> to any valid dot-per-inch numbers in order to set the DPI.
		/// </summary>
        /// <remarks>Traditionally, most monitors are set to 96 dpi. Increase this setting if you want high resolution image.</remarks>
        /// <exclude />
        public static int DefaultResolution = 96;


        /// <summary>
        /// Holds the default rotation view of the barcode image.
        /// To rotate the barcode change <see cref="Datamatrix.SetRotation">BarcodeRotation</see> to
		/// any valid rotation values.
		/// </summary> 
		/// <exclude />
		public static Rotation DefaultRotate = Rotation.RotateDown;


        /// <summary>
        /// Holds the default value of image width in pixels.
        /// Set <see cref="Datamatrix.SetWidth">BarcodeWidth</see>, together with <seealso cref="Datamatrix.AutoSize"/> set to false,
		/// to stretch or shrink the barcode image to fit foreseen size.
		/// </summary>
        /// <exclude />
        public static float DefaultImageWidth = 0f;
        

        /// <summary>
        /// Holds the default value of image height in pixels.
        /// Set <see cref="Datamatrix.SetHeight">BarcodeHeight</see>, together with <seealso cref="Datamatrix.AutoSize"/> set to false,
		/// to stretch or shrink the barcode image to fit foreseen size.
		/// </summary>
        /// <exclude />
        public static float DefaultImageHeight = 0f;


        /// <summary>
        /// Holds the default Datamatrix Code 128 or Code 128 GS1 1st Placement.
        /// Set<see cref="Datamatrix.SetFNC1">Datamatrix Code128 FNC1 Mode</see> Specification 
		/// </summary>
		/// <exclude/>
		public static DatamatrixFNC1 DefaultFNC1Mode = DatamatrixFNC1.None;


        /// <summary>
        /// Per-instance settings copied from the static defaults at construction. They are handed
        /// to the renderer only when ApplySettings runs, so changing them has no effect on an image
        /// that is already produced.
        /// </summary>
        private string data;
        private bool processTilde;
        private DatamatrixEncodingMode encodingMode;
        private DatamatrixFormat format;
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
        private DatamatrixFNC1 fnc1Mode;
        private NetWinBarcode barcode;

        /// <summary>
        /// Constructor To Initialize Default Values
		/// </summary>
        /// <exclude />
        public Datamatrix()
        {
            // The static defaults are read once, here. Changing a Default field later affects only
            // instances created afterwards, not this one.
            data = Datamatrix.DefaultData;                 
            processTilde = Datamatrix.DefaultProcessTilde;         
            encodingMode = Datamatrix.DefaultEncoding;           
            format = Datamatrix.DefaultFormat;
            imageFormat = Datamatrix.DefaultImageFormat;
            resizeImage = Datamatrix.DefaultResizeImage;
            uom = Datamatrix.DefaultUOM;               
            moduleSize = Datamatrix.DefaultModuleSize;                     
            leftMargin = Datamatrix.DefaultLeftMargin;                     
            rightMargin = Datamatrix.DefaultRightMargin;                    
            topMargin = Datamatrix.DefaultTopMargin;                      
            bottomMargin = Datamatrix.DefaultBottomMargin;                   
            resolution = Datamatrix.DefaultResolution;             
            rotate = Datamatrix.DefaultRotate;                     
            imageWidth = Datamatrix.DefaultImageWidth;            
            imageHeight = Datamatrix.DefaultImageHeight;
            moduleColor = Datamatrix.DefaultModuleColor;
            backgroundColor = Datamatrix.DefaultBackgroundColor;
            fnc1Mode = Datamatrix.DefaultFNC1Mode;
            // Created so the pixel-size getters have an instance to query before the first
            // Generate call. ApplySettings replaces it on every render.
            barcode = new NetWinBarcode();
        }

        /// <summary>
        /// Builds a fresh renderer and pushes every setting into it. This runs at the start of each
        /// Generate overload, so property changes made between calls are always picked up and
        /// nothing carries over from the previous render.
        /// </summary>
        internal void ApplySettings()
        {
            // A new instance per render means GetBarcodeWidthinPixel and GetBarcodeHeightinPixel
            // report the most recent render only.
            barcode = new NetWinBarcode();
            // 102 is the renderer's type code for Data Matrix. The 1D class maps its own
            // symbologies to other codes.
            barcode.setType(102); //datamatrix
            barcode.setData(data);
            barcode.setProcessTilde(processTilde);
            // The enum's numeric value is passed straight through as the renderer's mode code.
            // Renumbering or reordering DatamatrixEncodingMode changes what gets encoded.
            barcode.setDataMode((int)encodingMode);
            // As with the encoding mode, the DatamatrixFormat numeric values are the renderer's
            // format codes.
            barcode.setFormatMode((int)format);
            barcode.setAutoResizing(resizeImage);
            barcode.setUOM(BarcodeUtils.GetBarcodeInnerUOM(uom));
            // The single module size is used for both width and height, which keeps every module
            // square.
            barcode.setBarWidth(moduleSize);
            barcode.setBarHeight(moduleSize);
            barcode.setLeftMargin(leftMargin);
            barcode.setRightMargin(rightMargin);
            barcode.setTopMargin(topMargin);
            barcode.setBottomMargin(bottomMargin);
            barcode.setResolution(resolution);
            barcode.setRotate(BarcodeUtils.GetBarcodeInnerRotate(rotate));
            // Width and height default to 0 for this symbology. What the renderer does with 0 is
            // up to it, and AutoSize also affects how these are used.
            barcode.setBarcodeWidth(imageWidth);
            barcode.setBarcodeHeight(imageHeight);
            barcode.setForeColor(moduleColor);
            barcode.setBackgroundColor(backgroundColor);
            // The cast means the DatamatrixFNC1 numeric values must match the renderer's FNC1
            // codes.
            barcode.setFnc1Mode((int)fnc1Mode);
        }


		/// <summary>
        /// Method to convert the barcode image into byte array.
        /// </summary>
        public Byte[] GenerateasBytes()
        {
            // Any exception while rendering ends up as a null return rather than a thrown error.
            // Callers must check for null.
            try
            {
                MemoryStream filestream = new MemoryStream();
                // Goes through the stream overload, so the bytes are encoded in the format held by
                // SetImageFormat.
                GenerateBarcode(filestream);
                Byte[] b_array = filestream.ToArray();
                return b_array;
            }
            catch { return null; }
        }


        /// <summary>
        /// Method to draw the barcode onto a graphics object.
        /// </summary>
        public void GenerateBarcode(Graphics graphics)
        {
            // Only this call and the bitmap overload ignore SetImageFormat. They draw or return
            // pixels, not an encoded file.
            ApplySettings();
            barcode.renderBarcode(graphics); 
        }


        /// <summary>
        /// Method to produce barcode image into System.Image object.
        /// </summary>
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
        public void GenerateBarcode(string filename)
        {
            ApplySettings();
            // The file overload gives the format to the renderer through a setter, while the
            // stream overload passes it as an argument. Both use the same imageFormat field.
            barcode.setImageFormat(imageFormat);
            barcode.renderBarcode(filename);
        }


        /// <summary>
        /// Method to Generate the barcode into a Stream.
        /// </summary>
        /// <param name="fileStream">
        /// The stream where the barcode image is to be written.
        /// </param>
        public void GenerateBarcode(Stream fileStream)
        {
            ApplySettings();
            barcode.renderBarcode(fileStream,imageFormat);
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
        /// Use property <seealso cref="Datamatrix.ApplyTilde"/> to set or change Tilde specification
        /// </summary>
        public bool ApplyTilde 
        {
            get { return processTilde; }
            set { processTilde = value; }
        }


        /// <summary>
        /// Property to specify Datamatrix Encoding Mode.
        /// </summary>
        public DatamatrixEncodingMode SetEncodingMode
        {
            get { return encodingMode; }
            set { encodingMode = value; }
        }

      
        /// <summary>
        /// Property to set Datamatrix Format Mode.
        /// </summary>
        public DatamatrixFormat SetDatamatrixFormat 
        {
            get { return format; }
            set { format = value; }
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
                // Conversion runs before the new unit is stored, so ConvertUnits receives the old
                // unit as its source. Assigning the same unit again skips conversion, so values
                // are never scaled twice.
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
        /// Property to set/get the barcode's image format
        /// </summary>
        public ImageFormat SetImageFormat 
        {
            get { return imageFormat; }
            set { imageFormat = value; }
        }


        /// <summary>
        /// Property to set Datamatrix Code 128 or Code 128 GS1 1st Placement.
        /// </summary>
        public DatamatrixFNC1 SetFNC1
        {
            get { return fnc1Mode; }
            set { fnc1Mode = value; }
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
        /// Rescales every stored dimension from one unit to another using the current DPI. Change
        /// SetDPI before switching units if the new DPI should govern the conversion. Module size
        /// is passed with false and the margins and image sizes with true; keep that split when
        /// adding a dimension. Colours, rotation and the DPI itself are not converted.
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
