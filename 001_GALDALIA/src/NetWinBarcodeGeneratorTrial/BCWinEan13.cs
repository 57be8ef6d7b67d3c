/*
 * A Windows Forms user control that draws a barcode through one shared encoder instance. Every
 * setting lives in a private field seeded from the encoder's static defaults and is shown in the
 * designer as a property. Nothing reaches the encoder until applySettings copies all fields
 * across. Each output path (painting, returning a Bitmap, saving to a stream or file) calls
 * applySettings first and then hands off to the matching encoder overload. When painting, the
 * control draws at the DPI of the Graphics object and then resizes itself to the barcode's pixel
 * size, swapping width and height for sideways rotations.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial.Ean13;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial
{
	/// <summary>
	/// The winform control for generating barcodes
	/// </summary>
	[ToolboxBitmap(typeof(BCWinEan13), "logo.bmp")]
	public class BCWinEan13 : System.Windows.Forms.UserControl
	{
		private GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.LinearType setType = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultType;
		private string setData = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultData;
		private bool setApplyCheckDigit = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultAddCheckSum;
		private bool setAutoSize = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultResizeImage;
		private GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.UnitofMeasurement setUOM = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultUOM;

		private float setX = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBarWidth;
		private float setY = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBarHeight;
		
		private float setLeftSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultLeftMargin;
		private float setRightSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultRightMargin;
		private float setTopSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultTopMargin;
		private float setBottomSpace = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBottomMargin;
		private int setDPI = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultResolution;
		private GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Rotation setRotation = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultRotate;
		private float setWidth = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultImageWidth;
		private float setHeight = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultImageHeight;

		private Color barColor = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBarColor;
		private Color backgroundColor = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBackgroundColor;

		private bool setTextVisible = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultShowText;
		private Font setFont = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultTextFont;
		private Color setFontColor = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultTextFontColor;
		
		/// <summary>
		/// setShowCheckSumChar and the fields from setXD through setCBEC below are assigned only in
		/// their initializers, and no property sets them, so applySettings always passes the
		/// encoder's defaults for these.
		/// </summary>
		private bool setShowCheckSumChar = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultShowCheckSumChar;
		private ImageFormat fileType = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultImageFormat;

		private string setXD = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultSData;
		private float setXZ = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultSSeparation;
		private int setZX = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultUPCENumber;

		private float setIG = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultInterGap;

		private float setN = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultN;

		private bool setStartStopCharsVisible = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultShowStartStopChar;

		private G02 setZIF = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBearerBars;
		private float setXMY = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBearerBarWidth;
		private bool setApplyTilde = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultProcessTilde;

		private G01 setCBSC = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultCodabarStartChar;
		private G01 setCBEC = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultCodabarStopChar;

		private float setYRatio = GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13.DefaultBarHeightRatio;
		
		/// <summary>
		/// The one encoder behind every output path; because applySettings overwrites each of its
		/// settings before every generation, its state between calls only reflects the last call
		/// made.
		/// </summary>
		private GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13 ctrEnc = new GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Ean13();

		public BCWinEan13()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
				
		}
	
		public override void Refresh()
		{
			base.Refresh();
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{ 
			// The barcode is drawn before base.OnPaint, so handlers of the Paint event draw over
			// it.
			GenerateBarcode(e.Graphics); 
			base.OnPaint(e);
		}

		/// <summary>
		/// Copies every setting field into ctrEnc in one pass; each generation method calls this
		/// first, otherwise property changes made since the last call would not reach the encoder.
		/// </summary>
		private void applySettings()
		{ 
			ctrEnc.SetType = setType; 
			ctrEnc.SetData = setData;			
			ctrEnc.ApplyCheckDigit = setApplyCheckDigit;
			ctrEnc.AutoSize = setAutoSize;
			ctrEnc.SetUOM = setUOM;			

			ctrEnc.SetX = setX; 
			ctrEnc.SetY = setY;
			
			ctrEnc.SetLeftSpace = setLeftSpace;
			ctrEnc.SetRightSpace = setRightSpace;
			ctrEnc.SetTopSpace = setTopSpace;
			ctrEnc.SetBottomSpace = setBottomSpace;
			ctrEnc.SetDPI = setDPI;
			ctrEnc.SetRotation = setRotation;			
			ctrEnc.SetWidth = setWidth;
			ctrEnc.SetHeight = setHeight;

			ctrEnc.SetBackgroundColor = backgroundColor; 
			ctrEnc.SetColor = barColor;

			ctrEnc.SetTextVisible = setTextVisible; 
			ctrEnc.SetFont = setFont; 
			ctrEnc.SetFontColor = setFontColor;

			ctrEnc.ShowCheckSumChar = setShowCheckSumChar; 
			ctrEnc.SetImageFormat = fileType;

			ctrEnc.XD = setXD; 
			ctrEnc.XZ = setXZ;
			ctrEnc.ZX = setZX; 

			ctrEnc.IG = setIG;

			ctrEnc.SetWidetoNarrowXRatio = setN;

			ctrEnc.SetStartStopCharsVisible = setStartStopCharsVisible;

			ctrEnc.ZIF = setZIF;
			ctrEnc.XMY = setXMY;
			ctrEnc.ApplyTilde = setApplyTilde;
			ctrEnc.CBSC = setCBSC;
			ctrEnc.CBEC = setCBEC;

			ctrEnc.SetYRatio = setYRatio;
		}

		public void GenerateBarcode(Graphics graphics)
		{
			applySettings();
			
			// Pixel units at scale 1 make the encoder's pixel measurements map one to one onto the
			// device, whatever the caller had set on this Graphics.
			graphics.PageUnit = GraphicsUnit.Pixel;
			graphics.PageScale = 1;

			// The stored DPI is swapped for the device's horizontal DPI only for this draw and
			// then restored, so ctrEnc is left holding the configured value used for Bitmap and
			// file output. For example, with SetDPI 300 on a 96 DPI screen the control draws at 96
			// and ctrEnc is back at 300 on return.
			int tmpDPI = ctrEnc.SetDPI;
			ctrEnc.SetDPI = (int)graphics.DpiX;
			ctrEnc.GenerateBarcode(graphics);
			ctrEnc.SetDPI = tmpDPI;

			// For RotateDown (value 0) and RotateUp the control takes the barcode's width and
			// height as they are; for the other rotations it swaps them, so a barcode 200 pixels
			// wide and 80 high makes the control 80 wide and 200 high.
			if((int)setRotation == 0 || setRotation == GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Rotation.RotateUp)
			{
				this.Width = ctrEnc.GetBarcodeWidthinPixel();
				this.Height = ctrEnc.GetBarcodeHeightinPixel();
			}
			else
			{
				this.Width = ctrEnc.GetBarcodeHeightinPixel();
				this.Height = ctrEnc.GetBarcodeWidthinPixel();
			}



		}

		/// <summary>
		/// Builds the image through the encoder at the configured SetDPI, with no Graphics involved
		/// and without resizing the control.
		/// </summary>
		public Bitmap GenerateBarcode()
		{
			applySettings();

			return ctrEnc.GenerateBarcode();
		}


		/// <summary>
		/// Writes the encoded image to the caller's stream, using the SetImageFormat value that
		/// applySettings passed on; the control's own size is left unchanged.
		/// </summary>
		public void SaveAsImage(Stream fileStream)
		{
			applySettings();
			
			ctrEnc.GenerateBarcode(fileStream);

		}

		/// <summary>
		/// Same as the stream overload, but the encoder is given a file name instead.
		/// </summary>
		public void SaveAsImage(string filename)
		{
			applySettings();

			ctrEnc.GenerateBarcode(filename);
		}

		#region InterFace of Attribute
		[Description("Specify what barcode type will be created."), Category("Barcode General")]
		public GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.LinearType SetType
		{
			get{ return setType; }
			set{ 
					setType = value; 
				}
		}
		/// <summary>
		/// Only this setter calls Invalidate, so a new value triggers a repaint; the other setters
		/// just store their value, which shows on the next paint or generation call.
		/// </summary>
		[Description("Specify the input data that will be encoded in barcode."), Category("Barcode General")]
		public string SetData
		{
			get{ return setData; }
			set{ 
					setData = value; 
					this.Invalidate();
				}
		}
		[Description("Automatically add check digit to barcode encoded data. Optional for Code39 and Interleaved25."), Category("Barcode General")]
		public bool ApplyCheckDigit
		{
			get{ return setApplyCheckDigit; }
			set{ 
					setApplyCheckDigit = value; 
				}
		}
		
		[Description("Specify the image format for saving created barcode."), Category("Barcode General")]
		public ImageFormat SetImageFormat
		{
			get{ return fileType; }
			set{ 
					fileType = value; 
				}
		}
		
		/// <summary>
		/// Declared without override, this property hides the inherited UserControl AutoSize, so
		/// code holding the control through a Control or UserControl reference reads and writes the
		/// base property, not setAutoSize.
		/// </summary>
		[Description("Enable it to resize barcode image automatically based on input data."), Category("Size Settings")]
		public bool AutoSize
		{
			get{ return setAutoSize; }
			set{ 
					setAutoSize = value; 
				}
		}

		[Description("Specify the unit of measurement for size settings."), Category("Size Settings")]
		public GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.UnitofMeasurement SetUOM
		{
			get{ return setUOM; }
			set{ 
					setUOM = value; 
				}
		}
		
		[Description("Specify the module width of barcode image."), Category("Size Settings")]
		public float SetX
		{
			get{ return setX; }
			set{ 
					setX = value; 
				}
		}

		[Description("Specify the module height of barcode image."), Category("Size Settings")]
		public	float SetY
		{
			get{ return setY; }
			set{ 
					setY = value; 
				}
		}

		[Description("Specify the left space of barcode image bars."), Category("Size Settings")]
		public float SetLeftSpace
		{
			get{ return setLeftSpace; }
			set{ 
					setLeftSpace = value; 
				}
		}

		[Description("Specify the right space of barcode image bars."), Category("Size Settings")]
		public float SetRightSpace
		{
			get{ return setRightSpace; }
			set{ 
					setRightSpace = value; 
				}
		}

		[Description("Specify the space upper barcode image bars."), Category("Size Settings")]
		public float SetTopSpace
		{
			get{ return setTopSpace; }
			set{ 
					setTopSpace = value; 
				}
		}
		
		[Description("Specify the space below barcode image bars."), Category("Size Settings")]
		public float SetBottomSpace
		{
			get{ return setBottomSpace; }
			set{ 
					setBottomSpace = value; 
				}
		}

		/// <summary>
		/// Governs Bitmap and file output only; on-screen painting substitutes the device DPI, as
		/// GenerateBarcode(Graphics) shows.
		/// </summary>
		[Description("Specify barcode image resolution in DPI."), Category("Size Settings")]
		public int SetDPI
		{
			get{ return setDPI; }
			set{ 
					setDPI = value; 
				}
		}

		/// <summary>
		/// Besides orienting the image, this decides whether painting swaps the control's width and
		/// height.
		/// </summary>
		[Description("Specify the rotation orientation of barcode image."), Category("Size Settings")]
		public	GALDALIA.NetWinBarcodeGeneratorTrial.Ean13.Rotation SetRotation
		{
			get{ return setRotation; }
			set{ 
					setRotation = value; 
				}
		}

		[Description("Specify the width of barcode image."), Category("Size Settings")]
		public float SetWidth
		{
			get{ return setWidth; }
			set{ 
					setWidth = value; 
				}
		}

		[Description("Specify the height of barcode image."), Category("Size Settings")]
		public	float SetHeight
		{
			get{ return setHeight; }
			set{ 
					setHeight = value; 
				}
		}
		
		[Description("Specify the background color of created barcode image."), Category("Color Settings")]
		public Color SetBackgroundColor
		{
			get{ return backgroundColor; }
			set{ 
					backgroundColor = value; 
				}
		}
		
		[Description("Specify the bar color of created barcode image."), Category("Color Settings")]
		public Color SetColor
		{
			get{ return barColor; }
			set{ 
					barColor = value; 
				}
		}
		
		[Description("Enable it to show the input data of barcode."), Category("Text Settings")]
		public bool SetTextVisible
		{
			get{ return setTextVisible; }
			set{ 
					setTextVisible = value; 
				}
		}

		[Description("Specify the font style of barcode visible text."), Category("Text Settings")]
		public Font SetFont
		{
			get{ return setFont; }
			set{ 
					setFont = value; 
				}
		}

		[Description("Specify the color of barcode visible text."), Category("Text Settings")]
		public Color SetFontColor
		{
			get{ return setFontColor; }
			set{ 
					setFontColor = value; 
				}
		}
		
		[Description("Inter-characters gap for Code39 whose value is a multiple of SetX."), Category("Code39 Special")]
		public float IG
		{
			get{ return setIG; }
			set{ 
					setIG = value; 
				}
		}				

		/// <summary>
		/// Stored as setN; the 2 to 3 range in the description is not enforced here, so any float
		/// is passed to the encoder.
		/// </summary>
		[Description("Specify the width ratio of wide bar to narrow bar for Code39, Itf14 and Interleaved25, valid from 2 to 3."), Category("Code39 Special")]		
		public float SetWidetoNarrowXRatio
		{
			get{ return setN; }
			set{ 
					setN = value; 
				}
		}

		[Description("Enable it to show the start and stop characters in Code39 text."), Category("Code39 Special")]
		public bool SetStartStopCharsVisible
		{
			get{ return setStartStopCharsVisible; }
			set{ 
					setStartStopCharsVisible = value; 
				}
		}
		
		[Description("Enable it to specify special characters in Code128 and Gs1128 input data."), Category("Code128 & Gs1128 Special")]
		public bool ApplyTilde
		{
			get{ return setApplyTilde; }
			set{ 
					setApplyTilde = value; 
				}
		}
		
		[Description("Specify the height ratio of short bar to tall bar for Planet and Postnet."), Category("Planet/Postnet Special")]		
		public float SetYRatio
		{
			get{ return setYRatio; }
			set{ 
					setYRatio = value; 
				}
		}
		#endregion

		/// <summary>
		/// Designer layout: suspends layout while naming the control and giving it a 277 by 76
		/// size, then resumes without forcing an immediate layout pass.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.Name = "LinearWinForm";
			this.Size = new System.Drawing.Size(277, 76);
			this.ResumeLayout(false);
		}
	}
}
