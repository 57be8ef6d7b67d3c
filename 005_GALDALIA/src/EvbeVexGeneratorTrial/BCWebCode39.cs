using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections.Specialized;
using GALDALIA.EvbeVexGeneratorTrial.Resources;
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using GALDALIA.EvbeVexGeneratorTrial.Code39;
using GALDALIA.NetWinBarcodeGeneratorTrial.Code39;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    [ToolboxBitmap(typeof(BCWebCode39), "logo.bmp")]
    public class BCWebCode39 : WebControl
    {
        private LinearType m_type;
        private string m_data;
        private bool m_addCheckSum;
        private bool m_resizeImage;
        private UnitofMeasurement m_uom;
        private float m_x;
        private float m_y;
        private float m_leftSpace;
        private float m_rightSpace;
        private float m_topSpace;
        private float m_bottomSpace;
        private int m_resolution;
        private Rotation m_rotate;
        private float m_imageWidth;
        private float m_imageHeight;
        private Color m_backcolor;
        private Color m_barcolor;
        private bool m_showText;
        private Font m_textFont;
        private Color m_fontcolor;
        private ImageFormat m_imageFormat;
        private String m_sData;
        private float m_sSeparation;
        private int m_ZXval;
        private float m_intercharGap;
        private float m_n;
        private bool m_showStartStopChar;
        private NetWinBarcodeGeneratorTrial.Native.G02 m_ZIF;
        private float m_bearerBarWidth;
        private bool m_processTilde;
        private NetWinBarcodeGeneratorTrial.Native.G01 m_CBSC;
        private NetWinBarcodeGeneratorTrial.Native.G01 m_CBEC;
        private float m_barHeightRatio;

        private string m_SelfURLName = "GALDALIA.EvbeVexGeneratorTrial.Code39.aspx";

        private Code39.Code39 m_code39 = null;

        public BCWebCode39()
            : base(HtmlTextWriterTag.Img)
        {
            m_type = Code39.Code39.DefaultType;
            m_data = Code39.Code39.DefaultData;
            m_addCheckSum = Code39.Code39.DefaultAddCheckSum;
            m_resizeImage = Code39.Code39.DefaultResizeImage;
            m_uom = Code39.Code39.DefaultUOM;
            m_x = Code39.Code39.DefaultBarWidth;
            m_y = Code39.Code39.DefaultBarHeight;
            m_leftSpace = Code39.Code39.DefaultLeftMargin;
            m_rightSpace = Code39.Code39.DefaultRightMargin;
            m_topSpace = Code39.Code39.DefaultTopMargin;
            m_bottomSpace = Code39.Code39.DefaultBottomMargin;
            m_resolution = Code39.Code39.DefaultResolution;
            m_rotate = Code39.Code39.DefaultRotate;
            m_imageWidth = Code39.Code39.DefaultImageWidth;
            m_imageHeight = Code39.Code39.DefaultImageHeight;
            m_barcolor = Code39.Code39.DefaultBarColor;
            m_backcolor = Code39.Code39.DefaultBackgroundColor;
            m_showText = Code39.Code39.DefaultShowText;
            m_textFont = Code39.Code39.DefaultTextFont;
            m_fontcolor = Code39.Code39.DefaultTextFontColor;
            m_imageFormat = Code39.Code39.DefaultImageFormat;
            m_sData = Code39.Code39.DefaultSData;
            m_sSeparation = Code39.Code39.DefaultSSeparation;
            m_ZXval = Code39.Code39.DefaultUPCENumber;
            m_intercharGap = Code39.Code39.DefaultInterGap;
            m_n = Code39.Code39.DefaultN;
            m_showStartStopChar = Code39.Code39.DefaultShowStartStopChar;
            m_ZIF = Code39.Code39.DefaultBearerBars;
            m_bearerBarWidth = Code39.Code39.DefaultBearerBarWidth;
            m_processTilde = Code39.Code39.DefaultProcessTilde;
            m_barHeightRatio = Code39.Code39.DefaultBarHeightRatio;
            m_CBSC = Code39.Code39.DefaultCodabarStartChar;
            m_CBEC = Code39.Code39.DefaultCodabarStopChar;

            m_code39 = new GALDALIA.EvbeVexGeneratorTrial.Code39.Code39();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        protected override void AddAttributesToRender(HtmlTextWriter output)
        {
            m_code39.SetType = m_type;
            m_code39.SetData = m_data;
            m_code39.ApplyCheckDigit = m_addCheckSum;
            m_code39.AutoSize = m_resizeImage;
            m_code39.SetUOM = m_uom;
            m_code39.SetX = m_x;
            m_code39.SetY = m_y;
            m_code39.SetLeftSpace = m_leftSpace;
            m_code39.SetRightSpace = m_rightSpace;
            m_code39.SetTopSpace = m_topSpace;
            m_code39.SetBottomSpace = m_bottomSpace;
            m_code39.SetDPI = m_resolution;
            m_code39.SetRotation = m_rotate;
            m_code39.SetWidth = m_imageWidth;
            m_code39.SetHeight = m_imageHeight;
            m_code39.SetBackgroundColor = m_backcolor;
            m_code39.SetColor = m_barcolor;
            m_code39.SetTextVisible = m_showText;
            m_code39.SetFont = m_textFont;
            m_code39.SetFontColor = m_fontcolor;
            m_code39.SetImageFormat = m_imageFormat;
            m_code39.XD = m_sData;
            m_code39.XZ = m_sSeparation;
            m_code39.ZX = m_ZXval;
            m_code39.IG = m_intercharGap;
            m_code39.SetWidetoNarrowXRatio = m_n;
            m_code39.SetStartStopCharsVisible = m_showStartStopChar;
            m_code39.ZIF = m_ZIF;
            m_code39.ApplyTilde = m_processTilde;
            m_code39.CBSC = m_CBSC;
            m_code39.CBEC = m_CBEC;
            m_code39.SetYRatio = m_barHeightRatio;

            m_code39.ApplySettings();

            output.AddAttribute(HtmlTextWriterAttribute.Src, GetResourceUrl(m_SelfURLName), false);
            base.AddAttributesToRender(output);
        }

        private string GetResourceUrl(string url)
        {
            string p = PrepareImageUrlParams();
            if (p != "")
                return url + "?" + p;
            else
                return url;
        }

        public string PrepareImageUrlParams()
        {
            NameValueCollection nvc1D = WebCode39Response.PrepareHttpString1D(m_code39);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (Int32 i = 0; i < nvc1D.Count; i++)
            {
                if (i != 0)
                    sb.Append("&");
                sb.Append(nvc1D.GetKey(i));
                sb.Append("=");
                sb.Append(HttpUtility.UrlEncode(nvc1D.Get(i)));
            }

            return sb.ToString();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter output)
        {
            base.RenderContents(output);
        }

        #region properties

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify what barcode type will be created.")]
        public LinearType SetType
        {
            get  { return m_type; }
            set { m_type = value; }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the input data that will be encoded in barcode.")]
        public string SetData
        {
            get { return m_data; }
            set { m_data = value; }
        }

        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25.")]
        public bool ApplyCheckDigit
        {
            get { return m_addCheckSum; }
            set { m_addCheckSum = value; }
        }
        
        [CategoryAttribute("Barcode General"),
        DescriptionAttribute("Specify the image format for saving created barcode.")]
        public ImageFormat SetImageFormat
        {
            set { m_imageFormat = value; }
            get { return m_imageFormat; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            set { m_resizeImage = value; }
            get { return m_resizeImage; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the unit of measurement for size settings.")]
        public UnitofMeasurement SetUOM
        {
            set { m_uom = value; }
            get { return m_uom; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the module width of barcode image.")]
        public float SetX
        {
            set { m_x = value; }
            get { return m_x; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the module height of barcode image.")]
        public float SetY
        {
            set { m_y = value; }
            get { return m_y; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            set { m_leftSpace = value; }
            get { return m_leftSpace; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the right space of barcode image bars.")]
        public float SetRightSpace
        {
            set { m_rightSpace = value; }
            get { return m_rightSpace; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            set { m_topSpace = value; }
            get { return m_topSpace; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            set { m_bottomSpace = value; }
            get { return m_bottomSpace; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            set { m_resolution = value; }
            get { return m_resolution; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the rotation orientation of barcode image.")]
        public Rotation SetRotation
        {
            get { return m_rotate; }
            set { m_rotate = value; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the width of barcode image.")]
        public float SetWidth
        {
            get { return m_imageWidth; }
            set { m_imageWidth = value; }
        }

        [CategoryAttribute("Size Settings"),
        DescriptionAttribute("Specify the height of barcode image.")]
        public float SetHeight
        {
            get { return m_imageHeight; }
            set { m_imageHeight = value; }
        }

        [CategoryAttribute("Color Settings"),
        DescriptionAttribute("Specify the background color of created barcode image.")]
        public Color SetBackgroundColor
        {
            set { m_backcolor = value; }
            get { return m_backcolor; }
        }

        [CategoryAttribute("Color Settings"),
        DescriptionAttribute("Specify the bar color of created barcode image.")]
        public Color SetColor
        {
            set { m_barcolor = value; }
            get { return m_barcolor; }
        }

        [CategoryAttribute("Text Settings"),
        DescriptionAttribute("Enable it to show the input data of barcode.")]
        public bool SetTextVisible
        {
            set { m_showText = value; }
            get { return m_showText; }
        }

        [CategoryAttribute("Text Settings"),
        DescriptionAttribute("Specify the font style of barcode visible text.")]
        public Font SetFont
        {
            set { m_textFont = value; }
            get { return m_textFont; }
        }

        [CategoryAttribute("Text Settings"),
        DescriptionAttribute("Specify the color of barcode visible text.")]
        public Color SetFontColor
        {
            set { m_fontcolor = value; }
            get { return m_fontcolor; }
        }

        [CategoryAttribute("Code39 Special"),
        DescriptionAttribute("Inter-characters gap for Code39 whose value is a multiple of SetX.")]
        public float IG
        {
            set { m_intercharGap = value; }
            get { return m_intercharGap; }
        }

        [CategoryAttribute("Code39 Special"),
        DescriptionAttribute("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3.")]
        public float SetWidetoNarrowXRatio
        {
            set { m_n = value; }
            get { return m_n; }
        }

        [CategoryAttribute("Code39 Special"),
        DescriptionAttribute("Enable it to show the start and stop characters in Code39 text.")]
        public bool SetStartStopCharsVisible
        {
            set { m_showStartStopChar = value; }
            get { return m_showStartStopChar; }
        }

        [CategoryAttribute("Code128 & Gs1128 Special"),
        DescriptionAttribute("Enable it to specify special characters in Code128 and Gs1128 input data.")]
        public bool ApplyTilde
        {
            set { m_processTilde = value; }
            get { return m_processTilde; }
        }

        [CategoryAttribute("Planet/Postnet Special"),
        DescriptionAttribute("Specify the height ratio of short bar to tall bar for Planet and Postnet.")]
        public float SetYRatio
        {
            set { m_barHeightRatio = value; }
            get { return m_barHeightRatio; }
        }

        #endregion
    }
}
