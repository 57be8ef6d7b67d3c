using System;
using System.Drawing.Text;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
    /// <summary>
    /// Interface of encoding barcode
    /// </summary>
    internal abstract class A00
    {
        /// <summary>
        /// Barcode type.
        /// </summary>
        protected int bcp;

        /// <summary>
        /// Height to width ratio
        /// </summary>
        protected float bcq = 0;

        /// <summary>
        /// Wide to narrow ratio
        /// </summary>
        protected float bcr = 2;

        /// <summary>
        /// Interval width to narrow ratio
        /// </summary>
        protected float bcs = 1;

        /// <summary>
        /// Ascender to full height ratio
        /// </summary>
        protected float bct = (float)0.4;

        /// <summary>
        /// Descender to full height ratio
        /// </summary>
        protected float bcu = (float)0.4;

        /// <summary>
        /// Tracking to (font_size * 12) ratio
        /// </summary>
        protected float bcv = 1;

        /// <summary>
        /// Supplementary symbol to primary symbol width ratio
        /// </summary>
        protected float bcw = 1;

        /// <summary>
        /// Indication of support to wide-narrow ratio
        /// </summary>
        protected bool bcx = true;

        /// <summary>
        /// Indication of support to continuous (vs. stacked) barcode
        /// </summary>
        protected bool bcy = true;

        /// <summary>
        /// Indication of support to single color barcode
        /// </summary>
        protected bool bcz = false;

        /// <summary>
        /// Indication of support to single height bar.
        /// </summary>
        protected bool bda = true;

        /// <summary>
        /// Indication of support to barcode with add-on symbol
        /// </summary>
        protected bool bdb = false;

        /// <summary>
        /// Default setting of generating checksum character.
        /// true: show checksum character
        /// </summary>
        protected bool bdc = true;

        /// <summary>
        /// Default vertical margin between bars and human-readable character or between supplementary symbol and human-readable character
        /// Unit: pixel
        /// </summary>
        protected int bdd = 0;

        /// <summary>
        /// Default setting of show start character and stop character in human-readable character.
        /// true: show
        /// </summary>
        protected bool bde = true;

        /// <summary>
        /// Symbology setting of generating checksum character.
        /// </summary>
        protected int bdf = BC_TYPE_FORCE_DEFAULT;

        /// <summary>
        /// Symbology setting of generating Quiet Zone.
        /// </summary>
        protected int bdg = BC_TYPE_FORCE_DEFAULT;

        /// <summary>
        /// Symbology setting of generating Bearer Bar.
        /// </summary>
        protected int bdh = BC_TYPE_FORCE_DEFAULT;

        /// <summary>
        /// Symbology setting of showing human-readable characters.
        /// </summary>
        protected int bdi = BC_TYPE_FORCE_DEFAULT;

        /// <summary>
        /// Default quiet zone size.
        /// Unit: pixel
        /// </summary>
        protected int bdj = 0;

        /// <summary>
        /// Default bearer bar size.
        /// Unit: pixel
        /// </summary>
        protected int bdk = 0;

        /// <summary>
        /// Default barcode bar width.
        /// Unit: pixel
        /// </summary>
        protected int bdl = 1;

        /// <summary>
        /// Default barcode bar height.
        /// Unit: pixel
        /// </summary>
        protected int bdm = 60;

        protected static int BC_TYPE_FORCE_DEFAULT = -1;
        protected static int BC_TYPE_FORCE_ON = 1;
        protected static int BC_TYPE_FORCE_OFF = 0;
        protected static int BC_TYPE_FORCE_LIMITED = 2;
        protected static int bcm = BC_TYPE_FORCE_OFF;
        protected static int bcn = BC_TYPE_FORCE_DEFAULT;
        protected static int bco = BC_TYPE_FORCE_LIMITED;

        /// <summary>
        /// Valdiate the ordered content by assigned character set.
        /// the input content should not be null or empty string.
        /// </summary>
        /// <param name="aCharVal">content value</param>
        /// <returns>true if success, otherwise false.</returns>
        protected abstract bool validate(int aCharVal);

        /// <summary>
        /// Validate grouped character sequence.
        /// The input content value should not be null or empty array.
        /// </summary>
        /// <param name="srcValSeq">content values</param>
        /// <returns>null if illegal input</returns>
        public abstract int[] validate(int[] srcValSeq);

        /// <summary>
        /// Convert input character sequence, change each single character to codeword.
        /// </summary>
        /// <param name="userInput">user input</param>
        /// <returns>codeword sequence</returns>
        public abstract int[] convertCodeword(C01 userInput);

        /// <summary>
        /// Append checksum character at end of ordered content.
        /// </summary>
        /// <param name="codewordSeq">sequence of codeword</param>
        /// <returns>coreesponding content with appended checksum character.</returns>
        public abstract int[] appendCheckSum(int[] codewordSeq);

        /// <summary>
        /// Translate codewords to bar elements.
        /// </summary>
        /// <param name="codewordSeq">codeword sequence</param>
        /// <returns>bar elements</returns>
        public abstract E04[] translate(int[] codewordSeq);

        /// <summary>
        /// Encode codewords to bar matrix.
        /// </summary>
        /// <param name="codewordSeq">codeword sequence</param>
        /// <returns>bar matrix</returns>
        public abstract E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq);

        /// <summary>
        /// Encode barcode HRI Array
        /// </summary>
        /// <param name="msgSeqVal">Barcode message array</param>
        /// <param name="hasChecksum">true: include checksum at last</param>
        /// <returns>HRI Element Array</returns>
        public abstract E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum);

        /// <summary>
        /// Indication of generating checksum character.
        /// true: generate checksum character with message
        /// Some encoding type may not generate checksum character but skip this setting.
        /// </summary>
        /// <param name="showCheckSumChar">true: show checksum characterc</param>
        public void setShowCheckSumChar(Boolean showCheckSumChar)
        {
            bdc = showCheckSumChar;
        }

        public A00()
        {
            bcp = BC_TYPE_FORCE_DEFAULT;
            bcq = 0;
            bcr = 2;
            bcs = 1;
            bct = (float)0.4;
            bcu = (float)0.4;
            bcv = 1;
            bcw = 1;
            bcx = true;
            bcy = true;
            bcz = false;
            bda = true;
            bdb = false;
            bdc = true;
            bdd = 0;
            bde = true;
            bdf = BC_TYPE_FORCE_DEFAULT;
            bdg = BC_TYPE_FORCE_DEFAULT;
            bdh = BC_TYPE_FORCE_DEFAULT;
            bdi = BC_TYPE_FORCE_DEFAULT;
            bdj = 0;
            bdk = 0;
            bdl = 1;
            bdm = 60;
        }

        /// <summary>
        /// Get default bar width.
        /// Unit: pixel
        /// </summary>
        /// <returns>width in pixel</returns>
        public int getDefaultBarWidth()
        {
            return bdl;
        }

        /// <summary>
        /// Get default bar height.
        /// Unit: pixel
        /// </summary>
        /// <returns>height in pixel</returns>
        public int getDefaultBarHeight()
        {
            return bdm;
        }

        /// <summary>
        /// Check Barcode can support wide-narrow ratio or not.
        /// </summary>
        /// <returns>True: support wide-narrow ratio. Vice versa.</returns>
        public bool isTypeTwoWidth()
        {
            return bcx;
        }

        /// <summary>
        /// Check Barcode is continuous or stacked.
        /// </summary>
        /// <returns>True: continuous barcode. Vice versa.</returns>
        public bool isTypeContinuous()
        {
            return bcy;
        }

        /// <summary>
        /// Check Barcode can support a single color or not.
        /// </summary>
        /// <returns>True: support single color. Vice versa.</returns>
        public bool isTypeSingleColor()
        {
            return bcz;
        }

        /// <summary>
        /// Check Barcode can support 1D barcode with low height or not.
        /// </summary>
        /// <returns>True: support low height bar. Vice versa.</returns>
        public bool isTypeSingelHeight()
        {
            return bda;
        }

        /// <summary>
        /// Check Barcode has an add-on symbol or not.
        /// </summary>
        /// <returns>True: barcode with add-on symbol. Vice versa.</returns>
        public bool isTypeWithAddOn()
        {
            return bdb;
        }

        /// <summary>
        /// Verify barcode input is valid or not
        /// </summary>
        /// <param name="userInput">user input</param>
        /// <returns>If found error input, 1 will be return.
        /// If found empty input, 2 will be return, 0 for all correct</returns>
        public int verify(C01 userInput)
        {
            int[] srcValSeq = userInput.getMsgValSeq();

            if (srcValSeq.Length == 0)
            {
                return 2;
            }

            foreach (int val in srcValSeq)
            {
                if (!validate(val) &&
                    !_doValidateUnicodeCodePfHexiEbcd(val) &&
                    !_doValidateUnicodeCodePfGbk(val))
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Check the input value is within the extended range 0x1A0000 to 0x1AFFFF.
        /// </summary>
        /// <param name="inputVal">input value</param>
        /// <returns>true for matching, false for nonmatch</returns>
        private Boolean _doValidateUnicodeCodePfHexiEbcd(int inputVal)
        {
            return inputVal >= 0x1A0000 && inputVal <= 0x1AFFFF;
        }

        /// <summary>
        /// Check the input value is at or above the extended value 0x2A0000.
        /// </summary>
        /// <param name="inputVal">input value</param>
        /// <returns>true for matching, false for nonmatch</returns>
        private Boolean _doValidateUnicodeCodePfGbk(int inputVal)
        {
            return inputVal >= 0x2A0000;
        }

        /// <summary>
        /// Validate the input is legal or not.
        /// </summary>
        /// <param name="userInput">user input</param>
        /// <returns>0: correct
        /// 3: illegal input</returns>
        public int validate(C01 userInput)
        {
            int[] validari = validate(userInput.getMsgValSeq());
            if (validari == null
                || validari.Length == 0)
            {
                return 3;
            }

            userInput.setValidMsgValSeq(validari);
            return 0;
        }

        /// <summary>
        /// Validate checksum setting for user.
        /// Some symbologies are required to generate checksum.
        /// </summary>
        /// <param name="userDefined">user setting</param>
        /// <returns>true if checksum is required for this symbology,
        /// false if it is turned off, otherwise the user setting.</returns>
        public Boolean validateChecksum(Boolean userDefined)
        {
            if (bdf == BC_TYPE_FORCE_LIMITED)
            {
                return true;
            }

            if (bdf == BC_TYPE_FORCE_OFF)
            {
                return false;
            }

            return userDefined;
        }

        /// <summary>
        /// Validate Quiet Zone setting for user.
        /// </summary>
        /// <param name="userDefined">user setting</param>
        /// <returns>0: setting is off.
        /// 0 + n: turn on quiet zone and return setting size.</returns>
        public int validateQuietZone(int userDefined) {
            if (bdg == BC_TYPE_FORCE_OFF) {
                return 0;
            }

            if (bdg == BC_TYPE_FORCE_LIMITED) {
                if (userDefined == 0 || userDefined == -1) {
                    return bdj;
                }
                return userDefined;
            }

            if (userDefined == -1) {
                return bdj;
            }
            return userDefined;
        }

        /// <summary>
        /// Validate Bearer Bar setting for user.
        /// </summary>
        /// <param name="userDefined">user setting</param>
        /// <returns>0: setting is off.
        /// 0 + n: turn on bearer bar and return setting size.</returns>
        public int validateBearerBar(int userDefined)
        {
            if (bdh == BC_TYPE_FORCE_OFF)
            {
                return 0;
            }

            if (bdh == BC_TYPE_FORCE_LIMITED)
            {
                if (userDefined == 0 || userDefined == -1)
                {
                    return bdk;
                }
                return userDefined;
            }

            if (userDefined == -1)
            {
                return bdk;
            }

            return userDefined;
        }

        /// <summary>
        /// Validate human-readable character setting for user.
        /// </summary>
        /// <param name="userDefined">user setting</param>
        /// <returns>true if hri is required for this symbology,
        /// false if it is turned off, otherwise the user setting.</returns> 
        public Boolean validateHRI(Boolean userDefined)
        {
            if (bdi == BC_TYPE_FORCE_LIMITED)
            {
                return true;
            }

            if (bdi == BC_TYPE_FORCE_OFF)
            {
                return false;
            }

            return userDefined;
        }

        public E04[][] translate2D(int[] codewordSeqg) {
            return null;
        }

        public E04[] translate(int[] codewordSeq, int index) {
            if (this is Supports.A02) {
                return ((Supports.A02)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A014) {
                return ((Supports.A014)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A09) {
                return ((Supports.A09)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A018) {
                return ((Supports.A018)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A04) {
                return ((Supports.A04)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A017) {
                return ((Supports.A017)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A015) {
                return ((Supports.A015)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A012) {
                return ((Supports.A012)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A013) {
                return ((Supports.A013)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A010) {
                return ((Supports.A010)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A06) {
                return ((Supports.A06)this).translate(codewordSeq, index); 
            }
            if (this is Supports.A016) {
                return ((Supports.A016)this).translate(codewordSeq, index); 
            }
            return null;
        }

        /// <summary>
        /// Encode barcode HRI Array
        /// </summary>
        /// <param name="msgSeqVal">Barcode message array</param>
        /// <param name="hasChecksum">true: include checksum at last</param>
        /// <param name="index">array index</param>
        /// <returns>HRI Element Array</returns>
        public E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum, int index) {
            if (this is Supports.A02) {
                return ((Supports.A02)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A014) {
                return ((Supports.A014)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A09) {
                return ((Supports.A09)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A018) {
                return ((Supports.A018)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A04) {
                return ((Supports.A04)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A017) {
                return ((Supports.A017)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A015) {
                return ((Supports.A015)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A012) {
                return ((Supports.A012)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A013) {
                return ((Supports.A013)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A010) {
                return ((Supports.A010)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A06) {
                return ((Supports.A06)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            if (this is Supports.A016) {
                return ((Supports.A016)this).convertToHRI(msgSeqVal, hasChecksum, index); 
            }
            return null;
        }

        /** get set functions **/
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <returns>barcode type</returns>
        public int getType() {
            return bcp;
        }

        /// <summary>
        /// User can set the proper barcode type for barcode program.
        /// </summary>
        /// <param name="type">user assigned type.</param>
        public void setType(int type) {
            bcp = type;
        }

        /// <summary>
        /// Gets the barcode height to width ratio.
        /// </summary>
        /// <returns>height to width ratio</returns>
        public float getHeightWidthRatio() {
            return bcq;
        }

        /// <summary>
        /// User can set the height to width ratio for the barcode.
        /// 
        /// heightWidthRatio: Default heightWidthRatio is 0
        /// </summary>
        /// <param name="heightWidthRatio">user assigned height width ratio</param>
        public void setHeightWidthRatio(float heightWidthRatio) {
            bcq = heightWidthRatio;
        }

        /// <summary>
        /// Gets the wide narrow ratio.
        /// </summary>
        /// <returns>wide narrow ratio</returns>
        public float getWideNarrowRatio() {
            return bcr;
        }

        /// <summary>
        /// User can set the wide narrow ratio for the barcode.
        /// wideNarrowRatio between 2 to 3, default wideNarrowRatio is 2
        /// </summary>
        /// <param name="wideNarrowRatio">user assigned wide narrow ratio</param>
        public void setWideNarrowRatio(float wideNarrowRatio) {
            if (wideNarrowRatio >= 2 && wideNarrowRatio <= 3) {
                bcr = wideNarrowRatio;
            } else {
                bcr = 2;
            }
        }
        
        /// <summary>
        /// Gets the interval width narrow ratio.
        /// </summary>
        /// <returns>interval width narrow ratio</returns>
        public float getIntervalWidthRatio() {
            return bcs;
        }

        /// <summary>
        /// User can set the interval width to narrow ratio for the barcode.
        /// If barcode is a symbology in two-width pattern, the width between two bars define as narrow bar.
        /// If barcode is a symbology in fixed-width pattern, the interval width may different with narrow bar width.
        /// intervalWidthRatio between 1 to 5.3, default intervalWidthRatio is 1
        /// </summary>
        /// <param name="intervalWidthRatio">user assigned interval width narrow ratio</param>
        public void setIntervalWidthRatio(float intervalWidthRatio) {
            if (intervalWidthRatio > 1 && intervalWidthRatio < 5.3) {
                bcs = intervalWidthRatio;
            } else {
                bcs = 1;
            }
        }

        /// <summary>
        /// Gets the ascender to full height ratio.
        /// </summary>
        /// <returns>ascender to full height ratio</returns>
        public float getAscenderFullRatio() {
            return bct;
        }

        /// <summary>
        /// User can set the ascender to full height ratio for the barcode.
        /// 
        /// ascenderFullRatio: Default ascenderFullRatio is 0.4
        /// </summary>
        /// <param name="ascenderFullRatio">user assigned ascender full ratio</param>
        public void setAscenderFullRatio(float ascenderFullRatio) {
            bct = ascenderFullRatio;
        }

        /// <summary>
        /// Gets the descender to full height ratio.
        /// </summary>
        /// <returns>descender to full height ratio</returns>
        public float getDescenderFullRatio() {
            return bcu;
        }

        /// <summary>
        /// User can set the descender to full height ratio for the barcode.
        /// descenderFullRatio between 0 to 1, default descenderFullRatio is 0.4
        /// </summary>
        /// <param name="descenderFullRatio">user assigned descender full ratio</param>
        public void setDescenderFullRatio(float descenderFullRatio) {
            if (descenderFullRatio > 0 && descenderFullRatio < 1) {
                bcu = descenderFullRatio;
            } else {
                bcu = (float)0.4;
            }
        }

        /// <summary>
        /// Gets the tracking to (font size * 12) ratio.
        /// </summary>
        /// <returns>tracking to (font size * 12) ratio</returns>
        public float getTrackFullRatio()
        {
            return bcv;
        }

        /// <summary>
        /// User can set the Tracking to (font_size * 12) ratio for the barcode.
        /// 
        /// trackFullRatio: Default trackFullRatio is 1
        /// </summary>
        /// <param name="trackFullRatio">user assigned tracking full ratio</param>
        public void setTrackFullRatio(float trackFullRatio) {
            bcv = trackFullRatio;
        }

        /// <summary>
        /// Gets the supplementary to primary bar width ratio.
        /// </summary>
        /// <returns>supplementary to primary bar width ratio</returns>
        public float getSupplementaryPrimeRatio() {
            return bcw;
        }

        /// <summary>
        /// User can set the Supplementary to Primary symbol width ratio for the barcode.
        /// supplementaryPrimeRatio between 0 to 1, other values fall back to 0.8
        /// </summary>
        /// <param name="supplementaryPrimeRatio">user assigned supplementary prime ratio</param>
        public void setSupplementaryPrimeRatio(float supplementaryPrimeRatio) {
            if (supplementaryPrimeRatio > 0 && supplementaryPrimeRatio < 1) {
                bcw = supplementaryPrimeRatio;
            } else {
                bcw = (float)0.8;
            }
        }

        /// <summary>
        /// User can set the vertical margin between bars and human-readable character
        /// or between supplementary symbol and human-readable character for the barcode.
        /// </summary>
        /// <param name="textMarginInPixel">user assigned text margin in pixel</param>
        public void setTextMarginInPixel(int textMarginInPixel) {
            bdd = textMarginInPixel;
        }

        /// <summary>
        /// User can set show Start character and Stop character in human-readable character.
        /// true: show Start character and Stop character. Default is true
        /// </summary>
        /// <param name="showStartStopInText">user setting to show start stop in text</param>
        public void setShowStartStopInText(Boolean showStartStopInText) {
            bde = showStartStopInText;
        }

    }
}
