/*
 * Encodes Code 128 with FNC1 always placed right after the start codeword. Values in the ranges
 * 1704194–1704199 and 1704210–1704215 are removed before encoding and before the check value is
 * computed. In the human-readable text, the same values instead open a parenthesised group.
 * Codewords come from A04.bld, the modulo-103 check value is passed to F00.appendChecksum, and
 * translate turns codewords into bar entries from the A06 tables.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class A05 : A06
	{
		public A05()
		{
			bcp = 26;
			bdf = A00.bco;
		}

		public override int[] validate(int[] srcValSeq)
		{
			int[] array = C01.filterFunctionCharacter(srcValSeq);
			return array;
		}

		public override int[] convertCodeword(C01 userInput)
		{
			int[] validMsgValSeq = userInput.getValidMsgValSeq(true);
			int[] array = new int[validMsgValSeq.Length];
			int num = 0;
			for (int i = 0; i < validMsgValSeq.Length; i++)
			{
				// Values in these two ranges are dropped. The value 1704224 is kept so that bld
				// can emit it as 102.
				if (validMsgValSeq[i] >= 1704194 && validMsgValSeq[i] <= 1704199)
				{
					continue;
				}
				if (validMsgValSeq[i] >= 1704210 && validMsgValSeq[i] <= 1704215)
				{
					continue;
				}
				if (validMsgValSeq[i] == 1704224)
				{
					array[num++] = 1704224;
				}
				else
				{
					array[num++] = validMsgValSeq[i];
				}
			}
			validMsgValSeq = new int[num];
			Array.Copy(array, 0, validMsgValSeq, 0, num);
			return A04.bld(validMsgValSeq, true);
		}

		/// <summary>
		/// The start codeword has weight 1, each later codeword is weighted by its position, and
		/// the sum is taken mod 103. The value 1704224 counts as 102. Example: 105, 12, 34 gives
		/// 105 + 12 + 68 = 185, and 185 mod 103 = 82.
		/// </summary>
		public sealed override int[] appendCheckSum(int[] codewordSeq)
		{
			int[] array = new int[codewordSeq.Length];
			int num = 0;
			for (int i = 0; i < codewordSeq.Length; i++)
			{
				if (codewordSeq[i] >= 1704194 && codewordSeq[i] <= 1704199)
				{
					continue;
				}
				if (codewordSeq[i] >= 1704210 && codewordSeq[i] <= 1704215)
				{
					continue;
				}
				if (codewordSeq[i] == 1704224)
				{
					array[num++] = 102;
				}
				else
				{
					array[num++] = codewordSeq[i];
				}
			}
			int num2 = codewordSeq[0];
			for (int j = 1; j < num; j++)
			{
				num2 += j * array[j];
			}
			num2 %= 103;
			return F00.appendChecksum(codewordSeq, num2);
		}

		public override E04[] translate(int[] codewordSeq)
		{
			int[] array = new int[codewordSeq.Length];
			int num = 0;
			for (int i = 0; i < codewordSeq.Length; i++)
			{
				if (codewordSeq[i] >= 1704194 && codewordSeq[i] <= 1704199)
				{
					continue;
				}
				if (codewordSeq[i] >= 1704210 && codewordSeq[i] <= 1704215)
				{
					continue;
				}
				array[num++] = codewordSeq[i];
			}
			// getBarCount sizes the array from the filtered count. The index returned by each beo
			// call is passed to the next call.
			E04[] array2 = new E04[getBarCount(array)];
			for (int j = 0; j < array2.Length; j++)
			{
				array2[j] = new E04();
			}
			int num2 = 0;
			// The first codeword chooses the start pattern, which is why the loop below begins at
			// index 1. The final call passes A06.bem with true.
			if (array[0] == 103)
			{
				num2 = beo(array2, num2, A06.bej, false);
			}
			else if (array[0] == 104)
			{
				num2 = beo(array2, num2, A06.bek, false);
			}
			else if (array[0] == 105)
			{
				num2 = beo(array2, num2, A06.bel, false);
			}
			for (int k = 1; k < num; k++)
			{
				num2 = beo(array2, num2, A06.ben[array[k]], false);
			}
			beo(array2, num2, A06.bem, true);
			return array2;
		}

		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			E04[] array = translate(codewordSeq);
			if (array == null)
			{
				return null;
			}
			return new E04[1][] { array };
		}

		private int getBarCount(int[] codewordSeq)
		{
			return codewordSeq.Length * A06.e + A06.bem.Length;
		}

		/// <summary>
		/// Removes every 1704224, then writes each range value as '(' followed by the next 2 to 7
		/// values and ')'. Example: 1704194 followed by 48 and 49 gives "(01)". Each range value
		/// must be followed by at least that many values.
		/// </summary>
		public override E05[] convertToHRI(int[] srcMsgSeqVal, bool hasChecksum)
		{
			int num = 0;
			for (int i = 0; i < srcMsgSeqVal.Length; i++)
			{
				if (srcMsgSeqVal[i] == 1704224)
				{
					num++;
				}
			}
			int[] array = new int[srcMsgSeqVal.Length - num];
			num = 0;
			for (int j = 0; j < srcMsgSeqVal.Length; j++)
			{
				if (srcMsgSeqVal[j] != 1704224)
				{
					array[num++] = srcMsgSeqVal[j];
				}
			}
			E05[] array2 = new E05[1];
			int num2 = 0;
			for (int k = 0; k < array.Length; k++)
			{
				if ((array[k] >= 1704194 && array[k] <= 1704199) || (array[k] >= 1704210 && array[k] <= 1704215))
				{
					num2++;
				}
			}
			num = 0;
			// Each range value is replaced by two parentheses, so the text needs one more slot per
			// range value.
			int[] array3 = new int[array.Length + num2];
			for (int l = 0; l < array.Length; l++)
			{
				if ((array[l] >= 1704194 && array[l] <= 1704199) || (array[l] >= 1704210 && array[l] <= 1704215))
				{
					array3[num++] = 40;
					int value = 2;
					switch (array[l])
					{
						case 1704194:
							value = 2;
							break;
						case 1704195:
							value = 3;
							break;
						case 1704196:
							value = 4;
							break;
						case 1704197:
							value = 5;
							break;
						case 1704198:
							value = 6;
							break;
						case 1704199:
							value = 7;
							break;
						case 1704210:
							value = 2;
							break;
						case 1704211:
							value = 3;
							break;
						case 1704212:
							value = 4;
							break;
						case 1704213:
							value = 5;
							break;
						case 1704214:
							value = 6;
							break;
						case 1704215:
							value = 7;
							break;
					}
					for (int m = 0; m < value; m++)
					{
						array3[num++] = array[l + m + 1];
					}
					array3[num++] = 41;
					// Skip the values already copied inside the parentheses.
					l += value;
				}
				else
				{
					array3[num++] = array[l];
				}
			}
			array2[0] = new E05();
			array2[0].textStr = F00.convertToString(array3);
			array2[0].distanceY = bdd;
			return array2;
		}
	}
}
