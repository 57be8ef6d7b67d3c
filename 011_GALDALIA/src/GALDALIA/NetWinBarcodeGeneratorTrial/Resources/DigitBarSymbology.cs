/*
 * Encodes a digits-only message as a one-dimensional barcode that takes digits in pairs. The first
 * digit of each pair supplies five bar widths and the second supplies five space widths, placed
 * between a four-element start pattern and a three-element stop pattern. validate keeps character
 * codes for '0' to '9', appendCheckSum adds a weighted modulo-10 check digit, translate builds the
 * bar elements, and convertToHRI builds the matching text. Both translate and convertToHRI pad
 * odd-length input with a leading '0', so text and bars stay aligned.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using System;
using BarcodeSymbology = GALDALIA.NetWinBarcodeGeneratorTrial.Native.A00;
using MessageInput = GALDALIA.NetWinBarcodeGeneratorTrial.Native.C01;
using BarElement = GALDALIA.NetWinBarcodeGeneratorTrial.Native.E04;
using ReadableTextInfo = GALDALIA.NetWinBarcodeGeneratorTrial.Native.E05;
using DigitBarSymbology = GALDALIA.NetWinBarcodeGeneratorTrial.Resources.B00;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class B00 : BarcodeSymbology
	{
		/// <summary>
		/// A narrow element is one unit wide and a wide element three.
		/// </summary>
		private static int NarrowWidth = 1;
		private static int WideWidth = 3;
		private static int ElementsPerDigit = 5;
		private static char[] DigitChars = new char[]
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
		/// <summary>
		/// Start: four narrow elements, alternating bar and space from a bar as AppendBars assigns
		/// types. Stop: a wide bar, a narrow space, a narrow bar.
		/// </summary>
		private static int[] StartPattern = new int[]
		{
			DigitBarSymbology.NarrowWidth, 
			DigitBarSymbology.NarrowWidth, 
			DigitBarSymbology.NarrowWidth, 
			DigitBarSymbology.NarrowWidth
		};
		private static int[] StopPattern = new int[]
		{
			DigitBarSymbology.WideWidth, 
			DigitBarSymbology.NarrowWidth, 
			DigitBarSymbology.NarrowWidth
		};
		/// <summary>
		/// Five widths per digit, indexed by digit value. Each row has exactly two wide elements;
		/// for example, digit 0 is narrow, narrow, wide, wide, narrow.
		/// </summary>
		private static int[][] DigitPatterns = new int[][]
		{
			new int[]
			{
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth
			}, 
			new int[]
			{
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth
			}, 
			new int[]
			{
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth
			}, 
			new int[]
			{
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth
			}, 
			new int[]
			{
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth
			}, 
			new int[]
			{
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth
			}, 
			new int[]
			{
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth
			}, 
			new int[]
			{
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.WideWidth
			}, 
			new int[]
			{
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth
			}, 
			new int[]
			{
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth, 
				DigitBarSymbology.WideWidth, 
				DigitBarSymbology.NarrowWidth
			}
		};

		public B00() {
			this.bcp = 19;
			this.bdf = BarcodeSymbology.bcn;
			this.bdg = BarcodeSymbology.bcn;
			this.bdh = BarcodeSymbology.bcn;
			this.bdi = BarcodeSymbology.bcn;
			this.bdj = 2;
			this.bdk = 0;
		}
		
		protected override bool validate(int aCharVal) {
			return aCharVal >= 48 && aCharVal <= 57;
		}
		
		public override int[] validate(int[] srcValSeq) {
			return MessageInput.filterFunctionCharacter(srcValSeq);
		}
		
		public override int[] convertCodeword(MessageInput userInput) {
			return userInput.getValidMsgValSeq(true);
		}
		
		/// <summary>
		/// Weights alternate 3 and 1 starting from the rightmost character. Non-digits are skipped
		/// but still use up a weight position. Example: for "1234", 4·3 + 3·1 + 2·3 + 1·1 = 22, and
		/// (10 − 2) % 10 = 8, so code 56 ('8') is appended.
		/// </summary>
		public override int[] appendCheckSum(int[] codewordSeq) {
			int num = codewordSeq.Length;
			int num2 = 0;
			for (int i = 0; i < num; i++) {
				int num3 = codewordSeq[num - 1 - i];
				int num4 = (i % 2 != 0) ? 1 : 3;
				if (num3 >= 48 && num3 <= 57) {
					num2 += (num3 - 48) * num4;
				}
			}
			// The outer % 10 turns a sum already divisible by 10 into 0 rather than 10.
			num2 = (10 - num2 % 10) % 10;
			return F00.appendChecksum(codewordSeq, num2 + 48);
		}
		
		public override BarElement[] translate(int[] codewordSeq) {
			int[] codewordSeq2 = this.PadToEvenLength(codewordSeq);
			// Sized as 4 start + 3 stop + 5 per digit; four digits give 27 elements.
			BarElement[] array = new BarElement[this.CountBars(codewordSeq2)];
			for (int i = 0; i < array.Length; i++) {
				array[i] = new BarElement();
			}
			int num = 0;
			num = this.AppendBars(array, num, DigitBarSymbology.StartPattern, false);
			for (int j = 0; j < codewordSeq2.Length; j += 2) {
				int num2 = codewordSeq2[j] - 48;
				int num3 = codewordSeq2[j + 1] - 48;
				// A pair containing a non-digit writes no elements.
				if ((num2 >= 0 && num2 <= 9) && (num3 >= 0 && num3 <= 9)) {
					// Interleaves the pair. Even slots take the first digit's widths (type 0 in
					// AppendBars) and odd slots take the second digit's (type 1).
					int[] array2 = new int[DigitBarSymbology.ElementsPerDigit * 2];
					for (int k = 0; k < DigitBarSymbology.ElementsPerDigit; k++) {
						array2[k * 2] = DigitBarSymbology.DigitPatterns[num2][k];
						array2[k * 2 + 1] = DigitBarSymbology.DigitPatterns[num3][k];
					}
					num = this.AppendBars(array, num, array2, false);
				}
			}
			this.AppendBars(array, num, DigitBarSymbology.StopPattern, true);
			return array;
		}
		
		public override BarElement[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
			return null;
		}
		
		private int CountBars(int[] srcBarsSeq) {
			int num = DigitBarSymbology.StartPattern.Length + DigitBarSymbology.StopPattern.Length;
			return num + srcBarsSeq.Length * DigitBarSymbology.ElementsPerDigit;
		}
		
		/// <summary>
		/// Fills preallocated elements from aCursor, alternating type 0 and 1 by position within
		/// the given pattern. It returns the next free index so calls can be chained.
		/// </summary>
		private int AppendBars(BarElement[] aBuffer, int aCursor, int[] codewordSeq, bool isStopPattern) {
			int num = aCursor;
			for (int i = 0; i < codewordSeq.Length; i++) {
				if (i % 2 == 0) {
					aBuffer[num].setType(0);
				}
				else {
					aBuffer[num].setType(1);
				}
				aBuffer[num].setModuleWidth(codewordSeq[i]);
				aBuffer[num].setInterval(false);
				num++;
			}
			return num;
		}
		
		public override ReadableTextInfo[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
			int[] msgSeqVal2 = msgSeqVal;
			// The check digit is added only when both hasChecksum and bdc are true.
			if (hasChecksum && this.bdc) {
				msgSeqVal2 = this.appendCheckSum(msgSeqVal);
			}
			msgSeqVal2 = this.PadToEvenLength(msgSeqVal2);
			return new ReadableTextInfo[]
			{
				new ReadableTextInfo
				{
					textStr = F00.convertToString(msgSeqVal2),
					distanceY = this.bdd
				}
			};
		}
		
		/// <summary>
		/// For example, codes for "123" become "0123". Even-length input comes back as the same
		/// array.
		/// </summary>
		protected int[] PadToEvenLength(int[] msgSeqVal) {
			if (msgSeqVal.Length % 2 == 1) {
				int num = msgSeqVal.Length + 1;
				int[] array = new int[num];
				array[0] = 48;
				Array.Copy(msgSeqVal, 0, array, 1, msgSeqVal.Length);
				return array;
			}
			return msgSeqVal;
		}
	}
}
