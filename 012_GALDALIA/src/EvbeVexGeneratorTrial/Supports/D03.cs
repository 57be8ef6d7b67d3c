/*
 * Turns stored settings into a barcode bitmap. Values collect in plain fields through the get/set
 * pairs. Each renderBarcode overload calls generateBarcodeImage, which translates the data strings
 * into barcodeContent, looks up an encoder for Type, copies type-specific settings onto it, lets
 * barcodeDimension measure and lay out the symbol, and paints it into barcodeImage. Most failures
 * surface as D01 and are handled according to exMode: rethrown, replaced by a text-only exception
 * image, or turned into a false or null result. The finished bitmap is then returned, drawn onto a
 * Graphics, or copied at the configured resolution and saved to a file or stream.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using GALDALIA.EvbeVexGeneratorTrial.Resources;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    /// <summary>
    /// Instances keep state between renders: barcodeContent, barcodeDimension and barcodeImage
    /// persist, and each render reads whatever the setters last stored.
    /// </summary>
    internal class D03 : D02
    {
        /// <summary>
        /// Created once and reused by every render. updateBarcodeDimension writes pixel sizes into
        /// it, and prepareBarcodeDimension attaches the current encoder before laying it out.
        /// </summary>
        private C03 barcodeDimension=new C03();
        /// <summary>
        /// Holds the latest output: the painted barcode, or the exception image when exMode is 2.
        /// It is null until something is painted. The file and stream paths replace it with a fresh
        /// copy and dispose the previous bitmap.
        /// </summary>
        private Bitmap barcodeImage=null;
        private A01 barcodeContent=null;
        /// <summary>
        /// Read only by the file render; the stream overload takes its format as a parameter
        /// instead.
        /// </summary>
        private System.Drawing.Imaging.ImageFormat imageFormat = System.Drawing.Imaging.ImageFormat.Png;
        /// <summary>
        /// Assigned from GetBarcodeEncode(Type) at the start of each generation, so it is null
        /// until the first render. updateBarcodeDimension checks for that before applying the
        /// auto-resize override.
        /// </summary>
        private GALDALIA.EvbeVexGeneratorTrial.Native.A00 barcodeSpec;
        /// <summary>
        /// Passed to GetBarcodeEncode to pick the encoder. Values 26, 102, 103 and 201 to 203 also
        /// change FNC1 handling in generateBarcodeImage.
        /// </summary>
        private int Type = -1;

        /// <summary>
        /// Main and supplementary messages, together with ccData, are handed to
        /// barcodeContent.translateMessage on every render.
        /// </summary>
        private string Data = "";
        private string SData = "";

        private bool addChkSum = false;
        private bool showChkSumChar = true;
        /// <summary>
        /// Copied to the encoder, as its descender ratio, only for types 37 and 38.
        /// </summary>
        private float shortTallRatio = 0.4f;

        private char startChar = 'A';
        private char stopChar = 'A';

        /// <summary>
        /// Given to setIntervalWidthRatio, together with showStartStopInText, only for types 3 and
        /// 4.
        /// </summary>
        private float I = 1;
        private bool showStartStopInText = true;

        /// <summary>
        /// Given to setWideNarrowRatio for every type.
        /// </summary>
        private float N = 2;

        private float bearerBarHori = 0;

        private float bearerBarVert = 0;

        private int numSys = 0;

        /// <summary>
        /// Applied through setSupplementaryPrimeRatio only when the encoder reports an add-on type.
        /// </summary>
        private float supHeight = 0.8f;
        private float supSpace = 0;

        private bool compositeSymbol = false;

        private int segmentWidth = 2;

        private float ccy = 3.0f;

        private string ccData = "";

        /// <summary>
        /// For composite types 201 to 203 this is copied to the encoder. A value of 26 also forces
        /// FNC1 in first position.
        /// </summary>
        private int linearType = -1;
        private float ccRatio = 1.0f;
        private int ccVer = 0;
        private int ccRow = 0;
        private int ccCol = 0;
        private int ccECL = 0;

        /// <summary>
        /// Pushed onto barcodeContent's feature support at the start of every render, before
        /// translation.
        /// </summary>
        private bool processTilde = false;

        /// <summary>
        /// Shared by encoder types 101 to 105; each of them receives this same value.
        /// </summary>
        private int dataMode = 1;

        private int ecl = 2;

        private int rowCount = 3;
        private int columnCount = 5;

        private bool truncated = false;

        /// <summary>
        /// Affects only types 101 and 104. There it adds the packed segment index and count, plus
        /// the file index, as control items.
        /// </summary>
        private bool isMacro = false;

        private int macroSegmentIndex = 0;

        private int macroSegmentCount = 0;

        private int macroFileIndex = 0;

        private int formatMode = 0;

        /// <summary>
        /// Structured-append settings are read for types 102 and 103 only; type 103 does not use
        /// fileID.
        /// </summary>
        private bool isStructuredAppend = false;
        private int symbolCount = 1;
        private int symbolIndex = 1;
        private int fileID = 0;

        private int parity = 0;

        private int version = 1;

        /// <summary>
        /// The default 3 adds no control item. Any other value is added as a control item for type
        /// 103.
        /// </summary>
        private int eci = 3;

        /// <summary>
        /// With 1, FNC1 in first position is set and a control item is added. With 2,
        /// applicationIndicator is added for types 102 and 103. With 1 on any type other than 26,
        /// 102, 103 or a linearType of 26, generation fails.
        /// </summary>
        private int func1Mode = 0;
        private int applicationIndicator = 0;
        /// <summary>
        /// Copied to the encoder for type 103 only.
        /// </summary>
        private int maskPattern = -1;

        /// <summary>
        /// Unit for every size field. convertToPixel treats 1 as centimetres, 2 as inches and
        /// anything else as pixels. The size getters return 0 for values other than 0, 1 and 2.
        /// </summary>
        private int UOM = 0;

        /// <summary>
        /// Overall width including the left and right margins. updateBarcodeDimension subtracts the
        /// margins and assigns the result only when it is positive, so zero leaves
        /// barcodeDimension.width unassigned by that method.
        /// </summary>
        private float barcodeWidth = 0.0f;

        private float barcodeHeight = 0.0f;

        private float barWidth = 0.0f;

        private float barHeight = 0.0f;

        private float cpi = 0.0f;

        private float leftMargin = 0.0f;
        private float rightMargin = 0.0f;
        private float topMargin = 0.0f;
        private float bottomMargin = 0.0f;
        /// <summary>
        /// Sentinel: configureBarcodeSpec uses this value only when it is above -1000, otherwise a
        /// 5-pixel default. The initial -10000 therefore means "not set".
        /// </summary>
        private float textMargin = -10000.0f;

        /// <summary>
        /// When set, and once an encoder exists, updateBarcodeDimension forces bar width and height
        /// to 1 pixel. The flag is also passed to calculateBarcodeDimension.
        /// </summary>
        private bool isAutoResizing = false;

        /// <summary>
        /// Passed unchanged to calculateBarcodeDimension.
        /// </summary>
        private int barAlignment = 1;
        private Color foreColor = Color.Black;

        private Color backgroundColor = Color.White;

        private Color textColor = Color.Black;

        private Font topTextFont=new Font("Arial", 12, FontStyle.Regular);

        private Color topTextColor=Color.Black;

        private bool showTopText = true;

        /// <summary>
        /// 1 rethrows errors as D01, 2 paints an exception image instead, and any other value makes
        /// the render return false or null.
        /// </summary>
        private int exMode=2;
        private string exMsg= "invalid";

        private Font exFont=new Font("Arial", 12, FontStyle.Regular);

        private Color exColor=Color.Black;

        /// <summary>
        /// Chooses the padding layout of the exception image: 0 and 2 have their own values, and
        /// anything else uses the third set.
        /// </summary>
        private int exPosition=1;

        /// <summary>
        /// Dots per inch. Used for unit conversion and font scaling, and stamped on every output
        /// bitmap.
        /// </summary>
        private int resolution = 72;

        /// <summary>
        /// 1, 2 and 3 select 270, 180 and 90 degree clockwise turns after painting. 0 and any other
        /// value leave the image unturned.
        /// </summary>
        private int rotate=0;

        private int featureType = -1;

        private int bearerBar=0;

        private bool showText=true;

        private Font textFont=new Font("Arial", 11, FontStyle.Regular);

        /// <summary>
        /// Set only by generateExceptionImage. When positive, imageWidth and imageHeight take
        /// precedence in the generated-size getters.
        /// </summary>
        private int imageWidth = 0;

        private int imageHeight = 0;

        /// <summary>
        /// Master switch for the trial message; both trial checks in paintBarcodeImage require it.
        /// </summary>
        private bool textEnabled = true;
        private string trialMsg = "GALDALIA.Trial";
        private Font trialFont = new Font("Arial", 15, FontStyle.Bold);
        private Color trialColor = Color.RoyalBlue;
        /// <summary>
        /// Frequency divisor for isTrialVersion; displayFrequency keeps it at 1 or more.
        /// </summary>
        private int messagePos = 2;
        /// <summary>
        /// Only the value 1 makes paintBarcodeImage reserve a strip and draw the message itself.
        /// The value is also handed to barcodeDimension.
        /// </summary>
        private int trialMsgPosition = 0;
        /// <summary>
        /// Converts the default sizes once. barcodeSpec is still null here, so the auto-resize
        /// override is skipped.
        /// </summary>
        public D03()
        {
            this.barcodeContent = new A01();
            updateBarcodeDimension();
        }

        /// <summary>
        /// Dispatches on UOM to the matching D00 converter, using resolution for centimetres and
        /// inches. isBorder is passed through unchanged.
        /// </summary>
        private int convertToPixel(float fSize, bool isBorder)
        {
            if (this.UOM == 1)
            {
                return D00.getSizePixelfromCM(this.resolution, fSize, isBorder);
            }
            if (this.UOM == 2)
            {
                return D00.getSizePixelfromInch(this.resolution, fSize, isBorder);
            }
            return D00.getSizePixelfromPixel(fSize, isBorder);

        }

        /// <summary>
        /// Re-derives every pixel measurement from the user-unit fields. It runs in the constructor
        /// and again in prepareBarcodeDimension after colours are set, so setter changes take
        /// effect on the next render.
        /// </summary>
        private void updateBarcodeDimension()
        {
            // Example: width 5 with margins 0.5 and 0.5 leaves 4 units for the symbol, converted
            // as a border value. If the margins exceed the width, the result is negative and is
            // skipped.
            float barcodeWidth = this.barcodeWidth - this.leftMargin - this.rightMargin;
            float barcodeHeight = this.barcodeHeight - this.topMargin - this.bottomMargin;
            if (barcodeWidth > 0f)
            {
                this.barcodeDimension.width = this.convertToPixel(barcodeWidth, true);
            }
            if (barcodeHeight > 0f)
            {
                this.barcodeDimension.height = this.convertToPixel(barcodeHeight, true);
            }
            this.barcodeDimension.barWidth = this.convertToPixel(this.barWidth, false);
            this.barcodeDimension.barHeight = this.convertToPixel(this.barHeight, false);
            // The 1-pixel override only applies once an encoder has been looked up; before that,
            // the converted values stay.
            if (this.barcodeSpec != null)
            {
                if (this.isAutoResizing == true)
                {
                    this.barcodeDimension.barWidth = 1;
                    this.barcodeDimension.barHeight = 1;
                }
            }
            // Margins, bearer bars and supplement spacing are all converted with isBorder set to
            // true.
            this.barcodeDimension.leftMargin = this.convertToPixel(this.leftMargin, true);
            this.barcodeDimension.rightMargin = this.convertToPixel(this.rightMargin, true);
            this.barcodeDimension.topMargin = this.convertToPixel(this.topMargin, true);
            this.barcodeDimension.bottomMargin = this.convertToPixel(this.bottomMargin, true);
            this.barcodeDimension.bearerBarHori = this.convertToPixel(this.bearerBarHori, true);
            this.barcodeDimension.bearerBarVert = this.convertToPixel(this.bearerBarVert, true);
            this.barcodeDimension.supSpace = this.convertToPixel(this.supSpace, true);
        }

        /// <summary>
        /// Generates the barcode and writes it to imageFile. Returns true only when generation
        /// succeeded and the file write returned 0.
        /// </summary>
        public bool renderBarcode(string imageFile)
        {
            bool flag = true;
            try
            {
                if (!this.generateBarcodeImage())
                {
                    throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (D01 ex)
            {
                // Only D01 is caught here; generateBarcodeImage wraps its internal failures as D01
                // so they land in this branch.
                if (this.exMode == 1)
                {
                    throw new D01(ex.getError());
                }
                if (this.exMode == 2)
                {
                    // The exception image is still written to the file, but the call reports
                    // false.
                    flag = false;
                    this.generateExceptionImage();
                }
                else
                {
                    // Returns before the file is opened, so no file is created in this mode.
                    return false;
                }
            }
            int num = this.writeToImageFile(imageFile);
            // A failed write is escalated to D01 only in mode 1; other modes just get false.
            if (num != 0 && this.exMode == 1)
            {
                throw new D01(D01.ERR_MSG_INVALID_PARAMETERS);
            }
            return num == 0 && flag;
        }

        /// <summary>
        /// Same generation and error handling, but the result is drawn onto a caller-supplied
        /// surface.
        /// </summary>
        public bool renderBarcode(Graphics graphics)
        {
            bool result = true;
            try
            {
                if (!this.generateBarcodeImage())
                {
                    throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (D01 ex)
            {
                if (this.exMode == 1)
                {
                    throw new D01(ex.getError());
                }
                if (this.exMode == 2)
                {
                    result = false;
                    this.generateExceptionImage();
                }
                else
                {
                    return false;
                }
            }
            // Covers the mode-2 path if the exception image could not be produced.
            if (this.barcodeImage == null)
            {
                return false;
            }
            // Drawn at the origin at the bitmap's native pixel size, with no scaling to the
            // target.
            graphics.DrawImage(this.barcodeImage, 0, 0);
            return result;
        }

        /// <summary>
        /// Returns the instance's own barcodeImage field rather than a copy. In mode 2 this is the
        /// exception image, so the caller gets a bitmap either way.
        /// </summary>
        public System.Drawing.Bitmap renderBarcode()
        {
            try
            {
                if (!this.generateBarcodeImage())
                {

                    throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (D01 ex)
            {
                if (this.exMode == 1)
                {
                    throw new D01(ex.getError());
                }
                if (this.exMode == 2)
                {
                    this.generateExceptionImage();
                }
                else
                {
                    return null;
                }
            }
            return this.barcodeImage;
        }

        /// <summary>
        /// Generates the barcode and saves it to the stream in the given format. Returns false in
        /// mode 2 even though the exception image is saved.
        /// </summary>
        public bool renderBarcode(System.IO.Stream stream, System.Drawing.Imaging.ImageFormat format)
        {
            bool flag = true;
            try
            {
                if (!this.generateBarcodeImage())
                {
                    throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (D01 ex)
            {
                if (this.exMode == 1)
                {
                    throw new D01(ex.getError());
                }
                if (this.exMode == 2)
                {
                    flag = false;
                    this.generateExceptionImage();
                }
                else
                {
                    return false;
                }
            }
            if (this.barcodeImage == null)
            {
                return false;
            }
            Bitmap image;
            Graphics graphics;
            try
            {
                if (barcodeImage != null)
                {
                    // Redrawing into a new 32bpp ARGB bitmap stamps resolution on the output. The
                    // old bitmap is disposed and replaced by the copy.
                    image = new Bitmap(this.barcodeImage.Width, this.barcodeImage.Height,
                        System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    image.SetResolution(this.resolution, this.resolution);
                    graphics = Graphics.FromImage(image);
                    graphics.DrawImage(this.barcodeImage, new Point(0, 0));
                    graphics.Dispose();
                    this.barcodeImage.Dispose();
                    this.barcodeImage = image;
                    // The stream is written but not closed; the caller keeps ownership of it.
                    this.barcodeImage.Save(stream, format);
                }
            }
            catch (Exception)
            {
                // Any drawing or save error becomes false, whatever exMode is.
                return false;
            }
            return flag;
        }

        /// <summary>
        /// Runs the pipeline in a fixed order: translate content, look up the encoder, configure
        /// it, lay out dimensions, paint. Each step needs the previous one's output. Returns false
        /// only for a disallowed FNC1 request; other failures throw D01.
        /// </summary>
        private bool generateBarcodeImage()
        {
            this.barcodeContent.getFeatureSupport().setTilde(this.processTilde);
            // Works on a local copy so the forced FNC1 cases below do not overwrite the stored
            // func1Mode.
            int fnc1Mode = this.func1Mode;
            if (this.Type == 26)
            {
                fnc1Mode = 1;
            }
            // Composite types inherit the FNC1 requirement from their linear part. Example: Type
            // 202 with linearType 26 makes fnc1Mode 1.
            if (this.Type == 201 || this.Type == 202 || this.Type == 203)
            {
                if (this.linearType == 26)
                {
                    fnc1Mode = 1;
                }
            }
            if (fnc1Mode == 1)
            {
                // FNC1 in first position is accepted only for these types. Anything else returns
                // false, which each caller turns into ERR_MSG_INVALID_DATA_MESSAGE.
                if (this.Type == 26 || this.Type == 102 || this.Type == 103 || this.linearType == 26)
                {
                    this.barcodeContent.getFeatureSupport().setFNC1In1stPos(true);
                }
                else
                {
                    return false;
                }
            }
            try
            {
                // Translation happens before the encoder exists. Any exception is reported as
                // invalid parameters.
                this.barcodeContent.translateMessage(this.Data, this.SData, this.ccData);
            }
            catch (Exception)
            {
                throw new D01(D01.ERR_MSG_INVALID_PARAMETERS);
            }
            // A new encoder is fetched on every render, so settings applied in
            // configureBarcodeSpec never leak between renders through it.
            this.barcodeSpec = GALDALIA.EvbeVexGeneratorTrial.Native.A01.GetBarcodeEncode(this.Type);
            int num;
            try
            {
                // The catch also absorbs cast failures from configureBarcodeSpec when Type and the
                // encoder class don't match, and reports them as invalid parameters.
                num = this.configureBarcodeSpec();
                if (num != 0)
                {
                    throw new D01(D01.ERR_MSG_INVALID_PARAMETERS);
                }
            }
            catch (Exception)
            {
                throw new D01(D01.ERR_MSG_INVALID_PARAMETERS);
            }
            try
            {
                // Any exception from layout, including a D01 thrown inside, is rethrown as invalid
                // data.
                num = this.prepareBarcodeDimension();
                if (num != 0)
                {
                    throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
                if (this.barcodeDimension == null)
                {
                    throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (Exception)
            {
                throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
            }
            // paintBarcodeImage reports failure by return code rather than by throwing.
            num = this.paintBarcodeImage();
            if (num != 0)
            {
                throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
            }
            if (this.barcodeImage == null)
            {
                throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
            }
            return true;
        }

        /// <summary>
        /// Copies the stored settings onto the freshly fetched encoder, branching on its getType().
        /// Mismatched casts throw InvalidCastException, which the caller maps to D01. The method
        /// itself returns 0.
        /// </summary>
        private int configureBarcodeSpec()
        {
            this.barcodeSpec.setShowCheckSumChar(this.showChkSumChar);
             this.barcodeSpec.setWideNarrowRatio(this.N);
            // 5 pixels is the text gap used while textMargin still holds its sentinel.
            int num = 5;
            if (this.textMargin > -1000.0)
            {
                num = convertToPixel(this.textMargin,true);
            }
            if (!( this.barcodeSpec is GALDALIA.EvbeVexGeneratorTrial.Native.A02))
            {
                // Subtracts the font's top margin, rounded to the nearest pixel. Example: a
                // 5-pixel gap with a top margin of 2.3 gives (int)2.8 = 2, leaving 3.
                num -= ( int)(E00.GetFontTopMargin(this.textFont)+0.5);

                this.barcodeSpec.setTextMarginInPixel(num);
            }
            else
            {
                // A02 encoders also lose the part of the bar height above the ascender ratio.
                // Example: ratio 0.6 with a 50-pixel bar gives (int)(0.4*50+0.9) = 20, so 5 - 20 -
                // 2 = -17.
                double holdTmargin=(1- this.barcodeSpec.getAscenderFullRatio())* convertToPixel(this.barHeight, true)+0.9;
                num-=(int)holdTmargin;
                num-=(int)(E00.GetFontTopMargin(this.textFont)+0.5);
                this.barcodeSpec.setTextMarginInPixel(num);
            }
            // Each type-group test below casts to the class that the matching encoder is expected
            // to be.
            if (this.barcodeSpec.getType() == 43 || this.barcodeSpec.getType()== 44 ||  this.barcodeSpec.getType() == 45)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Native.A07) this.barcodeSpec).setUpceNumberSystem(this.numSys);
            }
            if (this.barcodeSpec.isTypeWithAddOn())
            {
                this.barcodeSpec.setSupplementaryPrimeRatio(this.supHeight);
            }
            if (this.barcodeSpec.getType() == 13 || this.barcodeSpec.getType() == 46 || this.barcodeSpec.getType() == 14)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Native.A05) this.barcodeSpec).showTopText = this.showTopText;
            }
            if (this.barcodeSpec.getType() == 15 || this.barcodeSpec.getType()== 16 || this.barcodeSpec.getType() == 47)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Native.A09) this.barcodeSpec).showTopText = this.showTopText;
            }
            // Types 3 and 4 take the interval ratio and the start/stop display flag.
            if (this.barcodeSpec.getType() == 3 || this.barcodeSpec.getType() == 4)
            {
                this.barcodeSpec.setIntervalWidthRatio(this.I);
                this.barcodeSpec.setShowStartStopInText(this.showStartStopInText);
            }
            // Type 0 takes explicit start and stop characters.
            if (this.barcodeSpec.getType() == 0)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.F00) this.barcodeSpec).setStartChar(this.startChar);
                ( (GALDALIA.EvbeVexGeneratorTrial.Resources.F00)this.barcodeSpec).setStopChar(this.stopChar);
            }
            if (this.barcodeSpec.getType() == 51)
            {
                ( (GALDALIA.EvbeVexGeneratorTrial.Resources.F00)this.barcodeSpec).setCompositeSymbol(this.compositeSymbol);
            }
            if (this.barcodeSpec.getType() == 53)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.F09) this.barcodeSpec).setSegmentWidth(this.segmentWidth);
            }
            // For these two types shortTallRatio becomes the encoder's descender ratio.
            if (this.barcodeSpec.getType() == 38 || this.barcodeSpec.getType() == 37)
            {
                this.barcodeSpec.setDescenderFullRatio(this.shortTallRatio);
            }
            // The 2D branches are exclusive: one encoder type gets its settings and any control
            // items for that type.
            if (this.barcodeSpec.getType() == 101)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Native.E03) this.barcodeSpec).dataMode=this.dataMode;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.E03)this.barcodeSpec).ecl = this.ecl;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.E03)this.barcodeSpec).rowCount= this.rowCount;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.E03)this.barcodeSpec).columnCount = this.columnCount;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.E03)this.barcodeSpec).truncated = this.truncated;
                if (this.isMacro == true)
                {
                    // Index and count share one int. Example: segment 2 of 5 gives 2*100000 + 5 =
                    // 200005.
                    int num2 = this.macroSegmentIndex * 100000 + this.macroSegmentCount;
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2756608, num2, 0);
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2756609, this.macroFileIndex, 0);
                }
            }
            else if (this.barcodeSpec.getType() == 104)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Native.E04) this.barcodeSpec).dataMode = this.dataMode;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.E04) this.barcodeSpec).version = this.version;
                if (this.isMacro == true)
                {
                    int num3 = this.macroSegmentIndex * 100000 + this.macroSegmentCount;
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2756608, num3, 0);
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2756609, this.macroFileIndex, 0);
                }
            }
            else if (this.barcodeSpec.getType() == 102)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.B00) this.barcodeSpec).dataMode = this.dataMode;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.B00) this.barcodeSpec).sizeMode = this.formatMode;
                // func1Mode is read from the field here, not from the local copy in
                // generateBarcodeImage.
                if (this.func1Mode == 1)
                {
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2753537, 0, 0);
                } 
                else if (this.func1Mode == 2)
                {
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2753538, this.applicationIndicator, 0);
                }
                if (this.isStructuredAppend == true)
                {
                    // Index sits in the high 16 bits. Example: symbol 2 of 3 gives (2<<16) + 3 =
                    // 131075.
                    int num4 = (this.symbolIndex << 16) + this.symbolCount;
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2756608, num4, 0);
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2756609, this.fileID, 0);
                }
            }
            else if (this.barcodeSpec.getType() == 103)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Native.D05) this.barcodeSpec).dataMode = this.dataMode;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.D05) this.barcodeSpec).version = this.version;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.D05) this.barcodeSpec).ecl = this.ecl;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.D05) this.barcodeSpec).maskPattern = this.maskPattern;
                // The ECI item goes in before any FNC1 and structured-append items, so control
                // items keep this order.
                if (this.eci != 3)
                {
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2753024, this.eci, 0);
                }
                if (this.func1Mode == 1)
                {
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2753537, 0, 0);
                }
                else if (this.func1Mode == 2)
                {
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2753538, this.applicationIndicator, 0);
                }
                if (this.isStructuredAppend == true)
                {
                    // Same packing as type 102, but no file ID item follows.
                    int num5 = (this.symbolIndex << 16) + this.symbolCount;
                    this.barcodeContent.getCtrlFuncMgr().addCtrlItem(2756608, num5, 0);
                }
            }
            else if (this.barcodeSpec.getType() == 105)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Native.D06) this.barcodeSpec).dataMode = this.dataMode;
                (( GALDALIA.EvbeVexGeneratorTrial.Native.D06) this.barcodeSpec).version = this.version;
            }// CC-A/B/C
            // Composite types check separately from the 2D chain above. Each gets linearType and
            // ccRatio, plus its own version or row, column and level settings.
            if (this.barcodeSpec.getType() == 201)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C05) this.barcodeSpec).LinearType = this.linearType;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C05) this.barcodeSpec).CCXtoYRatio = this.ccRatio;
            }
            else if (this.barcodeSpec.getType() == 202)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C04) this.barcodeSpec).LinearType = this.linearType;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C04) this.barcodeSpec).CCXtoYRatio = this.ccRatio;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C04) this.barcodeSpec).CCBVersion = this.ccVer;
            }
            else if (this.barcodeSpec.getType() == 203)
            {
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C03) this.barcodeSpec).LinearType = this.linearType;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C03) this.barcodeSpec).CCXtoYRatio = this.ccRatio;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C03) this.barcodeSpec).CCCRowCount = this.ccRow;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C03) this.barcodeSpec).CCCColumnCount = this.ccCol;
                (( GALDALIA.EvbeVexGeneratorTrial.Resources.C03) this.barcodeSpec).CCCECL = this.ccECL;
            }

            return 0;
        }

        /// <summary>
        /// Validates content against the encoder and builds the layout. Every failing check throws
        /// D01 with the invalid-data message, except the bar-size check, which uses invalid
        /// parameters. Returns 0 otherwise.
        /// </summary>
        private int prepareBarcodeDimension()
        {
            this.barcodeDimension.setBarcodeSpec(this.barcodeSpec);
            // verify runs before validate, and both must return 0.
            int num = this.barcodeSpec.verify(this.barcodeContent);
            if (num != 0)
            {
                throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
            }
            num = this.barcodeSpec.validate(this.barcodeContent);
            if (num != 0)
            {
                throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
            }
            // Fonts are rescaled for resolution and UOM each render, so the stored Font objects
            // stay unchanged.
            this.barcodeDimension.textFont = D00.getFontSize(this.textFont, resolution, UOM);
            this.barcodeDimension.minorTextFont1 = D00.getFontSize(this.topTextFont, resolution, UOM);
            // Feature flags must be set before translateMessage; they are applied again after the
            // pixel sizes are refreshed.
            this.barcodeDimension.updateFeatureStatus(addChkSum, featureType, bearerBar, showText);
            num = this.barcodeDimension.translateMessage(this.barcodeContent);
            if (num != 0)
            {
                throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
            }
            // The supplementary part is translated only for add-on types with a non-empty raw
            // supplementary message; otherwise SData is ignored here.
            if (this.barcodeSpec.isTypeWithAddOn() == true && this.barcodeContent.getRawSMsg().Length > 0)
            {
                num = this.barcodeDimension.translateSMessage(this.barcodeContent.getValidMsgValSeq(false));
                if (num != 0)
                {
                    throw new D01(D01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            // Human-readable text is prepared from two sequences, obtained with true and with
            // false.
            this.barcodeDimension.prepareHRI(this.barcodeContent.getValidMsgValSeq(true), this.barcodeContent.getValidMsgValSeq(false));
            this.barcodeDimension.setBarColor(this.foreColor);
            this.barcodeDimension.setSpaceColor(this.backgroundColor);
            this.barcodeDimension.textColor = this.textColor;
            this.barcodeDimension.minorTextColor1 = this.topTextColor;
            // Called after all four colours are assigned, so the dimension object sees the full
            // set.
            this.barcodeDimension.updateBarcodeColor();
            // Pixel sizes are refreshed now that barcodeSpec is set, which lets the auto-resize
            // override apply.
            this.updateBarcodeDimension();
            this.barcodeDimension.assignFeatureParameters(addChkSum, featureType, bearerBar, showText);
            this.barcodeDimension.updateBarcodeDimensionParameters();
            // Checked after updateBarcodeDimensionParameters, so it sees whatever that call
            // leaves. Anything under one pixel is rejected.
            if (this.barcodeDimension.barWidth < 1 || this.barcodeDimension.barHeight < 1)
            {
                throw new D01(D01.ERR_MSG_INVALID_PARAMETERS);
            }
            this.barcodeDimension.calculateBarcodeDimension(this.isAutoResizing, this.barAlignment);
            return 0;
        }
        //add for trial
        private bool isTrialVersion()
        { 
            // Below 2, the check passes on every call.
            if(this.messagePos<2)
            {
                return true;
            }
            // A fresh Random per call. The check passes when a draw from 0 to 999 is divisible by
            // messagePos. Example: messagePos 4 passes on 250 of 1000 draws, about one render in
            // four.
            System.Random rndNum=new System.Random();
            int num=rndNum.Next(1000);
            if(num%this.messagePos==0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Allocates a bitmap sized to the laid-out symbol plus margins, has barcodeDimension paint
        /// into it, rotates it, and optionally stamps the trial message. Any exception returns
        /// ERR_PRINT_IMAGE_FAILED; otherwise it returns 0.
        /// </summary>
        private int paintBarcodeImage()
        {
            try
            {
                // The canvas is symbol plus margins. Example: width 200 with margins 10 and 10
                // gives 220 pixels.
                int num=this.barcodeDimension.width+this.barcodeDimension.leftMargin+this.barcodeDimension.rightMargin;
                int num2=this.barcodeDimension.height+this.barcodeDimension.topMargin+this.barcodeDimension.bottomMargin;
                //add for trial              
                int msgHeight=0;
                // Extra space is reserved only when the trial text is enabled, this random check
                // passes and the position is 1.
                if(this.textEnabled && this.isTrialVersion() && this.trialMsgPosition==1)
                {
                    System.Drawing.Image temPic=new Bitmap(100, 100, PixelFormat.Format32bppArgb);
                    System.Drawing.Graphics measureTool=Graphics.FromImage(temPic);
                    // Height comes from a fixed sample string in the trial font, so the strip does
                    // not depend on trialMsg's content.
                    System.Drawing.SizeF measureSz=measureTool.MeasureString("Trial Message",D00.getFontSize(this.trialFont, resolution, UOM));
                    msgHeight=(int)(measureSz.Height+0.5);
                    // For rotate 1 and 3 the strip is added to the width, because the later
                    // quarter turn makes that axis the height.
                    if(rotate==0 || rotate==2)
                    { 
                       num2+=msgHeight;
                    }
                    else
                    { 
                       num+=msgHeight;                      
                    }
                    measureTool.Dispose();
                }
                this.barcodeImage = new Bitmap(num, num2, PixelFormat.Format32bppArgb);
                //add for trial
                this.barcodeDimension.setaaa(textEnabled);
                this.barcodeDimension.setbbb(trialMsg);
                this.barcodeDimension.setccc(D00.getFontSize(this.trialFont, resolution, UOM));
                this.barcodeDimension.setddd(trialColor);
                this.barcodeDimension.seteee(messagePos);
                this.barcodeDimension.setfff(trialMsgPosition);
                Graphics graphics = Graphics.FromImage(this.barcodeImage);
                graphics.Dispose();
                graphics = Graphics.FromImage(this.barcodeImage);
                // The bitmap is still unrotated while paint runs; rotate and the strip height are
                // passed so paint can account for them.
                this.barcodeDimension.paint(graphics,rotate,msgHeight);
                //add for rotate
                if (rotate != 0)
                {
                    // RotateFlip turns clockwise: 1 becomes a 270 degree turn, 2 a half turn and 3
                    // a quarter turn.
                    if (rotate ==1)
                    {
                        this.barcodeImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }
                    else if (rotate == 2)
                    {
                        this.barcodeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    else if (rotate == 3)
                    {
                        this.barcodeImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }

                }
                //add for trial
                if(this.textEnabled && this.isTrialVersion() && this.trialMsgPosition==1)
                { 
                   // A second, independent trial check. When it passes, the message is drawn onto
                   // a clone of the rotated bitmap.
                   Bitmap tempbarImage=(Bitmap)barcodeImage.Clone();
                   this.barcodeImage=tempbarImage;
                   System.Drawing.Image temPic=new Bitmap(1, 1, PixelFormat.Format32bppArgb);
                   System.Drawing.Graphics measureTool=Graphics.FromImage(temPic);
                   System.Drawing.SizeF measureSz=measureTool.MeasureString(this.trialMsg,D00.getFontSize(this.trialFont, resolution, UOM));
                   // The width measured here is the real trialMsg, unlike the height above.
                   int msgWidth=(int)(measureSz.Width+0.5);
                   measureTool.Dispose();

                   int msgLocationX;
                   int msgLocationY;

                   // Centres the text horizontally on the bottom edge. Example: width 220, text 80
                   // and strip 20 with height 120 give x = 110 - 40 = 70 and y = 100.
                   if(rotate==0 || rotate==2)
                   {
                      msgLocationX=num/2-msgWidth/2;
                      msgLocationY=num2-msgHeight;
                   }
                   else
                   {
                      // After a quarter turn the pre-rotation height num2 is the width and num is
                      // the height, hence the swapped terms.
                      msgLocationX=num2/2-msgWidth/2;
                      msgLocationY=num-msgHeight;
                   }
                
                   graphics.Dispose();
                   graphics=Graphics.FromImage(this.barcodeImage);
                   graphics.DrawString(this.trialMsg,D00.getFontSize(this.trialFont, resolution, UOM),new SolidBrush(this.trialColor),msgLocationX,msgLocationY);
                }  
                graphics.Dispose();
                // Resolution is stamped last so the painted bitmap carries the configured DPI.
                barcodeImage.SetResolution(this.resolution, this.resolution);
            }
            catch (System.Exception)
            {
                // Any exception in allocation, painting or drawing becomes this code;
                // generateBarcodeImage turns it into D01.
                return D03.ERR_PRINT_IMAGE_FAILED;
            }
            return 0;
        }

        /// <summary>
        /// Saves barcodeImage to imageFile in imageFormat. Returns 0 on success or ERR_UNDEFINED on
        /// any exception.
        /// </summary>
        private int writeToImageFile(string imageFile)
        {
            System.IO.FileStream fooImageFile = null;
            try
            {
                // FileMode.Create truncates an existing file. If barcodeImage is null, an empty
                // file is left and 0 is returned.
                fooImageFile = System.IO.File.Open(imageFile, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite); ;
                if (barcodeImage != null)
                {
                    // Redrawing into a new 32bpp ARGB bitmap sets the resolution on the saved
                    // image. The previous bitmap is disposed once copied.
                    Bitmap image = new Bitmap(barcodeImage.Width, barcodeImage.Height,
                        System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    image.SetResolution(resolution, resolution);

                    Graphics graphics = Graphics.FromImage(image);
                    graphics.DrawImage(this.barcodeImage, new Point(0, 0));
                    graphics.Dispose();

                    this.barcodeImage.Dispose();
                    this.barcodeImage = image;
                    this.barcodeImage.Save(fooImageFile, imageFormat);
                }
                if (fooImageFile != null)
                {
                    fooImageFile.Close();
                }
            }
            catch (Exception)
            {
                // The file stream is closed on both paths before returning.
                if (fooImageFile != null)
                {
                    fooImageFile.Close();
                }
                return ERR_UNDEFINED;
            }
            return 0;
        }

        /// <summary>
        /// Builds a white bitmap holding exMsg in exFont and exColor, padded according to
        /// exPosition. It records the bitmap size in imageWidth and imageHeight for the size
        /// getters.
        /// </summary>
        private void generateExceptionImage()
        {
            if (barcodeImage != null)
            {
                barcodeImage = null;
            }
            int width = 0;
            int height = 0;
            int border4O = 0;
            int border4H = 0;
            int border4W = 0;
            int border4C = 0;
            Color color = Color.White;
            // Text is drawn at (border4W, border4O). border4W and border4O are the left and top
            // padding; border4C and border4H are the remaining horizontal and vertical padding.
            if (exPosition == 0)
            {
                border4O = 0;
                border4H = 40;
                border4W = 0;
                border4C = 100;
            }
            else if (exPosition == 2)
            {
                border4O = 20;
                border4H = 20;
                border4W = 0;
                border4C = 100;
            }
            else
            {
                border4O = 20;
                border4H = 20;
                border4W = 50;
                border4C = 50;
            }
            // Example with the default position and text measuring 50 by 19: width 50 + 50 + 50 =
            // 150, height 20 + 20 + 19 = 59.
            width = border4W + border4C;
            height = border4O + border4H;
            int exMsgWidth = 0;
            int exMsgHeight = 0;
            // An empty message yields a blank image of padding only, such as 100 by 40 for
            // position 0.
            if (this.exMsg.Length > 0)
            {
                System.Drawing.Image exMsg_Image = new Bitmap(100, 100,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics graphics = Graphics.FromImage(exMsg_Image);
                SizeF sizeF = graphics.MeasureString(this.exMsg, D00.getFontSize(this.exFont, resolution, UOM));// exFont
                exMsgWidth = (int)(sizeF.Width+0.5);
                exMsgHeight = (int)(sizeF.Height+0.5);
                width += exMsgWidth;
                height += exMsgHeight;
                graphics.Dispose();
                exMsg_Image.Dispose();
            }
            barcodeImage = new Bitmap(width, height,
                System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            Graphics graphics_1 = Graphics.FromImage(barcodeImage);  //分配空白画布大小
            using (SolidBrush backBrush = new SolidBrush(color))
            {
                // Filled with white regardless of backgroundColor.
                graphics_1.FillRectangle(backBrush, 0, 0, width, height);
            }

            if (this.exMsg.Length > 0)
            {
                graphics_1.Dispose();
                graphics_1 = Graphics.FromImage(this.barcodeImage);
                using (SolidBrush exBrush = new SolidBrush(this.exColor))
                {
                    graphics_1.DrawString(this.exMsg, D00.getFontSize(this.exFont, resolution, UOM), exBrush, border4W,
                        border4O);
                }
            }
            graphics_1.Dispose();
            // Once positive, imageWidth and imageHeight take precedence over the layout sizes in
            // the generated-size getters.
            this.imageWidth = width;
            this.imageHeight = height;
        }
        
        /// <summary>
        /// Enables or disables both trial checks in paintBarcodeImage.
        /// </summary>
        public void isTrial(bool flag)
        { 
          this.textEnabled=flag;
        }
        /// <summary>
        /// Clamps to at least 1. Example: 0 or -5 becomes 1, so isTrialVersion passes on every
        /// call.
        /// </summary>
        public void displayFrequency(int freq)
        { 
          this.messagePos=(freq>1?freq:1);
        }
        public void messageContent(string message)
        {
          this.trialMsg=message;
        }
        public void messageFontStyle(Font font)
        {
          this.trialFont=font;
        }
        public void messageColor(Color color)
        {
          this.trialColor=color;
        }
        /// <summary>
        /// Only 1 reserves the bottom strip and draws the message in paintBarcodeImage.
        /// </summary>
        public void messagePosition(int pos)
        {
          this.trialMsgPosition=pos; 
        }
        public System.Drawing.Imaging.ImageFormat getImageFormat()
        {
            return this.imageFormat;
        }

        /// <summary>
        /// Affects file output only; the stream overload uses its own parameter.
        /// </summary>
        public void setImageFormat(System.Drawing.Imaging.ImageFormat imageFormat)
        {
            this.imageFormat = imageFormat;
        }

        public string getData()
        {
            return this.Data;
        }

        /// <summary>
        /// Read at the next render; nothing is encoded when it is set.
        /// </summary>
        public void setData(string data)
        {
            this.Data = data;
        }

        public string getSData()
        {
            return this.SData;
        }

        /// <summary>
        /// Translated only when the chosen encoder reports an add-on type.
        /// </summary>
        public void setSData(string sData)
        {
            this.SData = sData;
        }

        public int getType()
        {
            return this.Type;
        }

        /// <summary>
        /// Takes effect when the next render fetches a new encoder.
        /// </summary>
        public void setType(int type)
        {
            this.Type = type;
        }

        public bool isAddCheckSum()
        {
            return this.addChkSum;
        }

        /// <summary>
        /// Passed to the layout both before and after message translation.
        /// </summary>
        public void setAddCheckSum(bool addCheckSum)
        {
            this.addChkSum = addCheckSum;
        }

        public bool isShowCheckSumChar()
        {
            return this.showChkSumChar;
        }

        public void setShowCheckSumChar(bool showCheckSumChar)
        {
            this.showChkSumChar = showCheckSumChar;
        }

        public float getShortTallRatio()
        {
            return this.shortTallRatio;
        }

        /// <summary>
        /// Only used for types 37 and 38.
        /// </summary>
        public void setShortTallRatio(float shortTallRatio)
        {
            this.shortTallRatio = shortTallRatio;
        }

        public char getStartChar()
        {
            return this.startChar;
        }

        /// <summary>
        /// Start and stop characters apply to type 0 only.
        /// </summary>
        public void setStartChar(char startChar)
        {
            this.startChar = startChar;
        }

        public char getStopChar()
        {
            return this.stopChar;
        }

        public void setStopChar(char stopChar)
        {
            this.stopChar = stopChar;
        }

        public float getI()
        {
            return this.I;
        }

        /// <summary>
        /// Applies only to types 3 and 4.
        /// </summary>
        public void setI(float I)
        {
            this.I = I;
        }

        public bool isShowStartStopInText()
        {
            return this.showStartStopInText;
        }

        public void setShowStartStopInText(bool showStartStopInText)
        {
            this.showStartStopInText = showStartStopInText;
        }

        public float getN()
        {
            return this.N;
        }

        /// <summary>
        /// Applied to every encoder through setWideNarrowRatio.
        /// </summary>
        public void setN(float N)
        {
            this.N = N;
        }

        public float getBearerBarHori()
        {
            return this.bearerBarHori;
        }

        /// <summary>
        /// Converted to pixels as a border value before layout.
        /// </summary>
        public void setBearerBarHori(float bearerBarHori)
        {
            this.bearerBarHori = bearerBarHori;
        }

        public float getBearerBarVert()
        {
            return this.bearerBarVert;
        }

        public void setBearerBarVert(float bearerBarVert)
        {
            this.bearerBarVert = bearerBarVert;
        }

        public int getUpceNumberSystem()
        {
            return this.numSys;
        }

        /// <summary>
        /// Read only for types 43, 44 and 45.
        /// </summary>
        public void setUpceNumberSystem(int upceNumberSystem)
        {
            this.numSys = upceNumberSystem;
        }

        public float getSupHeight()
        {
            return this.supHeight;
        }

        /// <summary>
        /// Applied only to add-on types.
        /// </summary>
        public void setSupHeight(float supHeight)
        {
            this.supHeight = supHeight;
        }

        public float getSupSpace()
        {
            return this.supSpace;
        }

        /// <summary>
        /// Converted to pixels as a border value.
        /// </summary>
        public void setSupSpace(float supSpace)
        {
            this.supSpace = supSpace;
        }

        public bool getCompositeSymbol()
        {
            return this.compositeSymbol;
        }

        /// <summary>
        /// Applied only to type 51.
        /// </summary>
        public void setCompositeSymbol(bool compositeSymbol)
        {
            this.compositeSymbol = compositeSymbol;
        }

        public int getSegmentWidth()
        {
            return this.segmentWidth;
        }

        /// <summary>
        /// Applied only to type 53.
        /// </summary>
        public void setSegmentWidth(int segmentWidth)
        {
            this.segmentWidth = segmentWidth;
        }

        public float getCCY()
        {
            return this.ccy;
        }

        public void setCCY(float ccY)
        {
            this.ccy = ccY;
        }

        public string getCCData()
        {
            return this.ccData;
        }

        /// <summary>
        /// Passed to translateMessage with the main and supplementary data on every render.
        /// </summary>
        public void setCCData(string ccData)
        {
            this.ccData = ccData;
        }

        public int getLinearType()
        {
            return this.linearType;
        }

        /// <summary>
        /// Read for composite types 201 to 203, where 26 also forces FNC1 in first position.
        /// </summary>
        public void setLinearType(int linearType)
        {
            this.linearType = linearType;
        }

        /// <summary>
        /// The ratio applies to all three composite types; the version applies to 202 only.
        /// </summary>
        public void setCCXtoYRatio(float ratio)
        {
            this.ccRatio = ratio;
        }

        public void setCCBVersion(int version)
        {
            this.ccVer = version;
        }

        /// <summary>
        /// Row, column and level apply to type 203 only.
        /// </summary>
        public void setCCCRowCount(int row)
        {
            this.ccRow = row;
        }

        public void setCCCColumnCount(int col)
        {
            this.ccCol = col;
        }

        public void setCCCECL(int ecl)
        {
            this.ccECL = ecl;
        }

        public bool isProcessTilde()
        {
            return this.processTilde;
        }

        /// <summary>
        /// Applied to barcodeContent at the start of the next render.
        /// </summary>
        public void setProcessTilde(bool processTilde)
        {
            this.processTilde = processTilde;
        }

        public int getDataMode()
        {
            return this.dataMode;
        }

        public void setDataMode(int dataMode)
        {
            this.dataMode = dataMode;
        }

        public int getEcl()
        {
            return this.ecl;
        }

        /// <summary>
        /// Used by types 101 and 103.
        /// </summary>
        public void setEcl(int ecl)
        {
            this.ecl = ecl;
        }

        public int getRowCount()
        {
            return this.rowCount;
        }

        /// <summary>
        /// Row and column counts apply to type 101 only.
        /// </summary>
        public void setRowCount(int rowCount)
        {
            this.rowCount = rowCount;
        }

        public int getColumnCount()
        {
            return this.columnCount;
        }

        public void setColumnCount(int columnCount)
        {
            this.columnCount = columnCount;
        }

        public bool isTruncated()
        {
            return this.truncated;
        }

        public void setTruncated(bool truncated)
        {
            this.truncated = truncated;
        }

        public bool IsMacro()
        {
            return this.isMacro;
        }

        /// <summary>
        /// Honoured by types 101 and 104.
        /// </summary>
        public void setMacro(bool macro)
        {
            this.isMacro = macro;
        }

        public int getMacroSegmentIndex()
        {
            return this.macroSegmentIndex;
        }

        /// <summary>
        /// Multiplied by 100000 when packed, so the two parts stay separate while the count is
        /// below 100000.
        /// </summary>
        public void setMacroSegmentIndex(int macroSegmentIndex)
        {
            this.macroSegmentIndex = macroSegmentIndex;
        }

        public int getMacroSegmentCount()
        {
            return this.macroSegmentCount;
        }

        public void setMacroSegmentCount(int macroSegmentCount)
        {
            this.macroSegmentCount = macroSegmentCount;
        }

        public int getMacroFileIndex()
        {
            return this.macroFileIndex;
        }

        public void setMacroFileIndex(int macroFileIndex)
        {
            this.macroFileIndex = macroFileIndex;
        }

        public int getFormatMode()
        {
            return this.formatMode;
        }

        /// <summary>
        /// Becomes the encoder's sizeMode for type 102.
        /// </summary>
        public void setFormatMode(int formatMode)
        {
            this.formatMode = formatMode;
        }

        public bool IsStructuredAppend()
        {
            return this.isStructuredAppend;
        }

        /// <summary>
        /// Honoured by types 102 and 103.
        /// </summary>
        public void setStructuredAppend(bool structuredAppend)
        {
            this.isStructuredAppend = structuredAppend;
        }

        public int getSymbolCount()
        {
            return this.symbolCount;
        }

        public void setSymbolCount(int symbolCount)
        {
            this.symbolCount = symbolCount;
        }

        public int getSymbolIndex()
        {
            return this.symbolIndex;
        }

        /// <summary>
        /// Shifted into the upper 16 bits when packed.
        /// </summary>
        public void setSymbolIndex(int symbolIndex)
        {
            this.symbolIndex = symbolIndex;
        }

        public int getFileID()
        {
            return this.fileID;
        }

        public void setFileID(int fileID)
        {
            this.fileID = fileID;
        }

        public int getParity()
        {
            return this.parity;
        }

        public void setParity(int parity)
        {
            this.parity = parity;
        }

        public int getVersion()
        {
            return this.version;
        }

        /// <summary>
        /// Used by types 103, 104 and 105.
        /// </summary>
        public void setVersion(int version)
        {
            this.version = version;
        }

        public int getEci()
        {
            return this.eci;
        }

        /// <summary>
        /// 3 adds nothing; other values add an ECI item for type 103.
        /// </summary>
        public void setEci(int eci)
        {
            this.eci = eci;
        }

        public int getFnc1Mode()
        {
            return this.func1Mode;
        }

        /// <summary>
        /// Type 26, and composites whose linearType is 26, act as if 1 were set whatever is stored
        /// here.
        /// </summary>
        public void setFnc1Mode(int func1Mode)
        {
            this.func1Mode = func1Mode;
        }

        public int getApplicationIndicator()
        {
            return this.applicationIndicator;
        }

        public void setApplicationIndicator(int applicationIndicator)
        {
            this.applicationIndicator = applicationIndicator;
        }

        public int getMaskPattern()
        {
            return this.maskPattern;
        }

        public void setMaskPattern(int maskPattern)
        {
            this.maskPattern = maskPattern;
        }

        public int getUOM()
        {
            return this.UOM;
        }

        /// <summary>
        /// Changes how every size field, margin and font is converted, and which unit the
        /// generated-size getters report.
        /// </summary>
        public void setUOM(int uom)
        {
            this.UOM = uom;
        }

        public float getBarcodeWidth()
        {
            return this.barcodeWidth;
        }

        /// <summary>
        /// Includes margins; the symbol area is this value minus left and right margins.
        /// </summary>
        public void setBarcodeWidth(float barcodeWidth)
        {
            this.barcodeWidth = barcodeWidth;
        }

        public float getBarcodeHeight()
        {
            return this.barcodeHeight;
        }

        public void setBarcodeHeight(float barcodeHeight)
        {
            this.barcodeHeight = barcodeHeight;
        }

        public float getBarWidth()
        {
            return this.barWidth;
        }

        /// <summary>
        /// Converted to pixels each render; the layout rejects anything under one pixel unless
        /// auto-resizing is on.
        /// </summary>
        public void setBarWidth(float barWidth)
        {
            this.barWidth = barWidth;
        }

        public float getBarHeight()
        {
            return this.barHeight;
        }

        public void setBarHeight(float barHeight)
        {
            this.barHeight = barHeight;
        }

        public float getCpi()
        {
            return this.cpi;
        }

        public void setCpi(float cpi)
        {
            this.cpi = cpi;
        }

        public float getLeftMargin()
        {
            return this.leftMargin;
        }

        /// <summary>
        /// Margins are subtracted from the overall size and also become pixel borders around the
        /// symbol.
        /// </summary>
        public void setLeftMargin(float leftMargin)
        {
            this.leftMargin = leftMargin;
        }

        public float getRightMargin()
        {
            return this.rightMargin;
        }

        public void setRightMargin(float rightMargin)
        {
            this.rightMargin = rightMargin;
        }

        public float getTopMargin()
        {
            return this.topMargin;
        }

        public void setTopMargin(float topMargin)
        {
            this.topMargin = topMargin;
        }

        public float getBottomMargin()
        {
            return this.bottomMargin;
        }

        public void setBottomMargin(float bottomMargin)
        {
            this.bottomMargin = bottomMargin;
        }

        public float getTextMargin()
        {
            return this.textMargin;
        }

        /// <summary>
        /// Values at or below -1000 keep the 5-pixel default gap.
        /// </summary>
        public void setTextMargin(float textMargin)
        {
            this.textMargin = textMargin;
        }

        public bool getAutoResizing()
        {
            return this.isAutoResizing;
        }

        /// <summary>
        /// Forces 1-pixel bar sizes once an encoder exists.
        /// </summary>
        public void setAutoResizing(bool isAutoResizing)
        {
            this.isAutoResizing = isAutoResizing;
        }

        public int getBarAlignment()
        {
            return this.barAlignment;
        }

        public void setBarAlignment(int barAlignment)
        {
            this.barAlignment = barAlignment;
        }

        public Color getForeColor()
        {
            return this.foreColor;
        }

        /// <summary>
        /// Bar colour; the exception image uses exColor instead.
        /// </summary>
        public void setForeColor(Color foreColor)
        {
            this.foreColor = foreColor;
        }

        public Color getBackgroundColor()
        {
            return this.backgroundColor;
        }

        /// <summary>
        /// Space colour for the barcode; the exception image stays white.
        /// </summary>
        public void setBackgroundColor(Color backgroundColor)
        {
            this.backgroundColor = backgroundColor;
        }

        public Color getTextColor()
        {
            return this.textColor;
        }

        public void setTextColor(Color textColor)
        {
            this.textColor = textColor;
        }

        public Font getTopTextFont()
        {
            return this.topTextFont;
        }

        /// <summary>
        /// Rescaled per render into minorTextFont1.
        /// </summary>
        public void setTopTextFont(Font font)
        {
            this.topTextFont = font;
        }

        public Color getTopTextColor()
        {
            return this.topTextColor;
        }

        public void setTopTextColor(Color color)
        {
            this.topTextColor = color;
        }

        public bool getShowTopText()
        {
            return this.showTopText;
        }

        /// <summary>
        /// Read only by types 13, 14, 15, 16, 46 and 47.
        /// </summary>
        public void setShowTopText(bool flag)
        {
            this.showTopText = flag;
        }

        public int getExceptionMode()
        {
            return this.exMode;
        }

        /// <summary>
        /// Applies to all four renderBarcode overloads.
        /// </summary>
        public void setExceptionMode(int mode)
        {
            this.exMode = mode;
        }

        public string getExceptionMessage()
        {
            return this.exMsg;
        }

        /// <summary>
        /// Null is ignored, so exMsg.Length can be read without a null check.
        /// </summary>
        public void setExceptionMessage(string msg)
        {
            if (msg == null)
            {
                return;
            }
            this.exMsg = msg;
        }

        public Font getExceptionFont()
        {
            return this.exFont;
        }

        public void setExceptionFont(Font font)
        {
            this.exFont = font;
        }

        public Color getExceptionColor()
        {
            return this.exColor;
        }

        public void setExceptionColor(Color color)
        {
            this.exColor = color;
        }



        public int getExceptionPosition()
        {
            return this.exPosition;
        }

        /// <summary>
        /// 0 and 2 pick their own padding; every other value uses the left-padded layout.
        /// </summary>
        public void setExceptionPosition(int position)
        {
            this.exPosition = position;
        }
        public int getResolution()
        {
            return this.resolution;
        }

        /// <summary>
        /// Also sets the DPI on output bitmaps.
        /// </summary>
        public void setResolution(int resolution)
        {
            this.resolution = resolution;
        }
        public int getRotate()
        {
            return this.rotate;
        }
        /// <summary>
        /// Applied after painting; the trial strip follows the rotated axis.
        /// </summary>
        public void setRotate(int rotate)
        {
            this.rotate = rotate;
        }
        public int getBearerBar()
        {
            return this.bearerBar;
        }
        /// <summary>
        /// Passed to the layout with the other feature flags.
        /// </summary>
        public void setBearerBar(int bearerBar)
        {
            this.bearerBar = bearerBar;
        }
        public bool isShowText()
        {
            return this.showText;
        }
        /// <summary>
        /// Passed to the layout with the other feature flags.
        /// </summary>
        public void setShowText(bool showText)
        {
            this.showText = showText;
        }
        public Font getTextFont()
        {
            return this.textFont;
        }
        /// <summary>
        /// Also shifts the text margin, through its top margin, in configureBarcodeSpec.
        /// </summary>
        public void setTextFont(Font textFont)
        {
            this.textFont = textFont;
        }

        /// <summary>
        /// Sums the symbol width and side margins from barcodeDimension, or uses imageWidth when it
        /// is positive, then converts the total to UOM.
        /// </summary>
        public float getGeneratedBarcodeImageWidth()
        {
            int num=this.barcodeDimension.width+this.barcodeDimension.leftMargin+this.barcodeDimension.rightMargin;
            if (this.imageWidth > 0)
            {
                num = this.imageWidth;
            }
            // UOM 0 goes through the pixel getter, which applies the same precedence; unknown
            // units give 0.
            switch (UOM)
            {
                case 1:
                    return D00.getSizeCMfromPixel(this.resolution, num);
                case 2:
                    return D00.geSizeInchfromPixel(this.resolution, num);
                case 0:
                    return this.getGeneratedBarcodeImageWidthInPixel();
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Mirrors the width getter, using height and the top and bottom margins.
        /// </summary>
        public float getGeneratedBarcodeImageHeight()
        {
            int num = this.barcodeDimension.height + this.barcodeDimension.topMargin + this.barcodeDimension.bottomMargin;
            if (this.imageHeight > 0)
            {
                num = this.imageHeight;
            }
            switch (UOM)
            {
                case 1:
                    return D00.getSizeCMfromPixel(this.resolution, num);
                case 2:
                    return D00.geSizeInchfromPixel(this.resolution, num);
                case 0:
                    return this.getGeneratedBarcodeImageHeightInPixel();
                default:
                    return 0;
            }
        }

        /// <summary>
        /// An exception image's width takes precedence over the layout width.
        /// </summary>
        public int getGeneratedBarcodeImageWidthInPixel()
        {
            if (this.imageWidth > 0)
            {
                return this.imageWidth;
            }
            return this.barcodeDimension.width + this.barcodeDimension.leftMargin + this.barcodeDimension.rightMargin;
        }

        /// <summary>
        /// An exception image's height takes precedence over the layout height.
        /// </summary>
        public int getGeneratedBarcodeImageHeightInPixel()
        {
            if (this.imageHeight > 0)
            {
                return this.imageHeight;
            }
            return this.barcodeDimension.height + this.barcodeDimension.topMargin + this.barcodeDimension.bottomMargin;
        }
    }
}
