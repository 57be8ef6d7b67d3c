using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{

	internal class D12
	{

		private static int version;

		private static int[][] matrix;

		private static int rows;

		private static int columns;

		private static int[] formatInfo = new int[] { 21522, 20773, 24188, 23371, 17913, 16590, 20375, 19104, 30660, 29427, 32170, 30877, 26159, 25368, 27713, 26998, 5769, 5054, 7399, 6608, 1890, 597, 3340, 2107, 13663, 12392, 16177, 14854, 9396, 8579, 11994, 11245 };

		private static void fillLine(int index, int from, int to, int value)
		{
			for (int i = from; i < to; i++)
			{
				D12.matrix[index][i] = value;
				D12.matrix[i][index] = value;
			}
		}

		private static void placeFormatInfo(int index)
		{
			for (int i = 0; i < 8; i++)
			{
				D12.matrix[i + 1][8] = D12.formatInfo[index] >> i & 1;
			}
			for (int j = 8; j < 15; j++)
			{
				D12.matrix[8][15 - j] = D12.formatInfo[index] >> j & 1;
			}
		}

		private static void placeSeparator()
		{
			D12.fillLine(7, 0, 8, 0);
		}

		private static void placeTimingPattern()
		{
			for (int i = 0; i < D12.rows; i++)
			{
				D12.matrix[0][i] = (i % 2 != 0 ? 0 : 1);
				D12.matrix[i][0] = (i % 2 != 0 ? 0 : 1);
			}
		}

		private static void placeFinderPattern(int row, int col)
		{
			for (int i = row - 3; i <= row + 3; i++)
			{
				for (int j = col - 3; j <= col + 3; j++)
				{
					int dRow = i - row;
					int dCol = j - col;
					D12.matrix[i][j] = ((dRow == 2 || dRow == -2) && dCol <= 2 && dCol >= -2) || ((dCol == 2 || dCol == -2) && dRow <= 2 && dRow >= -2) ? 0 : 1;
				}
			}
		}

		public static int[][] GetBytePosMatrix(int nVer, int maskPattern, int nSize)
		{
			D12.version = nVer;
			D12.rows = D06.zh[D12.version];
			D12.columns = D06.zh[D12.version];
			D12.matrix = new int[D12.rows][];
			for (int i = 0; i < D12.rows; i++)
			{
				D12.matrix[i] = new int[D12.columns];
				for (int j = 0; j < D12.columns; j++)
				{
					D12.matrix[i][j] = -1;
				}
			}
			D12.placeFormatInfo(nVer * 4 + maskPattern);
			D12.placeSeparator();
			D12.placeTimingPattern();
			D12.placeFinderPattern(3, 3);
			int bit = 8;
			int byteIndex = 1;
			for (int k = 0; k < D12.columns - 2; k = k + 2)
			{
				for (int l = 0; l < D12.rows; l++)
				{
					int row = (k % 4 == 0 ? D12.rows - l - 1 : l);
					int col = D12.columns - k - 1;
					for (int m = 0; m < 2; m++)
					{
						if (D12.matrix[row][col] == -1)
						{
							D12.matrix[row][col] = (byteIndex > nSize ? 9 : byteIndex * 10 + bit);
							bit--;
							if (bit == 0)
							{
								bit = 8;
								if (nVer == 0 && byteIndex == 2)
								{
									bit = 4;
								}
								if (nVer == 3 && byteIndex == 10)
								{
									bit = 4;
								}
								if (nVer == 4 && byteIndex == 8)
								{
									bit = 4;
								}
								byteIndex++;
							}
						}
						col--;
					}
				}
			}
			return D12.matrix;
		}
	}
}
