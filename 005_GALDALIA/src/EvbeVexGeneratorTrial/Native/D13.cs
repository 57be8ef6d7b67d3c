/*
 * Checks whether values fit the alphanumeric character set and packs them into a bit buffer: each
 * character becomes its index in a 45-entry table, pairs are written as 11-bit numbers and a
 * leftover single value as a 6-bit number.
 */
using System.Collections.Generic;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	class D13
	{
		static char[] alphanumericTable = new char[] { 
			'0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 
			'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 
			'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 
			'U', 'V', 'W', 'X', 'Y', 'Z', ' ', '$', '%', '*', 
			'+', '-', '.', '/', ':'
		};

		internal static bool amc(int[] a)
		{
			for (int i = 0; i < a.Length; i++)
			{
				if (!amc(a[i])) return false;
			}
			return true;
		}

		internal static bool amc(int a)
		{
			if ((a >= 1704194 && a <= 1704199)
				|| (a >= 1704210 && a <= 1704215)
				|| (a >= 48 && a <= 57) || (a >= 65 && a <= 90) || (a == 32)
				|| (a == 36) || (a == 37) || (a == 42) || (a == 43) || (a == 45)
				|| (a == 46) || (a == 47) || (a == 58))
			{
				return true;
			}
			return false;
		}

		public static void convert(int[] srcStream, int offset, int dataLen, D11 bufStream, bool gs1Enable)
		{
			List<int> valueTable = new List<int>();
			int nValueTableCount = 0;
			for (int i = 0; i < dataLen; i++)
			{
				// Values 1704194 to 1704199 are each encoded as '%'; other values of 255 or more
				// are skipped without output.
				if ((srcStream[offset + i] >= 1704194 && srcStream[offset + i] <= 1704199))
				{
					valueTable.Add(GetAlphanumericValue('%'));
					nValueTableCount++;
				}
				else if (srcStream[offset + i] < 255)
				{
					char chWork = (char)srcStream[offset + i];
					valueTable.Add(GetAlphanumericValue(chWork));
					nValueTableCount++;
					// With gs1Enable a literal '%' is emitted twice, so "A%" yields the values 10,
					// 38, 38.
					if (gs1Enable == true && chWork == '%')
					{
						valueTable.Add(GetAlphanumericValue('%'));
						nValueTableCount++;
					}
				}
			}
			for (int i = 0; i < nValueTableCount / 2; i++)
			{
				// Example: "AC" gives 10 * 45 + 12 = 462 in 11 bits; the largest pair, 44 * 45 +
				// 44 = 2024, still fits in 11 bits.
				bufStream.assign(valueTable[i * 2] * 45 + valueTable[i * 2 + 1], 11);
			}
			if (nValueTableCount % 2 == 1)
			{
				bufStream.assign(valueTable[nValueTableCount - 1], 6);
			}
		}

		static int GetAlphanumericValue(char a)
		{
			for (int i = 0; i < alphanumericTable.Length; i++)
			{
				if (a == alphanumericTable[i])
				{
					return i;
				}
			}
			return -1;
		}
	}
}
