using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;


namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	internal class B07
	{
		static int INVALID_NUM_CODEWORDS =  2178;		
		internal static int MAX_NUM_SYMBOLS_PER_ARRAY =  1558;		
		internal static int UNLATCH = 129;		
		internal static int ENC_C40 = 230;		
		internal static int ENC_TEXT = 231;		
		internal static int ENC_BIN = 232;		
		internal static int ENC_ASCII = 233;		
		internal static int ENC_BinShift =  234;		
		internal static int ENC_UnlatchShift =  235;		
		internal static int ENC_AsciiExtended =  236;		
		internal static int FNC1 =  237;		
		internal static int STRUCT_APPEND =  238;		
		internal static int READER_PROG =  239;		
		internal static int ECI =  240;		
		internal static int AIM_FNC1 =  241;
		
		public int[] addPadCharacter(int[] codewords, int size)
		{
			int[] newCodewords = new int[size];
			for (int i = 0; i < codewords.Length; i++)
			{
				newCodewords[i] = codewords[i];
			}

			// Pad out with the SYMBOL_PADDING characters.
			for (int i = codewords.Length; i < size; i++)
			{
				if (i == codewords.Length)
				{
					newCodewords[i] = 129;
				}
				else
				{
					int tp = (149 * (i + 1)) % 253 + 1;
					newCodewords[i] = ((129 + tp) <= 254) ? (129 + tp) : (tp - 125);
				}
			}

			return newCodewords;
		}
		public int[] addErrorCodewords(int[] codewords, int errLen, int blockNum)
		{
			E00 rs = new E00();
		
			int[] codewordsEC = new int[codewords.Length + errLen];
			
			if(blockNum == 1)
			{
				int[] tmp = new int[codewordsEC.Length + 1];
				Array.Copy(codewords,tmp,codewords.Length);
				rs.process(tmp, codewords.Length, errLen, 256, 301);
				Array.Copy(tmp, codewordsEC, codewordsEC.Length);
				return codewordsEC;
			}
		
			//special case
			if(blockNum == 10)
			{
				int[][] blockCodewords = new int[10][];
				for(int i=0;i<10;i++)
					blockCodewords[i] = new int[219];
				
				for(int i=0; i<codewords.Length; i++)
					blockCodewords[i%blockNum][i/blockNum] = codewords[i];
				
				for(int i=0; i<blockNum; i++)
				{					
					if(i < 8)
					{
						rs.process(blockCodewords[i], 156, 62, 256, 301);
					}
					else
					{
						rs.process(blockCodewords[i], 155, 62, 256, 301);
					}
				}
				
				
				int k=0;
				for(int i=0; i<218; i++)
				{
					for(int j=0; j<blockNum; j++)
					{
						if(j<8 || i!=217)
							codewordsEC[k++] = blockCodewords[j][i];
					}
				}
				return codewordsEC;
			}
		
			int numCodewordsPerBlock = codewords.Length/blockNum;
			int errLenaa = errLen/blockNum;
			int[][] blockCodewordsaa = new int[blockNum][];
			for(int i=0;i<blockNum;i++)
				blockCodewordsaa[i] = new int[numCodewordsPerBlock+errLenaa+1];
		
			for(int i=0; i<codewords.Length; i++)
				blockCodewordsaa[i%blockNum][i/blockNum] = codewords[i];
				
			for(int i=0; i<blockNum; i++)
			{
				rs.process(blockCodewordsaa[i], numCodewordsPerBlock, errLenaa, 256, 301);
			}

			int p=0;
			for(int i=0; i<numCodewordsPerBlock+errLenaa; i++)
			{
				for(int j=0; j<blockNum; j++)
				{
					codewordsEC[p++] = blockCodewordsaa[j][i];
				}
			}
			return codewordsEC;
		}
	}
}
