/*
 * Turns a sequence of character values into Code 128 codewords. The output is a start code chosen
 * from the opening characters, an optional FNC1, then data codewords, with switches among code
 * sets A, B and C as the content changes. Encode walks the message with one position and a current
 * code set, and uses the small predicates below to look ahead at digits, control values and values
 * 96 to 127. EncodeChar maps one character, or a digit pair in set C, to its codeword. No check
 * character or stop code is added.
 */
using System;
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	using GALDALIA.EvbeVexGeneratorTrial.Supports;
	internal class Code128Encoder
	{
		private const int CodeSetA = 1;
		private const int CodeSetB = 2;
		private const int CodeSetC = 3;
		/// <summary>
		/// A message value of 1704224 becomes codeword 102 (FNC1) wherever it is encoded. Trace for
		/// "12345A": start 105, then pairs 12 and 34, then 100 to reach set B, then '5' as 21 and
		/// 'A' as 33, giving [105,12,34,100,21,33].
		/// </summary>
		internal static int[] Encode(int[] message, bool fnc1First)
		{
			// Fixed-size scratch buffer, with count as the number of used entries; only that
			// prefix is returned.
			int[] codewords = new int[2000];
			int count = 0;
			int codeSet = 2;
			int pos = 0;
			// The start code also fixes the first code set: 103 gives A (1), 104 gives B (2), and
			// 105 gives C (3).
			int startCode = SelectStartCode(message);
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
			codewords[count++] = startCode;
			if (fnc1First)
			{
				// When requested, FNC1 goes directly after the start code, before any data.
				codewords[count++] = 102;
			}
			while (pos < message.Length)
			{
				int digits;
				int n;
				int digitRunA;
				int digitRunB;
				if (codeSet == 3)
				{
					// Set C consumes whole digit pairs; a leftover odd digit or a non-digit forces
					// either an FNC1 or a switch out of C.
					digits = CountDigits(message, pos);
					for (n = 0; n < digits / 2; n++)
					{
						codewords[count++] = EncodeChar(3, message[pos], message[pos + 1]);
						pos += 2;
					}
					if (digits % 2 == 0)
					{
						// Even run: an FNC1 marker right after the pairs is encoded without
						// leaving C. Otherwise the code switches to A (101) when a control value
						// is followed by a value in 96 to 127, and to B (100) in all other cases.
						if (IsFnc1At(message, pos))
						{
							codewords[count++] = 102;
							pos++;
							codeSet = 3;
						}
						else
						{
							if (pos + 2 < message.Length && IsControl(message[pos]) && IsLowercase(message[pos + 1]))
							{
								codewords[count++] = 101;
								codeSet = 1;
							}
							else
							{
								codewords[count++] = 100;
								codeSet = 2;
							}
						}
					}
					else
					{
						// Odd run: the leftover digit at pos is encoded in the new set, so the
						// look-ahead starts one place later, at pos + 1.
						if (pos + 3 < message.Length && IsControl(message[pos + 1]) && IsLowercase(message[pos + 2]))
						{
							codewords[count++] = 101;
							codeSet = 1;
						}
						else
						{
							codewords[count++] = 100;
							codeSet = 2;
						}
					}
				}
				else
				{
					if (codeSet == 1)
					{
						if (IsDigit(message[pos]))
						{
							// Four or more digits ahead trigger a switch to C. With an odd run,
							// one digit is encoded first so that C gets whole pairs. For example,
							// "12345" in set A emits '1' as 17, then 99, then 23 and 45.
							if (pos + 3 < message.Length && AreDigits(message, pos, 4))
							{
								digitRunA = CountDigits(message, pos);
								if (digitRunA % 2 == 1)
								{
									codewords[count++] = EncodeChar(1, message[pos++], 0);
								}
								codewords[count++] = 99;
								codeSet = 3;
							}
							else
							{
								codewords[count++] = EncodeChar(1, message[pos++], 0);
							}
						}
						else
						{
							if (IsLowercase(message[pos]))
							{
								// A value in 96 to 127 in set A is sent as a one-character shift
								// (98) into B when a control value appears before the next such
								// value. Otherwise the code switches fully to B.
								if (pos + 2 < message.Length && ControlPrecedesLowercase(message, pos + 1))
								{
									codewords[count++] = 98;
									codewords[count++] = EncodeChar(2, message[pos++], 0);
								}
								else
								{
									codewords[count++] = 100;
									codeSet = 2;
								}
							}
							else
							{
								codewords[count++] = EncodeChar(1, message[pos++], 0);
							}
						}
					}
					else
					{
						if (codeSet == 2)
						{
							if (IsDigit(message[pos]))
							{
								if (pos + 3 < message.Length && AreDigits(message, pos, 4))
								{
									digitRunB = CountDigits(message, pos);
									if (digitRunB % 2 == 1)
									{
										codewords[count++] = EncodeChar(2, message[pos++], 0);
									}
									codewords[count++] = 99;
									codeSet = 3;
								}
								else
								{
									codewords[count++] = EncodeChar(2, message[pos++], 0);
								}
							}
							else
							{
								if (IsControl(message[pos]))
								{
									// A control value in set B is shifted (98) into A for one
									// character unless another control value comes before the next
									// value in 96 to 127. In that case the code switches fully to
									// A.
									if (pos + 2 < message.Length && !ControlPrecedesLowercase(message, pos + 1))
									{
										codewords[count++] = 98;
										codewords[count++] = EncodeChar(1, message[pos++], 0);
									}
									else
									{
										codewords[count++] = 101;
										codeSet = 1;
									}
								}
								else
								{
									codewords[count++] = EncodeChar(2, message[pos++], 0);
								}
							}
						}
					}
				}
			}
			// Trims one final 99, 100 or 101, the values this loop emits to change code set, then
			// copies the used entries into an exact-size array.
			if (codewords[count - 1] == 101 || codewords[count - 1] == 100 || codewords[count - 1] == 99)
			{
				count--;
			}
			int[] result = new int[count];
			Array.Copy(codewords, 0, result, 0, count);
			return result;
		}
		/// <summary>
		/// Bounds-checked, so an index at or past the end simply gives false.
		/// </summary>
		private static bool IsFnc1At(int[] message, int index)
		{
			if (index < message.Length && message[index] == 1704224)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Scans from start and reports whether a control value appears before any value in 96 to
		/// 127. It returns false when neither kind appears.
		/// </summary>
		private static bool ControlPrecedesLowercase(int[] message, int start)
		{
			for (int index = start; index < message.Length; index++)
			{
				if (IsLowercase(message[index]))
				{
					return false;
				}
				else
				{
					if (IsControl(message[index]))
					{
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Length of the unbroken digit run beginning at start. It is zero when message[start] is
		/// not a digit.
		/// </summary>
		private static int CountDigits(int[] message, int start)
		{
			int digits = 0;
			for (int index = start; index < message.Length; index++)
			{
				if (!IsDigit(message[index]))
				{
					break;
				}
				digits++;
			}
			return digits;
		}
		/// <summary>
		/// Checks only positions inside the message. A range running past the end is judged on its
		/// in-range part, so callers first ensure that four values exist.
		/// </summary>
		private static bool AreDigits(int[] message, int start, int length)
		{
			int total = message.Length;
			for (int index = start; index < start + length; index++)
			{
				if (index >= total)
				{
					break;
				}
				if (!IsDigit(message[index]))
				{
					return false;
				}
			}
			return true;
		}
		private static bool IsDigit(int ch)
		{
			return ch >= 48 && ch <= 57;
		}
		private static bool IsControl(int ch)
		{
			// Any value at or below 31 counts, including negatives.
			return ch <= 31;
		}
		private static bool IsLowercase(int ch)
		{
			return ch >= 96 && ch <= 127;
		}
		/// <summary>
		/// Set A maps 32 and up by subtracting 32 and control values by adding 64, so 65 ('A')
		/// gives 33 and 10 gives 74. Set C combines two digits, so '4','2' gives 4*10+2 = 42. An
		/// unknown set gives -1.
		/// </summary>
		private static int EncodeChar(int codeSet, int ch, int nextCh)
		{
			if (ch == 1704224)
			{
				return 102;
			}
			int set = codeSet;
			switch (set)
			{
				case 1:
					if (ch >= 32)
					{
						return ch - 32;
					}
					else
					{
						return ch + 64;
					}
				case 2:
					return ch - 32;
				case 3:
					return (ch - 48) * 10 + (nextCh - 48);
				default:
					return -1;
			}
		}
		/// <summary>
		/// Exactly two digits, or four leading digits, select C (105). A control value followed by
		/// a value in 96 to 127 selects A (103), and everything else selects B (104). "123" gets
		/// 104, because it is neither length 2 nor at least 4 digits.
		/// </summary>
		private static int SelectStartCode(int[] message)
		{
			if (message.Length == 2 && IsDigit(message[0]) && IsDigit(message[1]))
			{
				return 105;
			}
			if (message.Length >= 4 && AreDigits(message, 0, 4))
			{
				return 105;
			}
			if (message.Length >= 2 && IsControl(message[0]) && IsLowercase(message[1]))
			{
				return 103;
			}
			else
			{
				return 104;
			}
		}
    }
}
