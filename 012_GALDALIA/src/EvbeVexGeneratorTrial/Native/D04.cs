using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	/// <summary>
	/// Generates the data bit stream of a symbol, splitting the message into encoding mode segments.
	/// @ver 20080501
	/// </summary>
	internal class D04
	{
		const int MODE_INDICATOR_LENGTH = 4;
		const int ECI_CHAR = 7;
		const int NUMERIC_MODE_CW = 1;
		const int ALPHA_NUMERIC_MODE_CW = 2;
		const int ISO646_MODE_CW = 4;
		const int BINARY_MODE_CW = 8;
		const int MACRO_CHAR = 3;
		const int FNC1_IN_1stPOS_CHAR = 5;
		const int FNC1_IN_2ndPOS_CHAR = 9;
		const int TERMINATOR_CHAR = 0;
		/// <summary>
		/// System mode which indicates the mode using to encoding, 
		/// 0 - use default encoding mode;
		/// 1 - use Alpha-numeric encoding;
		/// 2 - use ISO 646 encoding;
		/// 3 - use Numeric encoding;
		/// 4 - use Binary encoding.
		/// </summary>
		public int sysMode;

		/// <summary>
		/// The version number of the symbol
		/// </summary>
		public int version;

		D11 dataBuffer;
		int[] srcCodewords;
		int mode;
		Supports.A02 spCtrlFuncCharMgr;

		/// <summary>
		/// Construct an instance of DataStreamGenerator.
		/// </summary>
		public D04()
		{
			this.sysMode = 0;
			this.version = 1;
			this.dataBuffer = new D11();

			reset();
		}

		private void reset()
		{
			dataBuffer.reset();
			srcCodewords = null;
			spCtrlFuncCharMgr = null;

			switch (sysMode)
			{
				case 1: // alphanumeric
					mode = 1;
					break;
				case 2: // ISO 646
					mode = 2;
					break;
				case 3: // numeric
					mode = 3;
					break;
				case 4: // binary
					mode = 4;
					break;
				default:
					mode = 1;
					break;
			}
		}

		/// <summary>
		/// Get the data
		/// </summary>
		/// <returns></returns>
		public int[] getValues()
		{
			return dataBuffer.buildCodewords();
		}

		/// <summary>
		/// Process the user input in specified mode.
		/// </summary>
		/// <param name="userInput"></param>
		public void processMessage(Supports.A01 userInput)
		{
			this.srcCodewords = userInput.getValidMsgValSeq(true);
			spCtrlFuncCharMgr = userInput.getCtrlFuncMgr();
			if (sysMode == 0)
			{
				encodeUseDefaultMode(this.srcCodewords, 0, this.srcCodewords.Length, userInput);
			}
			else
			{
				encodeUseDefaultMode(this.srcCodewords, 0, this.srcCodewords.Length, this.sysMode, userInput);
			}
		}

		/// <summary>
		/// Append a terminator to the zero end of the buffer.
		/// @param maxCodeword the maximum number of codewords the barcode symbol can hold.
		/// </summary>
		public void appendTerminator(int maxCodeword)
		{
			int buffSize = dataBuffer.getBitCount();
			int appendLn = maxCodeword * 8 - buffSize;

			if (appendLn < 0)
			{
				// unable to append anything more.
				return;
			}
			else if (appendLn >= 4)
			{
				dataBuffer.assign(TERMINATOR_CHAR, 4);
				return;
			}
			else if (appendLn > 0)
			{
				dataBuffer.assign(TERMINATOR_CHAR, appendLn);
				return;
			}
		}

		/// <summary>
		/// The core encoding procedure which pefroms encoding with a specified mode.
		/// </summary>
		/// <param name="codewords">The source message value sequence.</param>
		/// <param name="srcPosition">The source message value sequence start position.</param>
		/// <param name="length">The message length.</param>
		/// <param name="mode">The encoding mode.</param>
		private void encodeUseDefaultMode(int[] codewords, int srcPosition, int length, int mode, Supports.A01 userInput)
		{
			bool fFNC1In1stPos = userInput.getFeatureSupport().isFNC1In1stPos();
			performMacroEncoding();
			performFNC1StatusRegistration(userInput);
			int m = mode;
			switch (m)
			{
				case 1:
					encodeInAlphaNumericMode(codewords, srcPosition, length, fFNC1In1stPos);
					break;
				case 2:
					encodeInISO646Mode(codewords, srcPosition, length, fFNC1In1stPos);
					break;
				case 3:
					encodeInNumericMode(codewords, srcPosition, length);
					break;
				case 4:
					encodeInBinaryMode(codewords, srcPosition, length);
					break;
				default: break;
			}
		}

		/// <summary>
		/// The core encoding procedure which based on auto-determined mode to encoding the 
		///  user-specified message.
		/// </summary>
		private void encodeUseDefaultMode(int[] codewords, int srcPosition, int length, Supports.A01 userInput)
		{
			bool fFNC1In1stPos = userInput.getFeatureSupport().isFNC1In1stPos();
			int segLn = 0;
			performMacroEncoding();
			performFNC1StatusRegistration(userInput);
			mode = 1;
			int position;
			for (int i = 0; i < length; i += segLn)
			{
				position = srcPosition + i;
				segLn = 0;
				switch (mode)
				{
					case 1: // alphanumeric
						segLn = digForAN(codewords, position, length);
						if (segLn > 0) encodeInAlphaNumericMode(codewords, position, segLn, fFNC1In1stPos);

						break;
					case 2: // ISO 646
						segLn = digForISO(codewords, position, length);
						if (segLn > 0) encodeInISO646Mode(codewords, position, segLn, fFNC1In1stPos);

						break;
					case 3: // numeric
						segLn = digForNN(codewords, position, length);

						if (segLn > 0) encodeInNumericMode(codewords, position, segLn);
						break;
					case 4: // binary
						segLn = digForBin(codewords, position, length);
						if (segLn > 0) encodeInBinaryMode(codewords, position, segLn);
						break;
					default: break;
				}// end of switch(mode)

			}// end of for loop

		}

		/// <summary>
		/// This method performs the operation of cntrlFuncFilter macro function.
		/// The method will transform the macro definition into codewords and put them
		/// into the databuffer. 
		/// </summary>
		private void performMacroEncoding()
		{
			Supports.A00 macroCtrlFuncChar = spCtrlFuncCharMgr.getMacroCtrlItem();
			if (macroCtrlFuncChar != null)
			{
				int ind1_ind2pno2 = (macroCtrlFuncChar.getValue() >> 16) & 0xFFFF;
				int pno1_pno2m1 = macroCtrlFuncChar.getValue() & 0xFFFF;
				int unusedArea = 0x00;

				dataBuffer.assign(MACRO_CHAR, 4);
				dataBuffer.assign(ind1_ind2pno2, 4);
				dataBuffer.assign((pno1_pno2m1 - 1), 4);
				dataBuffer.assign(unusedArea, 8);
			}
		}

		/// <summary>
		/// Appends the FNC1-in-first-position indicator to the data buffer
		/// when the user input enables that feature.
		/// </summary>
		/// <param name="userInput"></param>
		private void performFNC1StatusRegistration(Supports.A01 userInput)
		{
			if (userInput.getFeatureSupport().isFNC1In1stPos())
			{
				dataBuffer.assign(FNC1_IN_1stPOS_CHAR, 4);
			}
		}

		/// <summary>
		/// The core encoding method which encodes messages in ALPHA_NUMERIC MODE.
		/// </summary>
		/// <param name="codeword">The userInput sequence.</param>
		/// <param name="start">The start position of the codeword.</param>
		/// <param name="length">The length of codeword to be encoded.</param>
		private void encodeInAlphaNumericMode(int[] codeword, int start, int length, bool wasFNC1In1stPos)
		{
			dataBuffer.assign(ALPHA_NUMERIC_MODE_CW, 4);
			if (wasFNC1In1stPos)
			{
				int trueDataLen = 0;
				for (int i = 0; i < length; i++)
				{
					if (codeword[start + i] >= 1704210
						&& codeword[start + i] <= 1704215)
					{
						trueDataLen++;
					}
				}
				dataBuffer.assign(length - trueDataLen, lengthIndicatorBitNumber(1));
			}
			else
			{
				dataBuffer.assign(length, lengthIndicatorBitNumber(1));
			}

			D13.convert(codeword, start, length, this.dataBuffer, wasFNC1In1stPos);
		}

		/// <summary>
		/// The core encoding method which encodes messages in ISO646 MODE.
		/// </summary>
		/// <param name="codeword">The userInput sequence.</param>
		/// <param name="start">The start position of the codeword.</param>
		/// <param name="length">The length of codeword to be encoded.</param>
		private void encodeInISO646Mode(int[] codeword, int start, int length, bool wasFNC1In1stPos)
		{
			dataBuffer.assign(ISO646_MODE_CW, 4);
			if (wasFNC1In1stPos)
			{
				int trueDataLen = 0;
				for (int i = 0; i < length; i++)
				{
					if (codeword[start + i] >= 1704210
						&& codeword[start + i] <= 1704215)
					{
						trueDataLen++;
					}
				}
				dataBuffer.assign(length - trueDataLen, lengthIndicatorBitNumber(2));
			}
			else
			{
				dataBuffer.assign(length, lengthIndicatorBitNumber(2));
			}
			D01.go(codeword, start, length, this.dataBuffer, spCtrlFuncCharMgr, wasFNC1In1stPos);
		}

		/// <summary>
		/// The core encoding method which encodes messages in NUMERIC MODE.
		/// </summary>
		/// <param name="codeword">The userInput sequence.</param>
		/// <param name="start">The start position of the codeword.</param>
		/// <param name="length">The length of codeword to be encoded.</param>
		private void encodeInNumericMode(int[] codeword, int start, int length)
		{
			dataBuffer.assign(NUMERIC_MODE_CW, 4);
			dataBuffer.assign(length, lengthIndicatorBitNumber(3));
			D14.ans(codeword, start, length, this.dataBuffer);
		}

		/// <summary>
		/// The core encoding method which encodes messages in BINARY MODE.
		/// </summary>
		/// <param name="codeword">The userInput sequence.</param>
		/// <param name="start">The start position of the codeword.</param>
		/// <param name="length">The length of codeword to be encoded.</param>
		private void encodeInBinaryMode(int[] codeword, int start, int length)
		{
			dataBuffer.assign(BINARY_MODE_CW, 4);
			dataBuffer.assign(length, lengthIndicatorBitNumber(4));
			D15.anm(codeword, start, length, this.dataBuffer);
		}

		/// <summary>Determines ALPHA_NUMERIC MODE segment</summary>
		/// <returns>the true length of alphanumeric mode</returns>
		private int digForAN(int[] codeword, int start, int length)
		{
			int idx = start;
			for (; idx < length; idx++)
			{
				if (!D13.amc(codeword[idx]))
				{
					if (D01.go(codeword[idx]))
					{
						mode = 2;
						break;
					}
					else
					{
						mode = 4;
						break;
					}
				}

				if (D14.ans(codeword[idx]))
				{
					int nnLen = digForNN(codeword, idx, length);

					if (nnLen > 13)
					{
						mode = 3;
						break;
					}
				}
			}
			return idx - start;
		}

		/// <summary>
		/// Determines ISO 646 mode.
		/// 
		/// @param codeword
		/// @param start
		/// @param length
		/// @return
		/// </summary>
		/// <param name="codeword"></param>
		/// <param name="start"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		private int digForISO(int[] codeword, int start, int length)
		{
			int idx = start;
			for (; idx < length; idx++)
			{
				if (!D01.go(codeword[idx]))
				{
					mode = 4;
					break;
				}

				if (D14.ans(codeword[idx]))
				{
					int nnLen = digForNN(codeword, idx, length);

					if (nnLen > 6)
					{
						mode = 3;
						break;
					}
				}
				else if (D13.amc(codeword[idx]))
				{
					int anLen = digForAN(codeword, idx, length);
					if (anLen > 6)
					{
						mode = 1;
						break;
					}
				}
			}
			return idx - start;
		}

		/// <summary>
		/// Determines NUMERIC MODE segment
		/// 
		/// @param codeword
		/// @param start
		/// @param length
		/// @return 
		/// </summary>
		/// <param name="codeword"></param>
		/// <param name="start"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		private int digForNN(int[] codeword, int start, int length)
		{
			int idx = start;
			for (; idx < length; idx++)
			{
				if (!D14.ans(codeword[idx]))
				{
					if (D13.amc(codeword[idx]))
					{
						mode = 1;
						break;
					}
					else if (D01.go(codeword[idx]))
					{
						mode = 2;
						break;
					}
					else
					{
						mode = 4;
						break;
					}
				}
			}
			return idx - start;
		}

		/// <summary>
		/// Determines BINARY MODE segment
		/// 
		/// @param codeword
		/// @param start
		/// @param length
		/// @return the true length of BINARY codewords. 
		/// </summary>
		/// <param name="codeword"></param>
		/// <param name="start"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		private int digForBin(int[] codeword, int start, int length)
		{
			int idx = start;
			for (; idx < length; idx++)
			{
				if (!D15.anm(codeword[idx]))
				{
					if (D13.amc(codeword[idx]))
					{
						mode = 1;
						break;
					}
					else
					{
						mode = 2;
						break;
					}
				}
			}
			return idx - start;
		}

		private int lengthIndicatorBitNumber(int mode)
		{
			if (version >= 1 && version <= 9)
			{
				if (mode == 3) return 10;
				if (mode == 1) return 9;
				if (mode == 2) return 8;
				if (mode == 4) return 8;
			}
			else if (version >= 10 && version <= 26)
			{
				if (mode == 3) return 12;
				if (mode == 1) return 11;
				if (mode == 2) return 16;
				if (mode == 4) return 10;
			}
			else if (version >= 27 && version <= 40)
			{
				if (mode == 3) return 14;
				if (mode == 1) return 13;
				if (mode == 2) return 16;
				if (mode == 4) return 12;
			}
			return 0;
		}
	}
}
