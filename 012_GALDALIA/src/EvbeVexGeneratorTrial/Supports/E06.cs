/*
 * Encodes digits as one row of bars. validate accepts only codes '0' to '9', and convertCodeword
 * passes the message values through unchanged. translate writes a left guard, five widths per
 * digit from BAR_CODE, and a right guard. Each written bar is black with an interval after it,
 * except the last. appendCheckSum adds nothing, and convertToHRI returns the message as one text
 * line.
 */
using GALDALIA.EvbeVexGeneratorTrial.Native;

#region Using directives

#endregion

namespace GALDALIA.EvbeVexGeneratorTrial.Supports {
	/// <summary>
	/// バーコード・タイプ
	/// UPC-A, UPC-A EXT, UPC-E, UPC-E EXT
	/// </summary>
	internal class E06 : A00 {
		private static int
			BAR_WIDTH_1 = 1, //Width of 1 Module
			BAR_WIDTH_2 = 2, //Width of 2 Modules
			BAR_WIDTH_5 = 5; //Width of 5 Modules

		private static char[] PARITIES = {'0', '1', '2', '3', '4', '5', '6', '7', '8', '9'};

		/// <summary>
		/// Guards span 5 modules each; every BAR_CODE digit has two width-2 bars among five, so it
		/// spans 7 modules.
		/// </summary>
		private static int[] LEFT_GUARD = {BAR_WIDTH_2, BAR_WIDTH_2, BAR_WIDTH_1};
		private static int[] RIGHT_GUARD = {BAR_WIDTH_2, BAR_WIDTH_1, BAR_WIDTH_2};

		// 開始コードを除くバーの太さの配列の配列
		private static int[][] BAR_CODE = new int[][] {
			new int[] {1, 1, 2, 2, 1},
			new int[] {2, 1, 1, 1, 2},
			new int[] {1, 2, 1, 1, 2},
			new int[] {2, 2, 1, 1, 1},
			new int[] {1, 1, 2, 1, 2},
			new int[] {2, 1, 2, 1, 1},
			new int[] {1, 2, 2, 1, 1},
			new int[] {1, 1, 1, 2, 2},
			new int[] {2, 1, 1, 2, 1},
			new int[] {1, 2, 1, 2, 1}
		};

		public E06() : base() {
			this.ENC_SIZE_SCALE = 2;
			this.LINEAR_MH = 3f;
			this._MIN_COLS = _MIN_COLS_C;
			this._MAX_COLS = _MAX_COLS_C;
			this._MIN_ROWS = _MAX_COLS_C;
			this._MAX_ROWS = _MAX_COLS_C;
			this._COLUMNS = 2;
			this._ROWS = 0;
		}

		protected override bool validate(int aCharVal) {
			// Accepts codes 48 to 57, the ASCII digits.
			return ((aCharVal >= 48) && (aCharVal <= 57));
		}

		/// <summary>
		/// 対象文字列の有効性を検証する。
		/// 不正な文字または機能コードの後にエラーがあるときは、機能コードだけを含むようにしてデータ列を修正した後に返却する。
		/// </summary>
		/// <param name="srcValSeq">エンコードする文字列の値列</param>
		/// <returns>エンコードする文字列の値列</returns>
		public sealed override int[] validate(int[] srcValSeq) {
			return A01.filterFunctionCharacter(srcValSeq);
		}

		/// <summary>
		/// コード・ワードを生成する。
		/// </summary>
		/// <param name="userInput">バーコード・オブジェクト</param>
		/// <returns>コード・ワード</returns>
		public override int[] convertCodeword(A01 userInput) {
			// codeword = dataword
			return userInput.getValidMsgValSeq(true);
		}

		/// <summary>
		/// チェック・サムを付加する。
		/// </summary>
		/// <param name="codewordSeq">コードワードの配列</param>
		/// <returns>チェック・サムの付加されたコードワードの配列</returns>
		public sealed override int[] appendCheckSum(int[] codewordSeq) {
			// nothing to do
			return codewordSeq;
		}

		/// <summary>
		/// コード・"ワード"を"バー(連続した空きペア)"表現に変換する。
		/// </summary>
		/// <param name="codewordSeq">コードワードの配列</param>
		/// <returns>バーの配列</returns>
		public override C04[] translate(int[] codewordSeq) {
			// Sized for every codeword, so a non-digit leaves five trailing slots untouched; e.g.
			// '1', 'A', '2' allocate 21 blocks but fill 16.
			C04[] retBars = new C04[getBarBlockMaxCount(codewordSeq)];

			for (int i = 0; i < retBars.Length; i++) {
				retBars[i] = new C04();
			}

			int barCnt = 0;

			barCnt = setBar(retBars, barCnt, LEFT_GUARD, false);

			for (int i = 0; i < codewordSeq.Length; i++) {
				// e.g. code 53 gives 5, which selects {2, 1, 2, 1, 1}.
				int charVal = (int) (codewordSeq[i] - '0');

				if ((charVal >= 0) && (charVal <= 9)) {
					barCnt = setBar(retBars, barCnt, BAR_CODE[charVal], false);
				}
			}

			setBar(retBars, barCnt, RIGHT_GUARD, true);

			return retBars;
		}

		public override C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
			return null;
		}

		// 開始コードを除くバーの個数を換算する
		private int getBarBlockMaxCount(int[] codewordSeq) {
			// Counts bars, not modules; e.g. 4 digits give 3 + 3 + 20 = 26.
			int width = LEFT_GUARD.Length + RIGHT_GUARD.Length;
			width += codewordSeq.Length * BAR_CODE[0].Length;

			return width;
		}

		// ガードバーおよびコード・ワードからバーを生成する。
		private int setBar(C04[] barBlocks, int barOffset, int[] widthArray, bool isLast) {
			// Returns the next free index, which the caller passes on to the next call.
			int cnt = barOffset;

			for (int i = 0; i < widthArray.Length; i++) {
				barBlocks[cnt].setType(C04.CBMT_BLACK);
				barBlocks[cnt].setModuleWidth(widthArray[i]);
				// isLast clears the interval only after the final bar.
				barBlocks[cnt].setInterval(((i < (widthArray.Length - 1)) || (!isLast)));
				cnt++;
			}

			return cnt;
		}

		/// <summary>
		/// コードのタイプによるHRI表示用の文字列への変換を行う。(必要であれば)
		/// </summary>
		/// <param name="msgSeqVal">HRI表示用の文字列へ変換される文字列</param>
		/// <param name="hasChecksum">チェック・サムが付加されているかどうかのフラグ</param>
		/// <returns>コードのタイプによるHRI表示用の文字列</returns>
		public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
			// hasChecksum is not used.
			C05[] hri = new C05[1];
			hri[0] = new C05();
			hri[0].textStr = F07.convertToString(msgSeqVal);
			hri[0].distanceY = SPLIT_SEP;

			return hri;
		}
	} //End of Class
} //End of Package
