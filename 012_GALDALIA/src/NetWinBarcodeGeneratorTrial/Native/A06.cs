/*
 * Turns a message into one row of Code 128 bars and spaces. The message is filtered by validate,
 * mapped to codewords by convertCodeword, and given a weighted mod-103 check value by
 * appendCheckSum. translate then expands each codeword into bar/space elements from the width
 * tables. Both translate and appendCheckSum expect the start codeword at index 0. convertToHRI
 * builds the matching human-readable text separately.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native.Interfaces;
using GALDALIA.NetWinBarcodeGeneratorTrial.User;
using GALDALIA.NetWinBarcodeGeneratorTrial.User.Interfaces;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class A06 : A00
	{
		/// <summary>
		/// translate compares the first codeword with these three values to choose the start
		/// pattern written ahead of the data.
		/// </summary>
		internal const int bdz = 103;
		internal const int bea = 104;
		internal const int beb = 105;
		internal const int bec = 101;

		internal const int bed = 100;
		internal const int bee = 99;
		internal const int bef = 98;

		internal const int beg = 102;
		internal const int beh = 4096;
		internal const int bei = 4097;
		/// <summary>
		/// Widths in modules. Bars and spaces share the same 1 to 4 scale, and the names only mark
		/// which kind an entry in the tables below stands for.
		/// </summary>
		private static int bar1 = 1;
		private static int bar2 = 2;
		private static int bar3 = 3;
		private static int bar4 = 4;
		private static int space1 = 1;
		private static int space2 = 2;
		private static int space3 = 3;
		private static int space4 = 4;
		/// <summary>
		/// Number of alternating elements in every symbol pattern except the stop pattern.
		/// countBars uses it to size the output.
		/// </summary>
		protected static int e = 6;
		/// <summary>
		/// Start patterns written by translate for first codewords 103, 104 and 105 in turn. bem is
		/// the stop pattern, with seven elements instead of six.
		/// </summary>
		protected static int[] bej = {bar2, space1, bar1, space4, bar1, space2};
		protected static int[] bek = {bar2, space1, bar1, space2, bar1, space4};
		protected static int[] bel = {bar2, space1, bar1, space2, bar3, space2};
		protected static int[] bem = {bar2, space3, bar3, space1, bar1, space1, bar2};
		/// <summary>
		/// Patterns indexed by codeword value. The 103 rows cover values 0 to 102, which includes
		/// every possible mod-103 check value. Each row starts with a bar, so the six elements
		/// alternate bar, space, bar, space, bar, space.
		/// </summary>
		protected static int[][] ben =
		{
			new[]{bar2, space1, bar2, space2, bar2, space2},
			new[]{bar2, space2, bar2, space1, bar2, space2},
			new[]{bar2, space2, bar2, space2, bar2, space1},
			new[]{bar1, space2, bar1, space2, bar2, space3},
			new[]{bar1, space2, bar1, space3, bar2, space2},
			new[]{bar1, space3, bar1, space2, bar2, space2},
			new[]{bar1, space2, bar2, space2, bar1, space3},
			new[]{bar1, space2, bar2, space3, bar1, space2},
			new[]{bar1, space3, bar2, space2, bar1, space2},
			new[]{bar2, space2, bar1, space2, bar1, space3},
			new[]{bar2, space2, bar1, space3, bar1, space2},
			new[]{bar2, space3, bar1, space2, bar1, space2},
			new[]{bar1, space1, bar2, space2, bar3, space2},
			new[]{bar1, space2, bar2, space1, bar3, space2},
			new[]{bar1, space2, bar2, space2, bar3, space1},
			new[]{bar1, space1, bar3, space2, bar2, space2},
			new[]{bar1, space2, bar3, space1, bar2, space2},
			new[]{bar1, space2, bar3, space2, bar2, space1},
			new[]{bar2, space2, bar3, space2, bar1, space1},
			new[]{bar2, space2, bar1, space1, bar3, space2},
			new[]{bar2, space2, bar1, space2, bar3, space1},
			new[]{bar2, space1, bar3, space2, bar1, space2},
			new[]{bar2, space2, bar3, space1, bar1, space2},
			new[]{bar3, space1, bar2, space1, bar3, space1},
			new[]{bar3, space1, bar1, space2, bar2, space2},
			new[]{bar3, space2, bar1, space1, bar2, space2},
			new[]{bar3, space2, bar1, space2, bar2, space1},
			new[]{bar3, space1, bar2, space2, bar1, space2},
			new[]{bar3, space2, bar2, space1, bar1, space2},
			new[]{bar3, space2, bar2, space2, bar1, space1},
			new[]{bar2, space1, bar2, space1, bar2, space3},
			new[]{bar2, space1, bar2, space3, bar2, space1},
			new[]{bar2, space3, bar2, space1, bar2, space1},
			new[]{bar1, space1, bar1, space3, bar2, space3},
			new[]{bar1, space3, bar1, space1, bar2, space3},
			new[]{bar1, space3, bar1, space3, bar2, space1},
			new[]{bar1, space1, bar2, space3, bar1, space3},
			new[]{bar1, space3, bar2, space1, bar1, space3},
			new[]{bar1, space3, bar2, space3, bar1, space1},
			new[]{bar2, space1, bar1, space3, bar1, space3},
			new[]{bar2, space3, bar1, space1, bar1, space3},
			new[]{bar2, space3, bar1, space3, bar1, space1},
			new[]{bar1, space1, bar2, space1, bar3, space3},
			new[]{bar1, space1, bar2, space3, bar3, space1},
			new[]{bar1, space3, bar2, space1, bar3, space1},
			new[]{bar1, space1, bar3, space1, bar2, space3},
			new[]{bar1, space1, bar3, space3, bar2, space1},
			new[]{bar1, space3, bar3, space1, bar2, space1},
			new[]{bar3, space1, bar3, space1, bar2, space1},
			new[]{bar2, space1, bar1, space3, bar3, space1},
			new[]{bar2, space3, bar1, space1, bar3, space1},
			new[]{bar2, space1, bar3, space1, bar1, space3},
			new[]{bar2, space1, bar3, space3, bar1, space1},
			new[]{bar2, space1, bar3, space1, bar3, space1},
			new[]{bar3, space1, bar1, space1, bar2, space3},
			new[]{bar3, space1, bar1, space3, bar2, space1},
			new[]{bar3, space3, bar1, space1, bar2, space1},
			new[]{bar3, space1, bar2, space1, bar1, space3},
			new[]{bar3, space1, bar2, space3, bar1, space1},
			new[]{bar3, space3, bar2, space1, bar1, space1},
			new[]{bar3, space1, bar4, space1, bar1, space1},
			new[]{bar2, space2, bar1, space4, bar1, space1},
			new[]{bar4, space3, bar1, space1, bar1, space1},
			new[]{bar1, space1, bar1, space2, bar2, space4},
			new[]{bar1, space1, bar1, space4, bar2, space2},
			new[]{bar1, space2, bar1, space1, bar2, space4},
			new[]{bar1, space2, bar1, space4, bar2, space1},
			new[]{bar1, space4, bar1, space1, bar2, space2},
			new[]{bar1, space4, bar1, space2, bar2, space1},
			new[]{bar1, space1, bar2, space2, bar1, space4},
			new[]{bar1, space1, bar2, space4, bar1, space2},
			new[]{bar1, space2, bar2, space1, bar1, space4},
			new[]{bar1, space2, bar2, space4, bar1, space1},
			new[]{bar1, space4, bar2, space1, bar1, space2},
			new[]{bar1, space4, bar2, space2, bar1, space1},
			new[]{bar2, space4, bar1, space2, bar1, space1},
			new[]{bar2, space2, bar1, space1, bar1, space4},
			new[]{bar4, space1, bar3, space1, bar1, space1},
			new[]{bar2, space4, bar1, space1, bar1, space2},
			new[]{bar1, space3, bar4, space1, bar1, space1},
			new[]{bar1, space1, bar1, space2, bar4, space2},
			new[]{bar1, space2, bar1, space1, bar4, space2},
			new[]{bar1, space2, bar1, space2, bar4, space1},
			new[]{bar1, space1, bar4, space2, bar1, space2},
			new[]{bar1, space2, bar4, space1, bar1, space2},
			new[]{bar1, space2, bar4, space2, bar1, space1},
			new[]{bar4, space1, bar1, space2, bar1, space2},
			new[]{bar4, space2, bar1, space1, bar1, space2},
			new[]{bar4, space2, bar1, space2, bar1, space1},
			new[]{bar2, space1, bar2, space1, bar4, space1},
			new[]{bar2, space1, bar4, space1, bar2, space1},
			new[]{bar4, space1, bar2, space1, bar2, space1},
			new[]{bar1, space1, bar1, space1, bar4, space3},
			new[]{bar1, space1, bar1, space3, bar4, space1},
			new[]{bar1, space3, bar1, space1, bar4, space1},
			new[]{bar1, space1, bar4, space1, bar1, space3},
			new[]{bar1, space1, bar4, space3, bar1, space1},
			new[]{bar4, space1, bar1, space1, bar1, space3},
			new[]{bar4, space1, bar1, space3, bar1, space1},
			new[]{bar1, space1, bar3, space1, bar4, space1},
			new[]{bar1, space1, bar4, space1, bar3, space1},
			new[]{bar3, space1, bar1, space1, bar4, space1},
			new[]{bar4, space1, bar1, space1, bar3, space1}
		};

		/// <summary>
		/// Sets the inherited configuration for this symbology. bdf copies bco, while bdg, bdh and
		/// bdi all copy bcn.
		/// </summary>
		public A06()
		{
			bcp = 22;
			bcx = false;
			bdf = bco;
			bdg = bcn;
			bdh = bcn;
			bdi = bcn;
			bdj = 2;
			bdk = 0;
		}

		protected override bool validate(int aCharVal)
		{
			// Accepts 0 to 127 inclusive, so -1 and 128 are both rejected.
			return aCharVal >= 0 && !(aCharVal > 127);
		}

		public override int[] validate(int[] srcValSeq)
		{
			return C01.filterFunctionCharacter(srcValSeq);
		}

		/// <summary>
		/// The codeword mapping is delegated to A04.bld, which is given the validated message
		/// values from the user input.
		/// </summary>
		public override int[] convertCodeword(C01 userInput)
		{
			return A04.bld(userInput.getValidMsgValSeq(true), false);
		}

		/// <summary>
		/// Weights the first codeword by 1 and the codeword at position i by i. For example, [104,
		/// 33, 34] gives 104 + 33 + 2*34 = 205, and 205 % 103 = 102, which is then appended. An
		/// empty array throws when index 0 is read.
		/// </summary>
		public override int[] appendCheckSum(int[] codewordSeq)
		{
			int sum = codewordSeq[0];
			for (int i = 1; i < codewordSeq.Length; i++) {
				sum = sum + i * codewordSeq[i];
			}
			sum = sum % 103;
			return GALDALIA.NetWinBarcodeGeneratorTrial.Native.F00.appendChecksum(codewordSeq, sum);
		}

		public override E04[] translate(int[] codewordSeq)
		{
			// Sized exactly: six elements per codeword plus the seven of the stop pattern. Four
			// codewords give 4*6 + 7 = 31 elements. Every slot is filled with a new E04 first,
			// because beo only sets properties on existing objects.
			E04[] E04s = new E04[countBars(codewordSeq)];
			for (int i = 0; i < E04s.Length; i++) {
				E04s[i] = new E04();
			}
			int curPos = 0;
			if (codewordSeq[0] == bdz) {
				curPos = beo(E04s, curPos, bej, false);
			} else if (codewordSeq[0] == bea) {
				curPos = beo(E04s, curPos, bek, false);
			} else if (codewordSeq[0] == beb) {
				curPos = beo(E04s, curPos, bel, false);
			}
			// Index 0 was already drawn as a start pattern, so data and checksum codewords start
			// at 1. Each value indexes ben directly, so a value outside 0 to 102 throws.
			for (int i = 1; i < codewordSeq.Length; i++) {
				curPos = beo(E04s, curPos, ben[codewordSeq[i]], false);
			}
			// Closes the row with the stop pattern. Its seven elements fill the last slots that
			// countBars reserved.
			beo(E04s, curPos, bem, true);
			return E04s;
		}

		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			E04[] seq = translate(codewordSeq);
			if (seq == null) {
				return null;
			}
			// Linear symbol, so the matrix always holds just one row.
			E04[][] target = new E04[1][];
			target[0] = seq;
			return target;
		}

		private int countBars(int[] aMsgSeqSeq)
		{
			return aMsgSeqSeq.Length * e + bem.Length;
		}

		/// <summary>
		/// Writes the widths in order from aCurPos and returns the index after the last one
		/// written, so calls can be chained. Even indexes become type 0 and odd indexes type 1.
		/// Since each six-element pattern has an even length, the alternation carries on unbroken
		/// into the next pattern. The stop pattern starts and ends on type 0.
		/// </summary>
		protected int beo(E04[] aBarSeq, int aCurPos, int[] aBarWidthSeq, bool aIsRight)
		{
			int curPos = aCurPos;
			for (int i = 0; i < aBarWidthSeq.Length; i++) {
				if (i % 2 == 0) {
					aBarSeq[curPos].setType(0);
				} else {
					aBarSeq[curPos].setType(1);
				}
				aBarSeq[curPos].setModuleWidth(aBarWidthSeq[i]);
				aBarSeq[curPos].setInterval(false);
				curPos++;
			}
			return curPos;
		}

		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			// Puts the whole message on a single text line, placed at the inherited vertical
			// offset bdd.
			E05[] E05s = new E05[1];
			E05s[0] = new E05();
			E05s[0].textStr = GALDALIA.NetWinBarcodeGeneratorTrial.Native.F00.convertToString(msgSeqVal);
			E05s[0].distanceY = bdd;
			return E05s;
		}
	}

}
