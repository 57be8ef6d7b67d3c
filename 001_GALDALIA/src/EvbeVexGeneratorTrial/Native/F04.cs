using GALDALIA.EvbeVexGeneratorTrial.Supports;
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{

	internal class F04
	{
		private const int CodeSetA = 1;

		private const int CodeSetB = 2;

		private const int CodeSetC = 3;

		internal static int[] ams(int[] data, bool fnc1First)
		{
			int[] codes = new int[2000];
			int count = 0;
			int codeSet = CodeSetB;
			int pos = 0;
			int start = startCode(data);
			if (start == 103)
			{
				codeSet = CodeSetA;
			}
			else if (start == 104)
			{
				codeSet = CodeSetB;
			}
			else
			{
				codeSet = CodeSetC;
			}
			codes[count++] = start;
			if (fnc1First)
			{
				codes[count++] = 102;
			}
			while (pos < data.Length)
			{
				if (codeSet == CodeSetC)
				{
					int digits = countDigits(data, pos);
					for (int i = 0; i < digits / 2; i++)
					{
						codes[count++] = codeValue(CodeSetC, data[pos], data[pos + 1]);
						pos = pos + 2;
					}
					if (digits % 2 == 0)
					{
						if (isFnc1At(data, pos))
						{
							codes[count++] = 102;
							pos++;
							codeSet = CodeSetC;
						}
						else if (pos + 2 < data.Length && isControl(data[pos]) && isLowercase(data[pos + 1]))
						{
							codes[count++] = 101;
							codeSet = CodeSetA;
						}
						else
						{
							codes[count++] = 100;
							codeSet = CodeSetB;
						}
					}
					else if (pos + 3 < data.Length && isControl(data[pos + 1]) && isLowercase(data[pos + 2]))
					{
						codes[count++] = 101;
						codeSet = CodeSetA;
					}
					else
					{
						codes[count++] = 100;
						codeSet = CodeSetB;
					}
				}
				else if (codeSet == CodeSetA)
				{
					if (isDigit(data[pos]))
					{
						if (pos + 3 < data.Length && allDigits(data, pos, 4))
						{
							int digits = countDigits(data, pos);
							if (digits % 2 == 1)
							{
								codes[count++] = codeValue(CodeSetA, data[pos++], 0);
							}
							codes[count++] = 99;
							codeSet = CodeSetC;
						}
						else
						{
							codes[count++] = codeValue(CodeSetA, data[pos++], 0);
						}
					}
					else if (isLowercase(data[pos]))
					{
						if (pos + 2 < data.Length && controlBeforeLowercase(data, pos + 1))
						{
							codes[count++] = 98;
							codes[count++] = codeValue(CodeSetB, data[pos++], 0);
						}
						else
						{
							codes[count++] = 100;
							codeSet = CodeSetB;
						}
					}
					else
					{
						codes[count++] = codeValue(CodeSetA, data[pos++], 0);
					}
				}
				else if (codeSet == CodeSetB)
				{
					if (isDigit(data[pos]))
					{
						if (pos + 3 < data.Length && allDigits(data, pos, 4))
						{
							int digits = countDigits(data, pos);
							if (digits % 2 == 1)
							{
								codes[count++] = codeValue(CodeSetB, data[pos++], 0);
							}
							codes[count++] = 99;
							codeSet = CodeSetC;
						}
						else
						{
							codes[count++] = codeValue(CodeSetB, data[pos++], 0);
						}
					}
					else if (isControl(data[pos]))
					{
						if (pos + 2 < data.Length && !controlBeforeLowercase(data, pos + 1))
						{
							codes[count++] = 98;
							codes[count++] = codeValue(CodeSetA, data[pos++], 0);
						}
						else
						{
							codes[count++] = 101;
							codeSet = CodeSetA;
						}
					}
					else
					{
						codes[count++] = codeValue(CodeSetB, data[pos++], 0);
					}
				}
			}
			if (codes[count - 1] == 101 || codes[count - 1] == 100 || codes[count - 1] == 99)
			{
				count--;
			}
			int[] result = new int[count];
			Array.Copy(codes, 0, result, 0, count);
			return result;
		}

		private static bool isFnc1At(int[] data, int pos)
		{
			return pos < data.Length && data[pos] == 1704224;
		}

		private static bool controlBeforeLowercase(int[] data, int start)
		{
			for (int i = start; i < data.Length; i++)
			{
				if (isLowercase(data[i]))
				{
					return false;
				}
				if (isControl(data[i]))
				{
					return true;
				}
			}
			return false;
		}

		private static int countDigits(int[] data, int start)
		{
			int count = 0;
			for (int i = start; i < data.Length; i++)
			{
				if (!isDigit(data[i]))
				{
					break;
				}
				count++;
			}
			return count;
		}

		private static bool allDigits(int[] data, int start, int length)
		{
			int dataLength = data.Length;
			for (int i = start; i < start + length; i++)
			{
				if (i >= dataLength)
				{
					break;
				}
				if (!isDigit(data[i]))
				{
					return false;
				}
			}
			return true;
		}

		private static bool isDigit(int value)
		{
			if (value < 48)
			{
				return false;
			}
			return value <= 57;
		}

		private static bool isControl(int value)
		{
			return value <= 31;
		}

		private static bool isLowercase(int value)
		{
			if (value < 96)
			{
				return false;
			}
			return value <= 127;
		}

		private static int codeValue(int codeSet, int value, int nextValue)
		{
			if (value == 1704224)
			{
				return 102;
			}
			switch (codeSet)
			{
				case CodeSetA:
					{
						if (value < 32)
						{
							return value + 64;
						}
						return value - 32;
					}
				case CodeSetB:
					{
						return value - 32;
					}
				case CodeSetC:
					{
						return (value - 48) * 10 + (nextValue - 48);
					}
				default:
					{
						return -1;
					}
			}
		}

		private static int startCode(int[] data)
		{
			if (data.Length == 2 && isDigit(data[0]) && isDigit(data[1]))
			{
				return 105;
			}
			if (data.Length >= 4 && allDigits(data, 0, 4))
			{
				return 105;
			}
			if (data.Length > 1 && isControl(data[0]) && isLowercase(data[1]))
			{
				return 103;
			}
			return 104;
		}
	}
}
