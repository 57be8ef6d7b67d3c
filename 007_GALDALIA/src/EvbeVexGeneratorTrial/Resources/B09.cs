/*
 * Turns a validated input value sequence into a flat list of output values: header values first,
 * then the data split into runs, each run handed to an encoder for its mode. processMessage
 * filters the input, takes the control manager from the same input object and only then starts
 * encoding. In automatic mode a loop alternates between decision makers, which measure how long
 * the current mode should run, and checkNextMode, which scores each mode's cost over the values
 * ahead. mValues and mLength form the shared output buffer that each assignValue call appends to,
 * and mModeMode carries the chosen mode from one loop pass to the next.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	internal class B09
	{
		private const int AUTO_MODE = 0;
		private const int NUMERIC_MODE = 1;
		private const int ALPHANUMERIC_MODE = 2;
		private const int BINARY_MODE = 3;
		private const int KANJI_MODE = 4;
		private const int ESCAPE_MODE = 5;
		private const int MACRO_MODE = 6;

		/// <summary>
		/// AUTO_MODE, the constructor's value, selects the automatic loop; 1 to 6 encode everything
		/// in one mode, and any other value leaves only the header values in the output.
		/// </summary>
		public int sysMode;
		/// <summary>
		/// Holds B07.MAX_NUM entries, of which only the first mLength are written.
		/// </summary>
		private int[] mValues;
		private int mLength;
		private int[] mFormattedMsgSeq;
		/// <summary>
		/// Mode of the run being encoded; the decision makers change it to set the mode of the next
		/// run.
		/// </summary>
		private int mModeMode;
		private A02 mCustMgr;

		public B09()
		{
			sysMode = AUTO_MODE;
			mValues = new int[B07.MAX_NUM];			
			this.clear();
		}


		/// <summary>
		/// Only called from the constructor, where sysMode is still AUTO_MODE, so the default
		/// branch sets mModeMode to NUMERIC_MODE.
		/// </summary>
		private void clear()
		{
			mLength = 0;
			mFormattedMsgSeq = null;
			mCustMgr = null;
			switch (sysMode)
			{
			case NUMERIC_MODE:
			case ALPHANUMERIC_MODE:
			case BINARY_MODE:
			case KANJI_MODE:
			case ESCAPE_MODE:
			case MACRO_MODE:
				mModeMode = sysMode;
				break;
			default:
				mModeMode = NUMERIC_MODE;
				break;
			}
		}

		/// <summary>
		/// Returns the buffer itself, not a copy; entries from getLength() onward have not been
		/// written.
		/// </summary>
		public int[] getValues()
		{
			return mValues;
		}

		public int getLength()
		{
			return mLength;
		}

		/// <summary>
		/// mCustMgr must be set before either startEncodation runs, because checkHeadTail and
		/// checkGS1ModeDesignator read it before any data is encoded.
		/// </summary>
		public void processMessage(A01 userInput)
		{			
			int[] srcMsgSeq = userInput.getValidMsgValSeq(true);
			int[] castMsgSeq = new int[srcMsgSeq.Length];
			int castMsgLength = 0;
			for (int i=0; i<srcMsgSeq.Length; i++)
			{
				// Values in 1704194..1704199 and 1704210..1704215 are dropped and all others,
				// 1704224 included, are kept in order; nothing is added, so castMsgSeq sized to
				// the input is large enough.
				if (srcMsgSeq[i] >= 1704194 && srcMsgSeq[i] <= 1704199)
					continue;
				if (srcMsgSeq[i] >= 1704210 && srcMsgSeq[i] <= 1704215)
					continue;
				if (srcMsgSeq[i] == 1704224)
				{
					castMsgSeq[castMsgLength++] = 1704224;
				}
				else
				{
					castMsgSeq[castMsgLength++] = srcMsgSeq[i];
				}
			}
			// Trims to the kept count; e.g. five inputs with one dropped give a four-value array.
			mFormattedMsgSeq = new int[castMsgLength];
			Array.Copy(castMsgSeq, 0, mFormattedMsgSeq, 0, castMsgLength);
			mCustMgr = userInput.getCtrlFuncMgr();
			if (sysMode == AUTO_MODE)
			{
				startEncodation(mFormattedMsgSeq, 0, mFormattedMsgSeq.Length, userInput);
			}
			else
			{
				startEncodation(mFormattedMsgSeq, 0, mFormattedMsgSeq.Length, sysMode, userInput);
			}
		}

		/// <summary>
		/// Encodes the whole range in the given mode after the header values; a mode outside
		/// NUMERIC_MODE..MACRO_MODE emits only the headers.
		/// </summary>
		private void startEncodation(int[] msgSeq, int start, int length, int mode, A01 userInput)
		{
			this.checkHeadTail();
			this.checkGS1ModeDesignator();
			this.applyGS1FNC1(userInput);
			switch (mode)
			{
				default:
					return;
				case NUMERIC_MODE:
					this.processToNumeric(msgSeq, start, length);
					return;
				case ALPHANUMERIC_MODE:
					this.processToAlphanumeric(msgSeq, start, length);
					return;
				case BINARY_MODE:
					this.processToBinary(msgSeq, start, length);
					return;
				case KANJI_MODE:
					this.processToKanji(msgSeq, start, length);
					return;
				case ESCAPE_MODE:
					this.processToESCAPE(msgSeq, start, length);
					return;
				case MACRO_MODE:
					this.processToMacro(msgSeq, start, length);
					return;
			}
		}

		/// <summary>
		/// Starts in NUMERIC_MODE and repeats: the decision maker for mModeMode returns how many
		/// values to encode in that mode, those are encoded, and mModeMode may already hold the
		/// next mode. A run can be zero long when the first value examined selects another mode;
		/// the matching processTo method is still called for it.
		/// </summary>
		private void startEncodation(int[] msgSeq, int start, int length, A01 userInput)
		{
			int curIndex = 0;
			this.checkHeadTail();
			this.checkGS1ModeDesignator();
			this.applyGS1FNC1(userInput);
			mModeMode = NUMERIC_MODE;
			while (curIndex < length)
			{
				// The decision makers treat length as an end index, not a count; the two agree
				// here because processMessage passes start 0.
				int tempIndex = start + curIndex; int operatedLength = 0;
				switch (mModeMode)
				{
					case NUMERIC_MODE:
						operatedLength = generalNumericDecisionMaker(msgSeq, tempIndex, length);
						this.processToNumeric(msgSeq, tempIndex, operatedLength);
						break;
					case ALPHANUMERIC_MODE:
						operatedLength = generalAlphanumericDecisionMaker(msgSeq, tempIndex, length);
						this.processToAlphanumeric(msgSeq, tempIndex, operatedLength);
						break;
					case BINARY_MODE:
						operatedLength = generalBinaryDecisionMaker(msgSeq, tempIndex, length);
						this.processToBinary(msgSeq, tempIndex, operatedLength);
						break;
					case KANJI_MODE:
						operatedLength = generalKanjiDecisionMaker(msgSeq, tempIndex, length);
						this.processToKanji(msgSeq, tempIndex, operatedLength);
						break;
					case ESCAPE_MODE:
						operatedLength = generalESCAPEDecisionMaker(msgSeq, tempIndex, length);
						this.processToESCAPE(msgSeq, tempIndex, operatedLength);
						break;
					case MACRO_MODE:
						operatedLength = generalMacroDecisionMaker(msgSeq, tempIndex, length);
						this.processToMacro(msgSeq, tempIndex, operatedLength);
						break;
				}
				curIndex += operatedLength;
			}
		}

		//complete head and tail if special features enabled!
		private void checkHeadTail()
		{
			// Checks the three structured-append items in this order and writes the header for the
			// first one found at position 0, so at most one of APPEND_H1, APPEND_H2 and APPEND_H3
			// is written.
			A00 structuredAppend = mCustMgr.getCtrlItem(2760704);
			if (structuredAppend != null && structuredAppend.getPos() == 0)
			{
				this.assignValue(B07.APPEND_H1);
				return;
			}
			structuredAppend = mCustMgr.getCtrlItem(2760705);
			if (structuredAppend != null && structuredAppend.getPos() == 0)
			{
				this.assignValue(B07.APPEND_H2);
				return;
			}
			structuredAppend = mCustMgr.getCtrlItem(2760706);
			if (structuredAppend != null && structuredAppend.getPos() == 0)
			{
				this.assignValue(B07.APPEND_H3);
				return;
			}
		}

		private void checkGS1ModeDesignator()
		{
			A00 macroCtrlInfo = mCustMgr.getMacroCtrlItem();
			if (macroCtrlInfo != null)
			{
				// The item packs a flag in the high 16 bits and sym in the low 16 bits; e.g. flag
				// 2 and sym 3 give designator ((2%16)<<4) + (16 - 2%16) = 32 + 14 = 46.
				int value = macroCtrlInfo.getValue();
				int flag = ((value>>16)&0xffff);
				int sym = (value&0xffff);
				int designator = ((flag%16)<<4)+(16-(sym-1)%16);
				this.assignValue(B07.MACRO_EP);
				this.assignValue(designator);
				A00 fileIdCtrlInfo = mCustMgr.getFileIdCtrlItem();
				int fileValue = 0;
				if (fileIdCtrlInfo != null)
				{
					fileValue = fileIdCtrlInfo.getValue();
				}
				// The file id is split base 254, each part plus one: 600 gives 600/254+1 = 3 and
				// 600%254+1 = 93, and no file id item gives 1 and 1.
				this.assignValue(fileValue/254+1);
				this.assignValue(fileValue%254+1);
			}
		}

		private void applyGS1FNC1(A01 userInput)
		{
            // Runs after the structured-append header and the macro designator, so CHANGE_FNC1
            // follows them and comes before all data values.
            if (userInput.getFeatureSupport().isFNC1In1stPos())
			{
				this.assignValue(B07.CHANGE_FNC1);
			}
		}

		/// <summary>
		/// No switch value is written before numeric codewords, unlike the other processTo methods;
		/// numeric is also the mode the automatic loop starts in.
		/// </summary>
		private void processToNumeric(int[] msgSeq, int start, int length)
		{
			int[] codewordSeq = B04.encodeNumeric(msgSeq, start, length, mCustMgr);
			// Encoder output is read with element 0 as a count, which is why lengthGiven is false
			// here and in the other processTo methods.
			this.assignValue(codewordSeq, false);
		}

		private void processToAlphanumeric(int[] msgSeq, int start, int length)
		{
			int[] codewordSeq = B01.encodeAlphanumeric(msgSeq, start, length, mCustMgr);
			this.assignValue(B07.SWITCH_TO_ALPHANUMERIC);
			this.assignValue(codewordSeq, false);
		}

		private void processToBinary(int[] msgSeq, int start, int length)
		{
			int[] codewordSeq = B10.encodeBinary(msgSeq, start, length, mCustMgr);
			this.assignValue(B07.SWITCH_TO_BINARY);
			this.assignValue(codewordSeq, false);
		}

		private void processToKanji(int[] msgSeq, int start, int length)
		{
			int[] codewordSeq = B08.encodeKanji(msgSeq, start, length);
			this.assignValue(B07.SWITCH_TO_KANJI);
			this.assignValue(codewordSeq, false);
		}

		private void processToESCAPE(int[] msgSeq, int start, int length)
		{
			int[] codewordSeq = B05.encodeEscape(msgSeq, start, length);
			this.assignValue(B07.SWITCH_TO_ESCAPE);
			this.assignValue(codewordSeq, false);
		}

		private void processToMacro(int[] msgSeq, int start, int length)
		{
			// Passes the output length the buffer will have once MACRO_DESTINATION below is
			// written; e.g. with 5 values already out, encodeMacro gets 6.
			int curDataLength = this.getLength() + 1;
			int[] codewordSeq = B06.encodeMacro(msgSeq, start, length, curDataLength);
			this.assignValue(B07.MACRO_DESTINATION);
			this.assignValue(codewordSeq, false);
		}

		/// <summary>
		/// Digit pairs are taken two at a time without calling checkNextMode; any other value, a
		/// lone final digit included, calls checkNextMode from that position and ends the run only
		/// if another mode wins. E.g. from index 0 over 12345, i visits 0, 2 and 4, and only index
		/// 4 is checked.
		/// </summary>
		private int generalNumericDecisionMaker(int[] inputMsgSeq, int startIndex, int length)
		{
			int i = startIndex;
			for (; i<length; i++)
			{
				if (i<length-1 && isDigit(inputMsgSeq[i]) && isDigit(inputMsgSeq[i+1]))
				{
					i++;
					continue;
				}
				int nextMode = checkNextMode(inputMsgSeq, i, length);
				if (nextMode != mModeMode)
				{
					mModeMode = nextMode;
					break;
				}
			}
			return (i-startIndex);
		}

		/// <summary>
		/// Values 0..255 and 1704224 stay in the run unchecked; any other value calls checkNextMode
		/// and ends the run only when a different mode wins, so such a value can still be encoded
		/// in this mode.
		/// </summary>
		private int generalAlphanumericDecisionMaker(int[] inputMsgSeq, int startIndex, int length)
		{
			int i = startIndex;
			for (; i<length; i++)
			{
				if (inputMsgSeq[i] == 1704224 || (inputMsgSeq[i] >= 0 && inputMsgSeq[i] <= 255))
				{}
				else
				{
					int nextMode = checkNextMode(inputMsgSeq, i, length);
					if (nextMode != mModeMode)
					{
						mModeMode = nextMode;
						break;
					}
				}
			}
			return (i-startIndex);
		}

		/// <summary>
		/// Uses the same test as the alphanumeric maker; the two differ only in which mode they
		/// keep.
		/// </summary>
		private int generalBinaryDecisionMaker(int[] inputMsgSeq, int startIndex, int length)
		{
			int i = startIndex;
			for (; i<length; i++)
			{	
				if (inputMsgSeq[i] == 1704224 || (inputMsgSeq[i] >= 0 && inputMsgSeq[i] <= 255))
				{}
				else
				{
					int nextMode  = checkNextMode(inputMsgSeq, i, length);
					if (nextMode != mModeMode)
					{
						mModeMode = nextMode;
						break;
					}
				}
			}
			return (i-startIndex);
		}

		/// <summary>
		/// Unlike the makers above, a value outside isSpecialGroup always ends the run: if
		/// checkNextMode picks Kanji again, mModeMode is forced to NUMERIC_MODE.
		/// </summary>
		private int generalKanjiDecisionMaker(int[] inputMsgSeq, int startIndex, int length)
		{
			int i = startIndex;
			for (; i<length; i++)
			{	
				if (!isSpecialGroup(inputMsgSeq[i]))
				{
					int nextMode  = checkNextMode(inputMsgSeq, i, length);
					if (nextMode != mModeMode)
					{
						mModeMode = nextMode;
						break;
					}
					else
					{
						mModeMode = NUMERIC_MODE;
						break;
					}
				}
			}
			return (i-startIndex);
		}

		/// <summary>
		/// Keeps values 32..94; any other value ends the run, with the same fallback to
		/// NUMERIC_MODE as the Kanji maker.
		/// </summary>
		private int generalESCAPEDecisionMaker(int[] inputMsgSeq, int startIndex, int length)
		{
			int i = startIndex;
			for (; i<length; i++)
			{	
				if (inputMsgSeq[i] >= 32 && inputMsgSeq[i] <= 94)
				{}
				else
				{
					int nextMode  = checkNextMode(inputMsgSeq, i, length);
					if (nextMode != mModeMode)
					{
						mModeMode = nextMode;
						break;
					}
					else
					{
						mModeMode = NUMERIC_MODE;
						break;
					}
				}
			}
			return (i-startIndex);
		}

		/// <summary>
		/// Keeps values 0..255; any other value ends the run, with the same NUMERIC_MODE fallback.
		/// </summary>
		private int generalMacroDecisionMaker(int[] inputMsgSeq, int startIndex, int length)
		{
			int i = startIndex;
			for (; i<length; i++)			
			{
				if (inputMsgSeq[i] < 0 || inputMsgSeq[i] > 255)
				{
					int nextMode  = checkNextMode(inputMsgSeq, i, length);
					if (nextMode != mModeMode)
					{
						mModeMode = nextMode;
						break;
					}
					else
					{
						mModeMode = NUMERIC_MODE;
						break;
					}
				}
			}
			return (i-startIndex);
		}

		private int checkNextMode(int[] msgSeq, int start, int length)
		{
			//numeric, alphanumeric, byte, kanji, escape, esmacro
			float pureBitCountForNumeric = 0;
			// Start costs are the price of leaving mModeMode: 0 for the current mode and, when in
			// numeric, 1 for the others (1.25 for macro); otherwise 1 for numeric, 2 for the
			// others and 2.25 for macro.
			float pureBitCountForAlphanumeric = 1;
			float pureBitCountForBinary = 1;
			float pureBitCountForKanji = 1;
			float pureBitCountForESCAPE = 1;
			float pureBitCountForMacro = 1.25f;
			if (mModeMode != NUMERIC_MODE)
			{
				pureBitCountForNumeric = 1;
				pureBitCountForAlphanumeric = 2;
				pureBitCountForBinary = 2;
				pureBitCountForKanji = 2;
				pureBitCountForESCAPE = 2;
				pureBitCountForMacro = 2.25f;
			}
			switch (mModeMode)
			{
				case ALPHANUMERIC_MODE:
					pureBitCountForAlphanumeric = 0;
					break;
				case BINARY_MODE:
					pureBitCountForBinary = 0;
					break;
				case KANJI_MODE:
					pureBitCountForKanji = 0;
					break;
				case ESCAPE_MODE:
					pureBitCountForESCAPE = 0;
					break;
				case MACRO_MODE:
					pureBitCountForMacro = 0;
					break;
			}
			bool checkFlag;
			for (int i=start; i < length; i++)
			{
				int value = msgSeq[i];
				// Per-value costs: numeric adds 0.5 per digit but rounds up before adding 2 for
				// 128..255 or 1 for anything else, so a digit then a letter costs ceil(0.5)+1 = 2.
				// Alphanumeric, binary and Kanji add 2/3 for their own set, then 8/3, 8/3, 13/3
				// for 128..255 or 4/3, 4/3, 10/3 otherwise. Escape adds 0.75, 4.25 or 3.25, and
				// macro adds 4 for the control values and 1 for the rest.
				if (isDigit(value))
				{
					pureBitCountForNumeric += 0.5f;
				} 
				else if (isGBK(value))
				{
					pureBitCountForNumeric = (float)Math.Ceiling(pureBitCountForNumeric) + 2;
				} 
				else
				{
					pureBitCountForNumeric = (float)Math.Ceiling(pureBitCountForNumeric) + 1;
				}
				if (isNumericGroup(value))
				{
					pureBitCountForAlphanumeric += 0.6666667f;
				} 
				else if (isGBK(value))
				{
					pureBitCountForAlphanumeric += 2.6666667f;
				} 
				else
				{
					pureBitCountForAlphanumeric += 1.3333334f;
				}
				if (isAlphabetGroup(value))
				{
					pureBitCountForBinary += 0.6666667f;
				} 
				else if (isGBK(value))
				{
					pureBitCountForBinary += 2.6666667f;
				} 
				else
				{
					pureBitCountForBinary += 1.3333334f;
				}
				if (isSpecialGroup(value))
				{
					pureBitCountForKanji += 0.6666667f;
				} 
				else if (isGBK(value))
				{
					pureBitCountForKanji += 4.3333335f;
				} 
				else
				{
					pureBitCountForKanji += 3.3333333f;
				}
				if (isASCIISpecialGroup(value))
				{
					pureBitCountForESCAPE += 0.75f;
				} 
				else if (isGBK(value))
				{
					pureBitCountForESCAPE += 4.25f;
				} 
				else
				{
					pureBitCountForESCAPE += 3.25f;
				}
				if (isSpecialFunctionCharacter(value))
				{
					pureBitCountForMacro += 4;
				} else if (value == 1704224)
				{
					pureBitCountForMacro += 4;
				} 
				else
				{
					pureBitCountForMacro += 1;
				}
				// From the fourth value on, a mode wins early if its cost plus 1 beats the others;
				// the checks run numeric, macro, escape, binary, Kanji, alphanumeric, and numeric
				// takes ties. E.g. in NUMERIC_MODE over 1234: numeric 2, alphanumeric, binary and
				// Kanji 1+4*2/3 ≈ 3.67, escape 4, macro 5.25, so 2+1 beats them all and
				// NUMERIC_MODE is returned.
				checkFlag = (i+1-start >= 4);
				if (checkFlag)
				{
					float value_1;
					value_1 = pureBitCountForNumeric+1.0f;
					if (value_1 <= pureBitCountForAlphanumeric
						&& value_1 <= pureBitCountForBinary
						&& value_1 <= pureBitCountForKanji
						&& value_1 <= pureBitCountForESCAPE
						&& value_1 <= pureBitCountForMacro)
					{
						return NUMERIC_MODE;
					}
					value_1 = pureBitCountForMacro+1.0f;
					if (value_1 <= pureBitCountForNumeric
						&& value_1 < pureBitCountForAlphanumeric
						&& value_1 < pureBitCountForBinary
						&& value_1 < pureBitCountForKanji
						&& value_1 < pureBitCountForESCAPE)
					{
						return MACRO_MODE;
					}
					value_1 = pureBitCountForESCAPE+1.0f;
					if (value_1 < pureBitCountForNumeric
						&& value_1 < pureBitCountForAlphanumeric
						&& value_1 < pureBitCountForBinary
						&& value_1 < pureBitCountForKanji
						&& value_1 < pureBitCountForMacro)
					{
						return ESCAPE_MODE;
					}
					value_1 = pureBitCountForBinary+1.0f;
					if (value_1 < pureBitCountForNumeric
						&& value_1 < pureBitCountForAlphanumeric
						&& value_1 < pureBitCountForKanji
						&& value_1 < pureBitCountForESCAPE
						&& value_1 < pureBitCountForMacro)
					{
						return BINARY_MODE;
					}
					value_1 = pureBitCountForKanji+1.0f;
					if (value_1 < pureBitCountForNumeric
						&& value_1 < pureBitCountForAlphanumeric
						&& value_1 < pureBitCountForBinary
						&& value_1 < pureBitCountForESCAPE
						&& value_1 < pureBitCountForMacro)
					{
						return KANJI_MODE;
					}
					value_1 = pureBitCountForAlphanumeric+1.0f;
					if (value_1 < pureBitCountForNumeric
						&& value_1 < pureBitCountForBinary
						&& value_1 < pureBitCountForESCAPE
						&& value_1 < pureBitCountForMacro
						&& value_1 <= pureBitCountForKanji)
					{
						return ALPHANUMERIC_MODE;
					}
				}
			}
			// With no early winner, costs are truncated to ints and the smallest wins, with
			// numeric taking ties and alphanumeric as the last resort. E.g. in NUMERIC_MODE over
			// abcd: numeric 4, alphanumeric 6, binary 3, Kanji 14, escape 14, macro 5; no early
			// check passes, and the numeric and macro tests fail, so BINARY_MODE is returned.
			int[] valueSeq = new int[6];
			valueSeq[0] = (int)pureBitCountForNumeric;
			valueSeq[1] = (int)pureBitCountForAlphanumeric;
			valueSeq[2] = (int)pureBitCountForBinary;
			valueSeq[3] = (int)pureBitCountForKanji;
			valueSeq[4] = (int)pureBitCountForESCAPE;
			valueSeq[5] = (int)pureBitCountForMacro;
			checkFlag = valueSeq[0] <= valueSeq[1]
				&& valueSeq[0] <= valueSeq[2]
				&& valueSeq[0] <= valueSeq[3]
				&& valueSeq[0] <= valueSeq[4]
				&& valueSeq[0] <= valueSeq[5];
			if (checkFlag)
			{
				return NUMERIC_MODE;
			}
			checkFlag = valueSeq[5] < valueSeq[0] 
					&& valueSeq[5] < valueSeq[1]
					&& valueSeq[5] < valueSeq[2]
					&& valueSeq[5] < valueSeq[3]
					&& valueSeq[5] < valueSeq[4];
			if (checkFlag)
			{
				return MACRO_MODE;
			}
			checkFlag = valueSeq[4] < valueSeq[0] 
				&& valueSeq[4] < valueSeq[1]
				&& valueSeq[4] < valueSeq[2]
				&& valueSeq[4] < valueSeq[3]
				&& valueSeq[4] < valueSeq[5];
			if (checkFlag)
			{
				return ESCAPE_MODE;
			}
			checkFlag = valueSeq[2] < valueSeq[0] 
				&& valueSeq[2] < valueSeq[1]
				&& valueSeq[2] < valueSeq[3]
				&& valueSeq[2] < valueSeq[4]
				&& valueSeq[2] < valueSeq[5];
			if (checkFlag)
			{
				return BINARY_MODE;
			}
			checkFlag = valueSeq[3] < valueSeq[0] 
				&& valueSeq[3] < valueSeq[1]
				&& valueSeq[3] < valueSeq[2]
				&& valueSeq[3] < valueSeq[4]
				&& valueSeq[3] < valueSeq[5];
			if (checkFlag)
			{
				return KANJI_MODE;
			}
			return ALPHANUMERIC_MODE;
		}

		private bool isDigit(int value)
		{
			return (value >= 48 && value <= 57);
		}

		private bool isGBK(int value)
		{
			return (value >= 128 && value <= 255);
		}

		/// <summary>
		/// Digits, A to Z and space; the alphanumeric cost charges 2/3 for these.
		/// </summary>
		private bool isNumericGroup(int value)
		{
			if (value >= 48 && value <= 57)
				return true;
			if (value >= 65 && value <= 90)
				return true;
			return (value == 32);
		}

		/// <summary>
		/// Digits, a to z and space; the binary cost charges 2/3 for these.
		/// </summary>
		private bool isAlphabetGroup(int value)
		{
			if (value >= 48 && value <= 57)
				return true;
			if (value >= 97 && value <= 122)
				return true;
			return (value == 32);
		}

		/// <summary>
		/// Digits, A to Z, space and 13, 42, 62; used for the Kanji cost and by
		/// generalKanjiDecisionMaker.
		/// </summary>
		private bool isSpecialGroup(int value)
		{
			if (value >= 48 && value <= 57)
				return true;
			if (value >= 65 && value <= 90)
				return true;
			if (value == 32 || value == 13 || value == 42 || value == 62)
				return true;
			return false;
		}

		private bool isASCIISpecialGroup(int value)
		{
			return (value >= 32 && value <= 94);
		}

		/// <summary>
		/// These three values, and 1704224 in checkNextMode, are the only ones macro charges 4 for.
		/// </summary>
		private bool isSpecialFunctionCharacter(int value)
		{
			return (value == B07.CHANGE_FNC1
				|| value == B07.MACRO_EP || value == B07.APPEND_H1);
		}

		/// <summary>
		/// Appends at mLength; once mValues is full this throws IndexOutOfRangeException.
		/// </summary>
		private void assignValue(int value)
		{
			mValues[mLength++] = value;
		}

		private void assignValue(int[] valueSeq, bool lengthGiven)
		{
			if (lengthGiven)
			{
				for (int i=0; i<valueSeq.Length; i++)
				{
					assignValue(valueSeq[i]);
				}
			}
			else 
			{
				// Element 0 is the count: {3, a, b, c} appends a, b and c, and anything after
				// index 3 is ignored.
				for (int i=1; i<=valueSeq[0]; i++)
				{
					assignValue(valueSeq[i]);
				}
			}
		}
	}
}
