/*
 * Builds a square grid for one Micro QR version in which each cell holds a fixed pattern value (0
 * or 1), a data position code or the padding value 9. GetBytePosMatrix sizes the grid from D06.zh
 * and marks every cell -1 as free. The setup methods then write the FormatInfo bits, separator,
 * timing lines and finder pattern into the shared static byteMatrix. Last, a serpentine walk gives
 * each cell still at -1 a code of byte*10+bit.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	/// <summary>Builds the module position matrix for Micro QR Code barcodes.
	/// Each free module receives the index of its data byte and bit.
	/// </summary>
	internal class D12
	{
		/// <summary>
		/// Static state shared by all setup methods; GetBytePosMatrix sets it before any of them
		/// run.
		/// </summary>
		private static Int32 nVersion;
		private static Int32[][] byteMatrix;
		private static Int32 nMatrixWidth;
		private static Int32 nMatrixHeight;

		private static void setupTimingPattern(Int32 a, Int32 b, Int32 c, Int32 d)
		{
			for (Int32 i = b; i < c; i++)
			{
				byteMatrix[a][i] = d;
				byteMatrix[i][a] = d;
			}
		}

		private static void setupTimingPattern(Int32 a, Int32 b, Int32 c)
		{
			byteMatrix[a][b] = c;
			byteMatrix[b][a] = c;
		}

		/// <summary>
		/// Bits 0 to 7 go to [1..8][8] and bits 8 to 14 to [8][7] down to [8][1]; the index
		/// nVersion*4+maskPattern must stay below the table's 32 entries.
		/// </summary>
		private static void setupTypeInfo(Int32 c)
		{
			Int32 d = FormatInfo[c];
			for (Int32 i = 0; i < 8; i++)
				byteMatrix[i + 1][8] = (d >> i) & 1;
			for (Int32 i = 8; i < 15; i++)
				byteMatrix[8][15 - i] = (d >> i) & 1;
		}

		/// <summary>
		/// Sets row 7 and column 7 from index 0 to 7 to 0.
		/// </summary>
		private static void setupSeparator()
		{
			setupTimingPattern(7, 0, 8, 0);
		}

		private static void setupTimingLines()
		{
			// Alternates 1 and 0 along row 0 and column 0, starting with 1 at index 0.
			for (Int32 i = 0; i < nMatrixWidth; i++)
			{
				byteMatrix[0][i] = (i % 2) == 0 ? 1 : 0;
				byteMatrix[i][0] = (i % 2) == 0 ? 1 : 0;
			}
		}

		/// <summary>
		/// Cells at Chebyshev distance 2 from the centre become 0, and the 3x3 core and the
		/// distance-3 ring become 1; for centre (3,3), (1,3) is 0 and (0,0) is 1.
		/// </summary>
		private static void setupFinderPattern(Int32 a, Int32 m)
		{
			for (Int32 i = a - 3; i <= a + 3; i++)
			{
				for (Int32 j = m - 3; j <= m + 3; j++)
				{
					Int32 c = i - a;
					Int32 d = j - m;
					byteMatrix[i][j] = (((c == 2) || (c == -2)) && ((d <= 2) && (d >= -2)) || ((d == 2) || (d == -2)) && ((c <= 2) && (c >= -2))) ? 0 : 1;
				}
			}
		}

		private static void setupPositionAdjustPattern(Int32 a, Int32 m)
		{
			for (Int32 i = a - 2; i <= a + 2; i++)
			{
				for (Int32 j = m - 2; j <= m + 2; j++)
				{
					Int32 c = i - a;
					Int32 d = j - m;
					byteMatrix[i][j] = (((c == 1) || (c == -1)) && ((d <= 1) && (d >= -1)) || ((d == 1) || (d == -1)) && ((c <= 1) && (c >= -1))) ? 0 : 1;
				}
			}
		}

		public static Int32[][] GetBytePosMatrix(Int32 nVer, Int32 maskPattern, Int32 nSize)
		{
			nVersion = nVer;
			nMatrixWidth = D06.zh[nVersion];
			nMatrixHeight = D06.zh[nVersion];

			byteMatrix = new Int32[nMatrixWidth][];
			for (Int32 i = 0; i < nMatrixWidth; i++)
			{
				byteMatrix[i] = new Int32[nMatrixHeight];
				for (Int32 j = 0; j < nMatrixHeight; j++)
				{
					byteMatrix[i][j] = -1;
				}
			}

			setupTypeInfo(nVersion * 4 + maskPattern);

			//Setup separator and timing pattern
			setupSeparator();
			// Timing lines come after the separator and before the finder pattern, whose 7x7 block
			// then overwrites their first seven cells.
			setupTimingLines();

			//Setup finder pattern
			setupFinderPattern(3, 3);

			int m_iBitPos = 8;
			int m_iArrayPtr = 1;
			for (Int32 i = 0; i < nMatrixHeight - 2; i += 2)
			{
				for (Int32 j = 0; j < nMatrixWidth; j++)
				{
					// Passes where i%4==0 run columns from width-1 down to 0 and the others run
					// from 0 up, and each pass covers rows height-i-1 and height-i-2.
					Int32 column = i % 4 == 0 ? nMatrixWidth - j - 1 : j;
					Int32 row = nMatrixHeight - i - 1;
					for (Int32 k = 0; k < 2; k++)
					{
						if (byteMatrix[column][row] == -1)
						{
							if (m_iArrayPtr <= nSize)
							{
								// Example: byte 3, bit 5 gives 35; byte numbers start at 1, so
								// codes start at 11 and never equal the padding value 9.
								byteMatrix[column][row] = (m_iArrayPtr * 10) + m_iBitPos;
							}
							else
							{
								//paddingbits in Micro QR - this is a work around!!!
								byteMatrix[column][row] = 9;
							}

							m_iBitPos--;
							// After bit 1 the count returns to 8 and the next byte begins; for
							// versions 0, 3 and 4 the byte after byte 2, 10 or 8 starts at bit 4
							// instead, so it takes only four cells, such as 34 down to 31.
							if (m_iBitPos == 0)
							{
								m_iBitPos = 8;
								//M1 has 4 bit empty padding bits (byte already filled, actually only 1, so select the 2nd byte)
								if (nVer == 0 && m_iArrayPtr == 2) { m_iBitPos = 4; };
								if (nVer == 3 && m_iArrayPtr == 10) { m_iBitPos = 4; };
								if (nVer == 4 && m_iArrayPtr == 8) { m_iBitPos = 4; };
								m_iArrayPtr++;
							}
						}
						row--;
					}
				}
			}
			return byteMatrix;
		}

		private static int[] FormatInfo =
		{
			0x5412, 0x5125, 0x5E7C, 0x5B4B, 0x45F9, 0x40CE, 0x4F97, 0x4AA0,
			0x77C4, 0x72F3, 0x7DAA, 0x789D, 0x662F, 0x6318, 0x6C41, 0x6976,
			0x1689, 0x13BE, 0x1CE7, 0x19D0, 0x0762, 0x0255, 0x0D0C, 0x083B,
			0x355F, 0x3068, 0x3F31, 0x3A06, 0x24B4, 0x2183, 0x2EDA, 0x2BED
		};
	}
}
