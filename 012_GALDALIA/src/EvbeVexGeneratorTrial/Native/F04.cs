namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    /// 
	/// Code information:  
	/// 
	/// @ListInteger
	/// 
	/// - Value Character Set B Character Set C
	///   0 to 31 ! to _ 00 to 31
	///   32 to 95 @ 32 to 95
	///   96 to 127 ` to DEL 96 to 127
	///   
	/// 
	/// - Value Character Set A Character Set B Character Set C Function
	///   0 NUL NUL 00 FNC 3
	///   96 FNC 3
	///   
	/// - Value Character Set A Character Set B Function
	///   102 102 'FNC 1'
	/// 
	internal class F04
	{
		private const int COMPACTION_A = 1;
		private const int COMPACTION_B = 2;
		private const int COMPACTION_C = 3;
		
		
		///
		/// Converts a ListInteger to a codeword array
		/// @param src
		/// @param gs1FormatEnable
		/// @return
		/// 
		internal static int[] encode(int[] a, bool b)
		{
			int[] newArray = new int[2000];
			
			int count = 0;
			int mode = COMPACTION_B;
			int pos = 0;
			
			int startCode = getStartCode(a);
			if (startCode == 103)
			{
				// start A
				mode = COMPACTION_A;
			}
			else if (startCode == 104)
			{
				// start B
				mode = COMPACTION_B;
			}
			else
			{
				// start C
				mode = COMPACTION_C;
			}
			
			newArray[count++] = startCode;
			
			if (b)
			{
				// yes, it's EAN/GS1 128
				newArray[count++] = 102; // '102' if the first character
			}
			
			while (pos < a.Length)
			{
				if (mode == COMPACTION_C)
				{
					int digitCount = countDigits(a, pos); // digit count
					int convertPairCount = digitCount / 2;
					for (int i = 0; i < convertPairCount; i++)
					{
						newArray[count++] = getCodeword(COMPACTION_C, a[pos], a[pos + 1]);
						pos = pos + 2;
					}
					
					if (digitCount % 2 == 0)
					{
						// even
						if (isFnc1(a, pos))
						{
							newArray[count++] = 102; // 102,  FNC_1
							pos++;
							
							// move to C
							mode = COMPACTION_C;
						}
						else if (pos + 2 < a.Length && isControl(a[pos]) && isLower(a[pos + 1]))
						{
							newArray[count++] = 101; // 101
							
							//move to A
							mode = COMPACTION_A;
						}
						else
						{
							// it will better to use B if next type is a digit
							newArray[count++] = 100; // 100
							
							//move to B
							mode = COMPACTION_B;
						}
					}
					else
					{
						// odd
						if (pos + 3 < a.Length && isControl(a[pos + 1]) && isLower(a[pos + 2]))
						{
							newArray[count++] = 101; // 101
							
							//move to A
							mode = COMPACTION_A;
						}
						else
						{
							// it will better to use B if next type is a digit
							newArray[count++] = 100; // 100
							
							//move to B
							mode = COMPACTION_B;
						}
					}
					// if there an odd digit left, loop will start again from COMPACTION_B., 
					// that is why the following block is not in the else
				}
				else if (mode == COMPACTION_A)
				{
					// check if the next char is digit
					if (isDigit(a[pos]))
					{
						// within the specification, if the subset of the input data is...
						if (pos + 3 < a.Length && isDigits(a, pos, 4))
						{
							int l = countDigits(a, pos); // get number count
							
							if (l % 2 == 1)
							{
								// odd number of digits -> the first digit treats as single number
								newArray[count++] = getCodeword(COMPACTION_A, a[pos++], 0);
							}
							
							
							// special case: 4 numeric digits within 6 character data -> triple numeric encoding (C)
							newArray[count++] = 99; // 99
							mode = COMPACTION_C;
						}
						else
						{
							// encode single numeric digit, then remain
							newArray[count++] = getCodeword(COMPACTION_A, a[pos++], 0);
							continue;
						}
					}
					else if (isLower(a[pos]))
					{
						// encoding for lower case, move to mode B
						if (pos + 2 < a.Length && hasControlBeforeLower(a, pos + 1))
						{
							// the next character is also a lower case text, no need to change current mode
							newArray[count++] = 98; // 98
							newArray[count++] = getCodeword(COMPACTION_B, a[pos++], 0);
							continue;
						}
						else
						{
							newArray[count++] = 100; // 100, move to B
							mode = COMPACTION_B;
							continue;
						}
					}
					else
					{
						// write with current mode
						newArray[count++] = getCodeword(COMPACTION_A, a[pos++], 0);
						continue;
					}
				}
				else if (mode == COMPACTION_B)
				{
					if (isDigit(a[pos]))
					{
						if (pos + 3 < a.Length && isDigits(a, pos, 4))
						{
							int len = countDigits(a, pos);
							if (len % 2 == 1)
							{
								newArray[count++] = getCodeword(COMPACTION_B, a[pos++], 0);
							}
							
							// go to mode C
							newArray[count++] = 99; // 99
							mode = COMPACTION_C;
						}
						else
						{
							newArray[count++] = getCodeword(COMPACTION_B, a[pos++], 0);
							continue;
						}
					}
					else if (isControl(a[pos]))
					{
						if ((pos + 2 < a.Length) && !hasControlBeforeLower(a, pos + 1))
						{
							// next character is still a upper case
							newArray[count++] = 98;// 98
							newArray[count++] = getCodeword(COMPACTION_A, a[pos++], 0);
							continue;
						}
						else
						{
							// go to Mode A
							newArray[count++] = 101; // 101 go to A
							mode = COMPACTION_A;
							continue;
						}
					}
					else
					{
						newArray[count++] = getCodeword(COMPACTION_B, a[pos++], 0);
						continue;
					}
				}
			}
			
			if (newArray[count - 1] == 101 || newArray[count - 1] == 100 || newArray[count - 1] == 99)
			{
				// last one is not required
				count--;
			}
			
			int[] outputArray = new int[count];
			System.Array.Copy(newArray, 0, outputArray, 0, count);
			return outputArray;
		}
		
		
		///
		/// @param a
		/// @param b
		/// @return
		/// 
		private static bool isFnc1(int[] a, int b)
		{
			if (b < a.Length)
			{
				if (a[b] == 1704224)
					return true;
			}
			return false;
		}
		
		
		///
		/// 
		/// @param a
		/// @param b
		/// @return
		/// 
		private static bool hasControlBeforeLower(int[] a, int b)
		{
			for (int i = b; i < a.Length; i++)
			{
				if (isLower(a[i]))
					return false;
				if (isControl(a[i]))
					return true;
			}
			return false;
		}
		
		
		///
		/// @param a
		/// @param b
		/// @return
		/// 
		private static int countDigits(int[] a, int b)
		{
			int count = 0;
			
			for (int i = b; i < a.Length; i++)
			{
				if (!isDigit(a[i]))
					break;
				count++;
			}
			return count;
		}
		
		///
		/// @param a
		/// @param b
		/// @param c
		/// @return
		/// 
		private static bool isDigits(int[] a, int b, int c)
		{
			int len = a.Length;
			for (int i = b; i < b + c; i++)
			{
				if (i >= len)
					break;
				if (!isDigit(a[i]))
					return false;
			}
			return true;
		}
		
		///
		/// @param a
		/// @return
		/// 
		private static bool isDigit(int a)
		{
			return a >= '0' && !(a > '9');
		}
		
		///
		/// @param a
		/// @return
		/// 
		private static bool isControl(int a)
		{
			return a <= 31;
		}
		
		///
		/// @param a
		/// @return
		/// 
		private static bool isLower(int a)
		{
			return a >= 96 && !(a > 127);
		}
		
		///
		/// @param a
		/// @param b
		/// @param c
		/// @return
		/// 
		private static int getCodeword(int a, int b, int c)
		{
			if (b == 1704224)
				return 102; // 102,  FNC_1
			
			int mode = a;
			
			switch (mode)
			{
				
				case COMPACTION_A: 
					// check if it's ASCII
					if (b >= 32)
					{
						// ASCII - 32
						return b - 32;
					}
					// ASIIC + 64
					return b + 64;
				
				
				case COMPACTION_B: 
					return b - 32;
				
				
				case COMPACTION_C: 
					// two digits -> single number
					return ((b - 48) * 10) + (c - 48);
				
				default: 
					return - 1;
				
			}
		}
		
		///
		/// @param srcs
		/// @return
		/// 
		private static int getStartCode(int[] a)
		{
			if (a.Length == 2 && isDigit(a[0]) && isDigit(a[1]))
				// two digits -> Start C
				return 105;
			else if (a.Length >= 4 && isDigits(a, 0, 4))
				// There are four successive digits at the beginning
				return 105;
			
			else if (a.Length >= 2 && isControl(a[0]) && isLower(a[1]))
				// A Control or a @ Large letter
				return 103;
			else
				// Otherwise, Start B
				return 104;
		}
		
	}
}
