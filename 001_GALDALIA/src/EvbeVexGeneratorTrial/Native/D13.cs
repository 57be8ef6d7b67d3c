using GALDALIA.EvbeVexGeneratorTrial.Supports;
using System.Collections.Generic;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{

	internal class D13
	{
		private static char[] alphanumericTable = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', ' ', '$', '%', '*', '+', '-', '.', '/', ':' };

		internal static bool amc(int[] values)
		{
			for (int i = 0; i < values.Length; i++)
			{
				if (!amc(values[i]))
				{
					return false;
				}
			}
			return true;
		}

		internal static bool amc(int value)
		{
			if (value >= 1704194 && value <= 1704199)
			{
				return true;
			}
			if (value >= 1704210 && value <= 1704215)
			{
				return true;
			}
			if (value < 48 || value > 57)
			{
				if (value < 65 || value > 90)
				{
					switch (value)
					{
						case 32:
						case 36:
						case 37:
						case 42:
						case 43:
						case 45:
						case 46:
						case 47:
						case 58:
							{
								break;
							}
						default:
							{
								return false;
							}
					}
				}
			}
			return true;
		}

		public static void convert(int[] srcStream, int offset, int dataLen, D11 bufStream, bool gs1Enable)
		{
			List<int> values = new List<int>();
			int count = 0;
			for (int j = 0; j < dataLen; j++)
			{
				if (srcStream[offset + j] >= 1704194 && srcStream[offset + j] <= 1704199)
				{
					values.Add(alphanumericIndex('%'));
					count++;
				}
				else if (srcStream[offset + j] < 255)
				{
					char ch = (char)srcStream[offset + j];
					values.Add(alphanumericIndex(ch));
					count++;
					if (gs1Enable && ch == '%')
					{
						values.Add(alphanumericIndex('%'));
						count++;
					}
				}
			}
			for (int k = 0; k < count / 2; k++)
			{
				bufStream.assign(values[k * 2] * 45 + values[k * 2 + 1], 11);
			}
			if (count % 2 == 1)
			{
				bufStream.assign(values[count - 1], 6);
			}
		}

		private static int alphanumericIndex(char ch)
		{
			for (int i = 0; i < D13.alphanumericTable.Length; i++)
			{
				if (ch == D13.alphanumericTable[i])
				{
					return i;
				}
			}
			return -1;
		}
	}
}
