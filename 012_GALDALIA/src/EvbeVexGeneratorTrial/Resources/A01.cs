using System;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	/// <summary>
	/// Encodes each digit as a pattern of five bars, framed by guard bars,
	/// and appends a modulo 10 check digit.
	/// </summary>
	///@version  $build_date:20050915$ 
	///@internal 
	//-------------------------------------------------------------------------
	internal class A01 : GALDALIA.EvbeVexGeneratorTrial.Native.A00
	{
		const int BLACK = 1;
		const int WHITE = 2;
		const int moduleWidth = 1;
		const int moduleNum = 5;
		static readonly char[] HRINum = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
		static readonly int[] guardD = { WHITE };
		static readonly int[] guardBand = { WHITE };
		static readonly int[][] codewordToBarSeq = {
															new int[] { BLACK, BLACK, WHITE, WHITE, WHITE }, 
															new int[] { WHITE, WHITE, WHITE, BLACK, BLACK }, 
															new int[] { WHITE, WHITE, BLACK, WHITE, BLACK },  
															new int[] { WHITE, WHITE, BLACK, BLACK, WHITE },  
															new int[] { WHITE, BLACK, WHITE, WHITE, BLACK }, 
															new int[] { WHITE, BLACK, WHITE, BLACK, WHITE },  
															new int[] { WHITE, BLACK, BLACK, WHITE, WHITE },  
															new int[] { BLACK, WHITE, WHITE, WHITE, BLACK },  
															new int[] { BLACK, WHITE, WHITE, BLACK, WHITE },  
															new int[] { BLACK, WHITE, BLACK, WHITE, WHITE }};

		/// <summary>Constructor, using default height 37</summary>
		public A01()
		{
			symbolHeight = 37;
			symbolWidth = 1.24f;
			symbolDescender = 0.4f;
			symbolFNC = A01.NO_FNC1;
			symbolMode = A01.DEFAULT_AUTO;

			symbolColumn = A01.DEFAULT_AUTO;
			symbolRow = A01.DEFAULT_AUTO;
			symbolDigitNum = 2;
			symbolStructureApp = 0;
		}// End of default Constructor


		/// <summary>
		/// Validate the input character.
		/// </summary>
		/// <param name="aCharVal">input character value</param>
		/// <returns>
		/// When all the characters are valid character according to the barcode protocol, 
		///         return true
		///         
		/// When exist any invalid characters according to the barcode protocol, 
		///         return false
		/// </returns>
		protected override bool validate(int aCharVal)
		{
			return (aCharVal >= 0x30 && aCharVal <= 0x39);
		}


		/// <summary>
		/// Validate all the input characters.
		/// </summary>
		/// <param name="srcValSeq">input string</param>
		/// <returns>
		/// <para>Null if can not be encode by using the UPC-A rule</para>
		/// <para>or a validated sequence which can be encode using the UPC-E rule</para>
		/// </returns>
		/// <seealso>getValidMsgValSeq()</seealso>
		public override sealed int[] validate(int[] srcValSeq)
		{
			srcValSeq = Supports.A01.filterFunctionCharacter(srcValSeq);

			int[] validatedMsgValSeq = null;
			if (srcValSeq.Length == 11 || srcValSeq.Length == 13)
			{
				validatedMsgValSeq = new int[srcValSeq.Length];
				Array.Copy(srcValSeq, 0, validatedMsgValSeq, 0, srcValSeq.Length);
			}
			return validatedMsgValSeq;
		}// end of function validate


		/// <summary> 
		/// UCC/EAN-128 use the user input as barcode symbol, and UPC-E translate the user
		/// input.
		/// </summary>
		public override int[] convertCodeword(Supports.A01 userInput)
		{
			return userInput.getValidMsgValSeq(true);
		}// End of function convertCodeword


		/// <summary>Calculate and append the check character</summary>
		/// <param name="codewordSeq">
		/// the digit sequence
		/// </param>
		/// <version>
		/// <para>Rev UPC-E 1.0.0.0
		///         </para>
		/// </version>
		public override sealed int[] appendCheckSum(int[] codewordSeq)
		{
			/* standard modulo 10 */
			int byteNum = codewordSeq.Length;
			int tempI = 0;
			int arrPos;
			for (arrPos = 0; arrPos < byteNum; arrPos++)
			{
				tempI += codewordSeq[arrPos] - 0x30;
			}

			int[] chkSumDigitSeq = new int[codewordSeq.Length + 1];
			Array.Copy(codewordSeq, 0, chkSumDigitSeq, 0, codewordSeq.Length);
			chkSumDigitSeq[codewordSeq.Length] = ((10 - (tempI % 10)) % 10) + 0x30;
			return chkSumDigitSeq;
		}// End of function appendCheckSum


		///
		/// <summary>Translate the ready codewords into BarSequence.</summary>
		/// <param name="codewordSeq">The ready code words.</param>
		/// <returns>The translated BarSequences</returns>
		/// @ver 20080501
		/// 
		///
		public override C04[] translate(int[] codewordSeq)
		{
			C04[] barDatas = new C04[countBars(codewordSeq)];
			for (int i = 0; i < barDatas.Length; i++)
			{
				barDatas[i] = new C04();
			}

			int tempPostion = 0;
			tempPostion = fillBars(barDatas, tempPostion, guardD, false);
			for (int i = 0; i < codewordSeq.Length; i++)
			{
				int tempVal = codewordSeq[i] - 0x30;
				if (tempVal >= 0 && tempVal <= 9)
				{
					tempPostion = fillBars(barDatas, tempPostion, codewordToBarSeq[tempVal], false);
				}
			}
			fillBars(barDatas, tempPostion, guardBand, true);

			return barDatas;

		}// End of function convert(int[]) : Bar[]


		///
		/// <summary>Encode the Codeword sequence to barcode matrix.</summary>
		/// <param name="codewordSeq">Codeword sequence</param>
		/// <returns>A bar element matrix.</returns>
		public override C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			// vary with protocol
			return null;
		}// End of function encodeCodewordsToBarMatrix(int[]) : BarType[][]


		private int countBars(int[] dataArr)
		{
			return dataArr.Length * moduleNum + guardD.Length + guardBand.Length;
		}

		private int fillBars(C04[] barDatas, int position, int[] partData, bool isLast)
		{
			int tempPosition = position;
			for (int ppos = 0; ppos < partData.Length; ppos++, tempPosition++)
			{
				barDatas[tempPosition].setType(0);
				if (partData[ppos] == WHITE)
				{
					barDatas[tempPosition].setTypeEx(1);
				}
				else
				{
					barDatas[tempPosition].setDescender(symbolDescender);
				}
				barDatas[tempPosition].setModuleWidth(moduleWidth);
				barDatas[tempPosition].setInterval(!(ppos >= partData.Length - 1 && isLast));
			}
			return tempPosition;
		}


		///
		/// <summary>Convert to HRI (Human Readable Interpretation)</summary>
		/// <param name="msgSeqVal">The input values</param>
		/// <returns>
		/// An array of C05 with single element, for this
		/// barcode implementation, consisting of the output text and the
		/// style descriptor.
		/// </returns>
		public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			int[] cwSeq = this.appendCheckSum(msgSeqVal);
			C05[] ret = new C05[1];
			ret[0] = new C05();
			ret[0].textStr = F07.convertToString(cwSeq);
			ret[0].distanceY = HRI_DITANCE_SMALL;
			return ret;
		}// End of function convertToHRI(string,boolean) : DrawStringInfo[]
	}
}
