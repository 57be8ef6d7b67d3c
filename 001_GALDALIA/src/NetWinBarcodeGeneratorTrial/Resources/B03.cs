/*
 * Encodes a digit string as bar widths: input is limited to digits, no check digit is added, and
 * translate emits a three-element start pattern, five elements per digit and a three-element stop
 * pattern. Widths are in modules, 1 for narrow and 2 for wide, taken from tables built once in the
 * static constructor. Every element is marked with setType(0), and only the last stop element has
 * its interval flag cleared. The text shown under the bars is the message itself, on one line.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary> 
	///		class of a numeric 2 of 5 encodation, extended from A00.
	///		Each digit is drawn as five bars, two of them wide.
	///	</summary>
	///	------------------------------------------------------------- 
	internal class B03 : A00
	{
		private static int narrowWidth;
		private static int wideWidth;
		private static int elementsPerDigit;
		private static char[] digitChars;
		private static int[] startPattern;
		private static int[] stopPattern;
		private static int[][] digitPatterns;

		public B03() : base()
		{
			codeSignCount = 2;
			xDefValue = 3f;
			validCH = NumericDataType;
			integerCH = MsgDataType;
			unitCH = MsgDataType;
			minAllowedLength = 2;
			maxAllowedLength = 0;
		}

		protected override bool validate(int aCharVal)
		{
			return (aCharVal >= '0' && aCharVal <= '9');
		}

		sealed public override int[] validate(int[] srcValSeq)
		{
			return C01.filterFunctionCharacter(srcValSeq);;
		}

		public override int[] convertCodeword(C01 userInput)
		{
			return userInput.getValidMsgValSeq(true);
		}

		sealed public override int[] appendCheckSum(int[] codewordSeq)
		{
			// no checksum is added
			return codewordSeq;
		}

		public override E04[] translate(int[] codewordSeq)
		{
			//caculate array size needed first
			E04[] retArray = new E04[getBarCount(codewordSeq)];
			// Every element is allocated up front so fillBars can set fields by index. For "12"
			// getBarCount gives 3 + 3 + 2 * 5 = 16 elements: start at 0 to 2, digit 1 at 3 to 7,
			// digit 2 at 8 to 12 and stop at 13 to 15.
			for(int i=0; i<retArray.Length; i++)
				retArray[i] = new E04();
			int index = 0;
			
			//start
			index = fillBars(retArray, index, startPattern, false);
			
			//code data
			for (int i = 0; i < codewordSeq.Length; i++)
			{
				// Codewords are character values, so subtracting '0' gives the table index; values
				// outside 0 to 9 draw nothing.
				int tmp = codewordSeq[i] - '0';
				if (tmp >= 0 && tmp <= 9)
					index = fillBars(retArray, index, digitPatterns[tmp], false);
			}
			
			//end
			fillBars(retArray, index, stopPattern, true);  
			return retArray;
		}

		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			// No matrix form: this class produces a single row of bars through translate.
			return null;
		}

		private int getBarCount(int[] codewordSeq)
		{
			int len = startPattern.Length;			// start pattern is three bars
			len += stopPattern.Length;				// stop pattern is three bars

			len += codewordSeq.Length * elementsPerDigit;	// each digit is five bars
			return len;
		}

		// index = the position where the translation starts
		private int fillBars(E04[] retArray, int index, int[] baseData, bool  interval)
		{
			int idx = index;
			for(int i=0; i < baseData.Length; i++)
			{
				retArray[idx].setType(0);		//0:bar
				retArray[idx].setModuleWidth(baseData[i]);
				// The flag is true for each element except the last of baseData when interval is
				// true; translate passes true only for the stop pattern, so only the final element
				// of the whole symbol gets false.
				retArray[idx].setInterval(i < baseData.Length - 1 || !interval);  
				idx++;
			}

			return idx;
		}

		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			E05[] retVal = new E05[1];
			retVal[0] = new E05();
			retVal[0].textStr = F00.convertToString(msgSeqVal);
			retVal[0].distanceY = unitHRI;
			return retVal;
		}
		
		/// <summary>
		/// Runs once before first use of the class, so translate and getBarCount can rely on the
		/// tables. Every digit pattern has two wide and three narrow elements, 7 modules in all,
		/// while the start and stop patterns are 5 modules each.
		/// </summary>
		static B03()
		{
			narrowWidth = 1;
			wideWidth = 2;
			elementsPerDigit = 5;
			digitChars = new char[] { '0'
								,'1'
								,'2'
								,'3'
								,'4'
								,'5'
								,'6'
								,'7'
								,'8'
								,'9' };
			startPattern = new int[] { wideWidth, wideWidth, narrowWidth };
			stopPattern = new int[] { wideWidth, narrowWidth, wideWidth };
			int[][] val = new int[10][];
			val[0] = new int[] { narrowWidth, narrowWidth, wideWidth, wideWidth, narrowWidth };
			val[1] = new int[] { wideWidth, narrowWidth, narrowWidth, narrowWidth, wideWidth };
			val[2] = new int[] { narrowWidth, wideWidth, narrowWidth, narrowWidth, wideWidth };
			val[3] = new int[] { wideWidth, wideWidth, narrowWidth, narrowWidth, narrowWidth };
			val[4] = new int[] { narrowWidth, narrowWidth, wideWidth, narrowWidth, wideWidth };
			val[5] = new int[] { wideWidth, narrowWidth, wideWidth, narrowWidth, narrowWidth };
			val[6] = new int[] { narrowWidth, wideWidth, wideWidth, narrowWidth, narrowWidth };
			val[7] = new int[] { narrowWidth, narrowWidth, narrowWidth, wideWidth, wideWidth };
			val[8] = new int[] { wideWidth, narrowWidth, narrowWidth, wideWidth, narrowWidth };
			val[9] = new int[] { narrowWidth, wideWidth, narrowWidth, wideWidth, narrowWidth };
			digitPatterns = val;
		}
	}
}
