/*
 * Converts a sequence of character values into Code 128 codewords. It picks a start code set from
 * the first few values, then walks the input once. Along the way it switches between sets A, B and
 * C, or shifts a single character into another set, depending on the characters that come next.
 * The range checks classify values as digits (48–57), control values (31 or less) or values from
 * 96 to 127.
 */
using System;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class A04
	{
		private const int CodeSetA = 1;

		private const int CodeSetB = 2;

		private const int CodeSetC = 3;

		/// <summary>
		/// Codewords collect in a 2000-slot buffer that is trimmed to the used length. Example: the
		/// digits 1234 with withFnc1 give 105, 102, 12, 34, because the switch to set B at the end
		/// is dropped. An empty input gives 104, followed by 102 when withFnc1 is set.
		/// </summary>
		internal static int[] bld(int[] values, bool withFnc1)
		{
			int[] array = new int[2000];
			int f = 0;
			int codeSet = 2;
			int i = 0;
			int startCode = selectStartCode(values);
			if (startCode == 103)
			{
				codeSet = 1;
			}
			else if (startCode == 104)
			{
				codeSet = 2;
			}
			else
			{
				codeSet = 3;
			}
			array[f++] = startCode;
			if (withFnc1)
			{
				array[f++] = 102;
			}
			while (i < values.Length)
			{
				if (codeSet == 3)
				{
					int digitCount = countDigits(values, i);
					// Encode the digit run as pairs. If the run is odd, its last digit stays at i
					// for set A or B to encode.
					for (int j = 0; j < digitCount / 2; j++)
					{
						array[f++] = toCodeValue(3, values[i], values[i + 1]);
						i += 2;
					}
					if (digitCount % 2 == 0)
					{
						// An even run ends on a non-digit. If that value is the FNC1 value, it
						// becomes 102 and the encoder stays in set C.
						if (isFnc1At(values, i))
						{
							array[f++] = 102;
							i++;
							codeSet = 3;
						}
						else if (i + 2 < values.Length && isControlChar(values[i]) && isLowercase(values[i + 1]))
						{
							array[f++] = 101;
							codeSet = 1;
						}
						else
						{
							array[f++] = 100;
							codeSet = 2;
						}
						continue;
					}
					// After an odd run, the leftover digit sits at i, so the look-ahead for a
					// control value followed by a 96–127 value starts one position later.
					if (i + 3 < values.Length && isControlChar(values[i + 1]) && isLowercase(values[i + 2]))
					{
						array[f++] = 101;
						codeSet = 1;
					}
					else
					{
						array[f++] = 100;
						codeSet = 2;
					}
					continue;
				}
				if (codeSet == 1)
				{
					if (isDigit(values[i]))
					{
						// Four or more digits ahead make set C worthwhile. An odd run first spends
						// one digit here so that set C gets an even count: 12345 gives 17, 99, 23,
						// 45.
						if (i + 3 < values.Length && areDigits(values, i, 4))
						{
							int digitRunA = countDigits(values, i);
							if (digitRunA % 2 == 1)
							{
								array[f++] = toCodeValue(1, values[i++], 0);
							}
							array[f++] = 99;
							codeSet = 3;
							continue;
						}
						array[f++] = toCodeValue(1, values[i++], 0);
						continue;
					}
					if (isLowercase(values[i]))
					{
						// A 96–127 value is shifted into set B for one character (98) when a
						// control value appears before the next such value. Otherwise the encoder
						// switches to set B.
						if (i + 2 < values.Length && controlCharComesFirst(values, i + 1))
						{
							array[f++] = 98;
							array[f++] = toCodeValue(2, values[i++], 0);
						}
						else
						{
							array[f++] = 100;
							codeSet = 2;
						}
						continue;
					}
					array[f++] = toCodeValue(1, values[i++], 0);
					continue;
				}
				if (codeSet == 2)
				{
					if (isDigit(values[i]))
					{
						if (i + 3 < values.Length && areDigits(values, i, 4))
						{
							int digitRunB = countDigits(values, i);
							if (digitRunB % 2 == 1)
							{
								array[f++] = toCodeValue(2, values[i++], 0);
							}
							array[f++] = 99;
							codeSet = 3;
							continue;
						}
						array[f++] = toCodeValue(2, values[i++], 0);
						continue;
					}
					if (isControlChar(values[i]))
					{
						// A control value is shifted into set A for one character unless another
						// control value comes before the next 96–127 value. In that case the
						// encoder switches to set A.
						if (i + 2 < values.Length && !controlCharComesFirst(values, i + 1))
						{
							array[f++] = 98;
							array[f++] = toCodeValue(1, values[i++], 0);
						}
						else
						{
							array[f++] = 101;
							codeSet = 1;
						}
						continue;
					}
					array[f++] = toCodeValue(2, values[i++], 0);
				}
			}
			// A set switch in the last position would have no effect, so it is removed.
			if (array[f - 1] == 101 || array[f - 1] == 100 || array[f - 1] == 99)
			{
				f--;
			}
			int[] array2 = new int[f];
			Array.Copy(array, 0, array2, 0, f);
			return array2;
		}

		private static bool isFnc1At(int[] values, int pos)
		{
			if (pos < values.Length && values[pos] == 1704224)
			{
				return true;
			}
			return false;
		}

		private static bool controlCharComesFirst(int[] array, int startIndex)
		{
			for (int i = startIndex; i < array.Length; i++)
			{
				if (isLowercase(array[i]))
				{
					return false;
				}
				if (isControlChar(array[i]))
				{
					return true;
				}
			}
			return false;
		}

		private static int countDigits(int[] values, int startIndex)
		{
			int num = 0;
			for (int i = startIndex; i < values.Length; i++)
			{
				if (!isDigit(values[i]))
				{
					break;
				}
				num++;
			}
			return num;
		}

		/// <summary>
		/// Positions past the end of the array count as digits, so callers check the length first.
		/// </summary>
		private static bool areDigits(int[] array, int pos, int numDigits)
		{
			int num = array.Length;
			for (int i = pos; i < pos + numDigits; i++)
			{
				if (i >= num)
				{
					break;
				}
				if (!isDigit(array[i]))
				{
					return false;
				}
			}
			return true;
		}

		private static bool isDigit(int value)
		{
			if (value >= 48 && value <= 57)
			{
				return true;
			}
			return false;
		}

		private static bool isControlChar(int value)
		{
			if (value <= 31)
			{
				return true;
			}
			return false;
		}

		private static bool isLowercase(int value)
		{
			if (value >= 96 && value <= 127)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The value 1704224 always becomes 102. Set A subtracts 32 from values of 32 and up, and
		/// adds 64 to control values, so 13 becomes 77. Set B subtracts 32, so 65 becomes 33. Set C
		/// joins two digits, so 51 and 52 give 34.
		/// </summary>
		private static int toCodeValue(int codeSet, int first, int second)
		{
			if (first == 1704224)
			{
				return 102;
			}
			switch (codeSet)
			{
				case 1:
					if (first >= 32)
					{
						return first - 32;
					}
					return first + 64;
				case 2:
					return first - 32;
				case 3:
					return (first - 48) * 10 + (second - 48);
				default:
					return -1;
			}
		}

		/// <summary>
		/// Set C is chosen for exactly two digits or for four leading digits. Set A is chosen for a
		/// control value followed by a 96–127 value. Anything else starts in set B.
		/// </summary>
		private static int selectStartCode(int[] values)
		{
			if (values.Length == 2 && isDigit(values[0]) && isDigit(values[1]))
			{
				return 105;
			}
			if (values.Length >= 4 && areDigits(values, 0, 4))
			{
				return 105;
			}
			if (values.Length > 1 && isControlChar(values[0]) && isLowercase(values[1]))
			{
				return 103;
			}
			return 104;
		}
	}
}
