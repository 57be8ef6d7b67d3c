using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using GALDALIA.NetWinBarcodeGeneratorTrial;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
    class F03 : F02
    {
        private E03 mToolkit;
        private Bitmap bmpBarcode;
        private C01 _mMessageEntity;

        private ImageFormat mImgFormat;
        private A00 mBarcodeEncode;
        private int mSelectBarcodeType;
        private String mData;
        private String mSData;
        private Boolean mIsAddCheckSum;
        private Boolean mIsShowCheckSumChar;
        private float mShortTallRatio;
        private char mStartChar;
        private char mStopChar;
        private float mI;
        private Boolean mIsShowStartStopInText;
        private float mN;
        private float mBearerBarHori;
        private float mBearerBarVert;
        private int mUpceNumberSystem;
        private float mSupHeight;
        private float mSupSpace;

        private bool mCompositeSymbol;
        private int mSegmentWidth;
        private float mCCY;
        private String mCCData;

        private int mLinearType;
        private float mCCXtoYRatio;
        private int mCCBVersion;
        private int mCCCRowCount;
        private int mCCCColumnCount;
        private int mCCCECL;

        private Boolean mProcessTilde;
        private int mDataMode;
        private int mEcl;
        private int mRowCount;
        private int mColumnCount;
        private Boolean mTruncated;
        private Boolean mMacro;
        private int mMacroSegmentIndex;
        private int mMacroSegmentCount;
        private int mMacroFileIndex;

        private int mFormatMode;
        private Boolean mStructuredAppend;
        private int mSymbolCount;
        private int mSymbolIndex;
        private int mFileID;
        private int mParity;

        private int mVersion;
        private int mEci;
        private int mFnc1Mode;
        private int mApplicationIndicator;
        private int mMaskPattern;

        private int mUOM;
        private float iBarcodeWidth;
        private float iBarcodeHeight;
        private float iBarWidth;
        private float iBarHeight;
        private float iCPI;

        private float mLeftMargin;
        private float mRightMargin;
        private float mTopMargin;
        private float mBottomMargin;
        private float mTextMargin;

        private Boolean mIsAutoResizing;
        private int mBarAlignment;

        private Color mBarColor;
        private Color mSpaceColor;
        private Color mTextColor;

        private Font mTopTextFont;
        private Color mTopTextColor;
        private Boolean mShowTopText;

        private int mExceptionMode;
        private string mExceptionMessage;
        private Font mExceptionFont;
        private Color mExceptionColor;
        private int mExceptionPosition;
        private int mResolution;
        private int mRotate;
        private int mFeatureOption;
        private int mBearerbar;
        private Boolean mIsShowText;
        private Font mTextFont;

        private Boolean bTrial;
        private int iFreq;
        private String bMessage;
        private Font bFont;
        private Color bColor;
        private int bPos;

        private int mExceptionWidth;
        private int mExceptionHeight;


        public F03()
        {

            mSelectBarcodeType = -1;

            mData = "";
            mSData = "";

            mToolkit = new E03();
            _mMessageEntity = new C01();

            mImgFormat = ImageFormat.Png;

            mBarcodeEncode = null;
            bmpBarcode = null;

            mIsAddCheckSum = false;
            mIsShowCheckSumChar = true;
            mShortTallRatio = (float)0.4;

            mStartChar = 'A';
            mStopChar = 'A';

            mI = (float)1.0;
            mIsShowStartStopInText = true;

            mN = (float)2;

            mBearerBarHori = (float)0;
            mBearerBarVert = (float)0;

            mUpceNumberSystem = 0;

            mSupHeight = (float)(0.8);
            mSupSpace = (float)(0);

            mCompositeSymbol = false;
            mSegmentWidth = 2;

            mCCY = (float)(3);
            mCCData = "";

            mLinearType = -1;
            mCCXtoYRatio = (float)(1);
            mCCBVersion = 0;
            mCCCRowCount = 0;
            mCCCColumnCount = 0;
            mCCCECL = 0;

            mProcessTilde = false;
            mDataMode = 1;
            mEcl = 2;
            mRowCount = 3;
            mColumnCount = 5;
            mTruncated = false;
            mMacro = false;
            mMacroSegmentIndex = 0;
            mMacroSegmentCount = 0;
            mMacroFileIndex = 0;

            mFormatMode = 0;
            mStructuredAppend = false;
            mSymbolCount = 1;
            mSymbolIndex = 1;
            mFileID = 0;
            mParity = 0;

            mVersion = 1;
            mEci = 3;
            mFnc1Mode = 0;
            mApplicationIndicator = 0;
            mMaskPattern = -1;

            mUOM = 0;
            iBarcodeWidth = (float)0.0;
            iBarcodeHeight = (float)0.0;
            iBarWidth = (float)0.0;
            iBarHeight = (float)0.0;
            iCPI = (float)(0.0);

            mLeftMargin = 0;
            mRightMargin = 0;
            mTopMargin = 0;
            mBottomMargin = 0;
            mTextMargin = (float)(-10000.0);
            mIsAutoResizing = false;

            mBarAlignment = 1;

            mBarColor = Color.Black;
            mSpaceColor = Color.White;
            mTextColor = Color.Black;

            mTopTextFont = new Font("Arial", 12, FontStyle.Regular);
            mTopTextColor = Color.Black;
            mShowTopText = true;

            mExceptionMode = 2;
            mExceptionMessage = "invalid";
            mExceptionFont = new Font("Arial", 12, FontStyle.Regular);
            mExceptionColor = Color.Black;
            mExceptionPosition = 1;

            mResolution = 72;

            mRotate = 0;

            mFeatureOption = -1;

            mBearerbar = 0;

            mIsShowText = true;
            mTextFont = new Font("Arial", 11, FontStyle.Regular);

            bTrial = true;
            iFreq = 2;
            bMessage = "GALDALIA.Trial";
            bFont = new Font("Arial", 12, FontStyle.Regular);
            bColor = Color.Red;
            bPos = 0;

            SetupParams();
        }

        private int ConvertToPixel(float iSize, bool bHorizontal)
        {
            if (mUOM == 1)
            {
                return F00.getSizePixelfromCM(mResolution, iSize, bHorizontal);
            }
            else if (mUOM == 2)
            {
                return F00.getSizePixelfromInch(mResolution, iSize, bHorizontal);
            }

            return F00.getSizePixelfromPixel(iSize, bHorizontal);
        }


        private void SetupParams()
        {
            float tmpWidth = iBarcodeWidth - mLeftMargin - mRightMargin;
            float tmpHeight = iBarcodeHeight - mTopMargin - mBottomMargin;

            if (tmpWidth > 0)
                mToolkit.width = ConvertToPixel(tmpWidth, true);

            if (tmpHeight > 0)
                mToolkit.height = ConvertToPixel(tmpHeight, true);

            mToolkit.barWidth = ConvertToPixel(iBarWidth, false);
            mToolkit.barHeight = ConvertToPixel(iBarHeight, false);

            if (mBarcodeEncode != null && mIsAutoResizing)
            {
                mToolkit.barWidth = 1;
                mToolkit.barHeight = 1;
            }

            mToolkit.leftMargin = ConvertToPixel(mLeftMargin, true);
            mToolkit.rightMargin = ConvertToPixel(mRightMargin, true);
            mToolkit.topMargin = ConvertToPixel(mTopMargin, true);
            mToolkit.bottomMargin = ConvertToPixel(mBottomMargin, true);
            mToolkit.bearerBarHori = ConvertToPixel(mBearerBarHori, true);
            mToolkit.bearerBarVert = ConvertToPixel(mBearerBarVert, true);
            mToolkit.supSpace = ConvertToPixel(mSupSpace, true);
        }

        public bool renderBarcode(String imageFile)
        {
            bool bReturn = true;
            try
            {
                if (!StartEncode())
                {
                    throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (F01 exInvalidData)
            {
                if (mExceptionMode == 1)
                {
                    throw new F01(exInvalidData.getError());
                }
                else if (mExceptionMode == 2)
                {
                    bReturn = false;
                    OutputReport();
                }
                else
                {
                    return false;
                }
            }

            if (SaveBarcodeToImageFile(imageFile) != 0)
            {
                if (mExceptionMode == 1)
                    throw new F01(F01.ERR_MSG_INVALID_PARAMETERS);
                return false;
            }

            return bReturn;
        }

        public bool renderBarcode(Graphics graphics)
        {
            bool bReturn = true;
            try
            {
                if (!StartEncode())
                {
                    throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (F01 exInvalidData)
            {
                if (mExceptionMode == 1)
                {
                    throw new F01(exInvalidData.getError());
                }
                else if (mExceptionMode == 2)
                {
                    bReturn = false;
                    OutputReport();
                }
                else
                {
                    return false;
                }
            }

            if (bmpBarcode == null)
                return false;

            graphics.DrawImage(bmpBarcode, 0, 0);
            return bReturn;
        }

        public Bitmap renderBarcode()
        {
            try
            {
                if (!StartEncode())
                {
                    throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (F01 exInvalidData)
            {
                if (mExceptionMode == 1)
                {
                    throw new F01(exInvalidData.getError());
                }
                else if (mExceptionMode == 2)
                {
                    OutputReport();
                }
                else
                {
                    return null;
                }
            }

            return bmpBarcode;
        }

        public bool renderBarcode(Stream stream, ImageFormat format)
        {
            bool bReturn = true;
            try
            {
                if (!StartEncode())
                {
                    throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (F01 exInvalidData)
            {
                if (mExceptionMode == 1)
                {
                    throw new F01(exInvalidData.getError());
                }
                else if (mExceptionMode == 2)
                {
                    bReturn = false;
                    OutputReport();
                }
                else
                {
                    return false;
                }
            }

            if (bmpBarcode == null)
                return false;

            try
            {

                if (bmpBarcode != null)
                {
                    Bitmap newBmp = new Bitmap(bmpBarcode.Width, bmpBarcode.Height, PixelFormat.Format32bppArgb);
                    newBmp.SetResolution(mResolution, mResolution);

                    Graphics g = Graphics.FromImage(newBmp);
                    g.DrawImage(bmpBarcode, new Point(0, 0));
                    g.Dispose();

                    bmpBarcode.Dispose();
                    bmpBarcode = newBmp;

                    bmpBarcode.Save(stream, format);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return bReturn;
        }


        private bool StartEncode()
        {
            _mMessageEntity.getFeatureSupport().setTilde(mProcessTilde);
            mExceptionWidth = 0;
            mExceptionHeight = 0;
            int fnc1Mode = mFnc1Mode;

            if (mSelectBarcodeType == 26)
            {
                fnc1Mode = 1;
            }

            if (mSelectBarcodeType == 201 ||
                    mSelectBarcodeType == 202 ||
                    mSelectBarcodeType == 203)
            {
                if (mLinearType == 26)
                {
                    fnc1Mode = 1;
                }
            }

            if (fnc1Mode == 1)
            {
                if (mSelectBarcodeType != 26 &&
                    mSelectBarcodeType != 102 &&
                    mSelectBarcodeType != 103 &&
                    mLinearType != 26)
                {
                    return false;
                }
                else
                {
                    _mMessageEntity.getFeatureSupport().setFNC1In1stPos(true);
                }
            }

            try
            {
                _mMessageEntity.setData(mData, mSData, mCCData);
            }
            catch (Exception)
            {
                throw new F01(F01.ERR_MSG_INVALID_PARAMETERS);
            }

            mBarcodeEncode = A01.GetBarcodeEncode(mSelectBarcodeType);

            int success;
            try
            {
                success = PrepareBarcodeParameters(); // Feature parameters
                if (success != 0)
                {
                    throw new F01(F01.ERR_MSG_INVALID_PARAMETERS);
                }
            }
            catch (Exception)
            {
                throw new F01(F01.ERR_MSG_INVALID_PARAMETERS);
            }

            try
            {
                success = PrepareBarcodeDimension(); // Dimensions
                if (success != 0)
                {
                    throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
                else if (mToolkit == null)
                {
                    throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }
            catch (Exception)
            {
                throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
            }

            success = ConstructBarcode(); // Construct
            if (success != 0)
            {
                throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
            }
            else if (bmpBarcode == null)
            {
                throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
            }

            return true;
        }

        private int PrepareBarcodeParameters()
        {
            mBarcodeEncode.setShowCheckSumChar(mIsShowCheckSumChar);

            mBarcodeEncode.setWideNarrowRatio(mN);

            int textMargin = 5;
            if (mTextMargin > -1000)
            {
                textMargin = ConvertToPixel(mTextMargin, true);
            }

            if (!(mBarcodeEncode is Supports.A00))
            {
                textMargin = (textMargin - (int)(Supports.H00.GetFontTopMargin(mTextFont) + 0.5));
                mBarcodeEncode.setTextMarginInPixel(textMargin);
            }
            else
            {
                double barHeight = (1 - mBarcodeEncode.getAscenderFullRatio()) * ConvertToPixel(iBarHeight, true) + .9;
                textMargin = textMargin - (int)barHeight;
                textMargin -= (int)(Supports.H00.GetFontTopMargin(mTextFont) + 0.5);
                mBarcodeEncode.setTextMarginInPixel(textMargin);
            }

            if (mBarcodeEncode.getType() == 43 ||
                    mBarcodeEncode.getType() == 44 ||
                    mBarcodeEncode.getType() == 45)
            {
                ((Supports.A05)mBarcodeEncode).setUpceNumberSystem(mUpceNumberSystem);
            }

            if (mBarcodeEncode.isTypeWithAddOn())
            {
                mBarcodeEncode.setSupplementaryPrimeRatio(mSupHeight);
            }

            if (mBarcodeEncode.getType() == 13 ||
                    mBarcodeEncode.getType() == 46 ||
                    mBarcodeEncode.getType() == 14)
            {
                ((Supports.A03)mBarcodeEncode).showTopText = (mShowTopText);
            }

            if (mBarcodeEncode.getType() == 15 ||
                    mBarcodeEncode.getType() == 16 ||
                    mBarcodeEncode.getType() == 47)
            {
                ((Supports.A07)mBarcodeEncode).showTopText = (mShowTopText);
            }

            if (mBarcodeEncode.getType() == 3 ||
                    mBarcodeEncode.getType() == 4)
            {
                mBarcodeEncode.setIntervalWidthRatio(mI);
                mBarcodeEncode.setShowStartStopInText(mIsShowStartStopInText);
            }


            if (mBarcodeEncode.getType() == 0)
            {
                ((Resources.C00)mBarcodeEncode).setStartChar(mStartChar);
                ((Resources.C00)mBarcodeEncode).setStopChar(mStopChar);
            }

#if WITH_1D_ENCODERS
            if (mBarcodeEncode.getType() == 51)
            {
                ((Supports.I00)mBarcodeEncode).setCompositeSymbol(mCompositeSymbol);
            }
#endif

            if (mBarcodeEncode.getType() == 53)
            {
                ((Supports.I09)mBarcodeEncode).setSegmentWidth(mSegmentWidth);
            }

            if (mBarcodeEncode.getType() == 38 || mBarcodeEncode.getType() == 37)
            {
                mBarcodeEncode.setDescenderFullRatio(mShortTallRatio);
            }

            if (mBarcodeEncode.getType() == 101)
            {
                ((Supports.C03)mBarcodeEncode).dataMode = mDataMode;
                ((Supports.C03)mBarcodeEncode).ecl = mEcl;
                ((Supports.C03)mBarcodeEncode).rowCount = mRowCount;
                ((Supports.C03)mBarcodeEncode).columnCount = mColumnCount;
                ((Supports.C03)mBarcodeEncode).truncated = mTruncated;

                if (mMacro)
                {
                    int mm = mMacroSegmentIndex * 100000 + mMacroSegmentCount;
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2756608, mm, 0);
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2756609, mMacroFileIndex, 0);
                }

            }
            else if (mBarcodeEncode.getType() == 104)
            {
                ((Supports.C04)mBarcodeEncode).dataMode = mDataMode;
                ((Supports.C04)mBarcodeEncode).version = mVersion;

                if (mMacro)
                {
                    int mm = mMacroSegmentIndex * 100000 + mMacroSegmentCount;
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2756608, mm, 0);
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2756609, mMacroFileIndex, 0);
                }
            }
            else if (mBarcodeEncode.getType() == 102)
            {
                ((Supports.E00)mBarcodeEncode).dataMode = mDataMode;
                ((Supports.E00)mBarcodeEncode).sizeMode = mFormatMode;

                if (mFnc1Mode == 1)
                {
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2753537, 0, 0);
                }
                else if (mFnc1Mode == 2)
                {
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2753538, mApplicationIndicator, 0);
                }

                if (mStructuredAppend)
                {
                    int ff = (mSymbolIndex << 16) + mSymbolCount;
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2756608, ff, 0);
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2756609, mFileID, 0);
                }
            }
            else if (mBarcodeEncode.getType() == 103)
            {
                ((Supports.B05)mBarcodeEncode).dataMode = mDataMode;
                ((Supports.B05)mBarcodeEncode).version = mVersion;
                ((Supports.B05)mBarcodeEncode).ecl = mEcl;
                ((Supports.B05)mBarcodeEncode).maskPattern = mMaskPattern;

                if (mEci != 3)
                {
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2753024, mEci, 0);
                }

                if (mFnc1Mode == 1)
                {
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2753537, 0, 0);
                }
                else if (mFnc1Mode == 2)
                {
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2753538, mApplicationIndicator, 0);
                }


                if (mStructuredAppend)
                {
                    int ff = (mSymbolIndex << 16) + mSymbolCount;
                    _mMessageEntity.getCtrlFuncMgr().addCtrlItem(2756608, ff, 0);
                }
            }
            else if (mBarcodeEncode.getType() == 105)
            {
                ((Supports.B06)mBarcodeEncode).dataMode = mDataMode;
                ((Supports.B06)mBarcodeEncode).version = mVersion;
            }

#if WITH_2D_ENCODERS
            if (mBarcodeEncode.getType() == 201)
            {
                ((Supports.F05)mBarcodeEncode).LinearType = mLinearType;
                ((Supports.F05)mBarcodeEncode).CCXtoYRatio = mCCXtoYRatio;
            }
            else if (mBarcodeEncode.getType() == 202)
            {
                ((Supports.F04)mBarcodeEncode).LinearType = mLinearType;
                ((Supports.F04)mBarcodeEncode).CCXtoYRatio = mCCXtoYRatio;
                ((Supports.F04)mBarcodeEncode).CCBVersion = mCCBVersion;
            }
            else if (mBarcodeEncode.getType() == 203)
            {
                ((Supports.F03)mBarcodeEncode).LinearType = mLinearType;
                ((Supports.F03)mBarcodeEncode).CCXtoYRatio = mCCXtoYRatio;
                ((Supports.F03)mBarcodeEncode).CCCRowCount = mCCCRowCount;
                ((Supports.F03)mBarcodeEncode).CCCColumnCount = mCCCColumnCount;
                ((Supports.F03)mBarcodeEncode).CCCECL = mCCCECL;
            }
#endif

            return 0;
        }

        private int PrepareBarcodeDimension()
        {
            mToolkit.setBarcodeSpec(mBarcodeEncode);

            int success = mBarcodeEncode.verify(_mMessageEntity);
            if (success != 0)
            {
                throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
            }

            success = mBarcodeEncode.validate(_mMessageEntity);
            if (success != 0)
            {
                throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
            }

            mToolkit.textFont = F00.getFontSize(mTextFont, mResolution, mUOM);
            mToolkit.minorTextFont1 = F00.getFontSize(mTopTextFont, mResolution, mUOM);
            mToolkit.updateFeatureStatus(mIsAddCheckSum, mFeatureOption, mBearerbar, mIsShowText);

            success = mToolkit.translateMessage(_mMessageEntity);
            if (success != 0)
            {
                throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
            }

            if (mBarcodeEncode.isTypeWithAddOn() &&
                _mMessageEntity.getRawSMsg().Length > 0)
            {
                success = mToolkit.translateSMessage(_mMessageEntity.getValidMsgValSeq(false));
                if (success != 0)
                {
                    throw new F01(F01.ERR_MSG_INVALID_DATA_MESSAGE);
                }
            }

            mToolkit.prepareHRI(
                    _mMessageEntity.getValidMsgValSeq(true), _mMessageEntity.getValidMsgValSeq(false));

            mToolkit.setBarColor(mBarColor);
            mToolkit.setSpaceColor(mSpaceColor);
            mToolkit.textColor = mTextColor;
            mToolkit.minorTextColor1 = mTopTextColor;

            mToolkit.updateBarcodeColor();

            SetupParams();

            mToolkit.assignFeatureParameters(
                    mIsAddCheckSum, mFeatureOption, mBearerbar, mIsShowText);

            mToolkit.updateBarcodeDimensionParameters();

            if (mToolkit.barWidth < 1 || mToolkit.barHeight < 1)
            {
                throw new F01(F01.ERR_MSG_INVALID_PARAMETERS);
            }

            mToolkit.calculateBarcodeDimension(
                    mIsAutoResizing, mBarAlignment);

            return 0;
        }

        // TRIAL FUNCTION
        private bool IsTrialMessageShown()
        {
            if (iFreq < 2)
            {
                return true;
            }

            Random random = new Random();
            return (random.Next(1000) % iFreq == 0);
        }

        private int ConstructBarcode()
        {
            try
            {
                int gWidth = mToolkit.width + mToolkit.leftMargin + mToolkit.rightMargin;
                int gHeight = mToolkit.height + mToolkit.topMargin + mToolkit.bottomMargin;

                int tHeight = 0;
                if (bTrial && IsTrialMessageShown() && bPos == 1)
                {
                    // calcuate extra display area
                    Image dummyImage = new Bitmap(100, 100, PixelFormat.Format32bppArgb);
                    Graphics dummyGraphics = Graphics.FromImage(dummyImage);
                    SizeF stringSize = dummyGraphics.MeasureString("Trial Message", F00.getFontSize(bFont, mResolution, mUOM));
                    tHeight = (int)(stringSize.Height + 0.5);

                    if (mRotate == 0 || mRotate == 2)
                        gHeight += tHeight;
                    else
                        gWidth += tHeight;

                    dummyGraphics.Dispose();
                }

                bmpBarcode = new Bitmap(gWidth, gHeight, PixelFormat.Format32bppArgb);

                mToolkit.setaaa(bTrial);
                mToolkit.setbbb(bMessage);
                mToolkit.setccc(F00.getFontSize(bFont, mResolution, mUOM));
                mToolkit.setddd(bColor);
                mToolkit.seteee(iFreq);
                mToolkit.setfff(bPos);
                Graphics g = Graphics.FromImage(bmpBarcode);
                g.Dispose();
                g = Graphics.FromImage(bmpBarcode);
                mToolkit.paint(g, mRotate, tHeight);

                // do rotation
                if (mRotate != 0)
                {
                    if (mRotate == 1)
                    {
                        bmpBarcode.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }
                    else if (mRotate == 2)
                    {
                        bmpBarcode.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    else if (mRotate == 3)
                    {
                        bmpBarcode.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }
                }

                //draw trial messages at bottom, create new bitmap to fix font boundary
                if (bTrial && IsTrialMessageShown() && bPos == 1)
                {
                    Bitmap newBmpBarcode = (Bitmap)bmpBarcode.Clone();
                    bmpBarcode = newBmpBarcode;

                    Image dummyImage = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
                    Graphics dummyGraphics = Graphics.FromImage(dummyImage);
                    SizeF ssize = dummyGraphics.MeasureString(bMessage, F00.getFontSize(bFont, mResolution, mUOM));
                    int sWidth = (int)(ssize.Width + 0.5);
                    int sHeight = (int)(ssize.Height + 0.5);
                    dummyGraphics.Dispose();

                    int startX, startY;
                    if (mRotate == 0 || mRotate == 2)
                    {
                        startX = (gWidth / 2) - (sWidth / 2);
                        startY = gHeight - tHeight;
                    }
                    else
                    {
                        startX = (gHeight / 2) - (sWidth / 2);
                        startY = gWidth - tHeight;
                    }

                    g = Graphics.FromImage(bmpBarcode);
                    g.DrawString(bMessage, F00.getFontSize(bFont, mResolution, mUOM),
                                          new SolidBrush(bColor), startX, startY);
                }

                g.Dispose();

                bmpBarcode.SetResolution(mResolution, mResolution);

            }
            catch (Exception)
            {
                return ERR_PRINT_IMAGE_FAILED;
            }

            return 0;
        }

        private int SaveBarcodeToImageFile(String imageFile)
        {
            FileStream fileOut = null;
            try
            {
                fileOut = System.IO.File.Open(imageFile, FileMode.Create, FileAccess.ReadWrite);

                if (bmpBarcode != null)
                {
                    Bitmap newBmp = new Bitmap(bmpBarcode.Width, bmpBarcode.Height, PixelFormat.Format32bppArgb);
                    newBmp.SetResolution(mResolution, mResolution);

                    Graphics g = Graphics.FromImage(newBmp);
                    g.DrawImage(bmpBarcode, new Point(0, 0));
                    g.Dispose();

                    bmpBarcode.Dispose();
                    bmpBarcode = newBmp;

                    bmpBarcode.Save(fileOut, mImgFormat);
                }

                if (fileOut != null)
                    fileOut.Close();

            }
            catch (Exception)
            {
                if (fileOut != null)
                    fileOut.Close();
                return ERR_UNDEFINED;
            }

            return 0;
        }

        private void OutputReport()
        {
            if (bmpBarcode != null)
                bmpBarcode = null;

            int gWidth = 0;
            int gHeight = 0;

            int bearerLen = 0;
            int overLen = 0;
            int paddingTB = 0;
            int paddingLR = 0;
            Color backColor = Color.White;

            // decide width padding
            if (mExceptionPosition == 0)
            {
                overLen = 40;
                paddingLR = 0;

                paddingTB = 0;
                bearerLen = 100;
            }
            else if (mExceptionPosition == 2)
            {
                overLen = 20;
                paddingLR = 0;

                paddingTB = 20;
                bearerLen = 100;
            }
            else
            {
                overLen = 20;
                paddingLR = 50;

                paddingTB = 20;
                bearerLen = 50;
            }

            gWidth = paddingLR + bearerLen;
            gHeight = paddingTB + overLen;

            int overLenUsed = 0;
            int tHeightUsed = 0;

            if (mExceptionMessage.Length > 0)
            {
                Image dummyImage = new Bitmap(100, 100, PixelFormat.Format32bppArgb);
                Graphics dummyGraphics = Graphics.FromImage(dummyImage);
                SizeF stringSize = dummyGraphics.MeasureString(mExceptionMessage, F00.getFontSize(mExceptionFont, mResolution, mUOM));
                overLenUsed = (int)(stringSize.Width + 0.5);
                tHeightUsed = (int)(stringSize.Height + 0.5);
                gWidth += overLenUsed;
                gHeight += tHeightUsed;
                dummyGraphics.Dispose();
                dummyImage.Dispose();
            }

            bmpBarcode = new Bitmap(gWidth, gHeight, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmpBarcode);
            using (SolidBrush backBrush = new SolidBrush(backColor))
                g.FillRectangle(backBrush, 0, 0, gWidth, gHeight);

            if (mExceptionMessage.Length > 0)
            {
                g.Dispose();
                g = Graphics.FromImage(bmpBarcode);
                using (SolidBrush exBrush = new SolidBrush(mExceptionColor))
                    g.DrawString(mExceptionMessage, F00.getFontSize(mExceptionFont, mResolution, mUOM),
                                        exBrush, paddingLR, paddingTB);
            }
            g.Dispose();
            mExceptionWidth = gWidth;
            mExceptionHeight = gHeight;
        }

        public void isTrial(bool flag)
        {
            bTrial = flag;
        }

        public void displayFrequency(int freq)
        {
            iFreq = (freq > 0) ? freq : 1;
        }

        public void messageContent(String message)
        {
            bMessage = message;
        }

        public void messageFontStyle(Font font)
        {
            bFont = font;
        }

        public void messageColor(Color color)
        {
            bColor = color;
        }

        public void messagePosition(int pos)
        {
            bPos = pos;
        }

        /**
     * Get the image format which is used while saving barcode to image file
     * default image format is <code>PNG</code>
     *
     * @return imgFormat
     */
        public ImageFormat getImageFormat()
        {
            return mImgFormat;
        }

        /**
         * Change export image format
         *
         * @param imageFormat (ImageFormat)imageFormat
         */
        public void setImageFormat(ImageFormat imageFormat)
        {
            mImgFormat = imageFormat;
        }

        /**
         * Get the encoding data
         *
         * @return data
         */
        public String getData()
        {
            return mData;
        }

        /*
         * Set an encoding data, the method plays an role in saving data.
         *
         * @param data
         */
        public void setData(String data)
        {
            mData = data;
        }

        /**
         * Get the add on data of encoding message
         *
         * @return sData
         */
        public String getSData()
        {
            return mSData;
        }

        /*
         * Set an add on data for encoding message,  the method plays an role in saving data.
         *
         * @param sData
         */
        public void setSData(String sData)
        {
            mSData = sData;
        }

        /**
         * Get the barcode type
         *
         * @return type
         */
        public int getType()
        {
            return mSelectBarcodeType;
        }

        /**
         * Set the barcode type
         *
         * @param type
         */
        public void setType(int type)
        {
            mSelectBarcodeType = type;
        }

        /**
         * return true when user want to generate a checksum character
         *
         * @return true / false
         */
        public bool isAddCheckSum()
        {
            return mIsAddCheckSum;
        }

        /**
         * Set if user want to generate a checksum or not
         *
         * @param addCheckSum
         */
        public void setAddCheckSum(Boolean addCheckSum)
        {
            mIsAddCheckSum = addCheckSum;
        }

        /**
         * Return true if the generated barcode is required to display the checksum
         * character, otherwise return false.
         *
         * @return
         */
        public Boolean isShowCheckSumChar()
        {
            return mIsShowCheckSumChar;
        }


        /**
         * Show checksum character of code39 barcode or not
         *
         * @param showCheckSumChar
         */
        public void setShowCheckSumChar(Boolean showCheckSumChar)
        {
            mIsShowCheckSumChar = showCheckSumChar;
        }

        /**
         * Get the short tall ratio
         *
         * @return
         */
        public float getShortTallRatio()
        {
            return mShortTallRatio;
        }

        /**
         * Set the short to tall bar ratio.
         *
         * @param shortTallRatio
         */
        public void setShortTallRatio(float shortTallRatio)
        {
            mShortTallRatio = shortTallRatio;
        }

        /**
         * Get the start character setting.
         *
         * @return
         */
        public char getStartChar()
        {
            return mStartChar;
        }

        /**
         * Set the start character for code39
         * if you didn't set, default as 'A'
         *
         * @param startChar
         */
        public void setStartChar(char startChar)
        {
            mStartChar = startChar;
        }

        /**
         * Get the stop character setting
         *
         * @return
         */
        public char getStopChar()
        {
            return mStopChar;
        }

        /**
         * Set the stop character for code39
         * If you didn't set, default as 'A';
         *
         * @param stopChar
         */
        public void setStopChar(char stopChar)
        {
            mStopChar = stopChar;
        }

        /**
         * Get the interval ratio of i2of5
         *
         * @return
         */
        public float getI()
        {
            return mI;
        }

        /**
         * Set the interval ratio, parameter should be in 1 or 2 the default is 1
         *
         * @param I Interval ratio
         */
        public void setI(float I)
        {
            mI = I;
        }

        /**
         * to get to know is start stop character visible in the text or not.
         *
         * @return
         */
        public Boolean isShowStartStopInText()
        {
            return mIsShowStartStopInText;
        }

        /**
         * Set the start stop character to be visible
         *
         * @param showStartStopInText
         */
        public void setShowStartStopInText(Boolean showStartStopInText)
        {
            mIsShowStartStopInText = showStartStopInText;
        }

        /**
         * Get the ratio of width of narrow bar to width of wide bar
         *
         * @return
         */
        public float getN()
        {
            return mN;
        }

        /**
         * Set the narrow bar to wide bar ratio.<br>
         * Ignore this method means you *don't* care the ratio
         *
         * @param N
         */
        public void setN(float N)
        {
            mN = N;
        }

        /**
         * Get the the bar width in horizontal direction of the bearer bar
         *
         * @return bearerBarHori
         */
        public float getBearerBarHori()
        {
            return mBearerBarHori;
        }

        /**
         * Set the bar width in horizontal direction of the bearer bar
         * <p>
         * It means bearer bar <b>inside</b> the area specified by widht and height
         * <p>
         * Set it to 0 to disable the feature
         *
         * @param bearerBarHori
         */
        public void setBearerBarHori(float bearerBarHori)
        {
            mBearerBarHori = bearerBarHori;
        }

        /**
         * Get the bar width in vertical direction of the bearer bar<br>
         *
         * @return bearerBarVert
         */
        public float getBearerBarVert()
        {
            return mBearerBarVert;
        }

        /**
         * Set the bar width in vertical direction of the bearer bar
         * <p>
         * It means bearer bar <b>inside</b> the area specified by widht and height
         * <p>
         * Set it to 0 to disable the feature
         *
         * @param bearerBarVert
         */
        public void setBearerBarVert(float bearerBarVert)
        {
            mBearerBarVert = bearerBarVert;
        }

        /**
         * Get the UPC-E number adjustment
         *
         * @return upceNumberSystem
         */
        public int getUpceNumberSystem()
        {
            return mUpceNumberSystem;
        }

        /**
         * Set the UPC-E number system
         * should be set as 0 or 1. Default to 0, it's very strange if you need change it to 1.
         * Ignore this function as you don't care.
         *
         * @param upceNumberSystem
         */
        public void setUpceNumberSystem(int upceNumberSystem)
        {
            mUpceNumberSystem = upceNumberSystem;
        }

        /**
         * Get the supplementary half height ratio
         *
         * @return supHeight
         */
        public float getSupHeight()
        {
            return mSupHeight;
        }

        /**
         * Set supplementary barcode's height ratio, Its' ratio of man barcode.
         *
         * @param supHeight
         */
        public void setSupHeight(float supHeight)
        {
            mSupHeight = supHeight;
        }

        /**
         * Get the extended space between barcode and supplementary barcode
         *
         * @return supSpace
         */
        public float getSupSpace()
        {
            return mSupSpace;
        }

        /**
         * Set the space between barcode and supplementary barcode.
         *
         * @param supSpace
         */
        public void setSupSpace(float supSpace)
        {
            mSupSpace = supSpace;
        }

        /**
         * Get whether or not to enable Composite Symbol
         *
         * @return com
         */
        public bool getCompositeSymbol()
        {
            return mCompositeSymbol;
        }

        /**
         * set whether or not to enable Composite Symbol
         *
         * @param compositeSymbol
         */
        public void setCompositeSymbol(bool compositeSymbol)
        {
            mCompositeSymbol = compositeSymbol;
        }

        /**
         * Get the segment width of codeblockf barcode
         *
         * @return
         */
        public int getSegmentWidth()
        {
            return mSegmentWidth;
        }

        /**
         * Set the segment width of codeblockf barcode
         * You can call this method only for the controls of codeblockf barcode type
         *
         * @param segmentWidth
         */
        public void setSegmentWidth(int segmentWidth)
        {
            mSegmentWidth = segmentWidth;
        }

        /**
         * Get the Y-dimension of composite component.
         *
         * @return CCY
         */
        public float getCCY()
        {
            return mCCY;
        }

        /**
         * Set the Y dimension of a composite component that have a 2D component.
         * You can call this method only for the controls of GS1-128CC, GS1-128CC-A, GS1-128CC-C.
         * @param ccY
         *            , Y dimensions of the composite component.
         */
        public void setCCY(float ccY)
        {
            mCCY = ccY;
        }

        /**
         * Get the composite component's data.
         *
         * @return
         */
        public String getCCData()
        {
            return mCCData;
        }

        /**
         * Set the composite component for EAN.UCC Composite Symbols data.
         * One of GS1-128CC, GS1-128CC-A, GS1-128CC-C, GS1DatabarOmniCC, GS1DatabarTruncatedCC,
         * GS1DatabarLimitatedCC, GS1DatabarExpandedCC, GS1DatabarExpandedStackedCC
         *
         * You can call this method only for the controls of GS1-128CC,
         * GS1DatabarOmniCC, GS1DatabarTruncatedCC, GS1DatabarLimitatedCC,
         * GS1DatabarExpandedCC, GS1DatabarExpandedStackedCC, GS1128CC, GS1128CC_A,
         * GS1128CC_C
         *
         * @param ccData
         */
        public void setCCData(String ccData)
        {
            mCCData = ccData;
        }

        /**
         * Get the linear type of GS1-128 Composite Symbol
         *
         * @param None
         * @return the linear type
         * @throws None
         */
        public int getLinearType()
        {
            return mLinearType;
        }

        /**
         * Set the linear type of GS1-128 Composite Symbol
         *
         * @param the
         *            linearType
         * @return None
         * @throws None
         */
        public void setLinearType(int linearType)
        {
            mLinearType = linearType;
        }

        public void setCCXtoYRatio(float ratio)
        {
            mCCXtoYRatio = ratio;
        }

        public void setCCBVersion(int version)
        {
            mCCBVersion = version;
        }

        public void setCCCRowCount(int row)
        {
            mCCCRowCount = row;
        }

        public void setCCCColumnCount(int col)
        {
            mCCCColumnCount = col;
        }

        public void setCCCECL(int ecl)
        {
            mCCCECL = ecl;
        }

        public Boolean isProcessTilde()
        {
            return mProcessTilde;
        }

        public void setProcessTilde(Boolean processTilde)
        {
            this.mProcessTilde = processTilde;
        }

        /**
         * Get the data mode of data encoded Barcode type of TYPE_PDF417 (2DPDF417),
         * TYPE_DATAMATRIX (2D Matrix), TYPE_MAXICODE (MaxiCode).
         *
         * @return dataMode
         */
        public int getDataMode()
        {
            return mDataMode;
        }

        /**
         * Set the Data Mode of data encoded Barcode type of TYPE_PDF417 (2DPDF417),
         * TYPE_DATAMATRIX (2D Matrix), TYPE_MAXICODE (MaxiCode).
         *
         * @param dataMode
         */
        public void setDataMode(int dataMode)
        {
            mDataMode = dataMode;
        }

        /**
         * Get the Error Correction Level of barcode type of TYPE_PDF417 (2DPDF417),
         * TYPE_COMPOSITE (2D Component).
         *
         * @return ecl
         */
        public int getEcl()
        {
            return mEcl;
        }

        /**
         * Set the Error Correction Level of barcode type of TYPE_PDF417 (2DPDF417),
         * TYPE_COMPOSITE (2D Component).
         *
         * @param ecl
         */
        public void setEcl(int ecl)
        {
            mEcl = ecl;
        }

        /**
         * Get the number of rows of barcode type of TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @return rowCount
         */
        public int getRowCount()
        {
            return mRowCount;
        }

        /**
         * Set the number of rows of barcode type of TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @param rowCount
         */
        public void setRowCount(int rowCount)
        {
            mRowCount = rowCount;
        }

        /**
         * Get the number of columns of barcode type of TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @return columnCount
         */
        public int getColumnCount()
        {
            return mColumnCount;
        }

        /**
         * Set the number of columns of barcode type of TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @param columnCount
         */
        public void setColumnCount(int columnCount)
        {
            mColumnCount = columnCount;
        }

        /**
         * Get whether or not Truncated PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @return true or false
         */
        public Boolean isTruncated()
        {
            return mTruncated;
        }

        /**
         * Set whether or not Truncated PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @param truncated
         */
        public void setTruncated(Boolean truncated)
        {
            mTruncated = truncated;
        }

        /**
         * Get whether or not the Macro PDF417 to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @return macro
         */
        public Boolean IsMacro()
        {
            return mMacro;
        }

        /**
         * Set whether or not set macro pdf417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @param macro
         */
        public void setMacro(Boolean macro)
        {
            mMacro = macro;
        }

        /**
         * Get the segment index of macro PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @return macroSegmentIndex
         */
        public int getMacroSegmentIndex()
        {
            return mMacroSegmentIndex;
        }

        /**
         * Set the segment index of a macro PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @param macroSegmentIndex
         */
        public void setMacroSegmentIndex(int macroSegmentIndex)
        {
            mMacroSegmentIndex = macroSegmentIndex;
        }

        /**
         * Get the total segment count of macro PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @return macroSegmentCount
         */
        public int getMacroSegmentCount()
        {
            return mMacroSegmentCount;
        }

        /**
         * Set the total segment count of macro PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @param macroSegmentCount
         */
        public void setMacroSegmentCount(int macroSegmentCount)
        {
            mMacroSegmentCount = macroSegmentCount;
        }

        /**
         * Get the file index of macro PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @return macroFileIndex
         */
        public int getMacroFileIndex()
        {
            return mMacroFileIndex;
        }

        /**
         * Set the file index of a macro PDF417 local to TYPE_PDF417 (2DPDF417), TYPE_COMPOSITE (2D Component).
         *
         * @param macroFileIndex
         */
        public void setMacroFileIndex(int macroFileIndex)
        {
            mMacroFileIndex = macroFileIndex;
        }

        /**
         * Get the format mode of MaxiCode Barcode.<br>
         *
         * @return formatMode
         */
        public int getFormatMode()
        {
            return mFormatMode;
        }

        /**
         * Set the format mode of MaxiCode Barcode.
         *
         * @param formatMode
         */
        public void setFormatMode(int formatMode)
        {
            mFormatMode = formatMode;
        }

        /**
         * Get whether the structured append is valid for MaxiCode or not.
         *
         * @return structuredAppend
         */
        public Boolean IsStructuredAppend()
        {
            return mStructuredAppend;
        }

        /**
         * Set whether the structured append is valid for MaxiCode or not.
         *
         * @param structuredAppend
         */
        public void setStructuredAppend(Boolean structuredAppend)
        {
            mStructuredAppend = structuredAppend;
        }

        /**
         * Get the symbol count for MaxiCode's structured append.
         *
         * @return symbolCount
         */
        public int getSymbolCount()
        {
            return mSymbolCount;
        }

        /**
         * Set the symbol count for MaxiCode's structured append.
         *
         * @param symbolCount
         */
        public void setSymbolCount(int symbolCount)
        {
            mSymbolCount = symbolCount;
        }

        /**
         * Get the symbol index for MaxiCode's structured append.
         *
         * @return symbolIndex
         */
        public int getSymbolIndex()
        {
            return mSymbolIndex;
        }

        /**
         * Set the symbol index for MaxiCode's structured append.
         *
         * @param symbolIndex
         */
        public void setSymbolIndex(int symbolIndex)
        {
            mSymbolIndex = symbolIndex;
        }

        /**
         * Get the file index of the structured append message for MaxiCode.
         *
         * @return fileID
         */
        public int getFileID()
        {
            return mFileID;
        }

        /**
         * Set the file index of the structured append message for MaxiCode.
         *
         * @param fileID
         */
        public void setFileID(int fileID)
        {
            mFileID = fileID;
        }

        /**
         * Get the parity data for MaxiCode
         *
         * @return parity
         */
        public int getParity()
        {
            return mParity;
        }

        /**
         * Set the parity data for MaxiCode
         *
         * @param parity
         */
        public void setParity(int parity)
        {
            mParity = parity;
        }

        /**
         * Get the version of QR Code or DataMatrix
         *
         * @return version
         */
        public int getVersion()
        {
            return mVersion;
        }

        /**
         * Set the version of QR Code for input or DataMatrix for output.<br>
         *
         * @param version
         */
        public void setVersion(int version)
        {
            mVersion = version;
        }

        /**
         * Get the ECI of QR Code or DataMatrix
         *
         * @return eci
         */
        public int getEci()
        {
            return mEci;
        }

        /**
         * Set an ECI (Extended Channel Interpretation) for QR Code or DataMatrix.<br>
         *
         * @param eci
         */
        public void setEci(int eci)
        {
            mEci = eci;
        }

        /**
         * Get the mode of the FNC1 or the flags for the QR Code or DataMatrix
         *
         * @return
         */
        public int getFnc1Mode()
        {
            return mFnc1Mode;
        }

        /**
         * Set the mode of the FNC1 or the flags for the QR Code or DataMatrix
         * <p>
         * There are some deifferences in meanings between QR Codes and
         * DataMatrices
         * <p>
         * Default value is Zero.
         *
         * @param func1Mode
         */
        public void setFnc1Mode(int func1Mode)
        {
            this.mFnc1Mode = func1Mode;
        }

        /**
         * Get Application Indicator for DataMatrix's FNC1, QR Code's FNC1 or MaxiCode's mode23.
         * @return
         */
        public int getApplicationIndicator()
        {
            return mApplicationIndicator;
        }

        /**
         * Set Application Indicator for DataMatrix's FNC1, QR Code's FNC1 or MaxiCode's mode23
         * @param applicationIndicator
         */
        public void setApplicationIndicator(int applicationIndicator)
        {
            this.mApplicationIndicator = applicationIndicator;
        }

        /**
         * Get the mask pattern of QR Code barcode
         *
         * @return maskPattern
         */
        public int getMaskPattern()
        {
            return mMaskPattern;
        }

        /**
         * Set the mask pattern of QR Code barcode.<br>
         *
         * @param maskPattern
         */
        public void setMaskPattern(int maskPattern)
        {
            mMaskPattern = maskPattern;
        }


        /**
         * Get the UOM of dimension unit.
         *
         * @return the unit of measure.
         */
        public int getUOM()
        {
            return mUOM;
        }

        /**
         * Set the UOM of dimension unit.
         *
         * @param uom the unit of measure.
         */
        public void setUOM(int uom)
        {
            mUOM = uom;
        }

        /**
         * Get the barcode image width
         *
         * @return barcodeWidth
         */
        public float getBarcodeWidth()
        {
            return iBarcodeWidth;
        }

        /**
         * Set the barcode image width
         *
         * @param barcodeWidth
         */
        public void setBarcodeWidth(float barcodeWidth)
        {
            iBarcodeWidth = barcodeWidth;
        }

        /**
         * Get the barcode image height
         *
         * @return barcodeHeight
         */
        public float getBarcodeHeight()
        {
            return iBarcodeHeight;
        }

        /**
         * Set the barcode image height
         *
         * @param barcodeHeight
         */
        public void setBarcodeHeight(float barcodeHeight)
        {
            iBarcodeHeight = barcodeHeight;
        }

        /**
         * Get the narrow bar width
         *
         * @return
         */
        public float getBarWidth()
        {
            return iBarWidth;
        }

        /**
         * Get the narrow bar height
         *
         * @return
         */
        public float getBarHeight()
        {
            return iBarHeight;
        }

        /**
         * Set the narrow bar width
         *
         * @param barWidth
         */
        public void setBarWidth(float barWidth)
        {
            iBarWidth = barWidth;
        }

        /**
         * Set the narrow bar height
         *
         * @param barHeight
         */
        public void setBarHeight(float barHeight)
        {
            iBarHeight = barHeight;
        }

        /**
         * Get the CPI of barcode image width
         *
         * @return cpi
         */
        public float getCpi()
        {
            return iCPI;
        }

        /**
         * Set the CPI of barcode image width
         *
         * @param cpi
         */
        public void setCpi(float cpi)
        {
            iCPI = cpi;
        }

        /**
         * Get the left margin of barcode image
         *
         * @return leftMargin
         */
        public float getLeftMargin()
        {
            return mLeftMargin;
        }

        /**
         * Set the left margin of barcode image
         *
         * @param leftMargin
         */
        public void setLeftMargin(float leftMargin)
        {
            mLeftMargin = leftMargin;
        }

        /**
         * Get the right margin of barcode image
         *
         * @return rightMargin
         */
        public float getRightMargin()
        {
            return mRightMargin;
        }

        /**
         * Set the right margin of barcode image
         *
         * @param rightMargin
         */
        public void setRightMargin(float rightMargin)
        {
            mRightMargin = rightMargin;
        }

        /**
         * Get the top margin of barcode image
         *
         * @return topMargin
         */
        public float getTopMargin()
        {
            return mTopMargin;
        }

        /**
         * Set the top margin of barcode image
         *
         * @param topMargin
         */
        public void setTopMargin(float topMargin)
        {
            mTopMargin = topMargin;
        }

        /**
         * Get the bottom margin of barcode image
         *
         * @return bottomMargin
         */
        public float getBottomMargin()
        {
            return mBottomMargin;
        }

        /**
         * Set the bottom margin of barcode image
         *
         * @param bottomMargin
         */
        public void setBottomMargin(float bottomMargin)
        {
            mBottomMargin = bottomMargin;
        }

        /**
         * Get the text margin of barcode image
         *
         * @return textMargin
         */
        public float getTextMargin()
        {
            return mTextMargin;
        }

        /**
         * Set the text margin of barcode image
         *
         * @param textMargin
         */
        public void setTextMargin(float textMargin)
        {
            mTextMargin = textMargin;
        }

        /**
         * Check whether image allow to be auto resized or not
         *
         * @return ture / false
         */
        public Boolean getAutoResizing()
        {
            return mIsAutoResizing;
        }

        /**
         * Set the image allow to be resized or not.<br>
         *
         * @param isAutoResizing
         */
        public void setAutoResizing(Boolean isAutoResizing)
        {
            mIsAutoResizing = isAutoResizing;
        }

        /**
         * Get the alignment option of barcode image.
         *
         * @return
         */
        public int getBarAlignment()
        {
            return mBarAlignment;
        }

        /**
         * Set the barcode align option,
         * BARCODE_ALIGN_LEFT (0), BARCODE_ALIGN_MIDDLE (1),
         * BARCODE_ALIGN_RIGHT (2)
         * Default to "BARCODE_ALIGN_MIDDLE".
         *
         * @param barAlignment
         */
        public void setBarAlignment(int barAlignment)
        {
            mBarAlignment = barAlignment;
        }

        /**
         * Get the bar color
         *
         * @return foreColor
         */
        public Color getForeColor()
        {
            return mBarColor;
        }

        /**
         * Set the bar color
         *
         * @param foreColor
         */
        public void setForeColor(Color foreColor)
        {
            mBarColor = foreColor;
        }

        /**
         * Get the background color
         *
         * @return backgroundColor
         */
        public Color getBackgroundColor()
        {
            return mSpaceColor;
        }

        /**
         * Set the background color
         *
         * @param backgroundColor
         */
        public void setBackgroundColor(Color backgroundColor)
        {
            this.mSpaceColor = backgroundColor;
        }

        /**
         * Get the human readable text color
         *
         * @return textColor
         */
        public Color getTextColor()
        {
            return mTextColor;
        }

        /**
         * set the human readable text color
         *
         * @param textColor
         */
        public void setTextColor(Color textColor)
        {
            mTextColor = textColor;
        }

        /**
         * Get the top text font
         *
         * @return font
         */
        public Font getTopTextFont()
        {
            return mTopTextFont;
        }

        /**
         * Set the font of top text for barcode. Useful for SMSI/LOGMARS, POSTNET,
         * ONECODE barcodes only.
         *
         * @param font
         */
        public void setTopTextFont(Font font)
        {
            mTopTextFont = font;
        }

        /**
         * Get the color of top text for barcode. Useful for SMSI, POSTNET,
         * ONECODE barcodes only.
         *
         * @return color
         */
        public Color getTopTextColor()
        {
            return mTopTextColor;
        }

        /**
         * Set the color of top text for barcode. Useful for SMSI, POSTNET,
         * ONECODE barcodes only.
         *
         * @param color
         */
        public void setTopTextColor(Color color)
        {
            mTopTextColor = color;
        }

        /**
         * Get whether the top text is shown for postnet, onecode, MSI by default
         *
         * @return true / false
         */
        public Boolean getShowTopText()
        {
            return mShowTopText;
        }

        /**
         * Set whether the top text is shown for postnet, onecode, MSI by default
         *
         * @param flag
         */
        public void setShowTopText(Boolean flag)
        {
            mShowTopText = flag;
        }

        /**
         * Get the exception mode.
         *
         * @return ExceptionMode
         */
        public int getExceptionMode()
        {
            return mExceptionMode;
        }

        /**
         * Set the exception mode
         *
         * @param mode (int)mode
         */
        public void setExceptionMode(int mode)
        {
            mExceptionMode = mode;
        }

        /**
         * Get the exception message.
         *
         * @return ExceptionMessage
         */
        public String getExceptionMessage()
        {
            return mExceptionMessage;
        }

        /**
         * Set the exception message
         *
         * @param msg (String) msg
         */
        public void setExceptionMessage(String msg)
        {
            if (msg == null)
                return;

            mExceptionMessage = msg;
        }

        /**
         * Get the font of exception message.
         *
         * @return the exception font
         */
        public Font getExceptionFont()
        {
            return mExceptionFont;
        }

        /**
         * Set the font of exception message
         *
         * @param font (Font) font of the exception message
         */
        public void setExceptionFont(Font font)
        {
            mExceptionFont = font;
        }

        /**
         * Get the exception color
         *
         * @return the exception color
         */
        public Color getExceptionColor()
        {
            return mExceptionColor;
        }

        /**
         * Set the exception color
         *
         * @param color (Color) ExceptionColor
         */
        public void setExceptionColor(Color color)
        {
            mExceptionColor = color;
        }

        /**
         * Get the exception message position
         *
         * @return ExceptionPosition
         */
        public int getExceptionPosition()
        {
            return mExceptionPosition;
        }

        /**
         * Set the position of the exception message inside a barcode report
         *
         * @param position (int) position
         */
        public void setExceptionPosition(int position)
        {
            mExceptionPosition = position;
        }

        /**
         * Get the resolution for generating barcode
         *
         * @return resolution
         */
        public int getResolution()
        {
            return mResolution;
        }

        /**
         * Set the resolution for generating barcode
         *
         * @param resolution
         */
        public void setResolution(int resolution)
        {
            mResolution = resolution;
        }

        /**
         * Get the rotate
         *
         * @return
         */
        public int getRotate()
        {
            return mRotate;
        }

        /**
         * Set the rotate for barcode images
         *
         * @param rotate (int) rotate
         */
        public void setRotate(int rotate)
        {
            mRotate = rotate;
        }

        /**
         * Get the bearer bar
         *
         * @return
         */
        public int getBearerBar()
        {
            return mBearerbar;
        }

        /**
         * Set the bearer bar
         *
         * @param bearerBar (int) bearerBar
         */
        public void setBearerBar(int bearerBar)
        {
            mBearerbar = bearerBar;
        }

        /**
         * Get show text option
         *
         * @return
         */
        public Boolean isShowText()
        {
            return mIsShowText;
        }

        /**
         * Set show text option
         *
         * @param showText
         */
        public void setShowText(Boolean showText)
        {
            mIsShowText = showText;
        }

        /**
         * Get the text font
         *
         * @return
         */
        public Font getTextFont()
        {
            return mTextFont;
        }

        /**
         * Set the text font
         *
         * @param textFont
         */
        public void setTextFont(Font textFont)
        {
            mTextFont = textFont;
        }

        public float getGeneratedBarcodeImageWidth()
        {
            int iVal = mToolkit.width + mToolkit.leftMargin + mToolkit.rightMargin;
            if (mExceptionWidth > 0)
                iVal = mExceptionWidth;

            if (mUOM == 1)
            {
                return F00.getSizeCMfromPixel(mResolution, iVal);
            }
            else if (mUOM == 2)
            {
                return F00.geSizeInchfromPixel(mResolution, iVal);
            }
            else if (mUOM == 0)
            {
                return getGeneratedBarcodeImageWidthInPixel();
            }

            return 0f;
        }

        public float getGeneratedBarcodeImageHeight()
        {
            int iVal = mToolkit.height + mToolkit.topMargin + mToolkit.bottomMargin;
            if (mExceptionHeight > 0)
                iVal = mExceptionHeight;

            if (mUOM == 1)
            {
                return F00.getSizeCMfromPixel(mResolution, iVal);
            }
            else if (mUOM == 2)
            {
                return F00.geSizeInchfromPixel(mResolution, iVal);
            }
            else if (mUOM == 0)
            {
                return getGeneratedBarcodeImageHeightInPixel();
            }

            return 0f;
        }

        public int getGeneratedBarcodeImageWidthInPixel()
        {
            if (mExceptionWidth > 0)
                return mExceptionWidth;

            return (mToolkit.width + mToolkit.leftMargin + mToolkit.rightMargin);
        }

        public int getGeneratedBarcodeImageHeightInPixel()
        {
            if (mExceptionHeight > 0)
                return mExceptionHeight;

            return (mToolkit.height + mToolkit.topMargin + mToolkit.bottomMargin);
        }
    }
}
