/*
 * Turns character values into Code 128 symbol values: a start value, an optional 102 after it,
 * then data values, with no check or stop value. GetStartCode picks 103, 104 or 105, which sets
 * mode o to 1, 2 or 3. The loop then emits values in that mode, inserting 98 for a one-character
 * shift and 99, 100 or 101 to change mode, guided by the lookahead helpers. ToCodeValue maps a
 * character to its value in the current mode.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	/// <summary>
	/// Code 128 Barcode
	/// </summary>
	internal class F04
	{
		internal static int[] Encode(int[] a, bool b)
		{
			// Values are collected in a fixed 2000-slot buffer, and d values are copied out at the
			// end.
			int[] c = new int[2000];
			int d = 0;
			int o = 2;
			int k = 0;
			int code = GetStartCode(a);
			switch (code)
			{
			case 103:
				{
					o = 1;
				}
				break;
			case 104:
				{
					o = 2;
				}
				break;
			default:
				{
					o = 3;
				}
				break;
			}
			if (b)
			{
				c[d++] = code;
				c[d++] = 102;
			}
			else
			{
				c[d++] = code;
			}

			while (k < a.Length)
			{
				if (o == 3)
				{
					// Example: "12345" starts with 105 and emits 12 and 34; one digit is left, so
					// 100 follows, and the '5' is then encoded in mode 2 as 21.
					int e = CountDigits(a, k);
					for (int i = 0; i < e / 2; i++)
					{
						c[d++] = ToCodeValue(3, a[k], a[k + 1]);
						k = k + 2;
					}

					// With an even count every digit in the run is used, and a switch value is
					// still emitted when k has reached the end.
					if (e % 2 == 0)
					{
						if (IsFnc1At(a, k))
						{
							c[d++] = 102;
							k++;
							o = 3;
						}
						else
						{
							if (((k + 2) < a.Length) && IsControlChar(a[k]) && IsLowerCase(a[k + 1]))
							{
								c[d++] = 101;
								o = 1;
							}
							else
							{
								c[d++] = 100;
								o = 2;
							}
						}
					}
					else
					{
						if (((k + 3) < a.Length) && IsControlChar(a[k + 1]) && IsLowerCase(a[k + 2]))
						{
							c[d++] = 101;
							o = 1;
						}
						else
						{
							c[d++] = 100;
							o = 2;
						}
					}
				}
				else if (o == 1)
				{
					if (IsDigit(a[k]))
					{
						// Four or more digits ahead switch to mode 3; an odd run first spends one
						// digit in the current mode so that the rest pair up.
						if (((k + 3) < a.Length) && AreDigits(a, k, 4))
						{
							int e = CountDigits(a, k);
							if (e % 2 == 1)
							{
								c[d++] = ToCodeValue(1, a[k], 0);
								k++;
							}
							c[d++] = 99;
							o = 3;
						}
						else
						{
							c[d++] = ToCodeValue(1, a[k], 0);
							k++;
						}
					}
					else if (IsLowerCase(a[k]))
					{
						// If a control character comes before the next lower-case one, only this
						// character is shifted with 98; otherwise the mode changes to 2 and the
						// same k is handled again.
						if (((k + 2) < a.Length) && ControlCharComesFirst(a, k + 1))
						{
							c[d++] = 98;
							c[d++] = ToCodeValue(2, a[k], 0);
							k++;
						}
						else
						{
							c[d++] = 100;
							o = 2;
						}
					}
					else
					{
						c[d++] = ToCodeValue(1, a[k], 0);
						k++;
					}
				}
				else if (o == 2)
				{
					if (IsDigit(a[k]))
					{
						if (((k + 3) < a.Length) && AreDigits(a, k, 4))
						{
							int e = CountDigits(a, k);
							if (e % 2 == 1)
							{
								c[d++] = ToCodeValue(2, a[k], 0);
								k++;
							}
							c[d++] = 99;
							o = 3;
						}
						else
						{
							c[d++] = ToCodeValue(2, a[k], 0);
							k++;
						}
					}
					else if (IsControlChar(a[k]))
					{
						if (((k + 2) < a.Length) && !ControlCharComesFirst(a, k + 1))
						{
							c[d++] = 98;
							c[d++] = ToCodeValue(1, a[k], 0);
							k++;
						}
						else
						{
							c[d++] = 101;
							o = 1;
						}
					}
					else
					{
						c[d++] = ToCodeValue(2, a[k], 0);
						k++;
					}
				}
			}
			// Drops a last value of 99, 100 or 101, such as a mode change emitted after the input
			// ran out.
			if (c[d - 1] == 101 || c[d - 1] == 100 || c[d - 1] == 99) { d--; }
			int[] f = new int[d];
			System.Array.Copy(c, 0, f, 0, d);
			return f;
		}

		private static bool IsFnc1At(int[] a, int b)
		{
			if (b < a.Length && a[b] == Fnc1)
			{
				return true;
			}
			return false;
		}

		private static bool ControlCharComesFirst(int[] a, int b)
		{
			for (int i = b; i < a.Length; i++)
			{
				if (IsLowerCase(a[i]))
				{
					return false;
				}
				if (IsControlChar(a[i]))
				{
					return true;
				}
			}
			return false;
		}

		private static int CountDigits(int[] a, int b)
		{
			int l = 0;
			for (int i = b; i < a.Length; i++)
			{
				if (!IsDigit(a[i]))
					break;
				l++;
			}
			return l;
		}

		/// <summary>
		/// Positions past the end are skipped and count as digits, so callers check the length
		/// first.
		/// </summary>
		private static bool AreDigits(int[] a, int b, int c)
		{
			int d = a.Length;
			for (int i = b; i < b + c; i++)
			{
				if (i >= d)
					break;
				if (!IsDigit(a[i]))
				{
					return false;
				}
			}
			return true;
		}

		private static bool IsDigit(int a)
		{
			return ((a >= 48) && (a <= 57));
		}

		private static bool IsControlChar(int a)
		{
			return (a <= 31);
		}

		private static bool IsLowerCase(int a)
		{
			return ((a >= 96) && (a <= MaxLowerCase));
		}

		private static int ToCodeValue(int a, int b, int c)
		{
			if (b == Fnc1)
			{
				/* FNC1 as normal code in code set-b */
				return 102;
			}

			int d = a;
			switch (d)
			{
			// Mode 1 maps values of 32 and up to b-32 and control values to b+64, so NUL gives 64
			// and 'A' gives 33.
			case 1:
				{
					if (b >= 32)
					{
						return b - 32;
					}
					else
					{
						return b + 64;
					}
				}
			case 2:
				{
					return b - 32;
				}
			case 3:
				{
					return (b - 48) * 10 + (c - 48);
				}
			}
			return -1;
		}

		private static int GetStartCode(int[] a)
		{
			// Exactly two digits, or four or more leading digits, start in mode 3, so "12" gives
			// 105 but "123" gives 104.
			if (a.Length == 2 && IsDigit(a[0]) && IsDigit(a[1]))
			{
				return 105;
			}
			else if (a.Length >= 4 && AreDigits(a, 0, 4))
			{
				return 105;
			}

			if (a.Length > 1 && IsControlChar(a[0]) && IsLowerCase(a[1]))
			{
				return 103;
			}
			return 104;
		}

		private const int CodeSetA = 1;
		private const int CodeSetB = 2;
		private const int CodeSetC = 3;

		private const int Fnc1 = 1704224;
		private const int MaxLowerCase = 127;
	}
}
