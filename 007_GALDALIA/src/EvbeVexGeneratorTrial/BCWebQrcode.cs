using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Drawing.Imaging;
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;
using GALDALIA.NetWinBarcodeGeneratorTrial.All;

namespace GALDALIA.EvbeVexGeneratorTrial
{
	/// <summary>
	/// Web Forms control that renders as an &lt;img&gt; whose src points at the QR code image
	/// handler, with every symbol, size and colour setting carried in the query string.
	/// </summary>
	[ToolboxBitmap(typeof(BCWebQrcode),"logo.bmp")]
	public class BCWebQrcode : WebControl
	{
		private String mData;
        private bool mApplyTilde;
        private QrcodeEncodingMode mEncodingMode;
        private QrcodeECL mEcl;
        private int mECI;
        private QrcodeFNC1 mFNC1Mode;
        private bool mEnableStructuredAppend;
        private int mStructuredAppendCount;
        private int mStructuredAppendIndex;
        private QrcodeVersion mVersion;
        private ImageFormat mImageFormat;
        private bool mAutoSize;
        private UnitofMeasurement mUOM;
        private float mModuleSize;
		private float mLeftMargin;
		private float mRightMargin;
		private float mTopMargin;
		private float mBottomMargin;
		private int mResolution;
		private Rotation mRotate;		
		private float mWidth;
		private float mHeight;
		private Color mBackgroundColor;
		private Color mModuleColor;
        private Qrcode mQrcode;
        /// <summary>
        /// Relative file name, so the browser resolves the image URL against the page's own URL;
        /// the handler must be reachable at this name beside the page.
        /// </summary>
        private string mHandlerFileName = "GALDALIA.EvbeVexGeneratorTrial.Qrcode.aspx";
	
	    /// <summary>
	    /// Passing Img to the base class makes the control render as an &lt;img&gt; tag. Every
	    /// field starts from the matching Qrcode default, so a property the page never sets still
	    /// sends the value the handler would assume.
	    /// </summary>
	    public BCWebQrcode() 
			: base(HtmlTextWriterTag.Img)
		{			
            mData = Qrcode.DefaultData;
            mApplyTilde = Qrcode.DefaultProcessTilde;
            mEncodingMode = Qrcode.DefaultEncoding;
            mEcl = Qrcode.DefaultECL;
            mECI = Qrcode.DefaultECI;
            mFNC1Mode = Qrcode.DefaultFNC1Mode;
            mEnableStructuredAppend = Qrcode.DefaultEnableStructuredAppend;
            mStructuredAppendCount = Qrcode.DefaultStructuredAppendCount;
            mStructuredAppendIndex = Qrcode.DefaultStructuredAppendIndex;
            mVersion = Qrcode.DefaultVersion;
            mImageFormat = Qrcode.DefaultImageFormat;
            mAutoSize = Qrcode.DefaultResizeImage;
            mUOM = Qrcode.DefaultUOM;
            mModuleSize = Qrcode.DefaultModuleSize;
            mLeftMargin = Qrcode.DefaultLeftMargin;
            mRightMargin = Qrcode.DefaultRightMargin;
            mTopMargin = Qrcode.DefaultTopMargin;
            mBottomMargin = Qrcode.DefaultBottomMargin;
            mResolution = Qrcode.DefaultResolution;
            mRotate = Qrcode.DefaultRotate;
            mWidth = Qrcode.DefaultImageWidth;
            mHeight = Qrcode.DefaultImageHeight;
            mModuleColor = Qrcode.DefaultModuleColor;
            mBackgroundColor = Qrcode.DefaultBackgroundColor;
            // The control owns this Qrcode instance and rewrites all of its settings on each
            // render.
            mQrcode = new Qrcode();
		}

