namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	/// <summary>
	///  <description>
	///  Micro QR Code 매트릭스 생성 및 Data Placement 처리
	///  </description>
	/// </summary>
	class D12
	{
		// format information
		static int[] formatInfoTable = { 0x5412, 0x5125, 0x5E7C, 0x5B4B, 0x45F9, 0x40CE, 0x4F97, 0x4AA0, 0x77C4,
			0x72F3, 0x7DAA, 0x789D, 0x662F, 0x6318, 0x6C41, 0x6976, 0x1689, 0x13BE, 0x1CE7, 0x19D0,
			0x0762, 0x0255, 0x0D0C, 0x083B, 0x355F, 0x3068, 0x3F31, 0x3A06, 0x24B4, 0x2183, 0x2EDA,
			0x2BED };

		private static int symbolNumber;
		private static int rowCount, columnCount;
		private static int[][] matrix;

		/// <summary>
		///  <description>
		///  주어진 매개변수를 이용하여 int[][] 타입의 배열 형태를 반환
		///  </description>
		///  <param name="nVer">심볼 번호</param>
		///  <param name="maskPattern">마스크식 번호</param>
		///  <param name="nSize">데이터 코드워드 수</param>
		///  <returns>
		///  반환 타입은 int[][] 타입으로 이차원 배열 형태의 
		///  Micro QR Code의 매트릭스의 구조를 반환
		///  </returns>
		/// </summary>
		public static int[][] GetBytePosMatrix(int nVer, int maskPattern, int nSize)
		{
			symbolNumber = nVer;
			rowCount = D06.zh[symbolNumber];
			columnCount = D06.zh[symbolNumber];

			matrix = new int[rowCount][];

			for (int i = 0; i < rowCount; i++)
			{
				matrix[i] = new int[columnCount];
				for (int j = 0; j < columnCount; j++)
					matrix[i][j] = -1;
			}

			PlaceFormatInfo(symbolNumber * 4 + maskPattern); // Format Info
			PlaceSeparator();
			PlaceTiming();

			// Finder Pattern
			PlaceFinderPattern(3, 3);

			// Data
			int bitCnt = 8;
			int dataCnt = 1;
			for (int right = 0; right < columnCount - 2; right += 2)
			{
				for (int down = 0; down < rowCount; down++)
				{
					int row = right % 4 == 0 ? rowCount - down - 1 : down;
					int col = columnCount - right - 1;
					for (int i = 0; i < 2; i++)
					{
						if (matrix[row][col] == -1)
						{
							matrix[row][col] = (dataCnt <= nSize) ? dataCnt * 10 + bitCnt : 9;
							bitCnt -= 1;
							if (bitCnt == 0)
							{
								bitCnt = 8;
								if (nVer == 0 && dataCnt == 2) bitCnt = 4; //M1
								if (nVer == 3 && dataCnt == 10) bitCnt = 4; //M3-L
								if (nVer == 4 && dataCnt == 8) bitCnt = 4; //M3-M
								dataCnt++;
							}
						}
						col -= 1;
					}
				}
			}

			return matrix;
		}

		// Separator Row & Column
		static void SetLine(int line, int start, int end, int value)
		{
			for (int j = start; j < end; j++)
			{
				matrix[line][j] = value;
				matrix[j][line] = value;
			}
		}

		static void PlaceFormatInfo(int a)
		{
			for (int i = 0; i < 8; i++)
				matrix[i + 1][8] = ((formatInfoTable[a] >> i) & 1);
			for (int i = 8; i < 15; i++)
				matrix[8][15 - i] = ((formatInfoTable[a] >> i) & 1);
		}

		static void PlaceSeparator()
		{
			SetLine(7, 0, 8, 0);
		}

		static void PlaceTiming()
		{
			for (int i = 0; i < rowCount; i++)
			{
				matrix[0][i] = (i % 2 != 0) ? 0 : 1;
				matrix[i][0] = (i % 2 != 0) ? 0 : 1;
			}
		}

		// Finder Pattern
		static void PlaceFinderPattern(int _x, int _y)
		{
			for (int i = _x - 3; i <= _x + 3; i++)
			{
				for (int j = _y - 3; j <= _y + 3; j++)
				{
					int dx = i - _x, dy = j - _y;
					matrix[i][j] = (((dx == 2 || dx == -2) && (dy <= 2 && dy >= -2)) ||
						((dy == 2 || dy == -2) && (dx <= 2 && dx >= -2))) ? 0 : 1;
				}
			}
		}
	}
}
