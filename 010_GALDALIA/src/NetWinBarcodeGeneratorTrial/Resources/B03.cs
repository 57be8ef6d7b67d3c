/*
 * Turns a run of digit characters into a single row of bar elements: a start pattern, five
 * elements per digit, then a stop pattern, with each element's width set to narrow (1) or wide
 * (2). Function characters are filtered out, and no check digit is added, so the codewords
 * reaching translate are the digit codes themselves.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class B03:A00
	{
		public B03()
		{
			bbt = 2;
			bbv = 3.0000f;
			bcj = Native.A00.bbq;
			bck=Native.A00.bbr;
			bcl=Native.A00.bbr;
			bcm=Native.A00.bbr;
			bcn = 2;
			bco = 0;
		}
		/// <summary>
		/// Accepts only character codes 48 to 57, the ASCII digits '0' to '9'.
		/// </summary>
		protected override   bool  validate(int aCharVal)
		{
			return   (aCharVal>=   48)&&(aCharVal<=57);   
		}
		public   sealed   override   int[]   validate(int[]   srcValSeq)
		{
			return   Native.C01.filterFunctionCharacter(srcValSeq);
		}

		public override int[] convertCodeword(C01 userInput)
		{
			return   userInput.getValidMsgValSeq(true);
		}
		
		/// <summary>
		/// Returns the sequence unchanged, because this encoder adds no check character.
		/// </summary>
		public   sealed   override   int[]   appendCheckSum(int[]   codewordSeq)
		{
			return   codewordSeq;
		}
		public override E04[] translate(int[] codewordSeq)
		{
			// The array is sized up front by getTotalModuleNum: for three digits that is 3 start +
			// 3 stop + 3×5 = 21 elements.
			E04[]   barCreatingAttrenutes=new   E04[getTotalModuleNum(codewordSeq)];
			for(int   ic=0;ic<barCreatingAttrenutes.Length;ic++)
			{
				barCreatingAttrenutes[ic]=new   E04();
			}
			int   tmpIndex=0;
			tmpIndex=   translate(barCreatingAttrenutes,tmpIndex,startPattern,false);

			for(int   loop=0;loop<codewordSeq.Length;loop++)
			{
				// Codewords are ASCII codes, so subtracting 48 maps '7' (55) to row 7 of
				// digitPatterns.
				int   num=codewordSeq[loop]-48;
				if(num>=0   |   num<=9)
				{
					tmpIndex=   translate(barCreatingAttrenutes,tmpIndex,digitPatterns[num],false);   
				}
			}
			// Passing true clears the interval flag on the final stop element, so no gap follows
			// the last element.
			translate(barCreatingAttrenutes,tmpIndex,stopPattern,true);

			return   barCreatingAttrenutes;
		}
		/// <summary>
		/// Returns null, since translate builds a single row of elements rather than a matrix.
		/// </summary>
		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			return null;
		}


		private   int   getTotalModuleNum(int[]   codewordSeq)
		{
			int   num=startPattern.Length+stopPattern.Length;
			num=   num+(   codewordSeq.Length*elementsPerDigit);
			return   num;
		}

		/// <summary>
		/// Writes the widths in eW into rsArray starting at sIndex, one element per width, and
		/// returns the next free index so that successive calls chain.
		/// </summary>
		private   int   translate(E04[]   rsArray,int   sIndex,int[]   eW,bool   removeLast) 
		{ 
			int   counter=sIndex; 
			for(int   i=0;i<eW.Length;i++)
			{ 
				rsArray[counter].setType(0); 
				rsArray[counter].setModuleWidth(eW[i]); 
				rsArray[counter].setInterval(!((i==(eW.Length-1)) && removeLast)); 
				counter++; 
			} 
			return   counter; 
		}
		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			E05[] retVal = new E05[1];
			retVal[0] = new E05();
			retVal[0].textStr =F00.convertToString(msgSeqVal);
			retVal[0].distanceY = bch;
			
			return retVal;
		}

		private static   int   narrowWidth=1;
		private static   int   wideWidth=2;
		private static   int   elementsPerDigit=5;
		private static   char[]   digitChars=new   char[]
											{
												'0',
												'1',
												'2',
												'3',
												'4',
												'5',
												'6',
												'7',
												'8',
												'9'
											};
		private static   int[]   startPattern=new   int[]{wideWidth,wideWidth,narrowWidth};
		private static   int[]   stopPattern=new   int[]{wideWidth,narrowWidth,wideWidth};
		/// <summary>
		/// Each row gives the five widths for one digit, and every row has exactly two wide
		/// elements.
		/// </summary>
		private   static   int[][]   digitPatterns=new   int[][]
											{ 
												new   int[]{narrowWidth,	narrowWidth,	wideWidth,	wideWidth,	narrowWidth},
												new   int[]{wideWidth,	narrowWidth,	narrowWidth,	narrowWidth,	wideWidth},
												new   int[]{narrowWidth,	wideWidth,	narrowWidth,	narrowWidth,	wideWidth},
												new   int[]{wideWidth,	wideWidth,	narrowWidth,	narrowWidth,	narrowWidth},
												new   int[]{narrowWidth,	narrowWidth,	wideWidth,	narrowWidth,	wideWidth},
												new   int[]{wideWidth,	narrowWidth,	wideWidth,	narrowWidth,	narrowWidth},
												new   int[]{narrowWidth,	wideWidth,	wideWidth,	narrowWidth,	narrowWidth},
												new   int[]{narrowWidth,	narrowWidth,	narrowWidth,	wideWidth,	wideWidth},
												new   int[]{wideWidth,	narrowWidth,	narrowWidth,	wideWidth,	narrowWidth},
												new   int[]{narrowWidth,	wideWidth,	narrowWidth,	wideWidth,	narrowWidth}
											};
	}
}
