namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    /// 
	/// QR Code Buffer Manipulator
	/// 
	/// Alphanumeric Character Set for QR Code
	/// - AIM-02013
	/// - The Association for Automatic Identisation and Mobility
	/// 
	internal class D13
	{
		private static char[] alphanumericTable = new char[]{'0', 
            '1', 
            '2', 
            '3', 
            '4', 
            '5', 
            '6', 
            '7', 
            '8', 
            '9', 
            'A', 
            'B', 
            'C', 
            'D', 
            'E', 
            'F', 
            'G', 
            'H', 
            'I', 
            'J', 
            'K', 
            'L', 
            'M', 
            'N', 
            'O', 
            'P', 
            'Q', 
            'R', 
            'S', 
            'T', 
            'U', 
            'V', 
            'W', 
            'X', 
            'Y', 
            'Z', 
            ' ', 
            '$', 
            '%', 
            '*', 
            '+', 
            '-', 
            '.', 
            '/', 
            ':'};
		
		///
		/// Check if given code point sequence is able to represent by QR code alphanumeric character set.
		/// @param a
		/// 
		internal static bool contains(int[] a)
		{
			for (int i = 0; i < a.Length; i++)
			{
				if(!contains(a[i])) 
					return false;
			}
			return true;
		}
		
		///
		/// Check if given code point is able to represent by QR code alphanumeric character set.
		/// @param a
		/// 
		internal static bool contains(int a)
		{
			if (a >= 1704194 && a <= 1704199)
			{
				// FC1 or Structured Append symbol
				return true;
			}
			if (a >= 1704210 && a <= 1704215)
			{
				// Extended Channel Interpretation (ECI)
				return true;
			}
			
			if ((a >= '0' && a <= '9') || (a >= 'A' && a <= 'Z') || a == ' ' || a == '$' || a == '%' || a == '*' || a == '+' || a == '-' || a == '.' || a == '/' || a == ':')
				return true;
			return false;
		}
		
		///
		/// Converts a List of Integers to QR code bit stream
		/// 
		/// @param srcStream a list of code points
		/// @param offset the starting point in the list
		/// @param dataLen maximum number of code words will put into output in a List
		/// 
		
		public static void convert(int[] srcStream, int offset, int dataLen, D11 bufStream, bool gs1Enable)
		{
			int i, j;
			
			System.Collections.Generic.List<int> al = new System.Collections.Generic.List<int>();

			int alCount = 0;
			for (i = 0; i < dataLen; i++)
			{
				if (srcStream[offset + i] >= 1704194 && srcStream[offset + i] <= 1704199)
				{
					// mark as 0 if FNC1 is in the data
					al.Add(indexOf('%'));
					alCount++;
					continue;
				}
				
				if (srcStream[offset + i] >= 255)
				{
					// not able to represent in QR code alphanumeric character
					continue;
				}
				
				char ch = (char) srcStream[offset + i];
				al.Add(indexOf(ch));
				alCount++;
				
				// according to the specification, '%' need to be doubled if its is witin the string
				if (gs1Enable && ch == '%')
				{
					al.Add(indexOf('%')); // '%' in double
					alCount++;
				}
			}
			
			for (j = 0; j < alCount / 2; j++)
			{
				bufStream.assign((al[j * 2] * 45) + al[j * 2 + 1], 11);
			}
			
			// Specification said ...
			// If the total number of alphanumeric characters is odd, convert the last alphanumeric character to a 6-bit binary string.
			if (alCount % 2 == 1)
			{
				bufStream.assign(al[alCount - 1], 6);
			}
		}
		
		
		///
		/// @param a
		/// @return
		/// 
		private static int indexOf(char a)
		{
			for (int i = 0; i < alphanumericTable.Length; i++)
			{
				if (a == alphanumericTable[i])
					return i;
			}
			return - 1;
		}
	}
}
