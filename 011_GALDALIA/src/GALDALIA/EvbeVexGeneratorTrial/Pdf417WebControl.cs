/*
 * Renders a PDF417 barcode as an HTML img element whose src is an image handler URL carrying every
 * setting in its query string. The properties only store values in private fields seeded from the
 * Pdf417.Pdf417 defaults. Nothing reaches the _pdf417 engine until AddAttributesToRender copies
 * all fields into it and calls BuildEngine. The URL is then built from the engine's state through
 * WebPdf417Response.PrepareHttpString2D. The control writes no image bytes; the browser fetches
 * them from the src URL.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Pdf417 = GALDALIA.NetWinBarcodeGeneratorTrial.Pdf417;
using GALDALIA.EvbeVexGeneratorTrial;
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using GALDALIA.EvbeVexGeneratorTrial.Native;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    /// <summary>
    /// ToolboxBitmap takes the designer toolbox icon from the embedded resource logo.bmp located by
    /// this type.
    /// </summary>
    [ToolboxBitmap(typeof(Pdf417WebControl), "logo.bmp")]
    public class Pdf417WebControl : WebControl
    {
        /// <summary>
        /// Pending settings that are copied into _pdf417 only while attributes render. A change
        /// made after rendering needs another render before it appears in the URL.
        /// </summary>
        private string _srcData;
        private bool _bApplyTilde;
        private Pdf417.Pdf417EncodingMode _encodingMode;
        private Pdf417.Pdf417ECL _ecl;
        private int _nRows;
        private int _nColumns;
        private bool _bCompact;
        private ImageFormat _imgFormat;
        private bool _bAutoSize;
        private Pdf417.UnitofMeasurement _uom;
        private float _x;
        private float _xratio;
        private float _leftMargin;
        private float _rightMargin;
        private float _topMargin;
        private float _bottomMargin;
        private int _dpi;
        private Pdf417.Rotation _rotate;
        private float _width;
        private float _height;
        private Color _bgColor;
        private Color _moduleColor;
        /// <summary>
        /// One engine instance per control, refilled on every render and then read back to build
        /// the query string.
        /// </summary>
        private Pdf417.Pdf417 _pdf417;
        /// <summary>
        /// Relative URL that becomes the img src, with the query string appended when it is not
        /// empty.
        /// </summary>
        private string _handlerName = "GALDALIA.EvbeVexGeneratorTrial.Pdf417.aspx";

        /// <summary>
        /// base(HtmlTextWriterTag.Img) makes the control render as an img element. Every field
        /// starts from the matching static default of Pdf417.Pdf417, so an untouched control
        /// encodes DefaultData.
        /// </summary>
        public Pdf417WebControl()
            : base(HtmlTextWriterTag.Img)
        {
            _srcData = Pdf417.Pdf417.DefaultData;
            _bApplyTilde = Pdf417.Pdf417.DefaultProcessTilde;
            _encodingMode = Pdf417.Pdf417.DefaultEncoding;
            _ecl = Pdf417.Pdf417.DefaultECL;
            _nRows = Pdf417.Pdf417.DefaultRows;
            _nColumns = Pdf417.Pdf417.DefaultColumns;
            _bCompact = Pdf417.Pdf417.DefaultCompact;
            _imgFormat = Pdf417.Pdf417.DefaultImageFormat;
            _bAutoSize = Pdf417.Pdf417.DefaultResizeImage;
            _uom = Pdf417.Pdf417.DefaultUOM;
            _x = Pdf417.Pdf417.DefaultBarWidth;
            _xratio = Pdf417.Pdf417.DefaultBarRatio;
            _leftMargin = Pdf417.Pdf417.DefaultLeftMargin;
            _rightMargin = Pdf417.Pdf417.DefaultRightMargin;
            _topMargin = Pdf417.Pdf417.DefaultTopMargin;
            _bottomMargin = Pdf417.Pdf417.DefaultBottomMargin;
            _dpi = Pdf417.Pdf417.DefaultResolution;
            _rotate = Pdf417.Pdf417.DefaultRotate;
            _width = Pdf417.Pdf417.DefaultImageWidth;
            _height = Pdf417.Pdf417.DefaultImageHeight;
            _moduleColor = Pdf417.Pdf417.DefaultModuleColor;
            _bgColor = Pdf417.Pdf417.DefaultBackgroundColor;
            _pdf417 = new Pdf417.Pdf417();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        protected override void AddAttributesToRender(HtmlTextWriter output)
        {
            // All settings are pushed before BuildEngine runs, and BuildEngine runs before the URL
            // is built, because PrepareHttpString2D reads the engine and not these fields.
            // Reordering would put stale values in the query string.
            _pdf417.SetData = _srcData;
            _pdf417.ApplyTilde = _bApplyTilde;
            _pdf417.SetEncodingMode = _encodingMode;
            _pdf417.SetECL = _ecl;
            _pdf417.SetRows = _nRows;
            _pdf417.SetColumns = _nColumns;
            _pdf417.Pdf417Compact = _bCompact;
            _pdf417.SetImageFormat = _imgFormat;
            _pdf417.AutoSize = _bAutoSize;
            _pdf417.SetUOM = _uom;
            _pdf417.SetX = _x;
            _pdf417.SetXRatio = _xratio;
            _pdf417.SetLeftSpace = _leftMargin;
            _pdf417.SetRightSpace = _rightMargin;
            _pdf417.SetTopSpace = _topMargin;
            _pdf417.SetBottomSpace = _bottomMargin;
            _pdf417.SetDPI = _dpi;
            _pdf417.SetRotation = _rotate;
            _pdf417.SetWidth = _width;
            _pdf417.SetHeight = _height;
            _pdf417.SetBackgroundColor = _bgColor;
            _pdf417.SetModuleColor = _moduleColor;
            _pdf417.BuildEngine();
            // false tells the writer not to encode the value again; the parameter values were
            // already URL-encoded in PrepareImageUrlParams.
            output.AddAttribute(HtmlTextWriterAttribute.Src,
                addParamsIfSet(_handlerName), false);
            // The base call adds the remaining WebControl attributes after src.
            base.AddAttributesToRender(output);
        }

        private string addParamsIfSet(string a_strURL)
        {
            // An empty parameter string leaves the handler name bare, with no trailing '?'.
            string strParams = PrepareImageUrlParams();
            if (strParams != "")
            {
                return a_strURL + "?" + strParams;
            }
            return a_strURL;
        }

        /// <summary>
        /// Reads _pdf417, so a call before the first render reflects a freshly constructed engine
        /// rather than the properties set on this control.
        /// </summary>
        public string PrepareImageUrlParams()
        {
            System.Collections.Specialized.NameValueCollection http_props =
                WebPdf417Response.PrepareHttpString2D(_pdf417);
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Writes key=value pairs joined by '&', URL-encoding only the values. A pair with key
            // a and value "x y" becomes a=x+y.
            for (int i = 0; i < http_props.Count; i++)
            {
                if (i != 0)
                    sb.Append("&");
                sb.Append(http_props.GetKey(i));
                sb.Append("=");
                sb.Append(
                    HttpUtility.UrlEncode(http_props.Get(i)));
            }
            return sb.ToString();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        /// <summary>
        /// Adds nothing between the tags; an img element carries everything in its attributes.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter output)
        {
            base.RenderContents(output);
        }

        #region "Set Properties"

        /// <summary>
        /// Stored as given. A null or empty string is not rejected here and is copied to the engine
        /// unchanged at render.
        /// </summary>
        [Description("Specify the input data that will be encoded in barcode.")]
        [Category("Barcode General")]
        public string SetData
        {
            set { _srcData = value; }
            get { return _srcData; }
        }

        [Description("Enable it to specify special characters in Pdf417 input data.")]
        [Category("Barcode General")]
        public bool ApplyTilde
        {
            set { _bApplyTilde = value; }
            get { return _bApplyTilde; }
        }

        [Description("Specify the encoding mode of Pdf417.")]
        [Category("Barcode General")]
        public Pdf417.Pdf417EncodingMode SetEncodingMode
        {
            set { _encodingMode = value; }
            get { return _encodingMode; }
        }

        [Description("Specify the error correction level of Pdf417, valid from Level0 to Level8. The minimum ECL recommended is Level2.")]
        [Category("Barcode General")]
        public Pdf417.Pdf417ECL SetECL
        {
            set { _ecl = value; }
            get { return _ecl; }
        }

        [Description("Specify the number of Pdf417 rows.")]
        [Category("Barcode General")]
        public int SetRows
        {
            // Neither rows nor columns are range-checked in this control; both pass unchanged to
            // the engine.
            set { _nRows = value; }
            get { return _nRows; }
        }

        [Description("Specify the number of Pdf417 columns.")]
        [Category("Barcode General")]
        public int SetColumns
        {
            set { _nColumns = value; }
            get { return _nColumns; }
        }

        [Description("Enable it to create compact Pdf417 that requires less space than normal one.")]
        [Category("Barcode General")]
        public bool Pdf417Compact
        {
            set { _bCompact = value; }
            get { return _bCompact; }
        }

        [Description("Specify the image format for saving created barcode.")]
        [Category("Barcode General")]
        public ImageFormat SetImageFormat
        {
            set { _imgFormat = value; }
            get { return _imgFormat; }
        }

        [Description("Enable it to resize barcode image automatically based on input data.")]
        [Category("Size Settings")]
        public bool AutoSize
        {
            // Copied to the engine's AutoSize. SetWidth and SetHeight are sent alongside it
            // whatever its value.
            set { _bAutoSize = value; }
            get { return _bAutoSize; }
        }

        [Description("Specify the unit of measurement for size settings.")]
        [Category("Size Settings")]
        public Pdf417.UnitofMeasurement SetUOM
        {
            // The unit applies to the float size settings, which are all copied together in the
            // same render step.
            set { _uom = value; }
            get { return _uom; }
        }
        [Description("Specify the module width of barcode image.")]
        [Category("Size Settings")]
        public float SetX
        {
            set { _x = value; }
            get { return _x; }
        }

        [Description("Specify the ratio of module width to module height for Pdf417, valid from 0 to 1.")]
        [Category("Size Settings")]
        public float SetXRatio
        {
            // The 0 to 1 range in the description is not enforced here.
            set { _xratio = value; }
            get { return _xratio; }
        }

        [Description("Specify the left space of barcode image bars.")]
        [Category("Size Settings")]
        public float SetLeftSpace
        {
            set { _leftMargin = value; }
            get { return _leftMargin; }
        }

        [Description("Specify the right space of barcode image bars.")]
        [Category("Size Settings")]
        public float SetRightSpace
        {
            set { _rightMargin = value; }
            get { return _rightMargin; }
        }

        [Description("Specify the space upper barcode image bars.")]
        [Category("Size Settings")]
        public float SetTopSpace
        {
            set { _topMargin = value; }
            get { return _topMargin; }
        }

        [Description("Specify the space below barcode image bars.")]
        [Category("Size Settings")]
        public float SetBottomSpace
        {
            set { _bottomMargin = value; }
            get { return _bottomMargin; }
        }

        [Description("Specify barcode image resolution in DPI.")]
        [Category("Size Settings")]
        public int SetDPI
        {
            // An int, unlike the float size settings, and copied to SetDPI as is.
            set { _dpi = value; }
            get { return _dpi; }
        }

        [Description("Specify the rotation orientation of barcode image.")]
        [Category("Size Settings")]
        public Pdf417.Rotation SetRotation
        {
            set { _rotate = value; }
            get { return _rotate; }
        }

        [Description("Specify the width of barcode image.")]
        [Category("Size Settings")]
        public float SetWidth
        {
            set { _width = value; }
            get { return _width; }
        }

        [Description("Specify the height of barcode image.")]
        [Category("Size Settings")]
        public float SetHeight
        {
            set { _height = value; }
            get { return _height; }
        }

        [Description("Specify the background color of created barcode image.")]
        [Category("Color Settings")]
        public Color SetBackgroundColor
        {
            // Both colors are copied to the engine at render, like every other setting.
            set { _bgColor = value; }
            get { return _bgColor; }
        }

        [Description("Specify the module color of created barcode image.")]
        [Category("Color Settings")]
        public Color SetModuleColor
        {
            set { _moduleColor = value; }
            get { return _moduleColor; }
        }
        #endregion
    }
}
