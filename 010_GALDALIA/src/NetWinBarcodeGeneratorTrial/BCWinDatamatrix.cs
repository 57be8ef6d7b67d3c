using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
	[ToolboxBitmap(typeof(BCWinDatamatrix), "logo.bmp")]
	public class BCWinDatamatrix : System.Windows.Forms.UserControl
	{
		#region   Variables
		string _strdata;
		bool   _ApplyTilde;
		GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.DatamatrixEncodingMode  _strMode;
		GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.DatamatrixFormat        _strFormat;
		System.Drawing.Imaging.ImageFormat  _imageFormat;
		bool   _AutoSize;
		GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.UnitofMeasurement       _UOM;
		float  _modulesize;
		float  _leftspace;
		float  _rightspace;
		float  _topspace;
		float  _bottomspace;
		int    _dpi;
		GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Rotation                _rotate;
		float  _width;
		float  _height;
		Color  _bgcolor;
		Color  _barcolor;
		GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.DatamatrixFNC1			  _FNC1;
		GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix  _db;
		#endregion
		
		#region   Constructor
		public BCWinDatamatrix(): base()
		{
			_strdata= GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultData;
			_ApplyTilde=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultProcessTilde;
			_strMode=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultEncoding;
			_strFormat=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultFormat;
			_imageFormat=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultImageFormat;
			_AutoSize=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultResizeImage;
			_UOM=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultUOM;
			_modulesize=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultModuleSize;
			_leftspace= GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultLeftMargin;
			_rightspace=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultRightMargin;
			_topspace=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultTopMargin;
			_bottomspace=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultBottomMargin;
			_dpi=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultResolution;
			_rotate=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultRotate;
			_width=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultImageWidth;
			_height=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultImageHeight;			
			_barcolor=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultModuleColor;
			_bgcolor=GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultBackgroundColor;
			_FNC1 =GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix.DefaultFNC1Mode;

			_db=new GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Datamatrix();
		}
		#endregion

		
		#region   Dispose
		protected override void Dispose(bool  disposing )
		{
			base.Dispose( disposing );
		}
		#endregion

		#region   Overriden   Methods
		// To draw barcode on screen
		protected   override   void   OnPaint(PaintEventArgs   e)
		{
			DoProps();
			GenerateBarcode(e.Graphics);
		}
		#endregion

		#region   Private   Methods
		private   void   DoProps()   
		{
			_db.SetData=_strdata;
			_db.ApplyTilde=_ApplyTilde;
			_db.SetEncodingMode=_strMode;
			_db.SetDatamatrixFormat=_strFormat;
			_db.SetImageFormat=_imageFormat;
			_db.AutoSize=_AutoSize;
			_db.SetUOM=_UOM;
			_db.SetModuleSize=_modulesize;
			_db.SetLeftSpace=_leftspace;
			_db.SetRightSpace=_rightspace;
			_db.SetTopSpace=_topspace;
			_db.SetBottomSpace=_bottomspace;
			_db.SetDPI=_dpi;
			_db.SetRotation=_rotate;
			_db.SetWidth=_width;
			_db.SetHeight=_height;
			_db.SetBackgroundColor=_bgcolor;
			_db.SetModuleColor=_barcolor;
			_db.SetFNC1 = _FNC1;
		}
		#endregion

		#region   Public   Methods
		/// <summary>
		/// Generates a Datamatrix barcode using specifications provided 
		/// in DLL object
		/// </summary>
		/// <param name="graphics">
		/// Graphics object the barcode is drawn on, at the resolution of that Graphics object.
		/// 
		/// This function does not save an image file. Use "SaveAsImage" to save an image file.
		/// </param>
		public void GenerateBarcode(Graphics graphics)
		{
			DoProps();
			graphics.PageUnit = GraphicsUnit.Pixel; 
			graphics.PageScale = 1; 			
			int installeddpi=_db.SetDPI;
			// Resolution is set if printing on screen at same resolution shows different width.
			_db.SetDPI=(int )graphics.DpiX;  
			_db.GenerateBarcode(graphics);
			_db.SetDPI=installeddpi;
			if(graphics!=null)
			{
				graphics=null;
			}
			if (   this.SetRotation==GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Rotation.RotateDown   ||
				(this.SetRotation==GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Rotation.RotateUp)   )
			{ 
				this.Width=_db.GetBarcodeWidthinPixel();
				this.Height=_db.GetBarcodeHeightinPixel();
			}
			else
			{
				this.Width=_db.GetBarcodeHeightinPixel();
				this.Height=_db.GetBarcodeWidthinPixel();
			}
		}

		/// <summary>
		/// Generates a barcode using specifications provided 
		/// in DLL object
		/// </summary>
		public Bitmap GenerateBarcode()
		{
			DoProps();
			return _db.GenerateBarcode();
		}

		/// <summary>
		/// Saves barcode image file of given name at given path
		/// Filename should be passed along with extension.
		/// For example "C:\abc.jpg".
		/// </summary>		
		public void SaveAsImage(System.IO.Stream fileStream)
		{
			DoProps();
			_db.GenerateBarcode(fileStream);
		}

		public void SaveAsImage(string filename)
		{
			DoProps();
			_db.GenerateBarcode(filename);
		}
		#endregion

		#region   Properties	
		///<summary>
		/// Specify the input data that will be encoded in barcode.
		///</summary>
		[Category("Barcode General")]
		[Description("Specify the input data that will be encoded in barcode.")]
		public   string   SetData
		{
			get{return this._strdata;}
			set{this._strdata=value;}
		}

		///<summary>
		/// Enable it to specify special characters in Datamatrix input data.
		///</summary>
		[Category("Barcode General")]
		[Description("Enable it to specify special characters in Datamatrix input data.")]
		public bool ApplyTilde
		{
			get{
				return this._ApplyTilde;
			}
			set{
				this._ApplyTilde=value;
			}
		}

		///<summary>
		/// Specify the encoding mode of Datamatrix.
		///</summary>
		[Description("Specify the encoding mode of Datamatrix.")]
		[Category("Barcode General")]
		public   GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.DatamatrixEncodingMode SetEncodingMode
		{
			get{return this._strMode;}
			set{this._strMode=value;}
		}

		///<summary>
		/// Specify the format mode of Datamatrix.
		///</summary>
		[Description("Specify the format mode of Datamatrix.")]
		[Category("Barcode General")]
		public   GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.DatamatrixFormat  SetDatamatrixFormat
		{
			get{return this._strFormat; }
			set{ this._strFormat=value;}
		}
		
		///<summary>
		/// Enable it to resize barcode image automatically based on input data.
		///</summary>
		[Category("Size Settings")]
		[Description("Enable it to resize barcode image automatically based on input data.")]
		public bool AutoSize
		{
			get{return this._AutoSize;}
			set
			{
				this._AutoSize=value;
			}
		}

		///<summary>
		/// Specify the unit of measurement for size settings.
		///</summary>
		[Description("Specify the unit of measurement for size settings.")]
		[Category("Size Settings")]
		public  GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.UnitofMeasurement SetUOM
		{
			get{return _UOM;}
			set{_UOM=value;}
		}

		///<summary>
		/// Specify the module width of barcode image.
		///</summary>
		[Description("Specify the module width of barcode image.")]
		[Category("Size Settings")]
		public   float   SetModuleSize
		{
			get{return this._modulesize;}
			set{this._modulesize=value;}
		}

		///<summary>
		/// Specify the left space of barcode image bars.
		///</summary>
		[Description("Specify the left space of barcode image bars.")]
		[Category("Size Settings")]
		public   float   SetLeftSpace
		{
			get{return this._leftspace;}
			set{this._leftspace=value;}
		}

		///<summary>
		/// Specify the right space of barcode image bars.
		///</summary>
		[Description("Specify the right space of barcode image bars.")]
		[Category("Size Settings")]
		public   float   SetRightSpace
		{
			get{return this._rightspace;}
			set{this._rightspace=value;}
		}
		///<summary>
		/// Specify the space upper barcode image bars.
		///</summary>
		[Description("Specify the space upper barcode image bars.")]
		[Category("Size Settings")]
		public   float   SetTopSpace
		{
			get{return this._topspace;}
			set{this._topspace=value;}
		}

		///<summary>
		/// Specify the space below barcode image bars.
		///</summary>
		[Description("Specify the space below barcode image bars.")]
		[Category("Size Settings")]
		public   float   SetBottomSpace
		{
			get{return this._bottomspace;}
			set{this._bottomspace=value;}
		}

		///<summary>
		/// Specify barcode image resolution in DPI.
		///</summary>
		[Description("Specify barcode image resolution in DPI.")]
		[Category("Size Settings")]
		public   int   SetDPI
		{
			get{return this._dpi;}
			set{this._dpi=value;}
		}

		///<summary>
		/// Specify the rotation orientation of barcode image.
		///</summary>
		[Description("Specify the rotation orientation of barcode image.")]
		[Category("Size Settings")]
		public   GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.Rotation SetRotation
		{
			get{return this._rotate;}
			set{this._rotate=value;}
		}

		///<summary>
		/// Specify the width of barcode image.
		///</summary>
		[Description("Specify the width of barcode image.")]
		[Category("Size Settings")]
		public   float   SetWidth
		{
			get{return this._width;}
			set{this._width=value;}
		}

		///<summary>
		/// Specify the height of barcode image.
		///</summary>
		[Description("Specify the height of barcode image.")]
		[Category("Size Settings")]
		public   float   SetHeight
		{
			get{return this._height;}
			set{this._height=value;}
		}
		
		///<summary>
		/// Specify the background color of created barcode image.
		///</summary>
		[Description("Specify the background color of created barcode image.")]
		[Category("Color Settings")]
		public   Color   SetBackgroundColor
		{
			get{return this._bgcolor;}
			set{this._bgcolor=value;}
		}

		///<summary>
		/// Specify the module color of created barcode image.
		///</summary>
		[Description("Specify the module color of created barcode image.")]
		[Category("Color Settings")]
		public   Color   SetModuleColor
		{
			get{return this._barcolor;}
			set{this._barcolor=value;}
		}

		///<summary>
		/// Specify the image format for saving created barcode.
		///</summary>
		[Description("Specify the image format for saving created barcode.")]
		[Category("Barcode General")]
		public   ImageFormat   SetImageFormat
		{
			get{return this._imageFormat;}
			set{this._imageFormat=value;}
		}

		///<summary>
		/// Specify the FNC1 mode for GS1 compatible Datamatrix.
		///</summary>
		[Description("Specify the FNC1 mode for GS1 compatible Datamatrix.")]
		[Category("Datamatrix Special")]
		public   GALDALIA.NetWinBarcodeGeneratorTrial.Datamatrix.DatamatrixFNC1   SetFNC1
		{
			get{
				return _FNC1;
			}
			set{ 
				_FNC1=value;
			}
		}
		#endregion
	}
}
