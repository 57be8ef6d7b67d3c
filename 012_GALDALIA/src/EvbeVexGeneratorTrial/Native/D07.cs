/*
 * Chooses and applies a data mask for a square module matrix. The caller first sets size and
 * codewords. evaluate then takes each of the eight mask patterns in turn: it asks D09 for a
 * position matrix, places codeword bits, builds and applies the mask, and scores the result. It
 * returns the pattern with the lowest penalty. getModuleMatrix repeats the same steps for one
 * given pattern and returns the masked grid. The steps pass data through fields, so the position
 * matrix, placeData and buildMask must all precede applyMask.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	class D07
	{
		/// <summary>
		/// Pattern 0 to 7, or -1 until evaluate, getModuleMatrix or setMode sets one.
		/// </summary>
		private int maskPattern;

		/// <summary>
		/// Every grid loop runs 0 to size-1 on both axes, so this must match the position matrix
		/// built by D09.
		/// </summary>
		private int size;

		private int[] codewords;

		private bool[][] maskFlags;

		/// <summary>
		/// Per-module code from D09. Values below 2 are fixed modules, values of 10 and up name a
		/// codeword and bit, and values 2 to 9 end up light and unmasked.
		/// </summary>
		private int[][] positionMatrix;

		private int[][] dataModules;

		private int[][] maskedModules;

		public D07()
		{
			maskPattern = -1;
			size = 0;
			codewords = null;
			maskFlags = null;
			positionMatrix = null;
			dataModules = null;
			maskedModules = null;
		}

		public int evaluate(int ver, int ecl)
		{
			int bestMode = 0;
			// The -1 sentinel makes the first pattern's score the starting best. Later scores must
			// be strictly lower, so a tie keeps the earlier pattern.
			long bestPenalty = -1;
			D09 positionBuilder = new D09();
			for (int mode = 0; mode < 8; mode++)
			{
				maskPattern = mode;
				// ver must be at least 1, since D05.zd is read at ver - 1. The position matrix is
				// rebuilt on every pass because D09 takes the pattern as input.
				positionMatrix = positionBuilder.GetBytePosMatrix(ver, ecl, maskPattern, D05.zd[ver - 1]);
				placeData(ver);
				buildMask();
				applyMask();
				long penalty = computePenalty();
				if ((penalty < bestPenalty) || (bestPenalty == -1))
				{
					bestMode = mode;
					bestPenalty = penalty;
				}
			}
			return bestMode;
		}

		/// <summary>
		/// No penalty is scored here. Each call allocates fresh arrays, so a grid returned earlier
		/// is not changed by later calls.
		/// </summary>
		public int[][] getModuleMatrix(int modeType, int ver, int ecl)
		{
			maskPattern = modeType;
			D09 positionBuilder = new D09();
			positionMatrix = positionBuilder.GetBytePosMatrix(ver, ecl, maskPattern, D05.zd[ver - 1]);
			placeData(ver);
			buildMask();
			applyMask();
			return maskedModules;
		}

		private void buildMask()
		{
			maskFlags = new bool[size][];
			for (int row = 0; row < size; row++)
			{
				maskFlags[row] = new bool[size];
				for (int col = 0; col < size; col++)
				{
					// Fixed modules are never masked. Flags for codes 2 to 9 may be set, but
					// applyMask ignores them.
					if (positionMatrix[row][col] < 2)
					{
						maskFlags[row][col] = false;
					}
					else if (maskPattern == 0)
					{
						maskFlags[row][col] = (row + col) % 2 == 0;
					}
					else if (maskPattern == 1)
					{
						maskFlags[row][col] = row % 2 == 0;
					}
					else if (maskPattern == 2)
					{
						maskFlags[row][col] = col % 3 == 0;
					}
					else if (maskPattern == 3)
					{
						maskFlags[row][col] = (row + col) % 3 == 0;
					}
					else if (maskPattern == 4)
					{
						// Integer division groups modules in 2 by 3 cells; row 3, column 4 gives 1
						// + 1 = 2, so it is flagged.
						maskFlags[row][col] = (row / 2 + col / 3) % 2 == 0;
					}
					else if (maskPattern == 5)
					{
						maskFlags[row][col] = ((row * col) % 2 + (row * col) % 3) == 0;
					}
					else if (maskPattern == 6)
					{
						maskFlags[row][col] = (((row * col) % 2 + (row * col) % 3) % 2) == 0;
					}
					else if (maskPattern == 7) {
						maskFlags[row][col] = (((row * col) % 3 + (row + col) % 2) % 2) == 0;
					}
				}
			}
		}

		private void placeData(int ver)
		{
			dataModules = new int[size][];
			for (int row = 0; row < size; row++)
			{
				dataModules[row] = new int[size];
				for (int col = 0; col < size; col++)
				{
					if (positionMatrix[row][col] < 2)
					{
						dataModules[row][col] = positionMatrix[row][col] % 10;
					}
					else if (positionMatrix[row][col] >= 10)
					{
						int position = positionMatrix[row][col];
						// A code packs codeword and bit. For example, 37 means codewords[2], bit 7
						// counted from 1 at the least significant end, read as (codewords[2] >> 6)
						// & 1.
						int codewordIndex = (position / 10) - 1;
						int bitIndex = position % 10;
						int bit = ((codewords[codewordIndex] >> (bitIndex - 1))) & 1;
						dataModules[row][col] = (bit == 1) ? 1 : 0;
					}
					else {
						// Codes 2 to 9 are placed as light modules.
						dataModules[row][col] = 0;
					}
				}
			}
		}

		private void applyMask()
		{
			maskedModules = new int[size][];
			for (int row = 0; row < size; row++)
			{
				maskedModules[row] = new int[size];
				for (int col = 0; col < size; col++)
				{
					if (positionMatrix[row][col] < 2)
					{
						maskedModules[row][col] = dataModules[row][col];
					}
					else if (positionMatrix[row][col] >= 10)
					{
						// Only data modules are flipped, and only where the mask flag is set.
						if (maskFlags[row][col])
						{
							maskedModules[row][col] = (dataModules[row][col] == 1) ? 0 : 1;
						}
						else {
							maskedModules[row][col] = dataModules[row][col];
						}
					}
					else {
						maskedModules[row][col] = dataModules[row][col];
					}
				}
			}
		}

		private long computePenalty()
		{
			// Four independent scores are summed, and a lower total means a better mask.
			long penalty = 0;
			penalty += runPenalty();
			penalty += blockPenalty();
			penalty += finderPatternPenalty();
			penalty += darkRatioPenalty();
			return penalty;
		}
		//section fitting 1
		private long runPenalty()
		{
			// Each run of five or more equal modules in a row or column scores 3 plus one per
			// module beyond five. For example, a row 1,1,1,1,1,1,0 scores 4 for its run of six.
			long penalty = 0;
			for (int row = 0; row < size; row++)
			{
				int runLength = 1;
				int current = maskedModules[row][0];
				for (int col = 1; col < size; col++)
				{
					// A run closes on a colour change or at the last module. In the latter case a
					// matching last module is counted before scoring.
					if ((maskedModules[row][col] != current) || (col == size - 1))
					{
						if (maskedModules[row][col] == current)
						{
							runLength++;
						}
						penalty += (runLength >= 5) ? (3 + runLength - 5) : 0;
						current = maskedModules[row][col];
						runLength = 1;
					}
					else {
						runLength++;
					}
				}
			}
			for (int col = 0; col < size; col++)
			{
				int runLength = 1;
				int current = maskedModules[0][col];
				for (int row = 1; row < size; row++)
				{
					if ((maskedModules[row][col] != current) || (row == size - 1))
					{
						if (maskedModules[row][col] == current)
						{
							runLength++;
						}
						penalty += (runLength >= 5) ? (3 + runLength - 5) : 0;
						current = maskedModules[row][col];
						runLength = 1;
					}
					else {
						runLength++;
					}
				}
			}
			return penalty;
		}
		//section fitting 2
		private long blockPenalty()
		{
			// Each 2x2 square of one colour adds 3. Overlapping squares count separately, so a
			// solid 3x3 patch scores 12.
			long penalty = 0;
			for (int row = 0; row < size - 1; row++)
			{
				for (int col = 0; col < size - 1; col++)
				{
					if ((maskedModules[row][col] == maskedModules[row][col + 1]) && (maskedModules[row][col] == maskedModules[row + 1][col]) && (maskedModules[row][col] == maskedModules[row + 1][col + 1]))
					{
						penalty += 3;
					}
				}
			}
			return penalty;
		}
		//section fitting 3
		private long finderPatternPenalty()
		{
			// An 11-module window along a row or column adds 40 if it holds four light modules
			// then 1,0,1,1,1,0,1, or that pattern followed by four light modules.
			long penalty = 0;
			for (int row = 0; row < size; row++)
			{
				// col < size - 10 keeps col + 10 inside the row, so the last window starts at size
				// - 11.
				for (int col = 0; col < size - 10; col++)
				{
					// When a window starts with four light modules, only the first form is tested;
					// the mirrored form is checked only otherwise.
					if ((maskedModules[row][col] == 0) && (maskedModules[row][col + 1] == 0) && (maskedModules[row][col + 2] == 0) && (maskedModules[row][col + 3] == 0))
					{
						if ((maskedModules[row][col + 4] == 1) && (maskedModules[row][col + 5] == 0) && (maskedModules[row][col + 6] == 1) && (maskedModules[row][col + 7] == 1) && (maskedModules[row][col + 8] == 1) && (maskedModules[row][col + 9] == 0) && (maskedModules[row][col + 10] == 1))
						{
							penalty += 40;
						}
					}
					else if ((maskedModules[row][col + 7] == 0) && (maskedModules[row][col + 8] == 0) && (maskedModules[row][col + 9] == 0) && (maskedModules[row][col + 10] == 0) && (maskedModules[row][col] == 1) && (maskedModules[row][col + 1] == 0) && (maskedModules[row][col + 2] == 1) && (maskedModules[row][col + 3] == 1) && (maskedModules[row][col + 4] == 1) && (maskedModules[row][col + 5] == 0) && (maskedModules[row][col + 6] == 1))
					{
						penalty += 40;
					}
				}
			}
			for (int col = 0; col < size; col++)
			{
				for (int row = 0; row < size - 10; row++)
				{
					if ((maskedModules[row][col] == 0) && (maskedModules[row + 1][col] == 0) && (maskedModules[row + 2][col] == 0) && (maskedModules[row + 3][col] == 0))
					{
						if ((maskedModules[row + 4][col] == 1) && (maskedModules[row + 5][col] == 0) && (maskedModules[row + 6][col] == 1) && (maskedModules[row + 7][col] == 1) && (maskedModules[row + 8][col] == 1) && (maskedModules[row + 9][col] == 0) && (maskedModules[row + 10][col] == 1))
						{
							penalty += 40;
						}
					}
					else if ((maskedModules[row + 7][col] == 0) && (maskedModules[row + 8][col] == 0) && (maskedModules[row + 9][col] == 0) && (maskedModules[row + 10][col] == 0) && (maskedModules[row][col] == 1) && (maskedModules[row + 1][col] == 0) && (maskedModules[row + 2][col] == 1) && (maskedModules[row + 3][col] == 1) && (maskedModules[row + 4][col] == 1) && (maskedModules[row + 5][col] == 0) && (maskedModules[row + 6][col] == 1))
					{
						penalty += 40;
					}
				}
			}
			return penalty;
		}
		//section fitting 4
		private long darkRatioPenalty()
		{
			int darkCount = 0;
			for (int row = 0; row < size; row++)
			{
				for (int col = 0; col < size; col++)
				{
					if (maskedModules[row][col] == 1)
					{
						darkCount++;
					}
				}
			}
			// The integer dark percentage's distance from 50, counted in whole steps of 5, is
			// multiplied by 10. For example, 70 dark of 121 modules gives 57 percent, one step,
			// and a score of 10.
			int deviation = System.Math.Abs(((darkCount * 100) / (size * size)) - 50) / 5;
			return 10 * deviation;
		}

		public int getMode()
		{
			return maskPattern;
		}

		public void setMode(int mode)
		{
			maskPattern = mode;
		}

		public int getSize()
		{
			return size;
		}

		/// <summary>
		/// Must be set before evaluate or getModuleMatrix. With the default 0 the grids are empty
		/// and evaluate's dark ratio divides by zero.
		/// </summary>
		public void setSize(int size)
		{
			this.size = size;
		}

		public int[] getCodeword()
		{
			return codewords;
		}

		/// <summary>
		/// Every codeword index encoded in the position matrix must exist in this array.
		/// </summary>
		public void setCodeword(int[] codeword)
		{
			codewords = codeword;
		}

		public int[][] getPosMatrix()
		{
			return positionMatrix;
		}

		public void setPosMatrix(int[][] posMatrix)
		{
			positionMatrix = posMatrix;
		}
	}
}