		/// <summary>
		/// Settings are copied into mQrcode only at render time, so property changes made anywhere
		/// in the page life cycle before rendering are all picked up.
		/// </summary>
		protected override void AddAttributesToRender(HtmlTextWriter output)
		{						
            // The setters in this control do no checks, so an out-of-range value is first seen by
            // ApplySettings below.
            mQrcode.SetData = this.mData;
            mQrcode.ApplyTilde = mApplyTilde;
            mQrcode.SetEncodingMode= this.mEncodingMode;
            mQrcode.SetECL = this.mEcl;
            mQrcode.SetECI = this.mECI;
            mQrcode.SetFNC1 = this.mFNC1Mode;  
            mQrcode.ApplyStructuredAppend = this.mEnableStructuredAppend;
            mQrcode.StructuredAppendCount = this.mStructuredAppendCount;
            mQrcode.StructuredAppendIndex = this.mStructuredAppendIndex;
            mQrcode.SetQrcodeVersion = mVersion;
            mQrcode.SetImageFormat = mImageFormat;
            mQrcode.AutoSize = mAutoSize;
            mQrcode.SetUOM = mUOM;
            mQrcode.SetModuleSize = mModuleSize;
			mQrcode.SetLeftSpace = mLeftMargin;
			mQrcode.SetRightSpace = mRightMargin;
			mQrcode.SetTopSpace = mTopMargin;
			mQrcode.SetBottomSpace = mBottomMargin;
			mQrcode.SetDPI = mResolution;
			mQrcode.SetRotation = mRotate;
			mQrcode.SetWidth = mWidth;
			mQrcode.SetHeight = mHeight;
			mQrcode.SetBackgroundColor = mBackgroundColor;
            mQrcode.SetModuleColor = mModuleColor;			
         
            // Must run after every assignment above so it validates the full set of settings, and
            // before the URL is built, because the query string is read from mQrcode's state.
            mQrcode.ApplySettings();

            // false stops the writer from HTML-encoding the URL; the values in it are already
            // URL-encoded by getParameterStr.
            output.AddAttribute(HtmlTextWriterAttribute.Src, getHandlerUrl(mHandlerFileName), false);
            base.AddAttributesToRender(output);
		}

		/// <summary>
		/// Returns the bare handler path when there are no parameters, so no trailing "?" is
		/// written.
		/// </summary>
		private string getHandlerUrl(string urlPath)
		{
			string urlStr = "";			
			urlStr = this.getParameterStr();
			if (urlStr != "") 
			{
                return urlPath + "?" + urlStr;
			}
            return urlPath;
		}

		/// <summary>
		/// Joins the handler parameters as key=value pairs separated by "&amp;", in collection
		/// order. Only the values are URL-encoded, so keys must already be URL-safe. Example:
		/// entries (a,"1") and (b,"x y") give "a=1&amp;b=x+y". An empty collection gives "".
		/// </summary>
		private string getParameterStr()
		{
            NameValueCollection parameterValueSet = WebQrcodeResponse.PrepareHttpString2D(mQrcode);
            StringBuilder retStrBuilder = new StringBuilder();            
            for (int i = 0; i < parameterValueSet.Count; i++)
            {
                // The separator goes before every pair except the first, so the string never
                // starts or ends with "&".
                if (i != 0)
                {
                    retStrBuilder.Append("&");
                }
                retStrBuilder.Append(parameterValueSet.GetKey(i));
                retStrBuilder.Append("=");
                retStrBuilder.Append(HttpUtility.UrlEncode(parameterValueSet.Get(i)));
            }
            return retStrBuilder.ToString();
		}

		///<summary>
		///Get or set the input data of the Qrcode.
		///</summary>
        [Description("Specify the input data that will be encoded in barcode.")]
		[Category("Barcode General")]
		public String SetData
		{
			// Read by the designer and by page code; the value reaches the image only through
			// AddAttributesToRender.
			get
			{
                return this.mData;
			}

			// Stored as given; null or empty data is passed on to mQrcode unchanged.
			set
			{
                this.mData = value;
			}
		}

