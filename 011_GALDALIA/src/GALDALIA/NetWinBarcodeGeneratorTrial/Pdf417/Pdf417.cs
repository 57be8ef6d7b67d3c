using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Windows.Forms;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417
{
    /// <summary>
    /// Internal Enum Definition for Pdf417 Encoding Mode
    /// </summary>
    public enum Pdf417EncodingMode
    {
        Auto = 0,
        Text = 1,
        Binary = 2,
        Numeric = 3
    }
    /// <summary>
    /// Internal Enum Definition for Pdf417 Error Correct Level
    /// </summary>
    public enum Pdf417ECL
    {
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8
    }

    /// <summary>
    /// Internal Enum Definition for Barcode Rotation
    /// </summary>
    public enum Rotation
    {
        RotateDown = 0,
        RotateRight = 1,
        RotateUp = 2,
        RotateLeft = 3
    }
    /// <summary>
    /// Internal Enum Definition for Unit of Measurement
    /// </summary>
    public enum UnitofMeasurement
    {
        Pixel = 0,
        Cm = 1,
        Inch = 2
    }


    /// <summary>
    /// Generate PDF417 Barcode
    /// </summary> 
    public class Pdf417
    {
        #region static default value
        /// <summary>
        /// default data to be encoded
        /// </summary>
        public static string DefaultData = "WWW.SAMPLESHOP.EXAMPLE";

        /// <summary>
        /// should the process with tilde
        /// </summary>
        public static bool DefaultProcessTilde = false;

        /// <summary>
        /// default encoding mode
        /// </summary>
        public static Pdf417EncodingMode DefaultEncoding = Pdf417EncodingMode.Text;

        /// <summary>
        /// default Error Correct Level
        /// </summary>
        public static Pdf417ECL DefaultECL = Pdf417ECL.Level3;

        /// <summary>
        /// default rows
        /// </summary>
        public static int DefaultRows = 5;

        /// <summary>
        /// default columns
        /// </summary>
        public static int DefaultColumns = 6;

        /// <summary>
        /// default compact mode
        /// </summary>
        public static bool DefaultCompact = false;

        /// <summary>
        /// default image output mode
        /// </summary>
        public static ImageFormat DefaultImageFormat = ImageFormat.Jpeg;

        /// <summary>
        /// default force image size
        /// </summary>
        public static bool DefaultResizeImage = false;

        /// <summary>
        /// default unit of measurement
        /// </summary>
        public static UnitofMeasurement DefaultUOM = UnitofMeasurement.Pixel;

        /// <summary>
        /// default bar width
        /// </summary>
        public static float DefaultBarWidth = 2.0f;

        /// <summary>
        /// default bar height
        /// </summary>
        public static float DefaultBarRatio = 0.2f;

        /// <summary>
        /// default left margin / Quaterzone
        /// </summary>
        public static float DefaultLeftMargin = 5f;

        /// <summary>
        /// default right margin / Quaterzone
        /// </summary>
        public static float DefaultRightMargin = 5f;

        /// <summary>
        /// default top margin / Quaterzone
        /// </summary>
        public static float DefaultTopMargin = 5f;

        /// <summary>
        /// default bottom margin / Quaterzone
        /// </summary>
        public static float DefaultBottomMargin = 5f;


        /// <summary>
        /// default resolution
        /// </summary>
        public static int DefaultResolution = 96;

        /// <summary>
        /// default rotate angel
        /// </summary>
        public static Rotation DefaultRotate = Rotation.RotateDown;

        /// <summary>
        /// default barcode image width
        /// </summary>
        public static float DefaultImageWidth = 0.0f;

        /// <summary>
        /// default barcode image height
        /// </summary>
        public static float DefaultImageHeight = 0.0f;

        /// <summary>
        /// default ink color
        /// </summary>
        public static Color DefaultModuleColor = Color.Black;

        /// <summary>
        /// default background color
        /// </summary>
        public static Color DefaultBackgroundColor = Color.White;
        #endregion

        #region Property Field
        private string Field_Data;
        private bool Field_ProcessTilde;
        private Pdf417EncodingMode Field_Encoding;
        private Pdf417ECL Field_ECL;
        private int Field_Rows;
        private int Field_Columns;
        private bool Field_Compact;

        private ImageFormat Field_ImageFormat;
        private bool Field_ResizeImage;

        private UnitofMeasurement Field_UOM;

        private float Field_BarWidth;
        private float Field_BarRatio;

        private float Field_LeftMargin;
        private float Field_RightMargin;
        private float Field_TopMargin;
        private float Field_BottomMargin;

        private int Field_DPI;
        private Rotation Field_Rotation;

        private float Field_Width;
        private float Field_Height;

        private Color Field_BackgroundColor;
        private Color Field_ModuleColor;



        /// <summary>
        /// internal barcode
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00 barcode;
        #endregion

        /// <summary>
        /// build a new pdf417 barcode with default settings
        /// </summary>       
        public Pdf417()
        {
            Field_Data = DefaultData;
            Field_ProcessTilde = DefaultProcessTilde;
            Field_Encoding = DefaultEncoding;
            Field_ECL = DefaultECL;
            Field_Rows = DefaultRows;
            Field_Columns = DefaultColumns;
            Field_Compact = DefaultCompact;
            Field_ImageFormat = DefaultImageFormat;
            Field_ResizeImage = DefaultResizeImage;

            Field_UOM = DefaultUOM;
            Field_BarWidth = DefaultBarWidth;
            Field_BarRatio = DefaultBarRatio;

            Field_LeftMargin = DefaultLeftMargin;
            Field_RightMargin = DefaultRightMargin;
            Field_TopMargin = DefaultTopMargin;
            Field_BottomMargin = DefaultBottomMargin;

            Field_DPI = DefaultResolution;
            Field_Rotation = DefaultRotate;

            Field_Width = DefaultImageWidth;
            Field_Height = DefaultImageHeight;
            Field_ModuleColor = DefaultModuleColor;
            Field_BackgroundColor = DefaultBackgroundColor;

            barcode = new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00();

        }


        /// <summary>
        /// internal use
        /// </summary>
        internal void BuildEngine()
        {
            barcode = new GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00();

            //setting
            barcode.setType(101);
            barcode.setData(Field_Data);


            barcode.setProcessTilde(Field_ProcessTilde);
            barcode.setDataMode((int)Field_Encoding);
            barcode.setEcl((int)Field_ECL);

            barcode.setRowCount(Field_Rows);
            barcode.setColumnCount(Field_Columns);
            barcode.setTruncated(Field_Compact);

            barcode.setAutoResizing(Field_ResizeImage);
            barcode.setUOM(BarcodeUtils.GetBarcodeInnerUOM(Field_UOM));
            barcode.setBarWidth(Field_BarWidth);
            barcode.setBarHeight(Field_BarWidth / Field_BarRatio);

            barcode.setLeftMargin(Field_LeftMargin);
            barcode.setRightMargin(Field_RightMargin);
            barcode.setTopMargin(Field_TopMargin);
            barcode.setBottomMargin(Field_BottomMargin);

            barcode.setResolution(Field_DPI);
            barcode.setRotate(BarcodeUtils.GetBarcodeInnerRotate(Field_Rotation));

            barcode.setBarcodeWidth(Field_Width);
            barcode.setBarcodeHeight(Field_Height);

            barcode.setForeColor(Field_ModuleColor);
            barcode.setBackgroundColor(Field_BackgroundColor);
        }

        /// <summary>
        /// generate data and return as byte[]
        /// </summary>       
        /// <returns>the genrated barcode image</returns>
        public byte[] GenerateasBytes()
        {
            try
            {
                MemoryStream m = new MemoryStream();
                GenerateBarcode(m);
                return m.ToArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// generate barcode to graphics
        /// </summary>       
        public void GenerateBarcode(Graphics graphics)
        {
            BuildEngine();

            barcode.renderBarcode(graphics);
        }

        /// <summary>
        /// generate and return it
        /// </summary>
        /// <returns>the generated barcode image</returns>
        public System.Drawing.Bitmap GenerateBarcode()
        {
            BuildEngine();

            return barcode.renderBarcode();
        }

        /// <summary>
        /// generate and save to an image file
        /// </summary>
        /// <param name="filename">file name</param>
        public void GenerateBarcode(string filename)
        {
            BuildEngine();
            barcode.setImageFormat(Field_ImageFormat);
            barcode.renderBarcode(filename);
        }

        /// <summary>
        /// generate and write to an stream
        /// </summary>
        /// <param name="fileStream">output stream</param>
        public void GenerateBarcode(Stream fileStream)
        {
            BuildEngine();
            barcode.renderBarcode(fileStream, Field_ImageFormat);
        }

        #region Property Methord
        /// <summary>
        /// the data to be encoded
        /// </summary>
        public string SetData
        {
            get { return Field_Data; }
            set { Field_Data = value; }
        }

        /// <summary>
        /// apply tilde
        /// </summary>
        public bool ApplyTilde
        {
            get { return Field_ProcessTilde; }
            set { Field_ProcessTilde = value; }
        }

        /// <summary>
        /// Encoding Mode -> Text
        /// </summary>
        public Pdf417EncodingMode SetEncodingMode
        {
            get { return Field_Encoding; }
            set { Field_Encoding = value; }
        }

        /// <summary>
        /// Error Correct Level -> Level3
        /// </summary>
        public Pdf417ECL SetECL
        {
            get { return Field_ECL; }
            set { Field_ECL = value; }
        }

        /// <summary>
        /// Rows -> 5
        /// </summary>
        public int SetRows
        {
            get { return Field_Rows; }
            set { Field_Rows = value; }
        }

        /// <summary>
        /// Column -> 6
        /// </summary>
        public int SetColumns
        {
            get { return Field_Columns; }
            set { Field_Columns = value; }
        }

        /// <summary>
        /// compatct mode
        /// </summary>
        public bool Pdf417Compact
        {
            get { return Field_Compact; }
            set { Field_Compact = value; }
        }

        /// <summary>
        /// output image Format
        /// </summary>
        public ImageFormat SetImageFormat
        {
            get { return Field_ImageFormat; }
            set { Field_ImageFormat = value; }
        }

        ///<summary>
        ///whether to resize the image
        ///</summary>
        public bool AutoSize
        {
            get { return Field_ResizeImage; }
            set { Field_ResizeImage = value; }
        }

        /// <summary>
        /// unit o measure
        /// </summary>
        public UnitofMeasurement SetUOM
        {
            get { return Field_UOM; }
            set
            {
                if (Field_UOM != value)
                {
                    convertOtherSize(Field_UOM, value);
                }

                Field_UOM = value;
            }
        }

                
        /// <summary>
        /// BarRaito
        /// </summary>
        public float SetXRatio
        {
            get { return Field_BarRatio; }
            set { Field_BarRatio = value; }
        }


        /// <summary>
        /// BarWidth
        /// </summary>
        public float SetX
        {
            get { return Field_BarWidth; }
            set { Field_BarWidth = value; }
        }

        /// <summary>
        /// left quetarzone
        /// </summary>
        public float SetLeftSpace
        {
            get { return Field_LeftMargin; }
            set { Field_LeftMargin = value; }
        }

        /// <summary>
        /// right quetarzone
        /// </summary>
        public float SetRightSpace
        {
            get { return Field_RightMargin; }
            set { Field_RightMargin = value; }
        }

        /// <summary>
        /// top quetarzone
        /// </summary>
        public float SetTopSpace
        {
            get { return Field_TopMargin; }
            set { Field_TopMargin = value; }
        }

        /// <summary>
        /// bottom quetarzone
        /// </summary>
        public float SetBottomSpace
        {
            get { return Field_BottomMargin; }
            set { Field_BottomMargin = value; }
        }

        /// <summary>
        /// image resolution
        /// </summary>
        public int SetDPI
        {
            get { return Field_DPI; }
            set { Field_DPI = value; }
        }

        /// <summary>
        /// barcode rotation
        /// </summary>
        public Rotation SetRotation
        {
            get { return Field_Rotation; }
            set { Field_Rotation = value; }
        }

        /// <summary>
        /// image width
        /// </summary>
        public float SetWidth
        {
            get { return Field_Width; }
            set { Field_Width = value; }
        }

        /// <summary>
        /// image height
        /// </summary>
        public float SetHeight
        {
            get { return Field_Height; }
            set { Field_Height = value; }
        }

        /// <summary>
        /// image background color
        /// </summary>
        public Color SetBackgroundColor
        {
            get { return Field_BackgroundColor; }
            set { Field_BackgroundColor = value; }
        }

        /// <summary>
        /// barcode ink color
        /// </summary>
        public Color SetModuleColor
        {
            get { return Field_ModuleColor; }
            set { Field_ModuleColor = value; }
        }
        #endregion
        /// <summary>
        /// Get generated barcode image width
        /// </summary>       
        /// <returns></returns>
        public int GetBarcodeWidthinPixel()
        {
            return barcode.getGeneratedBarcodeImageWidthInPixel();
        }

        /// <summary>
        /// get generated barcode image height
        /// </summary>       
        /// <returns></returns>
        public int GetBarcodeHeightinPixel()
        {
            return barcode.getGeneratedBarcodeImageHeightInPixel();
        }

        private void convertOtherSize(UnitofMeasurement from, UnitofMeasurement to)
        {
            Field_BarWidth = BarcodeUtils.GetSize(from, to, Field_BarWidth, Field_DPI, false);

            Field_LeftMargin = BarcodeUtils.GetSize(from, to, Field_LeftMargin, Field_DPI, true);
            Field_RightMargin = BarcodeUtils.GetSize(from, to, Field_RightMargin, Field_DPI, true);
            Field_TopMargin = BarcodeUtils.GetSize(from, to, Field_TopMargin, Field_DPI, true);
            Field_BottomMargin = BarcodeUtils.GetSize(from, to, Field_BottomMargin, Field_DPI, true);

            Field_Width = BarcodeUtils.GetSize(from, to, Field_Width, Field_DPI, true);
            Field_Height = BarcodeUtils.GetSize(from, to, Field_Height, Field_DPI, true);
        }


    }
}
