/*
 * Wraps a Datamatrix generator in a Windows Forms control, using the same arrangement as the
 * one-dimensional control. Private fields seeded from Datamatrix defaults back the public
 * properties, and updateValue copies all of them into the one Datamatrix instance before any draw
 * or export. Painting draws at the screen's DPI and then sizes the control from the generator's
 * pixel sizes, while the Bitmap and SaveAsImage overloads output at the configured DPI.
 */
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;


namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
    /// <summary>
    /// The designer toolbox shows this control with the bitmap resource named logo.bmp, looked up
    /// relative to this type.
    /// </summary>
    [ToolboxBitmap(typeof(BCWinDatamatrix), "logo.bmp")]
    public class BCWinDatamatrix : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each field is seeded from the matching Datamatrix default and is the only store for its
        /// property. objDM sees a new value only after updateValue runs.
        /// </summary>
        private string _setdata = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultData;
        private bool _applytilde = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultProcessTilde;
        private GALDALIA.NetWinBarcodeGeneratorTrial.All.DatamatrixEncodingMode _setencoding = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultEncoding;
        private GALDALIA.NetWinBarcodeGeneratorTrial.All.DatamatrixFormat _setdatamatrixformat = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultFormat;
        private System.Drawing.Imaging.ImageFormat _setimageformat = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultImageFormat;
        private bool _autosize = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultResizeImage;
        private GALDALIA.NetWinBarcodeGeneratorTrial.All.UnitofMeasurement _setuom = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultUOM;
        private float _setmodulesize = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultModuleSize;
        private float _setleftspace = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultLeftMargin;
        private float _setrightspace = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultRightMargin;
        private float _settopspace = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultTopMargin;
        private float _setbottomspace = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultBottomMargin;
        private int _setdpi = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultResolution;
        private GALDALIA.NetWinBarcodeGeneratorTrial.All.Rotation _setrotation = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultRotate;
        private float _setwidth = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultImageWidth;
        private float _setheight = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultImageHeight;
        private System.Drawing.Color _setbackcolor = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultBackgroundColor;
        private System.Drawing.Color _setmodulecolor = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultModuleColor;
        private GALDALIA.NetWinBarcodeGeneratorTrial.All.DatamatrixFNC1 _setfnc1mode = GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix.DefaultFNC1Mode;
        /// <summary>
        /// A single generator is shared by painting and all exports. Its settings are overwritten
        /// from the fields on every updateValue call, so anything set on it directly is lost at the
        /// next paint or save.
        /// </summary>
        private GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix objDM = new GALDALIA.NetWinBarcodeGeneratorTrial.All.Datamatrix();


        /// <summary>
        /// The explicit base() call matches the implicit one, and the field initializers already
        /// supply every default, so the body is empty.
        /// </summary>
        public BCWinDatamatrix()
            : base()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        /// <summary>
        /// Painting always regenerates from the current fields. Setting the data repaints the
        /// control; after changing another property the caller invalidates or refreshes it.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            updateValue();
            // The symbol is drawn before base.OnPaint raises the Paint event, so any Paint
            // handlers draw over it.
            GenerateBarcode(e.Graphics);
            base.OnPaint(e);
        }

        /// <summary>
        /// Pushes every field into objDM in a fixed one-to-one mapping; _setbackcolor feeds
        /// SetBackgroundColor and _setfnc1mode feeds SetFNC1. A field added to this control must be
        /// copied here, or the generator keeps its own default for it.
        /// </summary>
        private void updateValue()
        {
            objDM.SetData = _setdata;
            objDM.ApplyTilde = _applytilde;
            objDM.SetEncodingMode = _setencoding;
            objDM.SetDatamatrixFormat = _setdatamatrixformat;
            objDM.SetImageFormat = _setimageformat;
            objDM.AutoSize = _autosize;
            objDM.SetUOM = _setuom;
            objDM.SetModuleSize = _setmodulesize;
            objDM.SetLeftSpace = _setleftspace;
            objDM.SetRightSpace = _setrightspace;
            objDM.SetTopSpace = _settopspace;
            objDM.SetBottomSpace = _setbottomspace;
            objDM.SetDPI = _setdpi;
            objDM.SetRotation = _setrotation;
            objDM.SetWidth = _setwidth;
            objDM.SetHeight = _setheight;
            objDM.SetBackgroundColor = _setbackcolor;
            objDM.SetModuleColor = _setmodulecolor;
            objDM.SetFNC1 = _setfnc1mode;
        }

        /// <summary>
        /// Method is used to paint barcode image by graphics. 
        /// </summary>
        /// <param name="graphics">Specify System.Windows.Forms.Control.CreateGraphics.</param>
        public void GenerateBarcode(Graphics graphics)
        {
            // Copies the current properties before the Graphics is prepared, so the draw below
            // never uses stale settings.
            updateValue();

            // Pixel units at scale 1 make the generator's drawing coordinates land on device
            // pixels, whatever unit and scale the caller's Graphics had before.
            graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            graphics.PageScale = 1;
            // SetDPI is held aside while the symbol is drawn at the device's horizontal DPI, then
            // restored so bitmap and file output still use the configured value. With SetDPI 300
            // on a 96 DPI screen, the draw runs at 96 and objDM returns to 300. The int cast
            // truncates any fractional DpiX.
            int _tempdpi = objDM.SetDPI; ;
            objDM.SetDPI = (int)graphics.DpiX;
            objDM.GenerateBarcode(graphics);
            objDM.SetDPI = _tempdpi;

            // Only these two rotations map the symbol's width to the control's width; every other
            // value swaps them. A symbol 120 pixels wide and 140 high gives a 120 by 140 control
            // here, or 140 by 120 otherwise.
            if (this.SetRotation == Rotation.RotateNoneFlipNone || this.SetRotation == Rotation.RotateUp)
            {
                this.Width = objDM.GetBarcodeWidthinPixel();
                this.Height = objDM.GetBarcodeHeightinPixel();
            }
            else
            {
                this.Width = objDM.GetBarcodeHeightinPixel();
                this.Height = objDM.GetBarcodeWidthinPixel();
            }
        }

        /// <summary>
        /// Method is used to return barcode image as System.Drawing.Bitmap. 
        /// </summary>
        /// <returns>Returns barcode image as System.Drawing.Bitmap.</returns>
        public System.Drawing.Bitmap GenerateBarcode()
        {
            // This overload renders at the configured SetDPI and leaves the control's size
            // unchanged.
            updateValue();
            return objDM.GenerateBarcode();
        }

        /// <summary>
        /// Method is used to save barcode image as filestream. Only PNG, JPEG and Gif files can be saved.
        /// </summary>
        /// <param name="fileStream">Specify the output filestream of barcode image.</param>
        public void SaveAsImage(System.IO.Stream fileStream)
        {
            // The image goes to the caller's stream at SetDPI, in the SetImageFormat value that
            // updateValue has just copied.
            updateValue();
            objDM.GenerateBarcode(fileStream);
        }

        /// <summary>
        /// Method is used to save barcode image as file. Only PNG, JPEG and Gif files can be saved.
        /// </summary>
        /// <param name="filename">Specify the filename of new barcode image file.</param>
        public void SaveAsImage(string filename)
        {
            // Same flow as the stream overload, except the generator receives the file name.
            updateValue();
            objDM.GenerateBarcode(filename);
        }

        [System.ComponentModel.Description("Specify the input data that will be encoded in barcode.")]
        [System.ComponentModel.Category("Barcode General")]
        public string SetData
        {
            get { return _setdata; }
            // This is the only setter here that calls Invalidate, so new data repaints by itself.
            // Every other property needs an explicit Invalidate or Refresh to show on screen.
            set { _setdata = value; this.Invalidate(); }
        }
        [System.ComponentModel.Description("Enable it to specify special characters in Datamatrix input data.")]
        [System.ComponentModel.Category("Barcode General")]
        public bool ApplyTilde
        {
            get { return _applytilde; }
            set { _applytilde = value; }
        }
        [System.ComponentModel.Description("Specify the encoding mode of Datamatrix.")]
        [System.ComponentModel.Category("Barcode General")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.All.DatamatrixEncodingMode SetEncodingMode
        {
            get { return _setencoding; }
            set { _setencoding = value; }
        }

        /// <summary>
        /// The format value is passed unchanged to the generator's SetDatamatrixFormat on the next
        /// updateValue.
        /// </summary>
        [System.ComponentModel.Description("Specify the format mode of Datamatrix.")]
        [System.ComponentModel.Category("Barcode General")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.All.DatamatrixFormat SetDatamatrixFormat
        {
            get { return _setdatamatrixformat; }
            set { _setdatamatrixformat = value; }
        }
        /// <summary>
        /// Declared without override or new, this bool hides the inherited AutoSize. Code that
        /// holds the control as a Control or UserControl therefore reaches the base property, not
        /// _autosize.
        /// </summary>
        [System.ComponentModel.Category("Size Settings")]
        [System.ComponentModel.Description("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get { return _autosize; }
            set { _autosize = value; }
        }
        [System.ComponentModel.Description("Specify the unit of measurement for size settings.")]
        [System.ComponentModel.Category("Size Settings")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.All.UnitofMeasurement SetUOM
        {
            get { return _setuom; }
            set { _setuom = value; }
        }
        /// <summary>
        /// A single value goes to the generator's SetModuleSize; unlike the linear control, this
        /// control has no separate bar width and height.
        /// </summary>
        [System.ComponentModel.Description("Specify the module width of barcode image.")]
        [System.ComponentModel.Category("Size Settings")]
        public float SetModuleSize
        {
            get { return _setmodulesize; }
            set { _setmodulesize = value; }
        }
        [System.ComponentModel.Description("Specify the left space of barcode image bars.")]
        [System.ComponentModel.Category("Size Settings")]
        public float SetLeftSpace
        {
            get { return _setleftspace; }
            set { _setleftspace = value; }
        }
        [System.ComponentModel.Description("Specify the right space of barcode image bars.")]
        [System.ComponentModel.Category("Size Settings")]
        public float SetRightSpace
        {
            get { return _setrightspace; }
            set { _setrightspace = value; }
        }
        [System.ComponentModel.Description("Specify the space upper barcode image bars.")]
        [System.ComponentModel.Category("Size Settings")]
        public float SetTopSpace
        {
            get { return _settopspace; }
            set { _settopspace = value; }
        }
        [System.ComponentModel.Description("Specify the space below barcode image bars.")]
        [System.ComponentModel.Category("Size Settings")]
        public float SetBottomSpace
        {
            get { return _setbottomspace; }
            set { _setbottomspace = value; }
        }
        /// <summary>
        /// Used for Bitmap and file output. The paint path temporarily swaps it for the device DPI,
        /// then restores it.
        /// </summary>
        [System.ComponentModel.Description("Specify barcode image resolution in DPI.")]
        [System.ComponentModel.Category("Size Settings")]
        public int SetDPI
        {
            get { return _setdpi; }
            set { _setdpi = value; }
        }
        /// <summary>
        /// Besides orientation, this value decides whether the control's width and height are
        /// swapped after each paint.
        /// </summary>
        [System.ComponentModel.Description("Specify the rotation orientation of barcode image.")]
        [System.ComponentModel.Category("Size Settings")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.All.Rotation SetRotation
        {
            get { return _setrotation; }
            set { _setrotation = value; }
        }
        /// <summary>
        /// Sent to the generator's SetWidth and SetHeight. The control's own Width and Height come
        /// from the generator's pixel sizes after drawing instead.
        /// </summary>
        [System.ComponentModel.Description("Specify the width of barcode image.")]
        [System.ComponentModel.Category("Size Settings")]
        public float SetWidth
        {
            get { return _setwidth; }
            set { _setwidth = value; }
        }
        [System.ComponentModel.Description("Specify the height of barcode image.")]
        [System.ComponentModel.Category("Size Settings")]
        public float SetHeight
        {
            get { return _setheight; }
            set { _setheight = value; }
        }
        [System.ComponentModel.Description("Specify the background color of created barcode image.")]
        [System.ComponentModel.Category("Color Settings")]
        public System.Drawing.Color SetBackgroundColor
        {
            get { return _setbackcolor; }
            set { _setbackcolor = value; }
        }
        [System.ComponentModel.Description("Specify the module color of created barcode image.")]
        [System.ComponentModel.Category("Color Settings")]
        public System.Drawing.Color SetModuleColor
        {
            get { return _setmodulecolor; }
            set { _setmodulecolor = value; }
        }
        [System.ComponentModel.Description("Specify the image format for saving created barcode.")]
        [System.ComponentModel.Category("Barcode General")]
        public System.Drawing.Imaging.ImageFormat SetImageFormat
        {
            get { return _setimageformat; }
            set { _setimageformat = value; }
        }
        /// <summary>
        /// Copied to the generator's SetFNC1 with the other settings. Like every property except
        /// SetData, changing it does not repaint the control.
        /// </summary>
        [System.ComponentModel.Description("Specify the FNC1 mode for GS1 compatible Datamatrix.")]
        [System.ComponentModel.Category("Datamatrix Special")]
        public GALDALIA.NetWinBarcodeGeneratorTrial.All.DatamatrixFNC1 SetFNC1
        {
            get { return _setfnc1mode; }
            set { _setfnc1mode = value; }
        }
    }
}