        ///<summary>
        ///Enable specified special characters to be interpreted as escape sequences in Qrcode input data.
        ///</summary>
        [Description("Enable it to specify special characters in Qrcode input data.")]
        [Category("Barcode General")]
        public bool ApplyTilde
        {
            get
            {
                return this.mApplyTilde;
            }

            set
            {
                this.mApplyTilde = value;
            }
        }

        ///<summary>
        ///Get or set the encoding mode of the Qrcode.
        ///</summary>
        [Category("Barcode General")]
        [Description("Specify the encoding mode of Qrcode.")]
        public QrcodeEncodingMode SetEncodingMode
        {
            get
            {
                return this.mEncodingMode;
            }

            set
            {
                this.mEncodingMode = value;
            }
        }

        ///<summary>
        ///Get or set the error correction level of the Qrcode.
        ///</summary>
        [Description("Specify the error correction level of Qrcode, including L, M, Q, and H.")]
        [Category("Barcode General")]
        public QrcodeECL SetECL
        {
            get
            {
                return this.mEcl;
            }

            set
            {
                this.mEcl = value;
            }
        }

        ///<summary>
        ///Get or set the ECI of the Qrcode.
        ///</summary>
        [Description("Specify the ECI for Qrcode which enables it to encode multiple character sets and other data interpretations into one symbol.")]
        [Category("Barcode General")]
        public int SetECI
        {
            get
            {
                return this.mECI;
            }

            // Not range-checked here; ApplySettings sees the value at render time.
            set
            {
                this.mECI = value;
            }
        }

        ///<summary>
        ///Get or set the FNC1 mode.
        ///</summary>
        [Category("Barcode General")]
        [Description("Specify the FNC1 mode for GS1 compatible Qrcode.")]
        public QrcodeFNC1 SetFNC1
        {
            get
            {
                return this.mFNC1Mode;
            }

            set
            {
                this.mFNC1Mode = value;
            }
        }

        ///<summary>
        ///Get or set whether enable the structured append.
        ///</summary>
        [Description("Enable it to append multiple Qrcode into one symbol.")]
        [Category("Barcode General")]
        public bool ApplyStructuredAppend
        {
            get
            {
                return this.mEnableStructuredAppend;
            }

            set
            {
                this.mEnableStructuredAppend = value;
            }
        }

        ///<summary>
        ///Get or set the structured append count of the Qrcode.
        ///</summary>
        [Category("Barcode General")]
        [Description("Specify the structured append count of Qrcode.")]
        public int StructuredAppendCount
        {
            get
            {
                return this.mStructuredAppendCount;
            }

            // Count and index are sent as set; they matter only when ApplyStructuredAppend is
            // true.
            set
            {
                this.mStructuredAppendCount = value;
            }
        }

        ///<summary>
        ///Get or set the structured append index of the Qrcode.
        ///</summary>
        [Description("Specify the structured append index of Qrcode.")]
        [Category("Barcode General")]
        public int StructuredAppendIndex
        {
            get
            {
                return this.mStructuredAppendIndex;
            }

            set
            {
                this.mStructuredAppendIndex = value;
            }
        }

        ///<summary>
        ///Get or set the version of the Qrcode.
        ///</summary>
        [Category("Barcode General")]
        [Description("Specify the version of Qrcode, valid from Version1 to Version40.")]
        public QrcodeVersion SetQrcodeVersion
        {
            get
            {
                return this.mVersion;
            }

            set
            {
                this.mVersion = value;
            }
        }

        ///<summary>
        ///Get or set the image format of the created barcode image.
        ///</summary>
        [Category("Barcode General")]
        [Description("Specify the image format for saving created barcode.")]
        public ImageFormat SetImageFormat
        {
            get
            {
                return this.mImageFormat;
            }

            // Passed to mQrcode and from there into the handler's query string.
            set
            {
                this.mImageFormat = value;
            }
        }

