using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources {
	/// <summary>
	/// Codabar coding
	/// </summary>
	internal class C00 : Native.A00 {
		private const int NarrowBar = 1;

		private const int NarrowSpace = 1;

		private const int WideBar = 2;

		private const int WideSpace = 2;

		private const int CharModules = 7;

		private static char[] Characters = new char[] {
			'0',
			'1',
			'2',
			'3',
			'4',
			'5',
			'6',
			'7',
			'8',
			'9',
			'-',
			'$',
			':',
			'/',
			'.',
			'+',
			'A',
			'B',
			'C',
			'D'
		};

		private static int[][] Patterns = new int[][] {
			new int[] {
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				WideBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				WideBar,
				WideSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				NarrowBar,
				NarrowSpace,
				WideBar
			},
			new int[] {
				WideBar,
				WideSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				NarrowBar
			},
			new int[] {
				WideBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				WideSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				WideBar
			},
			new int[] {
				NarrowBar,
				WideSpace,
				NarrowBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				WideSpace,
				WideBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar
			},
			new int[] {
				WideBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				WideBar,
				NarrowSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				WideBar,
				WideSpace,
				NarrowBar,
				NarrowSpace,
				NarrowBar
			},
			new int[] {
				WideBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				WideBar
			},
			new int[] {
				WideBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				NarrowBar,
				NarrowSpace,
				WideBar
			},
			new int[] {
				WideBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				WideBar,
				NarrowSpace,
				WideBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				WideBar,
				WideSpace,
				NarrowBar,
				WideSpace,
				NarrowBar
			},
			new int[] {
				NarrowBar,
				WideSpace,
				NarrowBar,
				WideSpace,
				NarrowBar,
				NarrowSpace,
				WideBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				NarrowBar,
				WideSpace,
				WideBar
			},
			new int[] {
				NarrowBar,
				NarrowSpace,
				NarrowBar,
				WideSpace,
				WideBar,
				WideSpace,
				NarrowBar
			}
		};

		private char startCharacter;

		private char stopCharacter;

		/// <summary>
		/// init the Coder
		/// </summary>	
		public C00() {
			base.bcp = 0;
			base.bdf = Native.A00.bcm;
			base.bdg = Native.A00.bcn;
			base.bdh = Native.A00.bcn;
			base.bdi = Native.A00.bcn;
			base.bdj = 2;
			base.bdk = 0;
			this.startCharacter = 'A';
			this.stopCharacter = 'A';
		}

		/// <summary>
		/// validat the input is between 0~9 or one of - $ : / . +
		/// </summary>
		/// <param name="aCharVal">val of charactor</param>
		/// <returns>true=valid</returns>
		protected override bool validate(int aCharVal) {
			return
				(aCharVal >= '0' && aCharVal <= '9')
				||
				aCharVal == '-' || aCharVal == '$' || aCharVal == ':' || aCharVal == '/' || aCharVal == '.' || aCharVal == '+';
		}

		/// <summary>
		/// validat the input
		/// </summary>
		/// <param name="srcValSeq">source val sequence</param>
		/// <returns>val sequence</returns>
		public sealed override int[] validate(int[] srcValSeq) {
			return C01.filterFunctionCharacter(srcValSeq);
		}

		/// <summary>
		/// convert the user input to valid content sequence val
		/// </summary>
		/// <param name="userInput">source user input</param>
		/// <returns>code word sequence</returns>
		public override int[] convertCodeword(C01 userInput) {
			return userInput.getValidMsgValSeq(true);
		}

		/// <summary>
		/// append the check sum to codewordSeq, not implement
		/// </summary>
		/// <param name="codewordSeq">the code word sequence, user's content</param>
		/// <returns>the vode words + check sum</returns>
		public sealed override int[] appendCheckSum(int[] codewordSeq) {
			return codewordSeq;
		}

		/// <summary>
		/// Translate the codewordSeq with start char and stop char to bar module distance
		/// </summary>
		/// <param name="codewordSeq">the code word sequence, user's content + check sum</param>
		/// <returns>the bar distance width</returns>
		public sealed override E04[] translate(int[] codewordSeq) {
			int i;
			E04[] res = new E04[getBarCount(codewordSeq)];
			for(i = 0; i < res.Length; i++) {
				res[i] = new E04();
			}
			int barIdx = 0;
			barIdx = appendBars(res, barIdx, Patterns[getCharIndex(this.startCharacter)], false);
			for(int msgIdx = 0; msgIdx < codewordSeq.Length; msgIdx++) {
				int val = getCharIndex(codewordSeq[msgIdx]);
				if(val < 20) {
					barIdx = appendBars(res, barIdx, Patterns[val], false);
				}
			}
			appendBars(res, barIdx, Patterns[getCharIndex(this.stopCharacter)], true);
			return res;
		}

		/// <summary>
		/// Encode the codewordSeq to bar module matrix, not implement
		/// </summary>
		/// <param name="codewordSeq">the code word sequence, user's content + check sum</param>
		/// <returns>the bar module matrix</returns>
		public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq) {
			return null;
		}

		private int getCharIndex(int charVal) {
			for(int i = 0; i < Characters.Length; i++) {
				if(charVal == Characters[i]) {
					return i;
				}
			}
			return -1;
		}

		private int getBarCount(int[] codewordSeq) {
			int i = 0;
			i += (codewordSeq.Length + 2) * CharModules;
			return i;
		}

		private int appendBars(E04[] bars, int startIdx, int[] pattern, bool isLast) {
			int j = startIdx;
			for(int i = 0; i < pattern.Length; i++) {
				if(i % 2 == 0) {
					bars[j].setType(0);
				} else {
					bars[j].setType(1);
				}
				bars[j].setModuleWidth(pattern[i]);
				bars[j].setInterval(i == pattern.Length - 1 && !isLast);
				j++;
			}
			return j;
		}

		/// <summary>
		/// Get the human readable interpretation
		/// </summary>
		/// <param name="msgSeqVal">the message value sequence</param>
		/// <param name="hasChecksum">true=with checksum</param>
		/// <returns>interpretation</returns>
		public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum) {
			E05[] val = new E05[1];
			val[0] = new E05();
			val[0].textStr = F00.convertToString(filterValidChars(msgSeqVal));
			val[0].distanceY = base.bdd;
			return val;
		}

		private int[] filterValidChars(int[] srcValSeq) {
			int count = 0;
			int i;
			for(i = 0; i < srcValSeq.Length; i++) {
				if(validate(srcValSeq[i])) {
					count++;
				}
			}
			int[] res = new int[count];
			count = 0;
			for(int j = 0; j < srcValSeq.Length; j++) {
				if(validate(srcValSeq[j])) {
					res[count++] = srcValSeq[j];
				}
			}
			return res;
		}

		/// <summary>
		/// set the start char
		/// </summary>
		/// <param name="startChar">A~D</param>
		public void setStartChar(char startChar) {
			if(startChar >= 'A' && startChar <= 'D') {
				this.startCharacter = startChar;
			} else {
				this.startCharacter = 'A';
			}
		}

		/// <summary>
		/// set the end char
		/// </summary>
		/// <param name="stopChar">A~D</param>
		public void setStopChar(char stopChar) {
			if(stopChar >= 'A' && stopChar <= 'D') {
				this.stopCharacter = stopChar;
			} else {
				this.stopCharacter = 'A';
			}
		}
	}
}
