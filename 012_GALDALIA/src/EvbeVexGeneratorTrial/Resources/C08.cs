/*
 * Joins two bar matrices into one composite symbol: the first argument of combinInterfaceCode goes
 * on top, a generated separator band goes in the middle, and the second argument goes at the
 * bottom. addSepBar runs first. It puts a leading white offset cell on one side, taken from
 * BEARER_BARS or, for linearType 11 with ccSymType 0 or 1, computed from the two first-row widths,
 * and pads both sides to the same column count. generateGuardBar then builds the separator; for
 * linearTypes 5 to 11 it inverts the bottom first row module by module. Last, completeToEqualSize
 * widens the other blocks to the separator. All three share the instance fields, so they must run
 * in that order.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Resources;

#region Using directives

#endregion

namespace GALDALIA.EvbeVexGeneratorTrial.Resources {
	internal class C08 {
		/// <summary>
		/// Both are indices into BEARER_BARS, so ccSymType must be 0..2 and linearType 0..11;
		/// linearType alone also picks the separator layout and the zone rules.
		/// </summary>
		private int
			linearType, //Linear Barcode Type
			ccSymType; //CC Barcode Type

		/// <summary>
		/// After addSepBar, ccBarMatrix holds the top rows (first argument) and ccBearerBarMatrix
		/// the bottom rows (second argument); either may carry a leading white cell.
		/// </summary>
		private C04[][]
			ccBearerBarMatrix, //CC Barcode Bearer in matrix form;
			ccBarMatrix, //CC using the barcode form of matrix;
			guardBarMatrix; //CC is combined with Bar separator form of matrix;

		/// <summary>
		/// Module width of the bottom first row, summed before any cell is prepended;
		/// isAlternateZone measures the right edge zone from it.
		/// </summary>
		int linearWidth;

		/// <summary>
		/// Kinds in byte 0 of a BEARER_BARS entry: 1 prepends a white cell to the bottom matrix, 2
		/// to the top matrix, 0 to neither.
		/// </summary>
		private static int
			CI_EXTRA,
			CI_NONE;

		/// <summary>
		/// Byte 1 is the prepended cell's width; e.g. ccSymType 1 with linearType 4 gives {1, 14},
		/// a 14-module cell before every bottom row.
		/// </summary>
		private static byte[][][] BEARER_BARS; //[ccSymType][linearType] = {bar kind, width}

		/// <summary>
		/// linearWidth starts at 0 because combinInterfaceCode adds to it rather than assigning it.
		/// </summary>
		public C08(int linearType, int ccType) {
			this.linearType = linearType;
			ccSymType = ccType;

			this.ccBearerBarMatrix = null;
			this.ccBarMatrix = null;
			this.guardBarMatrix = null;
			this.linearWidth = 0;
		}

		static C08()
		{
			CI_EXTRA = 1;
			CI_NONE = 2;

			#region table

			BEARER_BARS = new byte[][][] {
				new byte[][] {
					new byte[] {0, 0},
					new byte[] {1, 3},
					new byte[] {1, 3},
					new byte[] {1, 3},
					new byte[] {1, 4},
					new byte[] {1, 4},
					new byte[] {2, 1},
					new byte[] {2, 1},
					new byte[] {2, 1},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0}
					},
				new byte[][] {
					new byte[] {0, 0},
					new byte[] {1, 3},
					new byte[] {1, 3},
					new byte[] {1, 3},
					new byte[] {1, 14},
					new byte[] {1, 4},
					new byte[] {2, 1},
					new byte[] {2, 1},
					new byte[] {1, 9},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0}
					},
				new byte[][] {
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {0, 0},
					new byte[] {1, 7}
					}
			};

			#endregion
		}

		//-----------------------------//
		// Method For Public
		//-----------------------------//

		/**
		 * Return Value(Object) = MatrixBarcode(MatrixMessage)
		 */
		internal C04[][] combinInterfaceCode(C04[][] src, C04[][] guardB) {
			int i;

			// Summed from the unshifted bottom row; e.g. module widths 1, 2, 1 give 4.
			for (i = 0; i < guardB[0].Length; i++) {
				this.linearWidth += (int) guardB[0][i].getModuleWidth();
			}

			//Generate the separation of variable equations
			addSepBar(src, guardB);
			// generateGuardBar reads both matrices set by addSepBar, and completeToEqualSize needs
			// guardBarMatrix, so this order is required.
			generateGuardBar();
			completeToEqualSize();

			// Example: 2 top rows, 1 separator row and 3 bottom rows give 6 rows, with the
			// separator at index 2 and the bottom block starting at index 3.
			int nRow = this.ccBarMatrix.Length + this.guardBarMatrix.Length + this.ccBearerBarMatrix.Length;
			int nCol = this.ccBarMatrix[0].Length;

			C04[][] retBarM = new C04[nRow][];

			for (i = 0; i < nRow; i++) {
				retBarM[i] = new C04[nCol];

				for (int j = 0; j < nCol; j++) {
					if (i < this.ccBarMatrix.Length) {
						retBarM[i][j] = this.ccBarMatrix[i][j];
					} else if (i < this.ccBarMatrix.Length + this.guardBarMatrix.Length) {
						int guardIndex = i - this.ccBarMatrix.Length;
						retBarM[i][j] = this.guardBarMatrix[guardIndex][j];
					} else {
						int bearerBarIndex = i - this.ccBarMatrix.Length - this.guardBarMatrix.Length;
						retBarM[i][j] = this.ccBearerBarMatrix[bearerBarIndex][j];
					}
				}
			}

			return retBarM;
		}

		//-------------------------------------//

		private bool hasExtraBar() {
			// CI_EXTRA puts the leading cell on the bottom matrix; CI_NONE (below) puts it on the
			// top matrix.
			return BEARER_BARS[this.ccSymType][this.linearType][0] == CI_EXTRA;
		}

		private bool hasNoneBar() {
			return BEARER_BARS[this.ccSymType][this.linearType][0] == CI_NONE;
		}

		/// <summary>
		/// Only a CI_EXTRA entry gives a non-zero width, so the zone checks shift only when the
		/// bottom row really gained that cell.
		/// </summary>
		private int getBearerBarWidth() {
			if (hasExtraBar()) {
				return BEARER_BARS[this.ccSymType][this.linearType][1];
			} else {
				return 0;
			}
		}

		/// <summary>
		/// Picks the side that gets the white offset cell, stores both matrices, then pads the
		/// narrower one by column count with type -1 cells. It always returns true.
		/// </summary>
		private bool addSepBar(C04[][] linearMatrix, C04[][] ccMatrix) {
			bool isUanComposite = (this.linearType == 11 && (this.ccSymType == 0 || this.ccSymType == 1));

			/*
			 * Sets a separation of variable equations to Cc according to width in case of CC-A/B and attachs.
			 */
			int separatorWidth = 0;
			if (isUanComposite) {
				// This local shadows the field of the same name, which is not changed here.
				int linearWidth = 0;
				int ccWidth = 0;

				for (int i = 0; i < linearMatrix[0].Length; i++) {
					linearWidth += (int) linearMatrix[0][i].getModuleWidth();
				}

				for (int j = 0; j < ccMatrix[0].Length; j++) {
					ccWidth += (int) ccMatrix[0][j].getModuleWidth();
				}

				// Example: a top width of 99 and a bottom width of 150 give 99 - 125 = -26, so the
				// top rows get a 26-module cell. A top of 200 and a bottom of 150 give 75, so the
				// bottom rows get a 75-module cell. A result of 0 adds nothing.
				separatorWidth = linearWidth - (ccWidth - 25);
			}

			// Each row is rebuilt one cell longer with the originals shifted right. Cell 0 becomes
			// white, with the table width or the offset, the height of the first cell, and no
			// interval.
			if (hasExtraBar() || (isUanComposite && separatorWidth > 0)) {
				C04[][] newCcMatrix = new C04[ccMatrix.Length][];

				float moduleHeight = ccMatrix[0][0].getModuleHeight();
				for (int k = 0; k < ccMatrix.Length; k++) {
					newCcMatrix[k] = new C04[ccMatrix[k].Length + 1];

					for (int m = 0; m < ccMatrix[k].Length; m++) {
						newCcMatrix[k][m + 1] = ccMatrix[k][m];
					}

					newCcMatrix[k][0] = new C04();
					newCcMatrix[k][0].setType(C04.CBMT_WHITE);

					if (isUanComposite) {
						newCcMatrix[k][0].setModuleWidth(separatorWidth);
					} else {
						newCcMatrix[k][0].setModuleWidth(BEARER_BARS[this.ccSymType][this.linearType][1]);
					}

					newCcMatrix[k][0].setModuleHeight(moduleHeight);
					newCcMatrix[k][0].setInterval(false);
				}

				this.ccBearerBarMatrix = newCcMatrix;
				this.ccBarMatrix = linearMatrix;
			} else if (hasNoneBar() || (isUanComposite && separatorWidth < 0)) {
				// Same for the top matrix; Math.Abs turns the negative offset into a width.
				C04[][] newLinearMatrix = new C04[linearMatrix.Length][];

				float moduleHeight = linearMatrix[0][0].getModuleHeight();
				for (int n = 0; n < linearMatrix.Length; n++) {
					newLinearMatrix[n] = new C04[linearMatrix[n].Length + 1];

					for (int p = 0; p < linearMatrix[n].Length; p++) {
						newLinearMatrix[n][p + 1] = linearMatrix[n][p];
					}

					newLinearMatrix[n][0] = new C04();
					newLinearMatrix[n][0].setType(C04.CBMT_WHITE);

					if (isUanComposite) {
						newLinearMatrix[n][0].setModuleWidth(Math.Abs(separatorWidth));
					} else {
						newLinearMatrix[n][0].setModuleWidth(BEARER_BARS[this.ccSymType][this.linearType][1]);
					}

					newLinearMatrix[n][0].setModuleHeight(moduleHeight);
					newLinearMatrix[n][0].setInterval(false);
				}

				this.ccBarMatrix = newLinearMatrix;
				this.ccBearerBarMatrix = ccMatrix;
			} else {
				this.ccBarMatrix = linearMatrix;
				this.ccBearerBarMatrix = ccMatrix;
			}

			//Concat Matrix each other.
			int nCol = Math.Max(this.ccBearerBarMatrix[0].Length, this.ccBarMatrix[0].Length);

			//if ccBearerBarMatrix is shorter than ccBarMatrix width, the ccBearerBarMatrix will be extended.
			if (nCol > this.ccBearerBarMatrix[0].Length) {
				// Fills each row up to nCol with new cells typed -1; no width, height or interval
				// is set on them.
				C04[][] forCCBearerBarMatrix = new C04[this.ccBearerBarMatrix.Length][];
				for (int i = 0; i < this.ccBearerBarMatrix.Length; i++) {
					forCCBearerBarMatrix[i] = new C04[nCol];

					for (int j = 0; j < this.ccBearerBarMatrix[i].Length; j++) {
						forCCBearerBarMatrix[i][j] = this.ccBearerBarMatrix[i][j];
					}

					for (int k = this.ccBearerBarMatrix[i].Length; k < nCol; k++) {
						forCCBearerBarMatrix[i][k] = new C04();
						forCCBearerBarMatrix[i][k].setType(-1);
					}
				}

				this.ccBearerBarMatrix = forCCBearerBarMatrix;
			}

			//if ccBarMatrix width is shorter than ccBearerBarMatrix width, the ccBarMatrix will be extended.
			if (nCol > this.ccBarMatrix[0].Length) {
				C04[][] forCCBarMatrix = new C04[this.ccBarMatrix.Length][];

				for (int i = 0; i < this.ccBarMatrix.Length; i++) {
					forCCBarMatrix[i] = new C04[nCol];

					for (int j = 0; j < this.ccBarMatrix[i].Length; j++) {
						forCCBarMatrix[i][j] = this.ccBarMatrix[i][j];
					}

					for (int k = this.ccBarMatrix[i].Length; k < nCol; k++) {
						forCCBarMatrix[i][k] = new C04();
						forCCBarMatrix[i][k].setType(-1);
					}
				}

				this.ccBarMatrix = forCCBarMatrix;
			}

			return true;
		}

		/// <summary>
		/// Runs only when the separator has more columns than the bottom matrix. It then pads the
		/// bottom and top matrices with type -1 cells to the separator's column count.
		/// </summary>
		private void completeToEqualSize() {
			if (this.guardBarMatrix[0].Length > this.ccBearerBarMatrix[0].Length) {
				C04[][] forCCBearerBarMatrix = new C04[this.ccBearerBarMatrix.Length][];
				float moduleHeight = this.ccBearerBarMatrix[0][0].getModuleHeight();
				for (int i = 0; i < this.ccBearerBarMatrix.Length; i++) {
					forCCBearerBarMatrix[i] = new C04[this.guardBarMatrix[0].Length];

					for (int j = 0; j < this.ccBearerBarMatrix[i].Length; j++) {
						forCCBearerBarMatrix[i][j] = this.ccBearerBarMatrix[i][j];
					}

					for (int k = this.ccBearerBarMatrix[i].Length; k < forCCBearerBarMatrix[i].Length; k++) {
						forCCBearerBarMatrix[i][k] = new C04();
						forCCBearerBarMatrix[i][k].setType(-1);
					}
				}

				this.ccBearerBarMatrix = forCCBearerBarMatrix;

				forCCBearerBarMatrix = new C04[this.ccBarMatrix.Length][];
				moduleHeight = this.ccBarMatrix[0][0].getModuleHeight();
				for (int i = 0; i < this.ccBarMatrix.Length; i++) {
					forCCBearerBarMatrix[i] = new C04[this.guardBarMatrix[0].Length];

					for (int j = 0; j < this.ccBarMatrix[i].Length; j++) {
						forCCBearerBarMatrix[i][j] = this.ccBarMatrix[i][j];
					}

					for (int k = this.ccBarMatrix[i].Length; k < forCCBearerBarMatrix[i].Length; k++) {

						forCCBearerBarMatrix[i][k] = new C04();
						forCCBearerBarMatrix[i][k].setType(-1);
					}
				}

				this.ccBarMatrix = forCCBearerBarMatrix;
			}
		}

		/// <summary>
		/// linearTypes 1 to 4 get three fixed rows, 5 to 11 get one row derived from the bottom
		/// matrix, and any other type gets one all-white row.
		/// </summary>
		private bool generateGuardBar() {
			if (this.linearType == 1 || this.linearType == 2 || this.linearType == 3 || this.linearType == 4) {
				int[][] WHIT_LINE = null;
				if (this.linearType == 1 || this.linearType == 3) {
					// Each row begins with four cells, alternately white and black: 3 + 1 + 93 + 1
					// = 98 modules, and 99 for the middle row. linearType 2 gives 54 and 55;
					// linearType 4 gives 71 and 72.
					WHIT_LINE = new int[3][] {new int[] {3, 1, 93, 1} ,
						new int[] {2, 1, 95, 1} ,
						new int[] {3, 1, 93, 1}
						};
				} else if (this.linearType == 2) {
					WHIT_LINE = new int[3][] {new int[] {3, 1, 49, 1} ,
						new int[] {2, 1, 51, 1} ,
						new int[] {3, 1, 49, 1}
						};
				} else if (this.linearType == 4) {
					WHIT_LINE = new int[3][] {new int[] {4, 1, 65, 1} ,
						new int[] {3, 1, 67, 1} ,
						new int[] {4, 1, 65, 1}
						};
				}

				this.guardBarMatrix = new C04[3][];
				for (int i = 0; i < 3; i++) {
					// Rows match the top matrix's column count, which must be at least four.
					this.guardBarMatrix[i] = new C04[this.ccBarMatrix[0].Length];

					for (int j = 0; j < 4; j++) {
						this.guardBarMatrix[i][j] = new C04();
						this.guardBarMatrix[i][j].setType(j % 2 == 0 ? C04.CBMT_WHITE : C04.CBMT_BLACK);
						this.guardBarMatrix[i][j].setModuleHeight(1);
						this.guardBarMatrix[i][j].setModuleWidth(WHIT_LINE[i][j]);
						this.guardBarMatrix[i][j].setInterval(false);
					}

					for (int k = 4; k < this.guardBarMatrix[i].Length; k++) {
						this.guardBarMatrix[i][k] = new C04();
						this.guardBarMatrix[i][k].setType(C04.CBMT_WHITE);
						this.guardBarMatrix[i][k].setModuleHeight(1);
						this.guardBarMatrix[i][k].setModuleWidth(1);
					}
				}
			} else if (this.linearType == 8 || this.linearType == 5 || this.linearType == 6 || this.linearType == 7 || this.linearType == 9 || this.linearType == 10 || this.linearType == 11) {
				// One cell per module of the bottom first row, leading cell included, so this row
				// can outgrow the other blocks; completeToEqualSize handles that case.
				int width = getLinearWidth();

				this.guardBarMatrix = new C04[1][];
				this.guardBarMatrix[0] = new C04[width];

				for (int i = 0; i < this.guardBarMatrix[0].Length; i++) {
					this.guardBarMatrix[0][i] = new C04();
					this.guardBarMatrix[0][i].setType(getBarColor(i));
					this.guardBarMatrix[0][i].setModuleHeight(1);
					this.guardBarMatrix[0][i].setModuleWidth(1);
				}
			} else {
				this.guardBarMatrix = new C04[1][];
				this.guardBarMatrix[0] = new C04[this.ccBarMatrix[0].Length];

				for (int i = 0; i < this.guardBarMatrix[0].Length; i++) {
					this.guardBarMatrix[0][i] = new C04();
					this.guardBarMatrix[0][i].setType(C04.CBMT_WHITE);
					this.guardBarMatrix[0][i].setModuleHeight(1);
					this.guardBarMatrix[0][i].setModuleWidth(1);
				}
			}

			return true;
		}

		/**
		 * This method determines the Compound symbology elements
		 * The width will be based on the x-dimension of the linear symbol.
		 */
		private int getLinearWidth() {
			// Includes any leading cell on the bottom matrix, so it can exceed the linearWidth
			// field by that cell's width.
			int width = 0;

			for (int i = 0; i < this.ccBearerBarMatrix[0].Length; i++) {
				width += (int) this.ccBearerBarMatrix[0][i].getModuleWidth();
			}

			return width;
		}

		/**
		 * This method will determine the Bar colors.
		 */
		private int getBarColor(int position) {
			// Position is a module offset in the separator. Example: linearType 5 with ccSymType 0
			// has a 4-module cell, so positions 0 to 7 are white; with linearWidth 96, positions
			// from 96 on are white.
			if (isAvoidZone(position)) {
				return C04.CBMT_WHITE;
			}

			if (isAlternateZone(position)) {
				return C04.CBMT_WHITE;
			}

			// Subtracts module widths until the position lands inside a module. Example with
			// widths 4, 3, 2 and position 8: 8 → 4 → 1, which picks the third module, spanning 7
			// and 8 (left 7, right 9).
			int mapped = position;
			int mappedWidth = 0;
			int totalMappedWidth = 0;
			int totalModWidth = 0;

			for (int i = 0; i < this.ccBearerBarMatrix[0].Length; i++) {
				mappedWidth = (int) this.ccBearerBarMatrix[0][i].getModuleWidth();
				totalModWidth += mappedWidth;

				if (mapped < mappedWidth) {
					if (isSpecialZone(position)) {
						return getSepColor(position, this.ccBearerBarMatrix[0][i], totalMappedWidth, totalModWidth);
					}

					// Outside special zones the separator inverts the module above it: a white
					// module gives black, any other type gives white.
					int type = this.ccBearerBarMatrix[0][i].getType();

					if (type == C04.CBMT_WHITE) {
						return C04.CBMT_BLACK;
					} else {
						return C04.CBMT_WHITE;
					}
				}

				mapped -= mappedWidth;
				totalMappedWidth = totalModWidth;
			}

			return C04.CBMT_WHITE;
		}

		private bool isAvoidZone(int position) {
			int avoidWidth = (this.linearType == 11) ? 0 : 4;

			if (getBearerBarWidth() > 0) {
				return position < getBearerBarWidth() + avoidWidth;
			} else {
				return position < avoidWidth;
			}
		}

		private bool isAlternateZone(int position) {
			int avoidWidth = (this.linearType == 11) ? 0 : 4;

			if (getBearerBarWidth() > 0) {
				return position >= (this.linearWidth + getBearerBarWidth()) - avoidWidth;
			} else {
				return position >= this.linearWidth - avoidWidth;
			}
		}

		/// <summary>
		/// Per-linearType ranges, counted after the table cell, where white modules are drawn as
		/// alternating stripes instead of being inverted.
		/// </summary>
		private bool isSpecialZone(int position) {
			int bearerWidth = getBearerBarWidth();
			if (bearerWidth < 0) {
				bearerWidth = 0;
			}

			int mappedPos = position - bearerWidth;

			// GS1 DataBar Support
			if (this.linearType == 5) {
				if ((mappedPos >= 18 && mappedPos <= 30) || (mappedPos >= 65 && mappedPos <= 77)) {
					return true;
				}
			} else if (this.linearType == 6) {
				if (mappedPos >= 18 && mappedPos <= 30) {
					return true;
				}
			} else if (this.linearType == 7) {
				if (mappedPos >= 18 && mappedPos <= 30) {
					return true;
				}
			} else if (this.linearType == 9) {
				// Six repeats with a period of 83; e.g. i = 1 covers 102..114 and 138..150.
				for (int i = 0; i < 6; i++) {
					if (mappedPos >= 19 + i * 83 && mappedPos <= 31 + i * 83) {
						return true;
					}

					if (mappedPos >= 55 + i * 83 && mappedPos <= 67 + i * 83) {
						return true;
					}
				}
			} else if (this.linearType == 10) {
				for (int i = 0; i < 6; i++) {
					if (mappedPos >= 19 + i * 83 && mappedPos <= 31 + i * 83) {
						return true;
					}

					if (mappedPos >= 55 + i * 83 && mappedPos <= 67 + i * 83) {
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// In a special zone a black module gives white, and a white module gives black at even
		/// offsets from its left edge; e.g. a white module spanning 20..24 gives black, white,
		/// black, white, black.
		/// </summary>
		private int getSepColor(int position, C04 bar, int left, int right) {
			if (bar.getType() == C04.CBMT_BLACK) {
				return C04.CBMT_WHITE;
			}

			if (position < left) {
				return C04.CBMT_WHITE;
			}

			if (position >= right) {
				return C04.CBMT_WHITE;
			}

			if ((position - left) % 2 != 0) {
				return C04.CBMT_WHITE;
			}

			return C04.CBMT_BLACK;
		}

	} //End of Class

}//End of Package
