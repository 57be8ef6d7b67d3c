/*
 * Hosts a Windows Forms control that draws a barcode through one Planet.Planet engine held in p.
 * Properties store values in private fields, each seeded from a static default on Planet.Planet.
 * transferUserInputs copies every settings field into p, and each generating method calls it
 * first, so p holds the current property values when it generates. OnPaint goes through
 * GenerateBarcode(Graphics), which draws at the device's horizontal resolution and then resizes
 * the control to the engine's pixel size, swapping width and height for RotateRight and
 * RotateLeft. The other overloads return a Bitmap or write to a stream or a named file.
 */
using System.Drawing;
using System.Drawing.Imaging;

using System.Windows.Forms;
using System.ComponentModel;

using System.IO;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Planet
{
    #region "DropDownList Constants"

    /// <summary>
    /// The only member has the explicit value 12, so default(LinearType) is 0 and matches no named
    /// member; the control's type field therefore starts from Planet.DefaultType, not from the enum
    /// default.
    /// </summary>
    public enum LinearType { Planet = 12 }
    /// <summary>
    /// Members take the values 0, 1 and 2 in declaration order, so reordering them changes the
    /// value of any setting already stored as a number.
    /// </summary>
    public enum UnitofMeasurement { Pixel, Cm, Inch }
    /// <summary>
    /// GenerateBarcode(Graphics) keeps the engine's width and height for RotateDown and RotateUp
    /// and swaps them for RotateRight and RotateLeft.
    /// </summary>
    public enum Rotation { RotateDown, RotateRight, RotateUp, RotateLeft }

    #endregion
}

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{   
    /// <summary>
    /// This class is used for Windows Platform dev.Users can drag control from .NET toolbox and drop it to any customized area.
    /// Note : Do not add new property in this class.
    /// </summary>
    /// 
    [ToolboxBitmap(typeof(BCWinPlanet), "logo.bmp")]
    public class BCWinPlanet: System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each backing field starts from the matching static default on Planet.Planet, so a
        /// freshly dropped control paints with the engine defaults; the fields reach p only through
        /// transferUserInputs.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Planet.LinearType type = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultType;
        private string data = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultData;
        private bool applyCheckSum = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultAddCheckSum;
        private bool autoresize = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultResizeImage;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Planet.UnitofMeasurement uom = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultUOM;
        private float x = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBarWidth;
        private float y = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBarHeight;
        private float LeftSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultLeftMargin;
        private float RightSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultRightMargin;
        private float TopSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultTopMargin;
        private float BottomSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBottomMargin;
        /// <summary>
        /// This resolution is used as-is for the Bitmap, stream and file outputs; when painting to
        /// a Graphics it is replaced for that one call by the device DPI.
        /// </summary>
        private int dpi = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultResolution;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Rotation rotation = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultRotate;
        private float width = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultImageWidth;
        private float height = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultImageHeight;
        private Color barColor = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBarColor;
        private Color backColor = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBackgroundColor;
        private bool showContent = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultShowText;
        private Font textFont = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultTextFont;
        private Color textFontColor = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultTextFontColor;
        private bool checksum = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultShowCheckSumChar;
        private System.Drawing.Imaging.ImageFormat imageFormat = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultImageFormat;
        /// <summary>
        /// sData, SetSpace and SetUPCENumber have no public property in this class, so they keep
        /// their initial defaults and are passed to p unchanged on every transfer.
        /// </summary>
        private string sData = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultSData;
        private float SetSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultSSeparation;
        private int SetUPCENumber = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultUPCENumber;
        private float SetGap = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultInterGap;
        private float SetN = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultN;
        private bool SetStartStopChars = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultShowStartStopChar;
        /// <summary>
        /// SetExtendedData and SetBearerBarWidth likewise have no property here and always carry
        /// their defaults into p.ZIF and p.XMY.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G02 SetExtendedData = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBearerBars;
        private float SetBearerBarWidth = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBearerBarWidth;
        private bool isTilde = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultProcessTilde;
        /// <summary>
        /// CBSC and CBEC are also set only by their initializers and are copied into p's members of
        /// the same names.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G01 CBSC = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultCodabarStartChar;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Native.G01 CBEC = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultCodabarStopChar;
        /// <summary>
        /// Backs SetYRatio and is passed to p.SetYRatio.
        /// </summary>
        private float fEReduction = GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet.DefaultBarHeightRatio;
     
      
        /// <summary>
        /// One engine instance serves the control for its whole life; its settings are overwritten
        /// by transferUserInputs before each generation, so nothing set directly on p survives the
        /// next call.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet p = new GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Planet();

		public BCWinPlanet()
		{
   
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {       
            base.Dispose( disposing );
        }

      

        /// <summary>
        /// Implementation of the abstract class UserControl.Refresh() is added.
        /// </summary>
        public override void Refresh()
        {       
           base.Refresh();
        }

        /// <summary>
        /// The "OnPaint" implementation is used to override the System.Windows.Forms.UserControl.OnPaint ().
        /// Users can simply drag and drop LinearWinForms control to the forms in their apps and get it functionable without writing extra lines of code.
        /// </summary>
        /// <param name="e"></param>
        protected override void  OnPaint(PaintEventArgs e)
        {   
            // Drawing happens before base.OnPaint raises the Paint event, so handlers a form
            // attaches to Paint draw on top of the barcode.
            GenerateBarcode(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Receive the user inputs from GUI
        /// </summary>
        private void transferUserInputs()
        {
            //This method is uses to transfer the user inputs from GUI to backend engine.
            p.SetType = this.type;
            // Only SetData triggers a repaint; the remaining settings copied below take effect at
            // the next paint or the next explicit generate or save call.
            p.SetData = this.data;
            p.ApplyCheckDigit = this.applyCheckSum;
            p.AutoSize = this.autoresize;


            p.SetUOM = this.uom;
            p.SetX = this.x;
            p.SetY = this.y;
            p.SetLeftSpace = this.LeftSpace;
            p.SetRightSpace = this.RightSpace;
            p.SetTopSpace = this.TopSpace;
            p.SetBottomSpace = this.BottomSpace;
            // This copies the designer DPI; GenerateBarcode(Graphics) overrides it immediately
            // afterward, while the Bitmap, stream and file paths keep it.
            p.SetDPI = this.dpi;
            p.SetRotation = this.rotation;
            p.SetWidth = this.width;
            p.SetHeight = this.height;
            p.SetBackgroundColor = this.backColor;
            p.SetColor = this.barColor;
            p.SetTextVisible = this.showContent;
            p.SetFont = this.textFont;
            p.SetFontColor = this.textFontColor;
            p.ShowCheckSumChar = this.checksum;
            p.SetImageFormat = this.imageFormat;
            // The fields with odd engine names map as they stand: sData to XD, SetSpace to XZ,
            // SetUPCENumber to ZX and SetGap to IG.
            p.XD = this.sData;
            p.XZ = this.SetSpace;
            p.ZX = this.SetUPCENumber;
            p.IG = this.SetGap;
            p.SetWidetoNarrowXRatio = this.SetN;
            p.SetStartStopCharsVisible = this.SetStartStopChars;
            p.ZIF = this.SetExtendedData;
            p.XMY = this.SetBearerBarWidth;
            p.ApplyTilde = this.isTilde;
            p.CBSC = this.CBSC;
            p.CBEC = this.CBEC;
            p.SetYRatio = this.fEReduction;
        }

        /// <summary>
        /// This method is used to create a barcode and save it into a graphic object (System.Drawing.Graphics).
        /// This method is used to support Windows platform.
        /// </summary>
        public void GenerateBarcode(System.Drawing.Graphics graphics)
        {
       
            // Must run first so the engine sees the current property values before any of its
            // settings are read or changed below.
            transferUserInputs();

            // Pixel units at scale 1 make one engine pixel one device pixel. These settings stay
            // on the caller's Graphics after this method returns.
            graphics.PageUnit = GraphicsUnit.Pixel;
            graphics.PageScale = 1;

            // Because transferUserInputs just copied this.dpi into p, this saved value equals the
            // control's SetDPI property.
            int currentdpi = p.SetDPI;

            // resolution setting is overwritten by the actual screen/printer resolution 
            p.SetDPI = (int)graphics.DpiX;
            // For example, with SetDPI at 300 on a 96 DPI screen, the engine draws at 96 here, and
            // 300 is put back right after so p again matches the property.
            p.GenerateBarcode(graphics);
			 
            //this is to restore the original resolution
            p.SetDPI = currentdpi;

            // The control is resized to the drawn barcode. For a barcode the engine measures as
            // 200 by 80 pixels, RotateDown or RotateUp gives a 200 by 80 control, and RotateRight
            // or RotateLeft gives 80 by 200.
            if (this.SetRotation == GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Rotation.RotateDown || this.SetRotation == GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Rotation.RotateUp)
            {
                base.Width  = p.GetBarcodeWidthinPixel();
                base.Height = p.GetBarcodeHeightinPixel();
            }
            else
            {
                base.Width  = p.GetBarcodeHeightinPixel();
                base.Height = p.GetBarcodeWidthinPixel();
            }

			
        }

        /// <summary>
        /// This method is used to create a barcode and save it into a Bitmap object (System.Drawing.Bitmap).
        /// </summary>
        public System.Drawing.Bitmap GenerateBarcode()
        {
            // Uses the stored SetDPI rather than any screen resolution, so the bitmap's pixel size
            // follows the designer settings.
            transferUserInputs();
            return p.GenerateBarcode();
        }

        /// <summary>
        /// This method is used to create a barcode and save it into generic Stream object.
        /// This method is able to support Windows and ASP.NET platform.
        /// </summary>
        public void SaveAsImage(Stream fileStream)
        {
            // The engine writes the image to the caller's stream; this method neither opens nor
            // closes it.
            transferUserInputs();
            p.GenerateBarcode(fileStream);
        }

        /// <summary>
        /// This method is used to create a barcode and save it to a file.
        /// This method is able to support Windows and ASP.NET platform.
        /// </summary>
        public void SaveAsImage(string filename)
        {
            // Same transfer and generation as the stream overload, but the engine writes to the
            // given file name.
            transferUserInputs();
            p.GenerateBarcode(filename);
        }

        #region "Properties"

        #region "General"

        /// <summary>
        /// This and the properties below are plain get/set pairs over the backing fields, with no
        /// validation in this class; the values are checked, if at all, only when p generates.
        /// </summary>
        [Category("Barcode General"), Description("Specify what barcode type will be created.")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.Planet.LinearType SetType
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        [Category("Barcode General"), Description("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
                // Invalidate queues a repaint, so changing the data redraws the control and
                // re-runs GenerateBarcode(Graphics) through OnPaint.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Copied into p.ApplyCheckDigit; whether it has any effect for the Planet type is decided
        /// by the engine, not here.
        /// </summary>
        [Category("Barcode General"), Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
        public bool ApplyCheckDigit
        {
            get
            {
                return this.applyCheckSum;
            }
            set
            {
                this.applyCheckSum = value;
            }
        }

        /// <summary>
        /// Passed to p.SetImageFormat; the Graphics overload draws directly and does not produce a
        /// file in this format.
        /// </summary>
        [Category("Barcode General"), Description("Specify the image format for saving created barcode.")]
        public System.Drawing.Imaging.ImageFormat SetImageFormat
        {
            get
            {
                return this.imageFormat;
            }
            set
            {
                this.imageFormat = value;
            }
        }
        #endregion

        #region "Size Settings"

        /// <summary>
        /// This property has the same name as the inherited UserControl.AutoSize and hides it, so
        /// code holding the control as a Control or UserControl reads the base property, not this
        /// field.
        /// </summary>
        [Category("Size Settings"), Description("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get
            {
                return this.autoresize;
            }
            set
            {
                this.autoresize = value;
            }
        }

        /// <summary>
        /// Stored and copied to p.SetUOM; no unit conversion happens in this class.
        /// </summary>
        [Category("Size Settings"), Description("Specify the unit of measurement for size settings.")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.Planet.UnitofMeasurement SetUOM
        {
            get
            {
                return this.uom;
            }
            set
            {
                this.uom = value;
            }
        }

        /// <summary>
        /// Copied to p.SetX together with the unit in SetUOM.
        /// </summary>
        [Category("Size Settings"), Description("Specify the module width of barcode image.")]
        public float SetX
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        [Category("Size Settings"), Description("Specify the module height of barcode image.")]
        public float SetY
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }

        [Category("Size Settings"), Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get
            {
                return this.LeftSpace;
            }
            set
            {
                this.LeftSpace = value;
            }
        }

        [Category("Size Settings"), Description("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            get
            {
                return this.RightSpace;
            }
            set
            {
                this.RightSpace = value;
            }
        }

        [Category("Size Settings"), Description("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get
            {
                return this.TopSpace;
            }
            set
            {
                this.TopSpace = value;
            }
        }

        [Category("Size Settings"), Description("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get
            {
                return this.BottomSpace;
            }
            set
            {
                this.BottomSpace = value;
            }
        }

        /// <summary>
        /// Applies to the Bitmap, stream and file outputs only; painting on screen or to a printer
        /// Graphics uses that device's DpiX instead.
        /// </summary>
        [Category("Size Settings"), Description("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            get
            {
                return this.dpi;
            }
            set
            {
                this.dpi = value;
            }
        }

        /// <summary>
        /// Besides being passed to p, this decides whether GenerateBarcode(Graphics) swaps the
        /// control's width and height.
        /// </summary>
        [Category("Size Settings"), Description("Specify the rotation orientation of barcode image.")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.Planet.Rotation SetRotation
        {
            get
            {
                return this.rotation;
            }
            set
            {
                this.rotation = value;
            }
        }

        /// <summary>
        /// This value goes to p.SetWidth; the control's own Width is set afterward from the
        /// engine's pixel result, not from this value.
        /// </summary>
        [Category("Size Settings"), Description("Specify the width of barcode image.")]
        public float  SetWidth
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        /// <summary>
        /// Like SetWidth, this is an engine input; the control's Height comes from the engine's
        /// measured pixel size.
        /// </summary>
        [Category("Size Settings"), Description("Specify the height of barcode image.")]
        public float SetHeight
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        #endregion

        #region "Color Settings"

        /// <summary>
        /// Copied to p.SetBackgroundColor on each transfer.
        /// </summary>
        [Category("Color Settings"), Description("Specify the background color of created barcode image.")]
        public System.Drawing.Color SetBackgroundColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                this.backColor = value;
            }
        }

        /// <summary>
        /// Copied to p.SetColor on each transfer.
        /// </summary>
        [Category("Color Settings"), Description("Specify the bar color of created barcode image.")]
        public System.Drawing.Color SetColor
        {
            get
            {
                return this.barColor;
            }
            set
            {
                this.barColor = value;
            }
        }
        #endregion

        #region "Text Settings"

        /// <summary>
        /// Copied to p.SetTextVisible; whether the text is drawn is left to the engine.
        /// </summary>
        [Category("Text Settings"), Description("Enable it to show the input data of barcode.")]
        public bool SetTextVisible
        {
            get
            {
                return this.showContent;
            }
            set
            {
                this.showContent = value;
            }
        }

        /// <summary>
        /// The Font object is passed to p by reference; this class neither clones nor disposes it.
        /// </summary>
        [Category("Text Settings"), Description("Specify the font style of barcode visible text.")]
        public System.Drawing.Font SetFont
        {
            get
            {
                return this.textFont;
            }
            set
            {
                this.textFont = value;
            }
        }

        /// <summary>
        /// Copied to p.SetFontColor on each transfer.
        /// </summary>
        [Category("Text Settings"), Description("Specify the color of barcode visible text.")]
        public System.Drawing.Color SetFontColor
        {
            get
            {
                return this.textFontColor;
            }
            set
            {
                this.textFontColor = value;
            }
        }
        #endregion

        #region "Code39 Special"

        /// <summary>
        /// The public name IG differs from its backing field SetGap; both reach the engine as p.IG.
        /// </summary>
        [Category("Code39 Special"), Description("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
        public float IG
        {
            get
            {
                return this.SetGap;
            }
            set
            {
                this.SetGap = value;
            }
        }

        /// <summary>
        /// The setter stores any value, including ones outside the 2 to 3 range in the description,
        /// and passes it to p.SetWidetoNarrowXRatio.
        /// </summary>
        [Category("Code39 Special"), Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
        public float SetWidetoNarrowXRatio
        {
            get
            {
                return this.SetN;
            }
            set
            {
                this.SetN = value;
            }
        }

        /// <summary>
        /// Backs SetStartStopChars, which is copied to p.SetStartStopCharsVisible.
        /// </summary>
        [Category("Code39 Special"), Description("Enable it to show the start and stop characters in Code39 text.")]
        public bool SetStartStopCharsVisible
        {
            get
            {
                return this.SetStartStopChars;
            }
            set
            {
                this.SetStartStopChars = value;
            }
        }

        #endregion

        #region "Code128 & Gs1128 Special"

        /// <summary>
        /// Backs isTilde, which is copied to p.ApplyTilde.
        /// </summary>
        [Category("Code128 & Gs1128 Special"), Description("Enable it to specify special characters in Code128 and Gs1128 input data.")]
        public bool ApplyTilde
        {
            get
            {
                return this.isTilde;
            }
            set
            {
                this.isTilde = value;
            }
        }

        #endregion

        #region "Planet/Postnet Special"
        /// <summary>
        /// Backs fEReduction; the set accessor is declared before get, which does not change
        /// behaviour.
        /// </summary>
        [Category("Planet/Postnet Special"), Description("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
        public float SetYRatio
        {
            set
            {
                this.fEReduction = value;
            }
            get
            {
                return this.fEReduction;
            }
        }
        #endregion
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BCWinPlanet
            // 
            this.Name = "LinearWinForm";
            this.Size = new System.Drawing.Size(277, 76);
            this.ResumeLayout(false);

        }
        #endregion

       
    }
}
