using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Upce
{
    public class Upce
    {
        // *** Barcode and image size units ***
        // Barcode and image size units of measurement
        private UnitofMeasurement barcodeUOM;

        // *** Barcode parameters ***
        // Barcode type
        private LinearType m_Type;
        // Barcode data
        private string m_Data;
        // Width of a narrow bar (X dimension) in barcode units
        private float barWidth;
        // Height of bars of a one-dimensional (linear) barcode in barcode units
        private float barHeight;
        // Append a check digit to the barcode data
        private bool m_AddCheckSum;
        // White space at left side of barcode in barcode units
        private float leftMargin;
        // White space at right side of barcode in barcode units
        private float rightMargin;
        // White space at top of barcode in barcode units
        private float topMargin;
        // White space at bottom of barcode in barcode units
        private float bottomMargin;
        // Barcode resolution in dots per inch (DPI)
        private int m_Resolution;
        // Barcode orientation
        private Rotation barcodeRotate;
        // Barcode image width in barcode units
        private float m_BarcodeWidth;
        // Barcode image height in barcode units
        private float m_BarcodeHeight;
        // Color of bars
        private Color m_ForeColor;
        // Color of empty area in the image
        private Color m_BackgroundColor;
        // Resize barcode to fit image width and height
        private bool resizeImage;
        // Draw barcode data below the bars
        private bool showText;
        // Font to be used to draw barcode data
        private Font m_TextFont;
        // Font color of barcode data
        private Color m_TextColor;
        // Show check digit in barcode data text
        private bool showCheckSumChar;
        // Image format of output image
        private ImageFormat m_ImageFormat;
        private string sData;
        private float supSpace;
        private int nSys;
        private float interGap;
        private float wideNarrowRatio;
        private bool showStartStopInText;
        private H01 barIdenFrame;
        private float bearerBarWidth;
        private bool processTilde;
        private H00 startChar;
        private H00 stopChar;
        private float barHeightRatio;

        private F06 renderer;

        public Upce()
        {
            InitializeInstanceFields();
        }

        void InitializeInstanceFields()
        {
            m_Type = DefaultType;
            m_Data = DefaultData;
            m_AddCheckSum = DefaultAddCheckSum;
            resizeImage = DefaultResizeImage;
            barcodeUOM = DefaultUOM;
            barWidth = DefaultBarWidth;
            barHeight = DefaultBarHeight;
            leftMargin = DefaultLeftMargin;
            rightMargin = DefaultRightMargin;
            topMargin = DefaultTopMargin;
            bottomMargin = DefaultBottomMargin;
            m_Resolution = DefaultResolution;
            barcodeRotate = DefaultRotate;
            m_BarcodeWidth = DefaultImageWidth;
            m_BarcodeHeight = DefaultImageHeight;
            m_ForeColor = DefaultBarColor;
            m_BackgroundColor = DefaultBackgroundColor;
            showText = DefaultShowText;
            m_TextFont = DefaultTextFont;
            m_TextColor = DefaultTextFontColor;
            showCheckSumChar = DefaultShowCheckSumChar;
            m_ImageFormat = DefaultImageFormat;
            sData = DefaultSData;
            supSpace = DefaultSSeparation;
            nSys = DefaultUPCENumber;
            interGap = DefaultInterGap;
            wideNarrowRatio = DefaultN;
            showStartStopInText = DefaultShowStartStopChar;
            barIdenFrame = DefaultBearerBars;
            bearerBarWidth = DefaultBearerBarWidth;
            processTilde = DefaultProcessTilde;
            startChar = DefaultCodabarStartChar;
            stopChar = DefaultCodabarStopChar;
            barHeightRatio = DefaultBarHeightRatio;
            renderer = new F06();
        }

        #region public method
        /// <summary>
        /// Update all barcode parameters before drawing the barcode.
        /// </summary>
        internal void updateBarcodeParameters()
        {
            renderer = new F06();
            renderer.setType(getBarcodeType(m_Type));
            renderer.setData(m_Data);
            renderer.setAddCheckSum(m_AddCheckSum);
            renderer.setAutoResizing(resizeImage);
            renderer.setUOM(BarcodeUtils.GetBarcodeInnerUOM(barcodeUOM));
            renderer.setBarWidth(barWidth);
            renderer.setBarHeight(barHeight);
            renderer.setLeftMargin(leftMargin);
            renderer.setRightMargin(rightMargin);
            renderer.setTopMargin(topMargin);
            renderer.setBottomMargin(bottomMargin);
            renderer.setResolution(m_Resolution);
            renderer.setRotate(BarcodeUtils.GetBarcodeInnerRotate(barcodeRotate));
            renderer.setBarcodeWidth(m_BarcodeWidth);
            renderer.setBarcodeHeight(m_BarcodeHeight);
            renderer.setForeColor(m_ForeColor);
            renderer.setBackgroundColor(m_BackgroundColor);
            renderer.setShowText(showText);
            renderer.setTextFont(m_TextFont);
            renderer.setTextColor(m_TextColor);
            renderer.setShowCheckSumChar(showCheckSumChar);
            renderer.setSData(sData);
            renderer.setSupSpace(supSpace);
            renderer.setUpceNumberSystem(nSys);
            renderer.setI(interGap);
            renderer.setN(wideNarrowRatio);
            renderer.setShowStartStopInText(showStartStopInText);
            if (m_Type == LinearType.ITF14)
            {
                if (barIdenFrame == H01.Frame)
                {
                    renderer.setBearerBar(1);
                    renderer.setBearerBarHori(bearerBarWidth);
                    renderer.setBearerBarVert(bearerBarWidth);
                }
                else if (barIdenFrame == H01.Horizontal)
                {
                    renderer.setBearerBar(2);
                    renderer.setBearerBarHori(bearerBarWidth);
                }
                else
                {
                    renderer.setBearerBar(0);
                }
            }
            else
            {
                renderer.setBearerBar(0);
            }
            renderer.setProcessTilde(processTilde);
            renderer.setStartChar(getCodabarChar(startChar));
            renderer.setStopChar(getCodabarChar(stopChar));
            renderer.setShortTallRatio(barHeightRatio);
            renderer.setExceptionMode(2);
            renderer.setExceptionMessage("Invalid Settings");
            renderer.setExceptionPosition(0);
        }

        private static int getBarcodeType(LinearType type)
        {
            switch (type)
            {
                case LinearType.Upce:
                default:
                    return 43;
            }
        }

        private static char getCodabarChar(H00 codabarChar)
        {
            switch (codabarChar)
            {
                case H00.A: return 'A';
                case H00.B: return 'B';
                case H00.C: return 'C';
                case H00.D: return 'D';
                default: return 'A';
            }
        }
        #endregion

        #region draw Methods

        /// <summary>
        /// Generate image and return image in byte array which is
        /// filled with bytes of selected image format.
        /// </summary>
        /// <returns>Byte array of generated image</returns>
        /// 
        public byte[] GenerateasBytes()
        {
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
        /// Generate barcode and draw it using a System.Drawing.Graphics representing
        /// the image surface for a Windows Form or Control.
        /// </summary>
        /// <param name="graphics">System.Drawing.Graphics representing the image
        /// surface for Windows Form or Control</param>
        public void GenerateBarcode(Graphics graphics)
        {
            updateBarcodeParameters();
            renderer.renderBarcode(graphics);
        }

        public Bitmap GenerateBarcode()
        {
            updateBarcodeParameters();
            return renderer.renderBarcode();
        }

        /// <summary>
        /// Generate barcode and save to a image file
        /// </summary>
        /// <param name="filename">File name to save to</param>
        public void GenerateBarcode(string filename)
        {
            updateBarcodeParameters();
            renderer.setImageFormat(m_ImageFormat);
            renderer.renderBarcode(filename);
        }

        /// <summary>
        /// Generate barcode and save to a file stream
        /// </summary>
        /// <param name="fileStream">File stream to save to</param>
        public void GenerateBarcode(Stream fileStream)
        {
            updateBarcodeParameters();
            renderer.renderBarcode(fileStream, m_ImageFormat);
        }

        #endregion

        #region Private method

        private void setBarcodeUOM(UnitofMeasurement oldMeasurement,
            UnitofMeasurement newMeasurement)
        {
            barWidth = BarcodeUtils.GetSize(oldMeasurement, newMeasurement,
                barWidth, m_Resolution, false);
            barHeight = BarcodeUtils.GetSize(oldMeasurement, newMeasurement,
                barHeight, m_Resolution, false);
            leftMargin = BarcodeUtils.GetSize(oldMeasurement, newMeasurement,
                leftMargin, m_Resolution, true);
            rightMargin = BarcodeUtils.GetSize(oldMeasurement, newMeasurement,
                rightMargin, m_Resolution, true);
            topMargin = BarcodeUtils.GetSize(oldMeasurement, newMeasurement,
                topMargin, m_Resolution, true);
            bottomMargin = BarcodeUtils.GetSize(oldMeasurement, newMeasurement,
                bottomMargin, m_Resolution, true);

            m_BarcodeWidth = BarcodeUtils.GetSize(oldMeasurement,
                newMeasurement, m_BarcodeWidth, m_Resolution, true);
            m_BarcodeHeight = BarcodeUtils.GetSize(oldMeasurement,
                newMeasurement, m_BarcodeHeight, m_Resolution, true);
            supSpace = BarcodeUtils.GetSize(oldMeasurement,
                newMeasurement, supSpace, m_Resolution, true);
        }
        #endregion

        #region Properties for barcoding parameters
        /// <summary>
        /// Barcode type.
        /// </summary>
        public LinearType SetType
        {
            set { m_Type = value; }
            get { return m_Type; }
        }

        /// <summary>
        /// Barcode data in string format.
        /// </summary>
        public string SetData
        {
            set { m_Data = value; }
            get { return m_Data; }
        }

        /// <summary>
        /// Append a check digit to the barcode data.
        /// </summary>
        public bool ApplyCheckDigit
        {
            set { m_AddCheckSum = value; }
            get { return m_AddCheckSum; }
        }

        /// <summary>
        /// Indicates whether or not the barcode is resized to
        /// fit the image width and height.</summary>
        public bool AutoSize
        {
            set { resizeImage = value; }
            get { return resizeImage; }
        }

        /// <summary>
        /// Unit of measurement of barcode sizes. Changing it converts
        /// the current size values to the new unit.
        /// </summary>
        public UnitofMeasurement SetUOM
        {
            set
            {
                if (barcodeUOM != value)
                {
                    setBarcodeUOM(barcodeUOM, value);
                }
                barcodeUOM = value;
            }
            get { return barcodeUOM; }
        }

        /// <summary>
        /// Width of a narrow bar (X dimension) in barcode units
        /// </summary>
        public float SetX
        {
            set { barWidth = value; }
            get { return barWidth; }
        }

        /// <summary>
        /// Height of bars of a one-dimensional (linear) barcode in barcode units
        /// </summary>
        public float SetY
        {
            set { barHeight = value; }
            get { return barHeight; }
        }

        /// <summary>
        /// White space at left side of barcode in barcode units
        /// </summary>
        public float SetLeftSpace
        {
            set { leftMargin = value; }
            get { return leftMargin; }
        }

        /// <summary>
        /// White space at right side of barcode in barcode units
        /// </summary>
        public float SetRightSpace
        {
            set { rightMargin = value; }
            get { return rightMargin; }
        }

        /// <summary>
        /// White space at top of barcode in barcode units
        /// </summary>
        public float SetTopSpace
        {
            set { topMargin = value; }
            get { return topMargin; }
        }

        /// <summary>
        /// White space at bottom of barcode in barcode units
        /// </summary>
        public float SetBottomSpace
        {
            set { bottomMargin = value; }
            get { return bottomMargin; }
        }

        /// <summary>
        /// Barcode resolution in dots per inch (DPI)
        /// </summary>
        public int SetDPI
        {
            set { m_Resolution = value; }
            get { return m_Resolution; }
        }

        /// <summary>
        /// Barcode orientation.
        /// </summary>
        public Rotation SetRotation
        {
            set { barcodeRotate = value; }
            get { return barcodeRotate; }
        }

        /// <summary>
        /// Barcode image width in barcode units
        /// </summary>
        public float SetWidth
        {
            set { m_BarcodeWidth = value; }
            get { return m_BarcodeWidth; }
        }

        /// <summary>
        /// Barcode image height in barcode units
        /// </summary>
        public float SetHeight
        {
            set { m_BarcodeHeight = value; }
            get { return m_BarcodeHeight; }
        }

        /// <summary>
        /// Color of empty area in the image
        /// </summary>
        public Color SetBackgroundColor
        {
            get { return m_BackgroundColor; }
            set { m_BackgroundColor = value; }
        }

        /// <summary>
        /// Color of bars
        /// </summary>
        public Color SetColor
        {
            set { m_ForeColor = value; }
            get { return m_ForeColor; }
        }

        /// <summary>
        /// Draw barcode data below the bars
        /// </summary>
        public bool SetTextVisible
        {
            set { showText = value; }
            get { return showText; }
        }

        /// <summary>
        /// Font to be used to draw barcode data
        /// </summary>
        public Font SetFont
        {
            set { m_TextFont = value; }
            get { return m_TextFont; }
        }

        /// <summary>
        /// Font color of barcode data
        /// </summary>
        public Color SetFontColor
        {
            set { m_TextColor = value; }
            get { return m_TextColor; }
        }

        /// <summary>
        /// Show check digit in barcode data text
        /// </summary>
        public bool ShowCheckSumChar
        {
            set { showCheckSumChar = value; }
            get { return showCheckSumChar; }
        }

        /// <summary>
        /// Image format of output image
        /// </summary>
        public ImageFormat SetImageFormat
        {
            set { m_ImageFormat = value; }
            get { return m_ImageFormat; }
        }

        public string XD
        {
            set { sData = value; }
            get { return sData; }
        }

        public float XZ
        {
            set { supSpace = value; }
            get { return supSpace; }
        }

        public int SetUpceNumberSystem
        {
            set { nSys = value; }
            get { return nSys; }
        }

        public float IG
        {
            set { interGap = value; }
            get { return interGap; }
        }

        public float SetWidetoNarrowXRatio
        {
            set { wideNarrowRatio = value; }
            get { return wideNarrowRatio; }
        }

        public bool SetStartStopCharsVisible
        {
            set { showStartStopInText = value; }
            get { return showStartStopInText; }
        }

        public H01 ZIF
        {
            set { barIdenFrame = value; }
            get { return barIdenFrame; }
        }

        public bool ApplyTilde
        {
            set { processTilde = value; }
            get { return processTilde; }
        }

        public H00 CBSC
        {
            set { startChar = value; }
            get { return startChar; }
        }

        public H00 CBEC
        {
            set { stopChar = value; }
            get { return stopChar; }
        }

        public float SetYRatio
        {
            set { barHeightRatio = value; }
            get { return barHeightRatio; }
        }

        public float XMY
        {
            set { bearerBarWidth = value; }
            get { return bearerBarWidth; }
        }

        #endregion

        #region COAM Support Method
        public int GetBarcodeWidthinPixel()
        {
            return renderer.getGeneratedBarcodeImageWidthInPixel();
        }

        public int GetBarcodeHeightinPixel()
        {
            return renderer.getGeneratedBarcodeImageHeightInPixel();
        }
        #endregion

        #region COAM Default Value

        /// <summary>
        /// Default barcode type.
        /// </summary>
        public static LinearType DefaultType = LinearType.Upce;
        /// <summary>
        /// Default barcode data.
        /// </summary>
        public static string DefaultData = "246810";
        /// <summary>
        /// Default setting of adding check digit
        /// </summary>
        public static bool DefaultAddCheckSum = false;
        /// <summary>
        /// Default setting of resizing image while drawing barcode.
        /// </summary>
        public static bool DefaultResizeImage = false;
        /// <summary>
        /// Default unit of barcoding measurement.
        /// </summary>
        public static UnitofMeasurement DefaultUOM = UnitofMeasurement.Pixel;
        /// <summary>
        /// Default width of barcode narrow bar.
        /// </summary>
        public static float DefaultBarWidth = 1;
        /// <summary>
        /// Default default height of barcode bar.
        /// </summary>
        public static float DefaultBarHeight = 90;
        /// <summary>
        /// Default left margin of barcode.
        /// </summary>
        public static float DefaultLeftMargin = 5;
        /// <summary>
        /// Default right margin of barcode.
        /// </summary>
        public static float DefaultRightMargin = 5;
        /// <summary>
        /// Default top margin of barcode.
        /// </summary>
        public static float DefaultTopMargin = 5;
        /// <summary>
        /// Default bottom margin of barcode.
        /// </summary>
        public static float DefaultBottomMargin = 5;
        /// <summary>
        /// Default barcode resolution
        /// </summary>
        public static int DefaultResolution = 96;
        /// <summary>
        /// Default rotation of barcode.
        /// </summary>
        public static Rotation DefaultRotate = Rotation.RotateDown;
        /// <summary>
        /// Default width of barcode image.
        /// </summary>
        public static float DefaultImageWidth = 180;
        /// <summary>
        /// Default height of barcode image.
        /// </summary>
        public static float DefaultImageHeight = 110;
        /// <summary>
        /// Default color of barcode bar.
        /// </summary>
        public static Color DefaultBarColor = Color.Black;
        /// <summary>
        /// Default color of background color.
        /// </summary>
        public static Color DefaultBackgroundColor = Color.White;
        /// <summary>
        /// Default barcode data display setting.
        /// </summary>
        public static bool DefaultShowText = true;
        /// <summary>
        /// Default barcode data diaplay font.
        /// </summary>
        public static Font DefaultTextFont = new Font("Arial", 10, FontStyle.Regular);
        /// <summary>
        /// Default barcode data display font color.
        /// </summary>
        public static Color DefaultTextFontColor = Color.Black;
        /// <summary>
        /// Default barcode data display setting for check digit.
        /// </summary>
        public static bool DefaultShowCheckSumChar = false;
        /// <summary>
        /// Default barcode image format
        /// </summary>
        public static ImageFormat DefaultImageFormat = ImageFormat.Png;
        /// <summary>
        /// Default supplementary data
        /// </summary>
        public static string DefaultSData = "";
        /// <summary>
        /// Default supplementary message seperation width.
        /// </summary>
        public static float DefaultSSeparation = 12f;
        /// <summary>
        /// Default UPC-E Number System
        /// </summary>
        public static int DefaultUPCENumber = 1;
        /// <summary>
        /// Default space between two symbols in a composite symbol.
        /// </summary>
        public static float DefaultInterGap = 2f;
        /// <summary>
        /// Default width to narrow pixel ratio.
        /// </summary>
        public static float DefaultN = 3f;
        /// <summary>
        /// Default setting for displaying start and stop character or not.
        /// </summary>
        public static bool DefaultShowStartStopChar = true;
        /// <summary>
        /// Default bearer bars.
        /// </summary>
        public static H01 DefaultBearerBars = H01.None;
        /// <summary>
        /// Default bearer bar width.
        /// </summary>
        public static float DefaultBearerBarWidth = 1f;
        /// <summary>
        /// Default setting of applying tilde(~) as control character for FNC1.
        /// </summary>
        public static bool DefaultProcessTilde = false;
        /// <summary>
        /// Default start character of codabar barcode.
        /// </summary>
        public static H00 DefaultCodabarStartChar = H00.A;
        /// <summary>
        /// Default stop character of codabar barcode.
        /// </summary>
        public static H00 DefaultCodabarStopChar = H00.A;
        /// <summary>
        /// Default barcode height to narrow pixel ratio.
        /// </summary>
        public static float DefaultBarHeightRatio = 0.5f;
        #endregion
    }
}
