using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using NetWinBarcode = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.E00;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.All {

    /// <summary>
    /// Class to generate all 1D barcodes.
    /// </summary>
    /// <exclude/>
    public class All1D
    {
        /// <summary>
        /// Holds the default value which auto populates when this class is initialized. To customize type
        /// set proper value to <see cref="All1D.SetType">Barcode Type</see>.
		/// </summary>
        /// <exclude/>
        public static LinearType DefaultType = LinearType.Code39;

        /// <summary>
        /// Holds the default data for the barcode which auto populates when this class is initialized.
		/// Set <see cref="All1D.SetData">Barcode Data</see> to customize your data string.
		/// </summary>
        /// <exclude/>
        public static string DefaultData = "WWW.SAMPLE-LABEL.EXAMPLE";

        /// <summary>
        /// Holds the default value, whether to apply check digit the barcode data.
        /// See <see cref="All1D.ApplyCheckDigit">Apply Check Digit</see> Specification 
		/// </summary>
        /// <exclude/>
        public static bool DefaultAddCheckSum = false;

        /// <summary>
        /// Holds the default value, whether to resize the image to fit the barcode data.
        /// See <see cref="All1D.AutoSize">Auto Resize</see> Specification 
		/// </summary>
        /// <exclude/>
        public static bool DefaultResizeImage = false;

        /// <summary>
        /// Holds the default unit of measurement.
        /// Set <see cref="All1D.SetUOM">UOM</see> to Pixel to indicate measurement is in pixels. Set UOM to
		/// Inches to indicate measurements are in inches. 
		/// </summary>
        /// <remarks>All the barcode dimensional properties are based on this value.</remarks>
        /// <exclude />
        public static UnitofMeasurement DefaultUOM = UnitofMeasurement.Pixel;


        /// <summary>
        /// Holds the default value of bar width in pixels, for the barcode image.
        /// Set <see cref="All1D.SetX">X</see> to any valid pixel numbers in order to set thicker or thinner bars autoamtically.
		/// </summary>
        /// <exclude />
        public static float DefaultBarWidth = 1.0f;


        /// <summary>
        /// Holds the default value of bar height in pixels, for the barcode image.
        /// Set <see cref="All1D.SetY">YDimension</see> to any valid pixel numbers in order to set higher or shorter bars.
		/// </summary>
        /// <exclude />
        public static float DefaultBarHeight = 90f;


        /// <summary>
        /// Holds the default value of left margin in pixels of the barcode image.
        /// Set <see cref="All1D.SetLeftSpace">leftmargin</see> to any valid pixel numbers in order to set leftmargin.
		/// </summary>
        /// <exclude />
        public static float DefaultLeftMargin = 5f;

        
        /// <summary>
        /// Holds the default value of right margin in pixels of the barcode image.
        /// Set <see cref="All1D.SetRightSpace">RightMargin</see> to any valid pixel numbers in order to set rightmargin.
		/// </summary>
        /// <exclude />
        public static float DefaultRightMargin = 5f;


        /// <summary>
        /// Holds the default value of top margin in pixels of the barcode image.
        /// Set <see cref="All1D.SetTopSpace">TopMargin</see> to any valid pixel numbers in order to set TopMargin.
		/// </summary>
        /// <exclude />
        public static float DefaultTopMargin = 5f;


        /// <summary>
        /// Holds the default value of bottom margin in pixels of the barcode image.
        /// Set <see cref="All1D.SetBottomSpace">BottomMargin</see> to any valid pixel numbers in order to set bottom margin.
		/// </summary>
        /// <exclude />
        public static float DefaultBottomMargin = 5f;


        /// <summary>
        /// Holds the default value of screen resolution for which the barcode image is produced.
        /// Set <see cref="All1D.SetDPI">DPI</see> to any valid dot-per-inch numbers in order to set the DPI.
		/// </summary>
        /// <remarks>Traditionally, most monitors are set to 96 dpi. Increase this setting if you want high resolution image.</remarks>
        /// <exclude />
        public static int DefaultResolution = 96;


        /// <summary>
        /// Holds the default rotation view of the barcode image.
        /// To rotate the barcode change <see cref="All1D.SetRotation">BarcodeRotation</see> to
		/// any valid rotation values.
		/// </summary>
        /// <exclude />
        public static Rotation DefaultRotate = Rotation.RotateDown;


        /// <summary>
        /// Holds the default value of image width in pixels.
        /// Set <see cref="All1D.SetWidth">BarcodeWidth</see>, together with <seealso cref="All1D.AutoSize"/> set to false,
		/// to stretch or shrink the barcode image to fit foreseen size.
		/// </summary>
        /// <exclude />
        public static float DefaultImageWidth = 180f;
        

        /// <summary>
        /// Holds the default value of image height in pixels.
        /// Set <see cref="All1D.SetHeight">BarcodeHeight</see>, together with <seealso cref="All1D.AutoSize"/> set to false,
		/// to stretch or shrink the barcode image to fit foreseen size.
		/// </summary>
        /// <exclude />
        public static float DefaultImageHeight = 110f;


        /// <summary>
        /// Holds the default color for the bars of the barcode
		/// </summary>
        /// <remarks>Use <seealso cref="All1D.SetColor">Bar Color </seealso> to customize color.</remarks>
        /// <exclude />
        public static Color DefaultBarColor = Color.Black;


        /// <summary>
        /// Holds the default color for the background of the barcode image
		/// </summary>
        /// <remarks>Use <seealso cref="All1D.SetBackgroundColor">Background Color </seealso> to customize background</remarks>
        /// <exclude />
        public static Color DefaultBackgroundColor = Color.White;


        /// <summary>
        /// Holds the default value, whether to display texts below the barcode image
		/// </summary>
        /// <remarks>See <seealso cref="All1D.SetTextVisible"> SetTextVisible</seealso></remarks>
        /// <exclude/>
        public static bool DefaultShowText = true;


        /// <summary>
        /// Holds the default Font object for use with Text
		/// </summary>
        /// <remarks>Use <seealso cref="All1D.SetFont">TextFont </seealso> to specify font.</remarks>
        /// <exclude />
        public static System.Drawing.Font DefaultTextFont = new System.Drawing.Font("Calibri", 10, FontStyle.Regular);


        /// <summary>
        /// Holds the default color for the  text of the barcode which is fetch through the text.
		/// </summary>
        /// <remarks>Use <seealso cref="All1D.SetFontColor">Text Color </seealso> to customize color.</remarks>
        /// <exclude/>
        public static Color DefaultTextFontColor = Color.Black;
         

        /// <summary>
        /// Holds the value, whether to display either or not barcode check digit character in the barcode text.
		/// </summary>
        /// <remarks>See <seealso cref="All1D.ShowCheckSumChar">ShowCheckSumChar</seealso></remarks>
        /// <exclude/>
        public static bool DefaultShowCheckSumChar = false;


        /// <summary>
        /// Holds the default Image Format for generated barcode image.
		/// </summary>
        /// <remarks>Use <seealso cref="All1D.SetImageFormat">Image Format </seealso> to customize the image format</remarks>
        public static ImageFormat DefaultImageFormat = ImageFormat.Jpeg;


        /// <summary>
        /// Holds the value of Add-On data for UPC-A, UPC-E, EAN8, EAN13 barcode type.
		/// </summary>
        /// <remarks> Use <seealso cref="All1D.XD"> XD</seealso></remarks>
        /// <exclude />
        public static string DefaultSData = "";

    
        /// <summary>
        /// Holds the value of add-on separation distance for UPC-A, UPC-E, EAN8, EAN13 barcode type.
        /// </summary>
        /// <remarks> Use <seealso cref="All1D.XZ"> XZ</seealso></remarks>
        /// <exclude/>
        public static float DefaultSSeparation = 12f;


        /// <summary>
        /// Holds the value of UPC-E Number System for UPC-E barcode type.
        /// </summary>
        /// <remarks> Use <seealso cref="All1D.SetUpceNumberSystem"> ANumberSystem</seealso></remarks>
        /// <exclude/>
        public static int DefaultUPCENumber = 1;


        /// <summary>
        /// Holds the value of distance distribute text in Code128, GS1 128 barcode type.
        /// </summary>
        /// <remarks> Use <seealso cref="All1D.IG"> IG</seealso></remarks>
        /// <exclude/>
        public static float DefaultInterGap = 2f;


        /// <summary>
        /// Holds the value of wide to narrow bar ratio for Codabar, Code 2 of 5, GS1 128, Interleaved2of5 barcode type.
        /// </summary>
        /// <remarks> Use <seealso cref="All1D.SetWidetoNarrowXRatio"> SetWidetoNarrowXRatio</seealso></remarks>
        /// <exclude />
        public static float DefaultN = 3f;


        /// <summary>
        /// Holds the value to Turn On Or Off Start/Stop Chars for the barcode text
        /// </summary>
        /// <remarks>See <seealso cref="All1D.SetStartStopCharsVisible">ShowStartStopInText</seealso></remarks>
        /// <exclude/>
        public static bool DefaultShowStartStopChar = false;


        /// <summary>
        /// Holds the default value of Bounce Bar for the barcode text for ITF 14
        /// </summary>
        /// <remarks>See <seealso cref="All1D.SetItf14BearerBar">Enumeration</seealso></remarks>
        /// <exclude/>
        public static Itf14BearerBar DefaultBearerBars = Itf14BearerBar.None;


        /// <summary>
        /// Holds the default value of Bounce Bar width in pixels, for the barcode image.
        /// Set <see cref="All1D.SetItf14BearerBarX">BearerBarX</see> to any valid pixel numbers only for Itf14.
		/// </summary>
        /// <exclude />
        public static float DefaultBearerBarWidth = 1.0f;


        /// <summary>
        /// Holds the default value of process tilde (~) code in PDF417, Ean13, Ean8 barcode type.
        /// Use <seealso cref="All1D.ApplyTilde"/> to select or change process tilde
        /// </summary>
        /// <exclude/>
        public static bool DefaultProcessTilde = false;

        /// <summary>
        /// Holds the default value of CodabarStart characters for CodaBar barcode type.
        /// </summary>
        /// <remarks> Use <seealso cref="All1D.SetCodabarStartChar"> SetCodabarStartChar</seealso></remarks>
        /// <exclude />
        public static CodabarSpecialChars DefaultCodabarStartChar = CodabarSpecialChars.A;

        /// <summary>
        /// Holds the default value of CodabarStop characters for CodaBar barcode type.
        /// </summary>
        /// <remarks> Use <seealso cref="All1D.SetCodabarStopChar"> SetCodabarStopChar</seealso></remarks>
        /// <exclude />
        public static CodabarSpecialChars DefaultCodabarStopChar = CodabarSpecialChars.A;


        /// <summary>
        /// Holds the default value of bar height ratio in pixels, for the barcode image.
        /// Set <see cref="All1D.SetYRatio">YRatio</see> to any valid pixel numbers only for onecode, postnet and planet.
		/// </summary>
        /// <exclude />
        public static float DefaultBarHeightRatio = 0.5f;


        /// <summary>
        /// Per-instance copy of the static defaults, sent to the renderer by ApplySettings on every
        /// Generate call.
        /// </summary>
        private LinearType linearType;
        private string data;
        private bool addCheckSum;
        private bool resizeImage;
        private UnitofMeasurement uom;
        private float barWidth;
        private float barHeight;
        private float leftMargin;
        private float rightMargin;
        private float topMargin;
        private float bottomMargin;
        private int resolution;
        private Rotation rotate;
        private float imageWidth;
        private float imageHeight;
        private Color barColor;
        private Color backgroundColor;
        private bool showText;
        private Font textFont;
        private Color textFontColor;
        private bool showCheckSumChar;
        private System.Drawing.Imaging.ImageFormat imageFormat;
        private string supplementData;
        private float supplementSeparation;
        private int upceNumberSystem;
        private float interGap;
        private float wideToNarrowRatio;
        private bool showStartStopChar;
        private Itf14BearerBar bearerBars;
        private float bearerBarWidth;
        private bool processTilde;
        private CodabarSpecialChars codabarStartChar;
        private CodabarSpecialChars codabarStopChar;
        private float barHeightRatio;
        private NetWinBarcode barcode;

        /// <summary>
        /// Constructor to initialize Default Values
        /// </summary>
        /// <exclude/>
        public All1D()
        {
            // The Default fields are read only here. Later changes to them do not reach instances
            // that already exist.
            linearType = All1D.DefaultType;                   
            data = All1D.DefaultData;
            addCheckSum = All1D.DefaultAddCheckSum;
            resizeImage = All1D.DefaultResizeImage;            
            uom = All1D.DefaultUOM;                            
            barWidth = All1D.DefaultBarWidth;                   
            barHeight = All1D.DefaultBarHeight;                    
            leftMargin = All1D.DefaultLeftMargin;                    
            rightMargin = All1D.DefaultRightMargin;                   
            topMargin = All1D.DefaultTopMargin;                     
            bottomMargin = All1D.DefaultBottomMargin;                  
            resolution = All1D.DefaultResolution;                   
            rotate = All1D.DefaultRotate;                
            imageWidth = All1D.DefaultImageWidth;            
            imageHeight = All1D.DefaultImageHeight;
            barColor = All1D.DefaultBarColor;
            backgroundColor = All1D.DefaultBackgroundColor;
            showText = All1D.DefaultShowText;
            // The font object is shared with the static DefaultTextFont rather than copied, so
            // every instance built from the default holds the same Font.
            textFont = All1D.DefaultTextFont;
            textFontColor = All1D.DefaultTextFontColor;
            showCheckSumChar = All1D.DefaultShowCheckSumChar;
            imageFormat = All1D.DefaultImageFormat;
            supplementData = All1D.DefaultSData;
            supplementSeparation = All1D.DefaultSSeparation;
            upceNumberSystem = All1D.DefaultUPCENumber;
            interGap = All1D.DefaultInterGap;
            wideToNarrowRatio = All1D.DefaultN;
            showStartStopChar = All1D.DefaultShowStartStopChar;
            bearerBars = All1D.DefaultBearerBars;         
            bearerBarWidth = All1D.DefaultBearerBarWidth;                                   
            processTilde = All1D.DefaultProcessTilde;
            codabarStartChar = All1D.DefaultCodabarStartChar;
            codabarStopChar = All1D.DefaultCodabarStopChar;
            barHeightRatio = All1D.DefaultBarHeightRatio;
            // Placeholder renderer so the pixel-size getters have something to query before the
            // first render. ApplySettings replaces it.
            barcode = new NetWinBarcode();
        }

        /// <summary>
        /// Rebuilds the renderer from scratch and applies every setting, so no state leaks between
        /// renders. The order matters only where noted; the type is set first.
        /// </summary>
        internal void ApplySettings()
        {
            barcode = new NetWinBarcode();
            // The public LinearType is translated by GetInnerType. Types without a case there are
            // rendered as Code 128.
            barcode.setType(GetInnerType(linearType));
            barcode.setData(data);
            barcode.setAddCheckSum(addCheckSum);
            barcode.setAutoResizing(resizeImage);
            barcode.setUOM(BarcodeUtils.GetBarcodeInnerUOM(uom));
            barcode.setBarWidth(barWidth);
            barcode.setBarHeight(barHeight);
            barcode.setLeftMargin(leftMargin);
            barcode.setRightMargin(rightMargin);
            barcode.setTopMargin(topMargin);
            barcode.setBottomMargin(bottomMargin);
            barcode.setResolution(resolution);
            barcode.setRotate(BarcodeUtils.GetBarcodeInnerRotate(rotate));
            barcode.setBarcodeWidth(imageWidth);
            barcode.setBarcodeHeight(imageHeight);
            barcode.setForeColor(barColor);
            barcode.setBackgroundColor(backgroundColor);
            barcode.setShowText(showText);
            barcode.setTextFont(textFont);
            barcode.setTextColor(textFontColor);
            barcode.setShowCheckSumChar(showCheckSumChar);
            // Add-on data, separation, UPC-E number system, inter-gap and wide-to-narrow ratio are
            // always sent. They matter only for the symbologies named in their defaults.
            barcode.setSData(supplementData);
            barcode.setSupSpace(supplementSeparation);
            barcode.setUpceNumberSystem(upceNumberSystem);
            barcode.setI(interGap);
            barcode.setN(wideToNarrowRatio);
            barcode.setShowStartStopInText(showStartStopChar);


            // Bearer bars are applied only for ITF-14. Every other type is given code 0, so a
            // bearer setting left over from earlier use of ITF-14 has no effect after switching
            // types.
            if (linearType == LinearType.Itf14)
            {

                // Rectangle is code 1 and uses the same width for the horizontal and vertical
                // bars.
                if (bearerBars == Itf14BearerBar.Rectangle)
                {
                    barcode.setBearerBar(1);
                    barcode.setBearerBarHori(bearerBarWidth);
                    barcode.setBearerBarVert(bearerBarWidth);
                }
                else if (bearerBars == Itf14BearerBar.Horizontal)
                {
                    // Horizontal is code 2 and sets only the horizontal width. The vertical width
                    // is left at whatever the fresh renderer starts with.
                    barcode.setBearerBar(2);
                    barcode.setBearerBarHori(bearerBarWidth);
                }
                else
                {
                    // None, or any unknown enum value, turns bearer bars off.
                    barcode.setBearerBar(0);
                }
            }
            else
            {
                barcode.setBearerBar(0);
            }


            barcode.setProcessTilde(processTilde);
            // The Codabar start and stop characters are always sent, even for other symbologies.
            // GetCodabarChar maps an out-of-range value to 'A'.
            barcode.setStartChar(GetCodabarChar(codabarStartChar));
            barcode.setStopChar(GetCodabarChar(codabarStopChar));
            // The short-to-tall ratio concerns the postal symbologies, as the default's comment
            // says. It is still sent for every type.
            barcode.setShortTallRatio(barHeightRatio);

            // Error-handling settings: exception mode 2, message "Invalid Settings" and position
            // 0. Only the 1D class sets these; the 2D classes leave the renderer's own behaviour.
            barcode.setExceptionMode(2);
            barcode.setExceptionMessage("Invalid Settings");
            barcode.setExceptionPosition(0);
        }


        /// <summary>
        /// Method to convert generated barcode image into byte array.
        /// </summary>
        public Byte[] GenerateasBytes()
        {
            // Returns null on any failure, whether from bad settings or from encoding, so callers
            // must test the result.
            try
            {
                System.IO.MemoryStream filestream = new System.IO.MemoryStream();
                // Encodes through the stream overload, so the bytes follow SetImageFormat, which
                // is JPEG by default.
                GenerateBarcode(filestream);
                Byte[] b_array = filestream.ToArray();
                return b_array;
            }
            catch { return null; }
        }


        /// <summary>
        /// Method to generate barcode.
        /// </summary>
        public void GenerateBarcode(System.Drawing.Graphics graphics)
        {
            // Draws directly onto the caller's surface. SetImageFormat is not used on this path.
            ApplySettings();
            barcode.renderBarcode(graphics);
        }


        /// <summary>
        /// Method to generate barcode into a bitmap.
        /// </summary>
        public System.Drawing.Bitmap GenerateBarcode()
        {
            ApplySettings();
            return barcode.renderBarcode();
        }


        /// <summary>
        /// Method to save barcode image to file.
        /// </summary>
        public void GenerateBarcode(String filename)
        {
            ApplySettings();            
            // The format must be set before renderBarcode(filename) is called, because that call
            // writes the file.
            barcode.setImageFormat(imageFormat);
            barcode.renderBarcode(filename);
        }


        /// <summary>
        /// Method to Generate barcode image to stream.
        /// </summary>
        public void GenerateBarcode(System.IO.Stream fileStream)
        {
            ApplySettings();            
            barcode.renderBarcode(fileStream, imageFormat);
        }


        /// <summary>
        /// Property to specify the barcode symbology
        /// </summary>
        public LinearType SetType 
        { 
            get { return linearType; } 
            set { linearType = value; }
        }


        /// <summary>
        /// Property to specify the barcode data
        /// </summary>
        public string SetData
        {
            get { return data; }
            set { data = value; }
        }


        /// <summary>
        /// Property to specify whether to apply check digit
        /// </summary>
        public bool ApplyCheckDigit
        {
            get { return addCheckSum; }
            set { addCheckSum = value; }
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
                // The old unit is still stored when ConvertUnits runs and acts as the conversion
                // source. Setting the current unit again is a no-op.
                if (uom != value)
                {
                    this.ConvertUnits(uom, value);
                }
                uom = value;
            }
        }


        /// <summary>
        /// Property to get or set the barcode's X density.
        /// </summary>
        public float SetX
        {
            get { return barWidth; }
            set { barWidth = value; }
        }


        /// <summary>
        /// Property to get or set the barcode's Y density.
        /// </summary>
        public float SetY 
        {
            get { return barHeight; }
            set { barHeight = value; }
        }



        /// <summary>
        /// Property to set the barcode's Left Margin
        /// </summary>
        public float SetLeftSpace 
        {
            get { return leftMargin; }
            set { leftMargin = value; }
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
            get { return topMargin; }
            set { topMargin = value; }
        }


        /// <summary>
        /// Property to set/get the barcode's BottomMargin
        /// </summary>
        public float SetBottomSpace
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }


        /// <summary>
        /// Property to set/get the barcode image's DPI.
        /// The value typically needs to be changed when we are producing
        /// high resolution barcode output into an output device like printer. 
        /// </summary>
        public int SetDPI
        {
            get { return resolution; }
            set { resolution = value; }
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
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }


        /// <summary>
        /// Property to set/get the color of the barcode's bar
        /// </summary>
        public Color SetColor
        {
            get { return barColor; }
            set { barColor = value; }
        }


        /// <summary>
        /// Property to set/get the visiblity of the text string to be 
        /// displayed beneath the barcode
        /// </summary>
        public bool SetTextVisible
        {
            get { return showText; }
            set { showText = value; }
        }


        /// <summary>
        /// Property to set/get the font object to be used in the text string
        /// displayed beneath the barcode
        /// </summary>
        public Font SetFont
        {
            get { return textFont; }
            set { textFont = value; }
        }


        /// <summary>
        /// Property to set/get the color object to be used in the text 
        /// displayed beneath the barcode
        /// </summary>
        public Color SetFontColor
        {
            get { return textFontColor; }
            set { textFontColor = value; }
        }


        /// <summary>
        /// Property to set/get the visiblity of the barcode's checksum character
        /// </summary>
        public bool ShowCheckSumChar
        {
            get { return showCheckSumChar; }
            set { showCheckSumChar = value; }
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
        /// Property to set/get the barcode's add on data
        /// </summary>
        public String XD
        {
            get { return supplementData; }
            set { supplementData = value; }
        }


        /// <summary>
        /// Property to set/get the barcode's add on barcode separation distance.
        /// </summary>
        public float XZ
        {
            get { return supplementSeparation; }
            set { supplementSeparation = value; }
        }


        /// <summary>
        /// Property to set UPC-E Number System.
        /// </summary>
        public int SetUpceNumberSystem
        {
            get { return upceNumberSystem; }
            set { upceNumberSystem = value; }
        }


        /// <summary>
        /// Property to set inter text gap of Code128, GS1 128 Barcode.
        /// </summary>
        public float IG
        {
            get { return interGap; }
            set { interGap = value; }
        }


        /// <summary>
        /// Property to set Wide to Narrow Width Width Ratio.
        /// </summary>
        public float SetWidetoNarrowXRatio
        {
            get { return wideToNarrowRatio; }
            set { wideToNarrowRatio = value; }
        }


        /// <summary>
        /// Property to set the barcode's start/stop chars visibility
        /// </summary>
        public bool SetStartStopCharsVisible
        {
            get { return showStartStopChar; }
            set { showStartStopChar = value; }
        }


        /// <summary>
        /// Property to set ITF-14 barcode's bearer bar.
        /// </summary>
        public Itf14BearerBar SetItf14BearerBar
        {
            get { return bearerBars; }
            set { bearerBars = value; }
        }


        /// <summary>
        /// Property to turn on or off processing of tilde (~) codes
        /// </summary>
        public bool ApplyTilde
        {
            get { return processTilde; }
            set { processTilde = value; }
        }



        /// <summary>
        /// Property to set CodabarStart Char. 
        /// Only applicable for codabar
        /// </summary>
        public CodabarSpecialChars SetCodabarStartChar
        {
            get { return codabarStartChar; }
            set { codabarStartChar = value; }
        }


        /// <summary>
        /// Property to set CodabarStop Char. 
        /// Only applicable for codabar
        /// </summary>
        public CodabarSpecialChars SetCodabarStopChar
        {
            get { return codabarStopChar; }
            set { codabarStopChar = value; }
        }


        /// <summary>
        /// Property to set short to tall Bar Height Ratio.
        /// </summary>
        public float SetYRatio
        {
            get { return barHeightRatio; }
            set { barHeightRatio = value; }
        }

        /// <summary>
        /// Property to set bearer bar width 
        /// </summary>
        public float SetItf14BearerBarX
        {
            get { return bearerBarWidth; }
            set { bearerBarWidth = value; }
        }


        /// <summary>
        /// Property to Get barcode image width in Pixel
        /// </summary>
        public int GetBarcodeWidthinPixel()
        {
            return barcode.getGeneratedBarcodeImageWidthInPixel();
        }


        /// <summary>
        /// Property to Get barcode image height in Pixel
        /// </summary>
        public int GetBarcodeHeightinPixel()
        {
            return barcode.getGeneratedBarcodeImageHeightInPixel();
        }


        /// <summary>
        /// Converts stored dimensions at the current DPI, so set SetDPI first if it is to apply.
        /// Bar width and height are passed with false; margins, image size and add-on separation
        /// with true. Inter-gap, bearer bar width, font size and the height ratio are not converted
        /// and stay in the old unit's numbers.
        /// </summary>
        private void ConvertUnits(UnitofMeasurement uomfrom, UnitofMeasurement uomto)
        {
            barWidth = BarcodeUtils.GetSize(uomfrom, uomto, barWidth, resolution, false);
            barHeight = BarcodeUtils.GetSize(uomfrom, uomto, barHeight, resolution, false);
            leftMargin = BarcodeUtils.GetSize(uomfrom, uomto, leftMargin, resolution, true);
            rightMargin = BarcodeUtils.GetSize(uomfrom, uomto, rightMargin, resolution, true);
            topMargin = BarcodeUtils.GetSize(uomfrom, uomto, topMargin, resolution, true);
            bottomMargin = BarcodeUtils.GetSize(uomfrom, uomto, bottomMargin, resolution, true);
            imageWidth = BarcodeUtils.GetSize(uomfrom, uomto, imageWidth, resolution, true);
            imageHeight = BarcodeUtils.GetSize(uomfrom, uomto, imageHeight, resolution, true);
            supplementSeparation = BarcodeUtils.GetSize(uomfrom, uomto, supplementSeparation, resolution, true);
        }

        /// <summary>
        /// Maps the public enum to the renderer's numeric type codes, which are not contiguous. A
        /// new LinearType member needs a case here or it silently renders as Code 128.
        /// </summary>
        private static int GetInnerType(LinearType type)
        {
            switch (type)
            {
                case LinearType.Codabar:
                    return 0;                
                case LinearType.Interleaved25:
                    return 19;
                case LinearType.Code39:
                    return 3;
                case LinearType.Code128:
                    return 22; 
                case LinearType.Code128SetA:
                    return 23;
                case LinearType.Code128SetB:
                    return 24;
                case LinearType.Code128SetC:
                    return 25;
                case LinearType.Gs1128:
                    return 26;
                case LinearType.Ean8:
                    return 7;
                case LinearType.Ean13:
                    return 10;
                case LinearType.Itf14:
                    return 18;
                case LinearType.Onecode:
                    return 36;
                case LinearType.Planet:
                    return 37;
                case LinearType.Postnet:
                    return 38;
                case LinearType.Upca:
                    return 40;
                case LinearType.Upce:
                    return 43;
                // Fallback for any unmapped value, so an unsupported type still produces Code 128
                // instead of failing.
                default:
                    return 22; //Code 128
            }
        }


        /// <summary>
        /// Output the Enumeration Constant to Appropriate Constant For Inner DLL
        /// </summary>
        /// <exclude />
        private static int GetInnerFnc1(QrcodeFNC1 fnc1)
        {
            // Maps the QR FNC1 positions to renderer codes 0, 1 and 2. Unknown values become 0,
            // the same as None.
            switch (fnc1)
            {
                case QrcodeFNC1.None:
                    return 0;
                case QrcodeFNC1.FirstPosition:
                    return 1;
                case QrcodeFNC1.SecondPostion:
                    return 2;
                default:
                    return 0;
            }
        }


        /// <summary>
        /// Converts the Codabar enum to the literal start or stop character. Anything outside A to
        /// D becomes 'A'.
        /// </summary>
        private static char GetCodabarChar(CodabarSpecialChars ch)
        {
            switch (ch)
            {
                case CodabarSpecialChars.A:
                    return 'A';
                case CodabarSpecialChars.B:
                    return 'B';
                case CodabarSpecialChars.C:
                    return 'C';
                case CodabarSpecialChars.D:
                    return 'D';
                default:
                    return 'A';
            }
        }


    }
}
