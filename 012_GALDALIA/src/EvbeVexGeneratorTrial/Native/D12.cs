/*
 * Builds a square matrix that marks which cells hold fixed pattern bits and which bit of which
 * data byte goes into each remaining cell, for a given version and mask. GetBytePosMatrix sets the
 * static version, rows, cols and matrix fields and fills every cell with -1. The put helpers then
 * write 0/1 pattern cells into that shared array, and the placement loop claims each cell still at
 * -1. Each call allocates a new array but stores it in the same static field.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	/// 
	/// Return list of positions, will be using in writing Code Words into barcode matrix
	/// 
	internal class D12
	{
		private static int version = 0;
		/// <summary>
		/// Holds 32 entries, indexed by version * 4 + maskPattern.
		/// </summary>
		private static int[] formatInfo = new int[]{21522, 20773, 24188, 23371, 17913, 16590, 20375, 19104, 30660, 29427, 32170, 30877, 26159, 25368, 27713, 26998, 5769, 5054, 7399, 6608, 1890, 597, 3340, 2107, 13663, 12392, 16177, 14854, 9396, 8579, 11994, 11245};
		private static int[][] matrix = null;
		private static int rows = 0;
		private static int cols = 0;
		
		///
		/// Puts horizontal blocks
		/// 
		private static void putLine(int a, int b, int c, int d)
		{
			// Writes d along row a and, mirrored, down column a, for positions b up to c - 1.
			for (int i = b; i < c; i++)
			{
				matrix[a][i] = d;
				matrix[i][a] = d;
			}
		}
		
		
		///
		/// Puts point block
		/// 
		private static void putPoint(int a, int b, int c)
		{
			matrix[a][b] = c;
			matrix[b][a] = c;
		}
		
		
		///
		/// Format information
		/// 
		private static void putFormatInfo(int a)
		{
			// Bits 0 to 7 of the format word go down column 8 in rows 1 to 8, and bits 8 to 14 go
			// along row 8 from column 7 back to column 1, so cell (8,8) takes bit 7 and bit 15 is
			// never placed.
			for (int i = 0; i < 8; i++)
			{
				matrix[i + 1][8] = (formatInfo[a] >> i) & 1;
			}
			for (int i = 8; i < 15; i++)
			{
				matrix[8][15 - i] = (formatInfo[a] >> i) & 1;
			}
		}
		
		
		/// 
		/// Dark block
		///
		private static void putDarkBlock()
		{
			// Row 7 and column 7, positions 0 to 7, become 0, bordering the 7 by 7 finder pattern
			// at (3,3).
			putLine(7, 0, 8, 0);
		}
		
		
		/// 
		/// Timing Patterns
		///
		private static void putTimingPatterns()
		{
			// Row 0 and column 0 alternate 1, 0, 1 starting at index 0; the finder pattern drawn
			// later overwrites the first seven cells of each.
			for (int i = 0; i < rows; i++)
			{
				matrix[0][i] = (i % 2 == 0?1:0);
				matrix[i][0] = (i % 2 == 0?1:0);
			}
		}
		
		///
		/// Positioning patterns
		/// 
		private static void putFinderPattern(int a, int b)
		{
			// Fills the 7 by 7 block centred on (a, b): the ring exactly two steps out gets 0,
			// while the centre 3 by 3 and the outer ring get 1.
			for (int i = a - 3; i <= a + 3; i++)
			{
				for (int j = b - 3; j <= b + 3; j++)
				{
					int k = i - a;
					int l = j - b;
					matrix[i][j] = ((k == 2 || k == - 2) && l <= 2 && l >= - 2) || ((l == 2 || l == - 2) && k <= 2 && k >= - 2)?0:1;
				}
			}
		}
		
		///
		/// Puts alignment patterns supported by version 2
		/// 
		private static void putAlignmentPattern(int a, int b)
		{
			for (int i = a - 2; i <= a + 2; i++)
			{
				for (int j = b - 2; j <= b + 2; j++)
				{
					int k = i - a;
					int l = j - b;
					matrix[i][j] = ((k == 1 || k == - 1) && l <= 1 && l >= - 1) || ((l == 1 || l == - 1) && k <= 1 && k >= - 1)?0:1;
				}
			}
		}
		
		///
		/// returns a byte map for the QR Code standard offset pattern, use of program
		/// 
		/// @param nVer integer value of version
		/// @param maskPattern Mask pattern selected
		/// @param nSize the size in bytes of encoded data
		/// @return int [][]
		/// 
		public static int[][] GetBytePosMatrix(int nVer, int maskPattern, int nSize)
		{
			version = nVer;

            // The side length comes from D06.zh for this version, and the matrix is square.
            rows = D06.zh[version];
            cols = D06.zh[version];
			matrix = new int[rows][];
			
			// Allocate arrays to the barcode matrix
			for (int i = 0; i < rows; i++)
			{
				matrix[i] = new int[cols];
				for(int j=0; j < cols; j++)
				{
					// -1 marks a free cell; only free cells receive data positions below.
					matrix[i][j] = -1;
				}
			}

            // The index must stay below 32, e.g. version 2 with mask 1 uses entry 9; the fixed
            // patterns are drawn before the data loop so that it skips their cells.
            putFormatInfo(version * 4 + maskPattern);
			putDarkBlock();
			putTimingPatterns();

            putFinderPattern(3, 3);
			
			// bytePos counts down from 8 to 1 within the current byte, and curByte numbers data
			// bytes from 1.
			int bytePos = 8;
            int curByte = 1;

            int xPos, yPos;

            // Columns are walked in pairs from the right edge; the right cell of each pair is
            // always at column 2 or higher, so column 0 is never visited.
            for (int col = 0; col < cols - 2; col += 2)
			{				
				// Pairs where col is a multiple of 4 run bottom to top and the others top to
				// bottom, giving a zigzag.
				for (int row = 0; row < rows; row++)
				{
                    // Reading direction
                    xPos = col % 4 == 0 ? rows - row - 1 : row;
                    
                    yPos = cols - col - 1;
                    // Within a row the right cell is tried before the left one.
                    for (int bit = 0; bit < 2; bit++)
                    {
                        if (matrix[xPos][yPos] == -1)
                        {
                            // A free cell gets curByte * 10 + bytePos, e.g. 18 for the first cell
                            // of byte 1 and 11 for its last; once curByte passes nSize, every
                            // later free cell gets 9.
                            matrix[xPos][yPos] = (curByte <= nSize) ? (curByte * 10) + bytePos : 9;
                            
                            bytePos--;
                            // After the last bit the next byte starts with 8 cells, except that
                            // after byte 2 in version 0, byte 10 in version 3 and byte 8 in
                            // version 4 the following byte gets only 4 cells, numbered 4 down to
                            // 1.
                            if (bytePos == 0)
                            {
                                bytePos = 8;
                                if (version == 0 && curByte == 2)
                                    bytePos = 4;
                                if (version == 3 && curByte == 10)
                                    bytePos = 4;
                                if (version == 4 && curByte == 8)
                                    bytePos = 4;
                                curByte++;
                            }
                        }

                        yPos--;                        
                    }
				}
			}
			
			return matrix;
		}
		
	}
}
