using System;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary>
	/// Summary description for B04.
	/// </summary>
	internal class B04:B00
	{
		
		private static int size=11;

		public B04():base()
		{
			nMaxData=20;    
			fDefaultSize=3;    
			sExpression=A00.ENCODABLE_NUMBER_FIXED_LENGTH;
		}

		/// <summary>
		/// Validate.
		/// </summary>
		/// <param name="srcValSeq"></param>
		/// <returns></returns>
		public override int[] validate(int[] srcValSeq) 
		{
			srcValSeq=C01.filterFunctionCharacter(srcValSeq); //remove uninterpretable characters
			int[] newPureValSeq=null;
			if(srcValSeq.Length==size)
			{
				newPureValSeq=new int[size];
				Array.Copy(srcValSeq,0,newPureValSeq,0,size);
				
			}
			return newPureValSeq;
		}

		/// <summary>
		/// Append check character value to the end of codeword sequence.
		/// </summary>
		/// <param name="codewordSeq"></param>
		/// <returns></returns>
		public override int[] appendCheckSum(int[] codewordSeq)
		{
			int nLength=codewordSeq.Length;
			int t=0;
					
			for (int i=0;i<nLength;i++)   //weights 4 and 9 alternate from the last digit
			{
				int val=codewordSeq[nLength-1-i];
				int w=(i%2==0)? 4:9;
				if (val>=Convert.ToInt32('0')&&val<=Convert.ToInt32('9'))
				{
					t=t+w*(val-Convert.ToInt32('0'));
				}
				
			}
							
			t=(10-(t%10))%10;
			return F00.appendChecksum(codewordSeq,t+Convert.ToInt32('0'));

		}

		/// <summary>
		/// Get human readable interpretation text of barcode encoded value.
		/// </summary>
		/// <param name="msgSeqVal"></param>
        /// <param name="hasChecksum"></param>
		/// <returns></returns>
		public override E05[] convertToHRI( int[] msgSeqVal,bool hasChecksum)
		{

            int[] newValSeq = appendCheckSum(msgSeqVal);
			string msgVal=F00.convertToString(newValSeq);
			E05[] up=new E05[1];
			up[0]=new E05();
			up[0].textStr=msgVal.Substring(0,2)+".";
			up[0].textStr+=msgVal.Substring(2,3)+" ";
			up[0].textStr+=msgVal.Substring(5,3)+".";
			up[0].textStr+=msgVal.Substring(8,3)+" ";
			up[0].textStr+=msgVal.Substring(11,1);
			up[0].distanceY=nDistance2TextHRI;
			return up;
		}
	}
}
