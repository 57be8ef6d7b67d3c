/*
 * Holds two digit-handling classes built on shared base classes, plus an empty D04 class. B04
 * accepts exactly eleven values after function characters are filtered out, appends a weighted
 * mod-10 check digit and formats its text in dotted, spaced groups. B03 accepts ASCII digits with
 * no length check, adds no check digit, and translates each digit into five bar widths of 1 or 2
 * framed by three-element guards at each end.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class D04
	{
	}

	internal class B04 : B00
	{
		public B04()
		{
			bcp = 20;
			bcr = 3f;
			bdf = A00.bco;
		}

		/// <summary>
		/// Strips function characters via C01.filterFunctionCharacter, then accepts only sequences
		/// of exactly cla (11) values and returns a copy; any other length, including empty, yields
		/// null.
		/// </summary>
		public override int[] validate(int[] srcValSeq)
		{
			srcValSeq = C01.filterFunctionCharacter(srcValSeq);

			int[] destValSeq = null;
			if (srcValSeq.Length == cla)
			{
				destValSeq = new int[cla];
				Array.Copy(srcValSeq, 0, destValSeq, 0, cla);
			}

			return destValSeq;
		}

		/// <summary>
		/// Weights values from the rightmost one backwards with 4, 9, 4, 9 and so on, summing only
		/// ASCII digits 48 to 57 and skipping others. Example: "12" gives 2×4 + 1×9 = 17, so the
		/// check digit is 3, passed to F00.appendChecksum as 51.
		/// </summary>
		public override int[] appendCheckSum(int[] codewordSeq)
		{
			int codewordCount = codewordSeq.Length;

			int checksum = 0;
			int checkChar = 0;
			for (int i = 0; i < codewordCount; i++)
			{
				checkChar = codewordSeq[codewordCount - 1 - i];
				int weight = (i % 2 == 0) ? 4 : 9;
				if (checkChar >= 48 && checkChar <= 57)
				{
					checksum += ((checkChar - 48) * weight);
				}
			}

			// The outer % 10 turns a sum already divisible by ten into 0 instead of 10.
			checksum = (10 - (checksum % 10)) % 10;

			return F00.appendChecksum(codewordSeq, checksum + 48);
		}

		/// <summary>
		/// Always recomputes the check digit, ignoring hasChecksum, and splits the text as 2.3 3.3
		/// 1; it needs at least 12 characters or Substring throws. Example: "123456789016" becomes
		/// "12.345 678.901 6".
		/// </summary>
		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			int[] seqVal = appendCheckSum(msgSeqVal);
			string hriText = F00.convertToString(seqVal);

			E05[] hris = new E05[1];
			hris[0] = new E05();
			hris[0].textStr = hriText.Substring(0, 2) + ".";
			hris[0].textStr += hriText.Substring(2, 3) + " ";
			hris[0].textStr += hriText.Substring(5, 3) + ".";
			hris[0].textStr += hriText.Substring(8, 3) + " ";
			hris[0].textStr += hriText.Substring(11, 1);			
			hris[0].distanceY = bdd;

			return hris;
		}

		private static int cla = 11;
	}

	internal class B03 : A00
	{
		public B03()
		{
			bcp = 2;
			bcr = 3f;
			bdf = A00.bcm;
			bdg = A00.bcn;
			bdh = A00.bcn;
			bdi = A00.bcn;
			bdj = 2;
			bdk = 0;
		}

		/// <summary>
		/// Only ASCII digits 48 to 57 count as valid characters.
		/// </summary>
		protected override bool validate(int aCharVal)
		{
			return aCharVal >= 48 &&
				aCharVal <= 57;
		}

		/// <summary>
		/// Unlike B04, no length check is made; any number of values passes through once function
		/// characters are removed.
		/// </summary>
		public sealed override int[] validate(int[] srcValSeq)
		{
			return C01.filterFunctionCharacter(srcValSeq);
		}

		public override int[] convertCodeword(C01 userInput)
		{			

			return userInput.getValidMsgValSeq(true);
		}

		/// <summary>
		/// Returns the sequence unchanged, so no check digit is added; sealed so derived classes
		/// cannot add one.
		/// </summary>
		public sealed override int[] appendCheckSum(int[] codewordSeq)
		{
			return codewordSeq;
		}

		/// <summary>
		/// Lays out the left guard, one five-element pattern per digit codeword, then the right
		/// guard; codewords outside '0' to '9' add no bars. Example: "12" yields 2,2,1 then
		/// 2,1,1,1,2 then 1,2,1,1,2 then 2,1,2.
		/// </summary>
		public override E04[] translate(int[] codewordSeq)
		{
            E04[] barseq = new E04[calculateExpectedBarWidth(codewordSeq)];
            for (int i = 0; i < barseq.Length; i++)
            {
                barseq[i] = new E04();
            }

            int barcount = 0;
            barcount = setbarSeq(barseq, barcount, chCodeLeftGuard, false);


            for (int i = 0; i < codewordSeq.Length; i++)
            {
                int aCode = codewordSeq[i] - 48;
                if (((aCode >= 0) && (aCode <= 9)))
                {
                    barcount = setbarSeq(barseq, barcount, chBarsTable[aCode], false);
                }
            }

            setbarSeq(barseq, barcount, chCodeRightGuard, true);

            return barseq;
		}

		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			//donot support this api
			return null;
		}

        /// <summary>
        /// Counts bar elements, not modules: 3 + 3 + 5 per codeword, so 8 codewords need 46
        /// elements.
        /// </summary>
        private int calculateExpectedBarWidth(int[] codewordSeq)
        {
            int totalbar = chCodeLeftGuard.Length + chCodeRightGuard.Length;
            totalbar += codewordSeq.Length * chBarccount;
            return totalbar;
        }

		/// <summary>
		/// Writes chBars as consecutive elements from typeCurIdx with type 0 and returns the next
		/// free index; every element gets an interval except the last one when hasInteval is true,
		/// which only the right guard passes, so the final bar has none.
		/// </summary>
		private int setbarSeq(E04[] barseq, int typeCurIdx, int[] chBars, bool hasInteval)
		{
			int barcount = typeCurIdx;
			for (int i = 0; i < chBars.Length; i++)
			{
                barseq[barcount].setType(0);
                barseq[barcount].setModuleWidth(chBars[i]);
                //whether has  interval, there is an interval followed a bar;
                barseq[barcount].setInterval(((i < chBars.Length - 1) || (!hasInteval)) ? true : false);
				barcount++;
			}
			return barcount;
		}

		/// <summary>
		/// Shows the message values as plain text with no grouping and no added check digit;
		/// hasChecksum is not read.
		/// </summary>
		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
            E05[] hris = new E05[1];
			hris[0] = new E05();
			hris[0].textStr = F00.convertToString(msgSeqVal);
			hris[0].distanceY = bdd;

			return hris;
		}

        private static int chPrefixLen = 1;
        private static int chBarFirstBarOffset = 2;
        private static int chBarccount = 5;

        #region define barcode code char
        private static char[] chBars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        private static int[] chCodeLeftGuard = new int[] { chBarFirstBarOffset, chBarFirstBarOffset, chPrefixLen };
        private static int[] chCodeRightGuard = new int[] { chBarFirstBarOffset, chPrefixLen, chBarFirstBarOffset };

        /// <summary>
        /// Each digit row holds five widths, exactly two of them 2 and three of them 1, so every
        /// digit spans 7 modules.
        /// </summary>
        private static int[][] chBarsTable =
			new int[][]{new int[]{chPrefixLen, chPrefixLen, chBarFirstBarOffset, chBarFirstBarOffset, chPrefixLen},
										new int[]{chBarFirstBarOffset, chPrefixLen, chPrefixLen, chPrefixLen, chBarFirstBarOffset},
										new int[]{chPrefixLen, chBarFirstBarOffset, chPrefixLen, chPrefixLen, chBarFirstBarOffset},
										new int[]{chBarFirstBarOffset, chBarFirstBarOffset, chPrefixLen, chPrefixLen, chPrefixLen},
										new int[]{chPrefixLen, chPrefixLen, chBarFirstBarOffset, chPrefixLen, chBarFirstBarOffset},
										new int[]{chBarFirstBarOffset, chPrefixLen, chBarFirstBarOffset, chPrefixLen, chPrefixLen},
										new int[]{chPrefixLen, chBarFirstBarOffset, chBarFirstBarOffset, chPrefixLen, chPrefixLen},
										new int[]{chPrefixLen, chPrefixLen, chPrefixLen, chBarFirstBarOffset, chBarFirstBarOffset},
										new int[]{chBarFirstBarOffset, chPrefixLen, chPrefixLen, chBarFirstBarOffset, chPrefixLen},
										new int[]{chPrefixLen, chBarFirstBarOffset, chPrefixLen, chBarFirstBarOffset, chPrefixLen}};
        #endregion

	}
}
