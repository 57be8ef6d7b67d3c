/*
 * Lays out a message as stacked rows of single-module bar elements. convertCodeword encodes the
 * message through I02. translate2D turns the codewords into element widths and writes each symbol
 * row module by module into an int grid, with guards at both ends. It then derives three separator
 * rows between consecutive symbol rows and converts every grid row with fillRow. segmentsPerRow,
 * set through setSegmentWidth, controls row width, elements per row and whether odd rows run right
 * to left. translate and encodeCodewordsToBarMatrix return null, so translate2D is the member that
 * yields bars.
 */
using DataBarExpandedStacked = GALDALIA.NetWinBarcodeGeneratorTrial.Supports.I09;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
	class I09 : A00
	{
		static int CHAR_WIDTH = 17;
		static int FINDER_WIDTH = 15;
		static int PAIR_WIDTH = 49;
		const int SEPARATOR_WIDTH = 1;
		const int MARGIN_WIDTH = 1;
		static int[] boundary = new int[] { MARGIN_WIDTH, SEPARATOR_WIDTH };
		static int[] separator = new int[] { MARGIN_WIDTH, SEPARATOR_WIDTH };
		/// <summary>
		/// Module codes in the grid; fillRow turns KEY_1 into type 0, and turns both KEY_0 and
		/// EMPTY into type 1.
		/// </summary>
		static int KEY_1 = 1;
		static int KEY_0 = 0;
		static int EMPTY = 2;

		/// <summary>
		/// Always even and between 2 and 20; starts at 2.
		/// </summary>
		int segmentsPerRow;

		public I09()
		{
			this.bcp = 53;
			this.bcx = false;
			this.bdf = A00.bcm;
			this.bdg = A00.bcn;
			this.bdh = A00.bcm;
			this.bdi = A00.bcn;
			this.bdj = 0;
			this.bdk = 0;
			this.segmentsPerRow = 2;
		}

		/// <summary>
		/// Accepts values 0 to 127.
		/// </summary>
		protected override bool validate(int aCharVal)
		{
			return aCharVal >= 0 && aCharVal <= 127;
		}

		public override int[] validate(int[] srcValSeq)
		{
			srcValSeq = C01.filterFunctionCharacter(srcValSeq);
			return srcValSeq;
		}

		public override int[] convertCodeword(C01 userInput)
		{
			return I02.encodeMessage(userInput.getValidMsgValSeq(true));
		}

		public override int[] appendCheckSum(int[] codewordSeq)
		{
			return codewordSeq;
		}

		public override E04[] translate(int[] codewordSeq)
		{
			return null;
		}

		/// <summary>
		/// Returns null for null or empty input.
		/// </summary>
		public E04[][] translate2D(int[] codewordSeq)
		{
			if (codewordSeq == null || codewordSeq.Length == 0)
			{
				return null;
			}
			// Row count is the ceiling of (length + 1) / segmentsPerRow. Example: with 2 per row,
			// 5 codewords give 3 full rows, and 6 codewords give 4 rows with the last one partial.
			int rowCount = (codewordSeq.Length + 1) / this.segmentsPerRow;
			bool partialRow = (codewordSeq.Length + 1) % this.segmentsPerRow != 0;
			if (partialRow)
			{
				rowCount++;
			}
			// Symbol row l sits at grid index l*4, with three separator rows after it except after
			// the last, so 3 rows give 9 grid rows. With 2 segments, rowWidth is 53 and
			// elementsPerRow is 25, so 21 element widths fill each row.
			int totalRows = rowCount * 4 - 3;
			int rowWidth = this.segmentsPerRow / 2 * DataBarExpandedStacked.PAIR_WIDTH + 4;
			int elementsPerRow = this.getRowElementCount(this.segmentsPerRow);
			E04[][] bars = new E04[totalRows][];
			int[][] modules = new int[totalRows][];
			for (int i = 0; i < bars.Length; i++)
			{
				bars[i] = new E04[rowWidth];
				for (int j = 0; j < bars[i].Length; j++)
				{
					bars[i][j] = new E04();
				}
				modules[i] = new int[rowWidth];
				for (int k = 0; k < rowWidth; k++)
				{
					modules[i][k] = DataBarExpandedStacked.EMPTY;
				}
			}
			int[] widths = I02.getSymbolElementWidths(codewordSeq);
			for (int l = 0; l < rowCount; l++)
			{
				bool reversed = false;
				// Odd rows run right to left only when segmentsPerRow is a multiple of 4. A
				// partial last row that would be reversed runs forward instead, with an extra
				// leading module.
				if (this.segmentsPerRow % 4 == 0)
				{
					reversed = (l % 2 != 0);
				}
				bool shiftedStart = false;
				if (reversed && l == rowCount - 1 && partialRow)
				{
					reversed = false;
					shiftedStart = true;
				}
				modules[l * 4][0] = ((l % 2 == 0) ? DataBarExpandedStacked.KEY_0 : DataBarExpandedStacked.KEY_1);
				modules[l * 4][1] = ((l % 2 == 0) ? DataBarExpandedStacked.KEY_1 : DataBarExpandedStacked.KEY_0);
				int pos = 2;
				if (shiftedStart)
				{
					modules[l * 4][0] = DataBarExpandedStacked.KEY_0;
					modules[l * 4][1] = DataBarExpandedStacked.KEY_0;
					modules[l * 4][2] = DataBarExpandedStacked.KEY_1;
					pos++;
				}
				for (int p = 0; p < elementsPerRow - 4; p++)
				{
					if (l * (elementsPerRow - 4) + p < widths.Length)
					{
						int element = l * (elementsPerRow - 4) + p;
						for (int i = 0; i < widths[element]; i++)
						{
							int next;
							if (reversed)
							{
								next = rowWidth - 1 - pos++;
							}
							else
							{
								next = pos;
								pos = next + 1;
							}
							int column = next;
							// Even element indices give KEY_0 and odd ones give KEY_1; the
							// separator modules directly above and below get the opposite.
							modules[l * 4][column] = element % 2;
							if (l != rowCount - 1)
							{
								modules[l * 4 + 1][column] = ((modules[l * 4][column] == DataBarExpandedStacked.KEY_0) ? DataBarExpandedStacked.KEY_1 : DataBarExpandedStacked.KEY_0);
							}
							if (l != 0)
							{
								modules[l * 4 - 1][column] = ((modules[l * 4][column] == DataBarExpandedStacked.KEY_0) ? DataBarExpandedStacked.KEY_1 : DataBarExpandedStacked.KEY_0);
							}
							// For elements whose index modulo 42 is 8, 10 or 32, each separator
							// module instead inverts its neighbour on the side already written, so
							// those stretches alternate.
							if (element % 42 == 8 || element % 42 == 10 || element % 42 == 32)
							{
								int neighbour = reversed ? (column + 1) : (column - 1);
								if (l != rowCount - 1)
								{
									modules[l * 4 + 1][column] = ((modules[l * 4 + 1][neighbour] == DataBarExpandedStacked.KEY_0) ? DataBarExpandedStacked.KEY_1 : DataBarExpandedStacked.KEY_0);
								}
								if (l != 0)
								{
									modules[l * 4 - 1][column] = ((modules[l * 4 - 1][neighbour] == DataBarExpandedStacked.KEY_0) ? DataBarExpandedStacked.KEY_1 : DataBarExpandedStacked.KEY_0);
								}
							}
						}
					}
				}
				// Both branches append the opposite of the last written module, then the opposite
				// of that; pos ends on the second appended module.
				if (l % 2 == 0)
				{
					if (modules[l * 4][pos - 1] == DataBarExpandedStacked.KEY_1)
					{
						modules[l * 4][pos++] = DataBarExpandedStacked.KEY_0;
						modules[l * 4][pos] = DataBarExpandedStacked.KEY_1;
					}
					else
					{
						modules[l * 4][pos++] = DataBarExpandedStacked.KEY_1;
						modules[l * 4][pos] = DataBarExpandedStacked.KEY_0;
					}
				}
				else if (modules[l * 4][pos - 1] == DataBarExpandedStacked.KEY_0)
				{
					modules[l * 4][pos++] = DataBarExpandedStacked.KEY_1;
					modules[l * 4][pos] = DataBarExpandedStacked.KEY_0;
				}
				else
				{
					modules[l * 4][pos++] = DataBarExpandedStacked.KEY_0;
					modules[l * 4][pos] = DataBarExpandedStacked.KEY_1;
				}
				// On the last row, every column after the end guard is EMPTY.
				if (l == rowCount - 1)
				{
					for (int i = pos + 1; i < rowWidth; i++)
					{
						modules[l * 4][i] = DataBarExpandedStacked.EMPTY;
					}
				}
				this.fillRow(bars[l * 4], 0, modules[l * 4], false);
			}
			for (int s = 0; s < rowCount - 1; s++)
			{
				for (int col = 0; col < rowWidth; col++)
				{
					// The four columns at each edge of every separator row are KEY_0, and the
					// middle separator alternates by column parity. The outer separators keep the
					// inversions set earlier, except where the next symbol row is EMPTY at a
					// column: there, the four columns ending at it in the row just above become
					// KEY_0.
					if (col < 4 || col >= rowWidth - 4)
					{
						modules[s * 4 + 1][col] = DataBarExpandedStacked.KEY_0;
						modules[s * 4 + 2][col] = DataBarExpandedStacked.KEY_0;
						modules[s * 4 + 3][col] = DataBarExpandedStacked.KEY_0;
					}
					else
					{
						modules[s * 4 + 2][col] = ((col % 2 == 0) ? DataBarExpandedStacked.KEY_0 : DataBarExpandedStacked.KEY_1);
						if (modules[s * 4 + 4][col] == DataBarExpandedStacked.EMPTY)
						{
							for (int x = 0; x < 4; x++)
							{
								modules[s * 4 + 3][col - x] = DataBarExpandedStacked.KEY_0;
							}
						}
					}
				}
				// Separator rows get height 1, while symbol rows keep their existing height.
				this.fillRow(bars[s * 4 + 1], 0, modules[s * 4 + 1], true);
				this.fillRow(bars[s * 4 + 2], 0, modules[s * 4 + 2], true);
				this.fillRow(bars[s * 4 + 3], 0, modules[s * 4 + 3], true);
			}
			return bars;
		}

		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
		{
			return null;
		}

		/// <summary>
		/// Example: 2 segments give 16 + 5 + 4 = 25, and 4 segments give 46.
		/// </summary>
		int getRowElementCount(int segments)
		{
			int pairs = segments / 2;
			return segments * 8 + pairs * 5 + 2 + 2;
		}

		/// <summary>
		/// Writes one width-1 element per value and returns the position after the last one
		/// written.
		/// </summary>
		int fillRow(E04[] row, int start, int[] values, bool fixedHeight)
		{
			int pos = start;
			for (int i = 0; i < values.Length; i++)
			{
				if (values[i] == 1)
				{
					row[pos].setType(0);
				}
				else
				{
					row[pos].setType(1);
				}
				row[pos].setModuleWidth(1f);
				if (fixedHeight)
				{
					row[pos].setModuleHeight(1f);
				}
				row[pos].setInterval(false);
				pos++;
			}
			return pos;
		}

		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
		{
			E05[] array = new E05[1];
			array[0] = new E05();
			// The checksum is appended only when hasChecksum and bdc are both true, and
			// appendCheckSum returns its input unchanged here.
			if (hasChecksum && this.bdc)
			{
				msgSeqVal = this.appendCheckSum(msgSeqVal);
			}
			array[0].textStr = F00.convertToString(msgSeqVal);
			array[0].distanceY = this.bdd;
			return array;
		}

		public int getSegmentWidth()
		{
			return this.segmentsPerRow;
		}

		/// <summary>
		/// Odd values, and values outside 2 to 20, are ignored without error, leaving the previous
		/// value. Example: 5 is ignored and 6 is kept.
		/// </summary>
		public void setSegmentWidth(int segmentWidth)
		{
			if (segmentWidth < 2 || segmentWidth > 20)
			{
				return;
			}
			if (segmentWidth % 2 != 0)
			{
				return;
			}
			this.segmentsPerRow = segmentWidth;
		}
	}
}
