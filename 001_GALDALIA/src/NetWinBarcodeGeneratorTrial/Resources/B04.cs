/*
 * Encodes exactly 11 digits, appends one check digit and formats the 12-digit result as display
 * text. validate filters function characters and returns null unless exactly 11 values remain.
 * convertToHRI recomputes the check digit itself through appendCheckSum before formatting.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary> 
	///		class of an 11-digit numeric encodation, extended from B00.
	///		A check digit weighted 4 and 9 is appended and the text
	///		reads as 00.000 000.000 0
	///	</summary>
	///	------------------------------------------------------------- 
	internal class B04 : B00
	{
		public B04() : base()
		{
			codeSignCount = 20;
			xDefValue = 3f;
			validCH = FixedNumericDataType;
		}

		public override int[] validate(int[] srcValSeq)
		{
			srcValSeq = C01.filterFunctionCharacter(srcValSeq);
			int[] ret = null;
			if(srcValSeq.Length == charCountOfUPCA)
			{
				ret = new int[charCountOfUPCA];
				Array.Copy(srcValSeq, 0, ret, 0, charCountOfUPCA);
			}
			return ret; 
		}

		public override int[] appendCheckSum(int[] codewordSeq) 
		{
			int len = codewordSeq.Length;
			int checkSum = 0;      
			for(int i = 0; i < len; i++)
			{
				int tmpValue = codewordSeq[len-1-i];
				// Weights run from the rightmost value leftward as 4, 9, 4 and so on, and
				// non-digits add nothing. For 00000000001 the sum is 1 * 4 = 4, so the check digit
				// is (10 - 4) % 10 = 6; a sum ending in 0 gives 0.
				int factor = (i % 2 == 0)?4:9;
				if( tmpValue >= '0' && tmpValue <= '9')
				{      
					checkSum += (tmpValue - '0') * factor;
				}				
			}
			checkSum = (10-checkSum%10)%10;			
			return F00.appendChecksum(codewordSeq, checkSum+'0');
		}

		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			int[] seqValWithChecksum = appendCheckSum(msgSeqVal);
			string msgStr = F00.convertToString(seqValWithChecksum);
			E05[] retVal = new E05[1];
			retVal[0] = new E05();
			// Needs at least 12 characters, else Substring throws; 000000000016 becomes 00.000
			// 000.001 6.
			retVal[0].textStr = msgStr.Substring(0,2)+".";
			retVal[0].textStr += msgStr.Substring(2,3)+" ";
			retVal[0].textStr += msgStr.Substring(5,3)+".";
			retVal[0].textStr += msgStr.Substring(8,3)+" ";
			retVal[0].textStr += msgStr.Substring(11,1);
			retVal[0].distanceY = unitHRI;
			return retVal;
		}

		static private int charCountOfUPCA = 11;
	}
}