        ///<summary>
        ///Get or set whether auto resize size of barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Enable it to resize barcode image automatically based on input data.")]
        public bool AutoSize
        {
            get
            {
                return this.mAutoSize;
            }

            set
            {
                this.mAutoSize = value;
            }
        }

        ///<summary>
        ///Get or set the unit of measurement of barcode image.
        ///</summary>
        [Description("Specify the unit of measurement for size settings.")]
        [Category("Size Settings")]
        public UnitofMeasurement SetUOM
        {
            get
            {
                return this.mUOM;
            }

            set
            {
                this.mUOM = value;
            }
        }

        ///<summary>
        ///Get or set the module width of barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Specify the module width of barcode image.")]
        public float SetModuleSize
        {
            get
            {
                return this.mModuleSize;
            }

            // Interpreted in the unit chosen by SetUOM.
            set
            {
                this.mModuleSize = value;
            }
        }

        ///<summary>
        ///Get or set the left margin of the barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Specify the left space of barcode image bars.")]
        public float SetLeftSpace
        {
            get
            {
                return this.mLeftMargin;
            }

            set
            {
                this.mLeftMargin = value;
            }
        }

        ///<summary>
        ///Get or set the right margin of the barcode image.
        ///</summary>
        [Description("Specify the right space of barcode image bars.")]
        [Category("Size Settings")]
        public float SetRightSpace
        {
            get
            {
                return this.mRightMargin;
            }

            set
            {
                this.mRightMargin = value;
            }
        }

        ///<summary>
        ///Get or set the top margin of the barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Specify the space upper barcode image bars.")]
        public float SetTopSpace
        {
            get
            {
                return this.mTopMargin;
            }

            set
            {
                this.mTopMargin = value;
            }
        }

        ///<summary>
        ///Get or set the bottom margin of the barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Specify the space below barcode image bars.")]
        public float SetBottomSpace
        {
            get
            {
                return this.mBottomMargin;
            }

            set
            {
                this.mBottomMargin = value;
            }
        }

        ///<summary>
        ///Get or set the resolution of barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Specify barcode image resolution in DPI.")]
        public int SetDPI
        {
            get
            {
                return this.mResolution;
            }

            // Not validated here; zero or negative values reach ApplySettings unchanged.
            set
            {
                this.mResolution = value;
            }
        }

        ///<summary>
        ///Get or set the rotation of the barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Specify the rotation orientation of barcode image.")]
        public Rotation SetRotation
        {
            get
            {
                return this.mRotate;
            }

            set
            {
                this.mRotate = value;
            }
        }

        ///<summary>
        ///Get or set the width of the barcode image.
        ///</summary>
        [Category("Size Settings")]
        [Description("Specify the width of barcode image.")]
        public float SetWidth
        {
            get
            {
                return this.mWidth;
            }

            // Width and height are stored as given and handed to mQrcode with AutoSize, which
            // decides whether they are used.
            set
            {
                this.mWidth = value;
            }
        }

        ///<summary>
        ///Get or set the height of the barcode image.
        ///</summary>
        [Description("Specify the height of barcode image.")]
        [Category("Size Settings")]
        public float SetHeight
        {
            get
            {
                return this.mHeight;
            }

            set
            {
                this.mHeight = value;
            }
        }

        ///<summary>
        ///Get or set the background color of barcode image.
        ///</summary>
        [Category("Color Settings")]
        [Description("Specify the background color of created barcode image.")]
        public Color SetBackgroundColor
        {
            get
            {
                return this.mBackgroundColor;
            }

            set
            {
                this.mBackgroundColor = value;
            }
        }

        ///<summary>
        ///Get or set the barcode color of barcode image.
        ///</summary>
        [Category("Color Settings")]
        [Description("Specify the module color of created barcode image.")]
        public Color SetModuleColor
        {
            get
            {
                return this.mModuleColor;
            }

            set
            {
                this.mModuleColor = value;
            }
        }
	}
}
