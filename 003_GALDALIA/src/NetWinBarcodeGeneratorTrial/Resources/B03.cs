using System;
    
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    /// <summary>
    /// Summary description for B03.
    /// The module width of bar corresponding to 1, 2 is 1*X, 2*X respectively.
    /// "2" indicates the wide bar, "1" indicates the narrow bar
    /// </summary>
    internal class B03:A00
    {
        private static int bar_1=1;
        private static int bar_2=2;
        private static int space=5;
        /// <summary>
        /// Zip Code-based values.
        /// </summary>
        private static char[] number={'0','1','2','3','4','5','6','7','8','9'};

        /// <summary>
        /// Module pattern of START.
        /// 2 means the wide bar.
        /// 1 means the narrow bar.
        /// </summary>
        private static int[] START={bar_2,bar_2,bar_1};

        /// <summary>
        /// Module pattern of STOP.
        /// 2 means the wide bar.
        /// 1 means the narrow bar.
        /// </summary>
        private static int[] STOP={bar_2,bar_1,bar_2};
       

        /// <summary>
        /// Module sequence of zip code-based value 0-9.
        /// 2 means the wide bar/space.
        /// 1 means the narrow bar/space.
        /// </summary>  
        private static int[][] Planet={new int[]{bar_1,bar_1,bar_2,bar_2,bar_1},
                                      new int[]{bar_2,bar_1,bar_1,bar_1,bar_2},
                                      new int[]{bar_1,bar_2,bar_1,bar_1,bar_2},
                                      new int[]{bar_2,bar_2,bar_1,bar_1,bar_1},
                                      new int[]{bar_1,bar_1,bar_2,bar_1,bar_2},
                                      new int[]{bar_2,bar_1,bar_2,bar_1,bar_1},
                                      new int[]{bar_1,bar_2,bar_2,bar_1,bar_1},
                                      new int[]{bar_1,bar_1,bar_1,bar_2,bar_2},
                                      new int[]{bar_2,bar_1,bar_1,bar_2,bar_1},
                                      new int[]{bar_1,bar_2,bar_1,bar_2,bar_1}};

        public B03()
        {
           
            nMaxData=2;    
            fDefaultSize=3;    
            sExpression=A00.ENCODABLE_NUMBER_ONLY;
            sStartBarcode=A00.SPECIAL_CHARACTER0;
            sStopBarcode=A00.SPECIAL_CHARACTER0;
            sCheckBarcode=A00.SPECIAL_CHARACTER0;
            nType=2;
            nDataNextDrawX=0;

        }

        /// <summary>
        /// Validate.
        /// </summary>
        /// <param name="aCharVal"></param>
        /// <returns></returns>
        protected override bool validate(int aCharVal)
        {
            return aCharVal >= Convert.ToInt32('0') && aCharVal <= Convert.ToInt32('9');
        }

        /// <summary>
        /// Validate.
        /// </summary>
        /// <param name="srcValSeq"></param>
        /// <returns></returns>
        sealed override public int[] validate(int[] srcValSeq)
        {
            return C01.filterFunctionCharacter(srcValSeq);
        }

        /// <summary>
        /// Get codeword values of the barcode message.
        /// </summary>
        /// <param name="userInput"></param>
        /// <returns></returns>
        public override int[] convertCodeword(C01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        
        /// <summary>
        /// Append check character value to the end of codeword sequence.
        /// </summary>
        /// <param name="codewordSeq"></param>
        /// <returns></returns>
        sealed override public int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }
        
        /// <summary>
        /// Obtain parameter sequence of barcode structure.
        /// </summary>
        /// <param name="codewordSeq">codeword values or check sum appended codeword  values</param>
        /// <returns>array of Bar parameters</returns>
        public override E04[] translate(int[] codewordSeq)
        {
            //initialize bar property array
            int nMsgLength=codewordSeq.Length;
            E04[] bar=new E04[getArraySize(codewordSeq)];
            for(int i=0;i<bar.Length;i++)
            {
                bar[i]=new E04();
            }
            //start bar character
            int j=0;
            j=getWholeCheckChar(bar,j,START,false);
            //message
            for(int i=0;i<nMsgLength;i++)
            {
                int val=codewordSeq[i]-Convert.ToInt32('0');
                if (val>=0|val<=9)
                    j=getWholeCheckChar(bar,j,Planet[val],false);
            }
            //stop bar character
            j=getWholeCheckChar(bar,j,STOP,true);//true:no interval
            return bar;
        }

        /// <summary>
        /// Get X Y of messages to be encoded in barcode.
        /// </summary>
        /// <param name="codewordSeq"></param>
        /// <returns></returns>
        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        private int getArraySize(int[] codeword)
        {
            int val=START.Length+STOP.Length;
            val+=codeword.Length*space;
            return val;
        }


        /// <summary>
        /// Set parameters of a whole bar character.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="start">the array index of "a" begins to locate bar property</param>
        /// <param name="ch">bar widths</param>
        /// <param name="isNointerval">case:STOP character, no interval</param>
        /// <returns></returns>
        private int getWholeCheckChar(E04[] a,int start,int[] ch,bool isNointerval)
        {
            int j=start;
            for(int i=0;i<ch.Length;i++)
            {
                a[j].setType(0);
                a[j].setModuleWidth(ch[i]);
                a[j].setInterval((i< ch.Length-1)||(isNointerval==false) );
                j=j+1;
            }
            return j;
        }

        /// <summary>
        /// Convert human readable interpretation text above barcode.
        /// </summary>
        /// <param name="msgSeqVal"></param>
        /// <param name="hasChecksum">Planet08: false, POSTNET: false, Planet12: true</param>
        /// <returns></returns>
        public override E05[] convertToHRI(int[] msgSeqVal,bool hasChecksum)
        {
            E05[] up=new E05[1];
            up[0]=new E05();
            up[0].textStr=F00.convertToString(msgSeqVal);
            up[0].distanceY=nDistance2TextHRI;
            return up;
        }


        

    }
}
