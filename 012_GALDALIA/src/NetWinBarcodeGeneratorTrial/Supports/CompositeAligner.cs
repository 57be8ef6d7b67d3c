/*
 * Stacks an upper bar matrix, a separator and a lower bar matrix into one E04 matrix. combine is
 * the single entry point. It records the lower part's total module width, then calls alignRows to
 * decide which part gets a leading offset element and to pad both parts to the same column count.
 * Next, buildSeparator derives the separator rows from aType, and padToSeparator widens both parts
 * when the separator has more elements. Offsets come from the static hriFont table, indexed by
 * aHRILocation and then aType, and for types 5 to 11 the separator is computed module by module
 * from the aligned lower row. Every intermediate result lives in an instance field, so these steps
 * must run in this order.
 */
using CompositeAligner = GALDALIA.NetWinBarcodeGeneratorTrial.Supports.F08;
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
	class F08
	{
		/// <summary>
		/// Selects the hriFont entry, the separator pattern, the margin width and the finder
		/// ranges; each hriFont group has twelve entries, so only 0 to 11 can index it.
		/// </summary>
		int aType;
		/// <summary>
		/// First hriFont index; the table has three groups, so only 0, 1 and 2 can index it. Values
		/// 0 and 1 also turn on width-based alignment for aType 11.
		/// </summary>
		int aHRILocation;
		/// <summary>
		/// Lower part after alignment; null until alignRows runs.
		/// </summary>
		E04[][] hriBarArray2;
		/// <summary>
		/// Upper part after alignment; null until alignRows runs.
		/// </summary>
		E04[][] linearBarArray2;
		/// <summary>
		/// Separator rows: three for aType 1 to 4 and one for every other type; set by
		/// buildSeparator.
		/// </summary>
		E04[][] sepBarArray2;
		/// <summary>
		/// Sum of the module widths of the lower input's first row, taken before any offset element
		/// is added; isInRightMargin reads it. combine adds to this value rather than assigning it.
		/// </summary>
		int nTotalWidth;

		/// <summary>
		/// Mode byte value that makes hasLowerOffset true; the static constructor sets it to 1.
		/// </summary>
		static int TOP;

		/// <summary>
		/// Mode byte value that makes hasUpperOffset true; the static constructor sets it to 2.
		/// </summary>
		static int SIDE;

		/// <summary>
		/// Indexed as [aHRILocation][aType]. Each entry is a pair: a mode byte compared with TOP
		/// and SIDE, then an offset width in modules. An all-zero pair means no offset.
		/// </summary>
		static byte[][][] hriFont;

		/// <summary>
		/// All arrays start null, so combine must run before any other member reads them.
		/// </summary>
		public F08(int linearType, int ccType)
		{
			this.aType = linearType;
			aHRILocation = ccType;
			this.hriBarArray2 = null;
			this.linearBarArray2 = null;
			this.sepBarArray2 = null;
			this.nTotalWidth = 0;
		}

		/// <summary>
		/// Returns the upper rows, then the separator rows, then the lower rows, all with the
		/// element count of the aligned upper part's first row. Only row 0 of each input is
		/// measured.
		/// </summary>
		internal E04[][] combine(E04[][] upper, E04[][] lower)
		{
			for (int c = 0; c < lower[0].Length; c++)
			{
				this.nTotalWidth += (int)lower[0][c].getModuleWidth();
			}

			// alignRows must run first because buildSeparator and getLowerWidth read the aligned
			// arrays.
			this.alignRows(upper, lower);
			this.buildSeparator();
			padToSeparator();
			// Example: 1 upper row, 3 separator rows and 1 lower row give 5 output rows.
			int rowCount = this.linearBarArray2.Length + this.sepBarArray2.Length + this.hriBarArray2.Length;
			int nCol = this.linearBarArray2[0].Length;
			E04[][] rows = new E04[rowCount][];
			for (int j = 0; j < rowCount; j++)
			{
				rows[j] = new E04[nCol];
				for (int k = 0; k < nCol; k++)
				{
					if (j < this.linearBarArray2.Length)
					{
						rows[j][k] = this.linearBarArray2[j][k];
					}
					else if (j < this.linearBarArray2.Length + this.sepBarArray2.Length)
					{
						int sepRow = j - this.linearBarArray2.Length;
						rows[j][k] = this.sepBarArray2[sepRow][k];
					}
					else
					{
						int lowerRow = j - this.linearBarArray2.Length - this.sepBarArray2.Length;
						rows[j][k] = this.hriBarArray2[lowerRow][k];
					}
				}
			}
			return rows;
		}

		/// <summary>
		/// True when the mode byte equals TOP, meaning the lower part is shifted right. Example:
		/// aHRILocation 2 with aType 11 reads {1,7}, so the lower part gets a 7-module offset.
		/// </summary>
		bool hasLowerOffset()
		{
			return CompositeAligner.hriFont[this.aHRILocation][this.aType][0] == TOP;
		}

		/// <summary>
		/// Example: aHRILocation 0 with aType 6 reads {2,1}, so the upper part gets a one-module
		/// offset.
		/// </summary>
		bool hasUpperOffset()
		{
			return CompositeAligner.hriFont[this.aHRILocation][this.aType][0] == SIDE;
		}

		/// <summary>
		/// Returns the width byte only when the lower part is the one offset, and 0 otherwise; a
		/// byte is never negative.
		/// </summary>
		int getLowerOffset()
		{
			if (this.hasLowerOffset())
			{
				return CompositeAligner.hriFont[this.aHRILocation][this.aType][1];
			}
			return 0;
		}

		/// <summary>
		/// Gives one part a new leading type 1 element, then pads the part with fewer elements in
		/// row 0 with type -1 elements, up to the other's count. Always returns true, and combine
		/// ignores the value.
		/// </summary>
		bool alignRows(E04[][] upper, E04[][] lower)
		{
			bool adjustByWidth = this.aType == 11 && (this.aHRILocation == 0 || this.aHRILocation == 1);
			int widthDiff = 0;
			if (adjustByWidth)
			{
				int upperWidth = 0;
				int lowerWidth = 0;
				for (int i = 0; i < upper[0].Length; i++)
				{
					upperWidth += (int)upper[0][i].getModuleWidth();
				}
				for (int j = 0; j < lower[0].Length; j++)
				{
					lowerWidth += (int)lower[0][j].getModuleWidth();
				}
				// Example: an upper width of 80 and a lower width of 100 give 80 - 75 = 5, so the
				// lower part is shifted by 5. A lower width of 110 gives -5, so the upper part is
				// shifted by 5. A difference of zero shifts neither part.
				widthDiff = upperWidth - (lowerWidth - 25);
			}
			E04[][] shifted;
			// For aType 11 with location 0 or 1 the table pair is all zero, so on that path
			// widthDiff alone decides.
			if (this.hasLowerOffset() || (adjustByWidth && widthDiff > 0))
			{
				shifted = new E04[lower.Length][];
				// The offset element takes the height of the first element of the first row, so it
				// matches its row.
				float moduleHeight = lower[0][0].getModuleHeight();
				for (int k = 0; k < lower.Length; k++)
				{
					// Each row gets one extra slot at index 0, and every existing element moves
					// one place to the right.
					shifted[k] = new E04[lower[k].Length + 1];
					for (int l = 0; l < lower[k].Length; l++)
					{
						shifted[k][l + 1] = lower[k][l];
					}
					shifted[k][0] = new E04();
					shifted[k][0].setType(1);
					if (adjustByWidth)
					{
						shifted[k][0].setModuleWidth((float)widthDiff);
					}
					else
					{
						shifted[k][0].setModuleWidth((float)CompositeAligner.hriFont[this.aHRILocation][this.aType][1]);
					}
					shifted[k][0].setModuleHeight(moduleHeight);
					shifted[k][0].setInterval(false);
				}
				this.hriBarArray2 = shifted;
				this.linearBarArray2 = upper;
			}
			else if (this.hasUpperOffset() || (adjustByWidth && widthDiff < 0))
			{
				shifted = new E04[upper.Length][];
				float moduleHeight2 = upper[0][0].getModuleHeight();
				for (int m = 0; m < upper.Length; m++)
				{
					shifted[m] = new E04[upper[m].Length + 1];
					for (int n = 0; n < upper[m].Length; n++)
					{
						shifted[m][n + 1] = upper[m][n];
					}
					shifted[m][0] = new E04();
					shifted[m][0].setType(1);
					if (adjustByWidth)
					{
						// Math.Abs is needed because widthDiff is negative on this branch.
						shifted[m][0].setModuleWidth(Math.Abs(widthDiff));
					}
					else
					{
						shifted[m][0].setModuleWidth((float)CompositeAligner.hriFont[this.aHRILocation][this.aType][1]);
					}
					shifted[m][0].setModuleHeight(moduleHeight2);
					shifted[m][0].setInterval(false);
				}
				this.linearBarArray2 = shifted;
				this.hriBarArray2 = lower;
			}
			else
			{
				this.linearBarArray2 = upper;
				this.hriBarArray2 = lower;
			}
			// Only row 0 lengths are compared, but each row is padded from its own length up to
			// maxCols.
			int maxCols = Math.Max(this.hriBarArray2[0].Length, this.linearBarArray2[0].Length);
			if (maxCols > this.hriBarArray2[0].Length)
			{
				E04[][] padded = new E04[this.hriBarArray2.Length][];
				for (int row = 0; row < this.hriBarArray2.Length; row++)
				{
					padded[row] = new E04[maxCols];
					for (int col = 0; col < this.hriBarArray2[row].Length; col++)
					{
						padded[row][col] = this.hriBarArray2[row][col];
					}
					for (int pad = this.hriBarArray2[row].Length; pad < maxCols; pad++)
					{
						padded[row][pad] = new E04();
						// Type -1 fillers have only their type set.
						padded[row][pad].setType(-1);
					}
				}
				this.hriBarArray2 = padded;
			}
			if (maxCols > this.linearBarArray2[0].Length)
			{
				E04[][] padded2 = new E04[this.linearBarArray2.Length][];
				for (int row = 0; row < this.linearBarArray2.Length; row++)
				{
					padded2[row] = new E04[maxCols];
					for (int col = 0; col < this.linearBarArray2[row].Length; col++)
					{
						padded2[row][col] = this.linearBarArray2[row][col];
					}
					for (int pad = this.linearBarArray2[row].Length; pad < maxCols; pad++)
					{
						padded2[row][pad] = new E04();
						padded2[row][pad].setType(-1);
					}
				}
				this.linearBarArray2 = padded2;
			}
			return true;
		}

		/// <summary>
		/// Only widens, never narrows. When the separator has more elements than the lower part's
		/// row 0, both the lower and the upper parts are padded with type -1 elements up to the
		/// separator's element count. The one-element-per-module separators of types 5 to 11 can
		/// trigger this, because the other two parts count elements of any width.
		/// </summary>
		void padToSeparator()
		{
			if (this.sepBarArray2[0].Length > this.hriBarArray2[0].Length)
			{
				E04[][] padded = new E04[this.hriBarArray2.Length][];
				this.hriBarArray2[0][0].getModuleHeight();
				for (int i = 0; i < this.hriBarArray2.Length; i++)
				{
					padded[i] = new E04[this.sepBarArray2[0].Length];
					for (int j = 0; j < this.hriBarArray2[i].Length; j++)
					{
						padded[i][j] = this.hriBarArray2[i][j];
					}
					for (int k = this.hriBarArray2[i].Length; k < padded[i].Length; k++)
					{
						padded[i][k] = new E04();
						padded[i][k].setType(-1);
					}
				}
				this.hriBarArray2 = padded;
				padded = new E04[this.linearBarArray2.Length][];
				this.linearBarArray2[0][0].getModuleHeight();
				for (int l = 0; l < this.linearBarArray2.Length; l++)
				{
					padded[l] = new E04[this.sepBarArray2[0].Length];
					for (int m = 0; m < this.linearBarArray2[l].Length; m++)
					{
						padded[l][m] = this.linearBarArray2[l][m];
					}
					for (int n = this.linearBarArray2[l].Length; n < padded[l].Length; n++)
					{
						padded[l][n] = new E04();
						padded[l][n].setType(-1);
					}
				}
				this.linearBarArray2 = padded;
			}
		}

		/// <summary>
		/// Returns true in every branch; combine does not read the result.
		/// </summary>
		bool buildSeparator()
		{
			// Types 1 to 4 get three rows. The first four elements of each row take widths from
			// the pattern and alternate types 1, 0, 1, 0. Every remaining element, up to the upper
			// part's element count, is a width-1 type 1 element. Example: aType 2 gives first-row
			// widths 3, 1, 49 and 1.
			if (this.aType == 1 || this.aType == 2 || this.aType == 3 || this.aType == 4)
			{
				int[][] pattern = null;
				if (this.aType == 1 || this.aType == 3)
				{
					pattern = new int[][]
					{
						new int[]
						{
							3,
							1,
							93,
							1
						},
						new int[]
						{
							2,
							1,
							95,
							1
						},
						new int[]
						{
							3,
							1,
							93,
							1
						}
					};
				}
				else if (this.aType == 2)
				{
					pattern = new int[][]
					{
						new int[]
						{
							3,
							1,
							49,
							1
						},
						new int[]
						{
							2,
							1,
							51,
							1
						},
						new int[]
						{
							3,
							1,
							49,
							1
						}
					};
				}
				else if (this.aType == 4)
				{
					pattern = new int[][]
					{
						new int[]
						{
							4,
							1,
							65,
							1
						},
						new int[]
						{
							3,
							1,
							67,
							1
						},
						new int[]
						{
							4,
							1,
							65,
							1
						}
					};
				}
				this.sepBarArray2 = new E04[3][];
				for (int i = 0; i < 3; i++)
				{
					this.sepBarArray2[i] = new E04[this.linearBarArray2[0].Length];
					for (int j = 0; j < 4; j++)
					{
						this.sepBarArray2[i][j] = new E04();
						this.sepBarArray2[i][j].setType((j % 2 != 0) ? 0 : 1);
						this.sepBarArray2[i][j].setModuleHeight(1f);
						this.sepBarArray2[i][j].setModuleWidth((float)pattern[i][j]);
						this.sepBarArray2[i][j].setInterval(false);
					}
					for (int k = 4; k < this.sepBarArray2[i].Length; k++)
					{
						this.sepBarArray2[i][k] = new E04();
						this.sepBarArray2[i][k].setType(1);
						this.sepBarArray2[i][k].setModuleHeight(1f);
						this.sepBarArray2[i][k].setModuleWidth(1f);
					}
				}
			}
			else if (this.aType == 8 || this.aType == 5 || this.aType == 6 || this.aType == 7 || this.aType == 9 || this.aType == 10 || this.aType == 11)
			{
				int width = this.getLowerWidth();
				this.sepBarArray2 = new E04[1][];
				this.sepBarArray2[0] = new E04[width];
				for (int l = 0; l < this.sepBarArray2[0].Length; l++)
				{
					this.sepBarArray2[0][l] = new E04();
					this.sepBarArray2[0][l].setType(this.getSeparatorModule(l));
					this.sepBarArray2[0][l].setModuleHeight(1f);
					this.sepBarArray2[0][l].setModuleWidth(1f);
				}
			}
			else
			{
				// Any other type, such as 0, gets one row of width-1 type 1 elements, one per
				// upper element.
				this.sepBarArray2 = new E04[1][];
				this.sepBarArray2[0] = new E04[this.linearBarArray2[0].Length];
				for (int m = 0; m < this.sepBarArray2[0].Length; m++)
				{
					this.sepBarArray2[0][m] = new E04();
					this.sepBarArray2[0][m].setType(1);
					this.sepBarArray2[0][m].setModuleHeight(1f);
					this.sepBarArray2[0][m].setModuleWidth(1f);
				}
			}
			return true;
		}

		/// <summary>
		/// Measures the aligned lower row, so any offset element inserted by alignRows is counted.
		/// </summary>
		int getLowerWidth()
		{
			int width = 0;
			for (int i = 0; i < this.hriBarArray2[0].Length; i++)
			{
				width += (int)this.hriBarArray2[0][i].getModuleWidth();
			}
			return width;
		}

		/// <summary>
		/// Maps a module index to a separator type. Margins and positions past the lower row give
		/// 1; elsewhere the result is the opposite of the lower element under that module (type 1
		/// gives 0, any other type gives 1), except in finder areas. Example: with lower widths 3
		/// and 2, position 4 skips the first element (remaining 1, start 3) and lands in the
		/// second, with start 3 and end 5.
		/// </summary>
		int getSeparatorModule(int position)
		{
			if (this.isInLeftMargin(position))
			{
				return 1;
			}
			if (this.isInRightMargin(position))
			{
				return 1;
			}
			int remaining = position;
			int elementWidth = 0;
			int elementStart = 0;
			int elementEnd = 0;
			for (int i = 0; i < this.hriBarArray2[0].Length; i++)
			{
				elementWidth = (int)this.hriBarArray2[0][i].getModuleWidth();
				// elementEnd is raised before the test, so it marks the exclusive end of the
				// current element.
				elementEnd += elementWidth;
				if (remaining < elementWidth)
				{
					if (this.isInFinderArea(position))
					{
						return this.getFinderSeparatorModule(position, this.hriBarArray2[0][i], elementStart, elementEnd);
					}
					int type = (int)this.hriBarArray2[0][i].getType();
					if (type == 1)
					{
						return 0;
					}
					return 1;
				}
				else
				{
					remaining -= elementWidth;
					elementStart = elementEnd;
				}
			}
			return 1;
		}

		/// <summary>
		/// The margin is 4 modules, or 0 for aType 11, and it grows by any lower offset. Example:
		/// an offset of 3 makes positions 0 to 6 the left margin.
		/// </summary>
		bool isInLeftMargin(int position)
		{
			int margin = (this.aType == 11) ? 0 : 4;
			if (this.getLowerOffset() > 0)
			{
				return position < this.getLowerOffset() + margin;
			}
			return position < margin;
		}

		/// <summary>
		/// nTotalWidth is the unshifted width, so the offset is added back. Example: nTotalWidth
		/// 100, offset 3 and margin 4 mark positions 99 and above.
		/// </summary>
		bool isInRightMargin(int position)
		{
			int margin = (this.aType == 11) ? 0 : 4;
			if (this.getLowerOffset() > 0)
			{
				return position >= this.nTotalWidth + this.getLowerOffset() - margin;
			}
			return position >= this.nTotalWidth - margin;
		}

		/// <summary>
		/// Ranges are inclusive and measured from the lower offset. Types 6 and 7 use 18 to 30, and
		/// type 5 adds 65 to 77. Types 9 and 10 repeat two ranges six times, 83 modules apart; for
		/// i = 1 these are 102 to 114 and 138 to 150. Types 8 and 11 have no finder ranges.
		/// </summary>
		bool isInFinderArea(int position)
		{
			int offset = this.getLowerOffset();
			if (offset < 0)
			{
				offset = 0;
			}
			int relative = position - offset;
			if (this.aType == 5)
			{
				if (relative >= 18 && relative <= 30)
				{
					return true;
				}
				if (relative >= 65 && relative <= 77)
				{
					return true;
				}
			}
			else if (this.aType == 6)
			{
				if (relative >= 18 && relative <= 30)
				{
					return true;
				}
			}
			else if (this.aType == 7)
			{
				if (relative >= 18 && relative <= 30)
				{
					return true;
				}
			}
			else if (this.aType == 9)
			{
				for (int i = 0; i < 6; i++)
				{
					if (relative >= 19 + i * 83 && relative <= 31 + i * 83)
					{
						return true;
					}
					if (relative >= 55 + i * 83 && relative <= 67 + i * 83)
					{
						return true;
					}
				}
			}
			else if (this.aType == 10)
			{
				for (int j = 0; j < 6; j++)
				{
					if (relative >= 19 + j * 83 && relative <= 31 + j * 83)
					{
						return true;
					}
					if (relative >= 55 + j * 83 && relative <= 67 + j * 83)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// An element of type 0 gives 1. Otherwise, modules alternate from the element's start,
		/// with even offsets giving 0. Example: with start 20, position 22 gives 0 and position 23
		/// gives 1.
		/// </summary>
		int getFinderSeparatorModule(int position, E04 element, int start, int end)
		{
			if (element.getType() == 0)
			{
				return 1;
			}
			if (position < start)
			{
				return 1;
			}
			if (position >= end)
			{
				return 1;
			}
			if ((position - start) % 2 != 0)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// hriFont groups 0 and 1 differ only at aType 4 and 8, and group 2 has a nonzero pair only
		/// at aType 11.
		/// </summary>
		static F08()
		{
			TOP = 1;
			SIDE = 2;
			CompositeAligner.hriFont = new byte[][][]
			{
				new byte[][]
				{
					new byte[2],
					new byte[]
					{
						1,
						3
					},
					new byte[]
					{
						1,
						3
					},
					new byte[]
					{
						1,
						3
					},
					new byte[]
					{
						1,
						4
					},
					new byte[]
					{
						1,
						4
					},
					new byte[]
					{
						2,
						1
					},
					new byte[]
					{
						2,
						1
					},
					new byte[]
					{
						2,
						1
					},
					new byte[2],
					new byte[2],
					new byte[2]
				},
				new byte[][]
				{
					new byte[2],
					new byte[]
					{
						1,
						3
					},
					new byte[]
					{
						1,
						3
					},
					new byte[]
					{
						1,
						3
					},
					new byte[]
					{
						1,
						14
					},
					new byte[]
					{
						1,
						4
					},
					new byte[]
					{
						2,
						1
					},
					new byte[]
					{
						2,
						1
					},
					new byte[]
					{
						1,
						9
					},
					new byte[2],
					new byte[2],
					new byte[2]
				},
				new byte[][]
				{
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[2],
					new byte[]
					{
						1,
						7
					}
				}
			};
		}
	}
}
