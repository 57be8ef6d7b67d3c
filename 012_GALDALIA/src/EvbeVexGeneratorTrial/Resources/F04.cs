/*
 * Encodes a 14-digit message that begins with 0 or 1 as one row of bars and spaces. validate keeps
 * only inputs of that shape, convertCodeword passes the valid message values through, and
 * appendCheckSum adds nothing. translate lays a guard, the widths from F01.getSymbolElementWidths
 * and a closing guard into 46 alternating elements. encodeCodewordsToBarMatrix then wraps that row
 * as a single-row matrix.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	using GALDALIA.EvbeVexGeneratorTrial.Supports;
	using GALDALIA.EvbeVexGeneratorTrial.Native;
	class F04 : A00
	{
		/// <summary>
		/// Accepts only character codes 48 to 57, the ASCII digits.
		/// </summary>
		protected override bool validate(int aCharVal)
		{
			return ((aCharVal >= 48) && (!(aCharVal > 57)));
		}

		private static int dataLength = 14;

		private static int trailingGuardWidth = 1;

		private static int leadingGuardWidth = 1;

		private static int[] startGuard = new int[] { leadingGuardWidth, trailingGuardWidth };

		private static int[] endGuard = new int[] { leadingGuardWidth, trailingGuardWidth };

		public F04()
		{
			ej = 48;
			er = false;
			ez = A00.eg;
			fa = A00.eh;
			fb = A00.eg;
			fc = A00.eh;
			fd = 0;
			fe = 0;
		}

		public override int[] validate(int[] srcValSeq)
		{
			// Function characters are stripped before the length check, so they don't count toward
			// the 14.
			srcValSeq = A01.filterFunctionCharacter(srcValSeq);
			int[] result = null;
			// Any other length or first digit yields null.
			if (srcValSeq.Length == dataLength)
			{
				if ((srcValSeq[0] == 48) || (srcValSeq[0] == 49))
				{
					result = new int[dataLength];
					System.Array.Copy(srcValSeq, 0, result, 0, dataLength);
				}
			}
			return result;
		}

		public override int[] convertCodeword(A01 userInput)
		{
			return userInput.getValidMsgValSeq(true);
		}

		public override int[] appendCheckSum(int[] codewordSeq)
		{
			return codewordSeq;
		}

		public override C04[] translate(int[] codewordSeq)
		{
			// The 46 slots hold two guard elements at each end, leaving exactly 42 for the widths
			// from F01; more would index past the array.
			C04[] elements = new C04[getElementCount()];
			for (int i = 0; i < elements.Length; i++)
			{
				elements[i] = new C04();
			}
			int position = 0;
			position = appendElements(elements, position, startGuard, false);
			int[] widths = F01.getSymbolElementWidths(codewordSeq);
			position = appendElements(elements, position, widths, false);
			appendElements(elements, position, endGuard, true);
			return elements;
		}

		public override C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			C04[] row = translate(codewordSeq);
			// A subclass may return null from translate, as F05 does, and that comes back as a
			// null matrix.
			if (row == null)
			{
				return null;
			}
			C04[][] matrix = new C04[1][];
			matrix[0] = row;
			return matrix;
		}

		private int getElementCount()
		{
			return 46;
		}

		private int appendElements(C04[] elements, int start, int[] widths, bool isLast)
		{
			int index = start;
			for (int i = 0; i < widths.Length; i++)
			{
				// Colour follows the absolute index, not i: even slots get type 1 and odd slots
				// type 0. Elements therefore alternate across the guard and data calls alike.
				if (index % 2 == 1)
				{
					elements[index].setType(0);
				}
				else {
					elements[index].setType(1);
				}
				elements[index].setModuleWidth(widths[i]);
				elements[index].setInterval(false);
				index++;
			}
			return index;
		}

		public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			var hri = new C05[1];
			hri[0] = new C05();
			// appendCheckSum returns its input unchanged here, so the text is the message itself
			// unless a subclass overrides it.
			if (hasChecksum && ew)
			{
				msgSeqVal = appendCheckSum(msgSeqVal);
			}
			hri[0].textStr = F07.convertToString(msgSeqVal);
			hri[0].distanceY = ex;
			return hri;
		}
	}
}
