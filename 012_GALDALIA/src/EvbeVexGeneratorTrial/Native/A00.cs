using System.Linq;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    abstract class A00
    {

        /* codeword type is not defined, reserved for safety compatibility */
        protected static int ef = -1;
        /* the check sum number or character won't be generated */
        protected static int eg = 0;
        /* the check sum option will be decided by users */
        protected static int eh = 1;
        /* the check sum number or character will always be generated */
        protected static int ei = 2;

        protected int ej;

        /* height to width ratio is ignored by default (no matter whether it is a linear (one with the height ratio), 
         * two width type(with different narrow/wide ratio may be used, e.g. 2:1. 2.1:1, 2.2:1,...2.9:1, 3:1), or a 3D type) */
        protected float ek;

        /* Wide/Narrow ratio used by two-width type bar code */
        protected float el;

        /* Interval Width Ratio (missing narrow element as a ratio of wide element)  */
        protected float em;
       
        /* ascender/full(ascender+descender etc.) ratio for two-track three-track barcode */
        protected float en;
       
        /* descender/full(ascender+descender etc.) ratio for two-track three-track barcode */
        protected float eo;
       
        /* track full/narrowest bar ratio, which should be >= 1 */
        protected float ep;
       
        /* the help bar as a ratio */
        protected float eq;
       
        /* whether the barcode is displayed with two different width bar are used */
        protected bool er;
       
        /* whether the barcode is displayed continuously */
        protected bool es;
       
        /* whether the barcode is displayed with only one color */
        protected bool et;
       
        /* whether the barcode height is the same for all bars/spaces */
        protected bool eu;
       
        /* whether there is add on for the barcode */
        protected bool ev;
       
        /* whether checksum should be added (some barcode add this by default, e.g. 3of9) */
        protected bool ew;
       
        /* the additional pixels from the HRI*/
        protected int ex;
        
        /* show help which indicate the start and stop character in between the barcode and text, initial 
         * value true, has no effect if the help doesn't exist */
        protected bool ey;
       
        /* whether the barcode generated always has the checksum */
        protected int ez;
       
        /* whether quietzone should be always generated */
        protected int fa;

        /* whether bearerbar should be always generated */
        protected int fb;

        /* whether text should be always generated */
        protected int fc;
       
        /* pixels to be used for quietzone if it always generates quietzone */
        protected int fd;
       
        /* pixels to be used for bearerbar if it always generate bearerbar */
        protected int fe;
       
        /* bar width in pixels */
        protected int ff;
       
        /* bar height in pixels */
        protected int fg;


        /*
         * determine whether the input is valid
         */
        protected abstract bool validate(int aCharVal);

        /* 
          * validate input value sequence, and return the valid portion of it
          */
        public abstract int[] validate(int[] srcValSeq);

        /*
         * convert user input into codewordSeq
         * Check the user input contains the check-sum or no
         */
        public abstract int[] convertCodeword(A01 userInput);

        /*
         * add check sum value to the codeword sequence, as the codeword maybe change, so the checksum is re-calculate
         */
        public abstract int[] appendCheckSum(int[] codewordSeq);

        /*
         * convert the codeword sequence into a char sequence which will be converted into barcode and displayed on the client, for 2 
         * track barcode this may return a mixture of chars, for 3 track barcode, it only return 1 and 2 track information, parameter index
         * is used to identify the correct track, 0 - 2 track barcode (left), 1 - 3 track barcode (right)
         */
        public abstract C04[] translate(int[] codewordSeq);

        /* 
         * convert the codeword sequence into a char sequence which will be converted into barcode and displayed on client with two or more dimention
         */
        public abstract C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq);

        /*
         * convert all values which have checksum/human readable info, which may have start/stop char, return all thing in C05[], here
         * the start and stop has been changed to the correct corresponding char, not *, for 2 dimention implementation, char sequence
         * is contained in a array of 2 dimention, i.e. C05[][]
         */
        public abstract C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum);

        public void setShowCheckSumChar(bool showCheckSumChar)
        {
            ew = showCheckSumChar;
        }

        /*
         * get the translated codeword for the given index, this is required to let server retrieve the corresponding codeword for given index when 
         * generate codeword
         */
        public C04[] translate(int[] codewordSeq, int index)
        {
            if (this is A04)
            {
                return ((A04)this).translate(codewordSeq, index);
            }
            else if (this is A16)
            {
                return ((A16)this).translate(codewordSeq, index);
            }
            else if (this is A11)
            {
                return ((A11)this).translate(codewordSeq, index);
            }
            else if (this is C00)
            {
                return ((C00)this).translate(codewordSeq, index);
            }
            else if (this is A06)
            {
                return ((A06)this).translate(codewordSeq, index);
            }
            else if (this is B00)
            {
                return ((B00)this).translate(codewordSeq, index);
            }
            else if (this is A17)
            {
                return ((A17)this).translate(codewordSeq, index);
            }
            else if (this is A14)
            {
                return ((A14)this).translate(codewordSeq, index);
            }
            else if (this is A15)
            {
                return ((A15)this).translate(codewordSeq, index);
            }
            else if (this is A12)
            {
                return ((A12)this).translate(codewordSeq, index);
            }
            else if (this is A08)
            {
                return ((A08)this).translate(codewordSeq, index);
            }
            else if (this is A18)
            {
                return ((A18)this).translate(codewordSeq, index);
            }
            else
            {
                return null;
            }
        }

        public C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum, int index)
        {
            if (this is A04)
            {
                return ((A04)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A16)
            {
                return ((A16)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A11)
            {
                return ((A11)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is C00)
            {
                return ((C00)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A06)
            {
                return ((A06)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is B00)
            {
                return ((B00)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A17)
            {
                return ((A17)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A14)
            {
                return ((A14)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A15)
            {
                return ((A15)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A12)
            {
                return ((A12)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A08)
            {
                return ((A08)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else if (this is A18)
            {
                return ((A18)this).convertToHRI(msgSeqVal, hasChecksum, index);
            }
            else
            {
                return null;
            }
        }

        public A00()
        {
            this.ej = A00.ef;
            this.ek = 0;

            this.el = 2;
            this.em = 1;
            this.en = 0.4f;
            this.eo = 0.4f;
            this.ep = 1;
            this.eq = 1;

            this.er = true;
            this.es = true;
            this.et = false;
            this.eu = true;
            this.ev = false;
            this.ew = true;

            this.ex = 0;
            this.ey = true;

            this.ez = A00.ef;
            this.fa = A00.ef;
            this.fb = A00.ef;
            this.fc = A00.ef;

            this.fd = 0;
            this.fe = 0;

            this.ff = 1;
            this.fg = 60;
        }

        public int getDefaultBarWidth()
        {
            return ff;
        }

        public int getDefaultBarHeight()
        {
            return fg;
        }

        public bool isTypeTwoWidth()
        {
            return er;
        }

        public bool isTypeContinuous()
        {
            return es;
        }

        public bool isTypeSingleColor()
        {
            return et;
        }

        public bool isTypeSingelHeight()
        {
            return eu;
        }

        public bool isTypeWithAddOn()
        {
            return ev;
        }

        public int verify(A01 userInput)
        {
            int[] msgValSeq = userInput.getMsgValSeq();

            if(msgValSeq.Length == 0)
            {
                return 2;
            }

            for(int i = 0; i < msgValSeq.Length; i++)
            {
                if(validate(msgValSeq[i]) == false && isAMLogic(msgValSeq[i]) == false && isMatrix(msgValSeq[i]) == false)
                {
                    return 1;
                }
            }

            return 0;
        }

        private bool isAMLogic(int val)
        {
            return val >= 0x1A0000 && val <= 0x1AFFFF;
        }

        private bool isMatrix(int val)
        {
            return val >= 0x2A0000;
        }

        /*
         * validate the user input: 
         * - any character which is invalid is ignored, and a new value sequence is kept
         */
        public int validate(A01 userInput)
        {
            int[] newValidValSeq = validate(userInput.getMsgValSeq());

            if(newValidValSeq == null || newValidValSeq.Length == 0)
            {
                return 3;
            }
            else
            {
                userInput.setValidMsgValSeq(newValidValSeq);
                return 0;
            }
        }

        /* return the check sum use, according to the user input and preset type */
        public bool validateChecksum(bool userDefined)
        {
            if(ez == A00.ei)
            {
                return true;
            }
            else if(ez == A00.eg)
            {
                return false;
            }
            else
            {
                return userDefined;
            }
        }

        /* validate the quiet zone input from user, and return the valid quiet zone */
        public int validateQuietZone(int userDefined)
        {
            if(fa == A00.eg)
            {
                return 0;
            }
            else if(fa == A00.ei)
            {
                if(userDefined == 0 || userDefined == -1)
                {
                    return fd;
                }
                else
                {
                    return userDefined;
                }
            }
            else
            {
                if(userDefined == -1)
                {
                    return fd;
                }
                else
                {
                    return userDefined;
                }
            }
        }

        /* validate the bearer bar input from user, and return the valid bearer bar */
        public int validateBearerBar(int userDefined)
        {
            if(fb == A00.eg)
            {
                return 0;
            }
            else if(fb == A00.ei)
            {
                if(userDefined == 0 || userDefined == -1)
                {
                    return fe;
                }
                else
                {
                    return userDefined;
                }
            }
            else
            {
                if(userDefined == -1)
                {
                    return fe;
                }
                else
                {
                    return userDefined;
                }
            }
        }

        /* validate the human readable info display option from user, and return the valid display status */
        public bool validateHRI(bool userDefined)
        {
            if(fc == A00.ei)
            {
                return true;
            }
            else if(fc == A00.eg)
            {
                return false;
            }
            else
            {
                return userDefined;
            }
        }

        /*
         * return a two dimentional bar code matrix to be displayed
         */
        public C04[][] translate2D(int[] codewordSeqg)
        {
            return null;
        }

        public int getType()
        {
            return ej;
        }

        public void setType(int type)
        {
            this.ej = type;
        }

        public float getHeightWidthRatio()
        {
            return ek;
        }

        public void setHeightWidthRatio(float heightWidthRatio)
        {
            this.ek = heightWidthRatio;
        }

        public float getWideNarrowRatio()
        {
            return el;
        }

        public void setWideNarrowRatio(float wideNarrowRatio)
        {
            if(!(wideNarrowRatio >= 2 && wideNarrowRatio <= 3))
            {
                this.el = 2;
            }
            else
            {
                this.el = wideNarrowRatio;
            }
        }

        public float getIntervalWidthRatio()
        {
            return em;
        }

        public void setIntervalWidthRatio(float intervalWidthRatio)
        {
            if(!(intervalWidthRatio > 1 && intervalWidthRatio < 5.3f))
            {
                this.em = 1;
            }
            else
            {
                this.em = intervalWidthRatio;
            }
        }

        public float getAscenderFullRatio()
        {
            return en;
        }

        public void setAscenderFullRatio(float ascenderFullRatio)
        {
            this.en = ascenderFullRatio;
        }

        public float getDescenderFullRatio()
        {
            return eo;
        }

        public void setDescenderFullRatio(float descenderFullRatio)
        {
            if(!(descenderFullRatio > 0 && descenderFullRatio < 1))
            {
                this.eo = 0.4f;
            }
            else
            {
                this.eo = descenderFullRatio;
            }
        }

        public float getTrackFullRatio()
        {
            return ep;
        }

        public void setTrackFullRatio(float trackFullRatio)
        {
            this.ep = trackFullRatio;
        }

        public float getSupplementaryPrimeRatio()
        {
            return eq;
        }

        public void setSupplementaryPrimeRatio(float supplementaryPrimeRatio)
        {
            if(!(supplementaryPrimeRatio > 0 && supplementaryPrimeRatio < 1))
            {
                this.eq = 0.8f;
            }
            else
            {
                this.eq = supplementaryPrimeRatio;
            }
        }

        public void setTextMarginInPixel(int textMarginInPixel)
        {
            this.ex = textMarginInPixel;
        }

        public void setShowStartStopInText(bool showStartStopInText)
        {
            this.ey = showStartStopInText;
        }

    }
}
