/*
 * A numeric-only linear encoder built on Native.A00. Input is reduced to digit codewords; no check
 * character is added. translate then lays out a three-element start pattern, five elements per
 * digit and a three-element stop pattern as E04 entries. Each entry has a module width of 1
 * (narrow) or 2 (wide). The patterns live in static tables filled once by the static constructor,
 * and every digit pattern holds exactly two wide elements. The human-readable text is the digit
 * string itself.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class B03 : Native.A00
	{
		/// <summary>
		/// These are module widths used as entries in the pattern tables: narrow is 1 and wide is
		/// 2.
		/// </summary>
		private static int narrowBar;

		private static int wideBar;

		/// <summary>
		/// Every digit pattern contributes five entries, and countEntities depends on that.
		/// </summary>
		private static int barsPerDigit;

		private static char[] digitChars;

		private static int[] startPattern;

		private static int[] stopPattern;

		private static int[][] digitPatterns;

		public B03()
		{
			bcp = 2;
			bcr = 3f;
			bdf = Native.A00.bcm;
			bdg = Native.A00.bcn;
			bdh = Native.A00.bcn;
			bdi = Native.A00.bcn;
			bdj = 2;
			bdk = 0;
		}

		protected override bool validate(int aCharVal)
		{
			// Only ASCII '0' through '9' (48–57) are accepted.
			return aCharVal >= 48 && aCharVal <= 57;
		}

		public sealed override int[] validate(int[] srcValSeq)
		{
			return C01.filterFunctionCharacter(srcValSeq);
		}

		public override int[] convertCodeword(C01 userInput)
		{
			return userInput.getValidMsgValSeq(true);
		}

		public sealed override int[] appendCheckSum(int[] codewordSeq)
		{
			// Codewords are returned unchanged, so this encoder never adds a check character.
			return codewordSeq;
		}

		public override E04[] translate(int[] codewordSeq)
		{
			// All entries are created up front so that appendBars can overwrite them by index.
			E04[] entities = new E04[countEntities(codewordSeq)];
			int i;
			for (i = 0; i < entities.Length; i++)
			{
				entities[i] = new E04();
			}
			int position = 0;
			position = appendBars(entities, position, startPattern);
			for (int j = 0; j < codewordSeq.Length; j++)
			{
				// The codeword is converted from ASCII to the digit value used to index the table.
				// Values outside 0–9 get no pattern.
				int digit = codewordSeq[j] - 48;
				if (digit >= 0 && digit <= 9)
				{
					position = appendBars(entities, position, digitPatterns[digit]);
				}
			}
			// Only the stop pattern is passed with isEndBarSeq, which leaves its final element
			// without the interval flag.
			appendBars(entities, position, stopPattern, isEndBarSeq: true);
			return entities;
		}

		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			// This encoder produces a single row, so it returns no bar matrix.
			return null;
		}

		private int countEntities(int[] aBarArray)
		{
			// The array is sized at 3 + 3 + 5 per codeword. For example, "123" gives 6 + 15 = 21
			// entries.
			int count = startPattern.Length + stopPattern.Length;
			return count += aBarArray.Length * barsPerDigit;
		}

		private int appendBars(E04[] entityArray, int startIndex, int[] sequence, bool isEndBarSeq = false)
		{
			int position = startIndex;
			for (int i = 0; i < sequence.Length; i++)
			{
				entityArray[position].setType(0);
				entityArray[position].setModuleWidth(sequence[i]);
				// The interval flag is false only for the last element of an end sequence. Every
				// other element has it set.
				entityArray[position].setInterval(i < sequence.Length - 1 || !isEndBarSeq);
				position++;
			}
			return position;
		}

		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			E05[] hri = new E05[1];
			hri[0] = new E05();
			// The text is the raw digit sequence, with no grouping or added characters.
			hri[0].textStr = F00.convertToString(msgSeqVal);
			hri[0].distanceY = bdd;
			return hri;
		}

		static B03()
		{
			narrowBar = 1;
			wideBar = 2;
			barsPerDigit = 5;
			digitChars = new char[10]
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
			// The start pattern is wide, wide, narrow, and the stop pattern is wide, narrow, wide.
			int[] start = new int[3];
			start[0] = wideBar;
			start[1] = wideBar;
			start[2] = narrowBar;
			startPattern = start;
			int[] stop = new int[3];
			stop[0] = wideBar;
			stop[1] = narrowBar;
			stop[2] = wideBar;
			stopPattern = stop;
			// The table is indexed by digit value, and each row lists five widths in drawing
			// order.
			int[][] table = new int[10][];
			int index0 = 0;
			int[] pattern0 = new int[5]
			{
				narrowBar,
				narrowBar,
				wideBar,
				wideBar,
				narrowBar
			};
			table[index0] = pattern0;
			int index1 = 1;
			int[] pattern1 = new int[5]
			{
				wideBar,
				narrowBar,
				narrowBar,
				narrowBar,
				wideBar
			};
			table[index1] = pattern1;
			int index2 = 2;
			int[] pattern2 = new int[5]
			{
				narrowBar,
				wideBar,
				narrowBar,
				narrowBar,
				wideBar
			};
			table[index2] = pattern2;
			int index3 = 3;
			int[] pattern3 = new int[5]
			{
				wideBar,
				wideBar,
				narrowBar,
				narrowBar,
				narrowBar
			};
			table[index3] = pattern3;
			int index4 = 4;
			int[] pattern4 = new int[5]
			{
				narrowBar,
				narrowBar,
				wideBar,
				narrowBar,
				wideBar
			};
			table[index4] = pattern4;
			int index5 = 5;
			int[] pattern5 = new int[5]
			{
				wideBar,
				narrowBar,
				wideBar,
				narrowBar,
				narrowBar
			};
			table[index5] = pattern5;
			int index6 = 6;
			int[] pattern6 = new int[5]
			{
				narrowBar,
				wideBar,
				wideBar,
				narrowBar,
				narrowBar
			};
			table[index6] = pattern6;
			int index7 = 7;
			int[] pattern7 = new int[5]
			{
				narrowBar,
				narrowBar,
				narrowBar,
				wideBar,
				wideBar
			};
			table[index7] = pattern7;
			int index8 = 8;
			int[] pattern8 = new int[5]
			{
				wideBar,
				narrowBar,
				narrowBar,
				wideBar,
				narrowBar
			};
			table[index8] = pattern8;
			int index9 = 9;
			int[] pattern9 = new int[5]
			{
				narrowBar,
				wideBar,
				narrowBar,
				wideBar,
				narrowBar
			};
			table[index9] = pattern9;
			digitPatterns = table;
		}
	}
}
