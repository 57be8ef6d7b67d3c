using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	internal class E01
	{
		private static int wordCount = 8;
		private static int typeInvalid = 0;
		private static int typeDecimal = 1;
		private static int typeHex = 2;
		private int sign; //-1 : negative
		private long [] words; 
		
		public E01()
		{
			sign = 0;
			if (words == null)
			{
				words = new long [E01.wordCount];				
			}
			this.clear();
		}
		
		public E01(String str)
		{
			sign = 0;
			if (words == null)
			{
				words = new long [E01.wordCount];				
			}
			this.clear();
			
			int strLen = str.Length;
			if(strLen == 0)
			{
				return;
			}
			
			int ret = this.detectType(str);
			if(ret== E01.typeInvalid)
			{
				return;
			}
			
			this.parse(str,ret);		
		}
		
		public E01(String str, int sysType)
		{
			sign = 0;
			if (words == null)
			{
				words = new long [E01.wordCount];				
			}
			this.clear();
			
			int strLen = str.Length;
			if(strLen == 0)
			{
				return;
			}
			
			int ret = this.detectType(str);
			if(ret== E01.typeInvalid)
			{
				return;
			}
			
			if(ret == E01.typeHex)
			{
				if(sysType == E01.typeDecimal)
				{
					return;
				}
			}
			
			this.parse(str,sysType);
		}
				
		public E01(long val)
		{
			sign = 0;
			if (words == null)
			{
				words = new long [E01.wordCount];				
			}
			this.clear();
						
			words[E01.wordCount-1] = (val & 0xFFFF);
			words[E01.wordCount-2] = ((val >> 16) & 0xFFFF);
		}
		
		private void parse(String str, int sysType)
		{
			str = str.ToUpper();
			if(sysType == E01.typeDecimal)
			{
				E01 num = new E01();
				E01 factor = new E01();
				factor.words[E01.wordCount-1] = 10;
				
				for(int i=0; i < str.Length; i++)
				{
					num = E01.mul(num, factor);
					num.words[E01.wordCount-1] += str[i] - '0';
				}
				for (int i=0; i < E01.wordCount; i++)
					words[i] = num.words[i];
			}
			else if(sysType == E01.typeHex)
			{
				int currX = E01.wordCount-1;
				int shift;
			
				for (int i=0; i < str.Length; i++)
				{	
					shift = this.hexValue(str[str.Length-i-1]);
					words[currX] += shift << (i%4)*4;
					
					if (i%4 == 3)
					{
						if (currX == 0)
						{
							return;
						}
						currX--;
					}
				}
			}
		}
		
		private int hexValue(char c)
		{
			if (c >= '0' && c <= '9')
				return c-'0';
			else if (c >= 'A' && c <= 'F')
				return c-'A'+10;
			else if  (c >= 'a' && c <= 'f')
				return c-'A'+10;				
			return 0;
		}
		
		private void clear()
		{
			for (int i=0; i < E01.wordCount; i++)
				words[i] = 0;
		}
		
		private int detectType(String str)
		{
			int ret = E01.typeDecimal;
			for (int i=0; i < str.Length; i++)
			{
				char c = str[i];
				if(c < '0' || c > '9')
				{
					ret = E01.typeHex;
					if(c < 'A' || ((c > 'F') && (c < 'a')) || c > 'f')
					{
						return E01.typeInvalid;
					}
				}
			}			
				
			return ret;
		}
		
		public String toString()
		{
			String text;
			if (sign >= 0)
			{
				text = "0x";
			}
			else
			{
				text = "-0x";
			}
			for (int i=0; i < E01.wordCount; i++)
			{
				long nibble;
				nibble = (words[i] & 0xF000) >> 12;
				text += (char)((nibble < 10) ? (0x30 + nibble) : (0x41 + nibble - 10));
				
				nibble = (words[i] & 0x0F00) >> 8;
				text += (char)((nibble < 10) ? (0x30 + nibble) : (0x41 + nibble - 10));
				
				nibble = (words[i] & 0x00F0) >> 4;
				text += (char)((nibble < 10) ? (0x30 + nibble) : (0x41 + nibble - 10));
				
				nibble = (words[i] & 0x000F);
				text += (char)((nibble < 10) ? (0x30 + nibble) : (0x41 + nibble - 10));
			}

			return text;
		}
		
		public static E01 add(E01 num1, E01 num2)
		{
			E01 result = new E01();
			long cb = 0;
			int i;
			long sum;
			for (i=E01.wordCount-1; i > 0; i--)
			{			
				sum = num1.words[i] + num2.words[i] + cb;
				result.words[i] = (sum & 0xFFFF);
				cb = (sum >> 16) & 0xFFFF;
			}
			
			long top = num1.words[0] + num2.words[0] + cb;
			result.words[0] = (top & 0xFFFF);
			return result;
		}
		
		public static E01 sub(E01 num1, E01 num2)
		{
			E01 result = new E01();
			long cb = 0;
			int i;
			long diff;
			for (i=E01.wordCount-1; i > 0; i--)
			{
				diff = num1.words[i] - num2.words[i] - cb;
				result.words[i] = (diff >= 0) ? diff : diff + 0x10000;
				cb = (diff >= 0) ? 0 : 1;
			}
			
			long top = num1.words[0] + num2.words[0] - cb;
			result.words[0] = (top >= 0) ? top : top + 0x10000;
			return result;
		}
		
		public static int compare(E01 num1, E01 num2)
		{
			for (int i=0; i < E01.wordCount; i++)
			{
				if (num1.words[i] > num2.words[i])
					return 1;
				else if (num1.words[i] < num2.words[i])
					return -1;
			}
			return 0;
		}
		
		public static E01 mul(E01 num1, E01 num2)
		{
			E01 result = new E01();
			
			for (int i=0; i < E01.wordCount; i++)
			{
				if (num1.words[i] != 0)
				{
					for (int j=0; j < E01.wordCount; j++)
					{
						if (num2.words[j] != 0)
						{
							if (i+j < E01.wordCount-1)
								return new E01();	//OverFlow
								
							E01 partial = new E01();
							long product = num1.words[i] * num2.words[j];
							partial.words[i+j-(E01.wordCount-1)] = (product & 0xFFFF);		    
										
							if (i+j < E01.wordCount && product > 0xffff)
							{
								return new E01(); //OverFlow
							}
		    				
							partial.words[i+j-(E01.wordCount)] = (product >> 16) & 0xFFFF;
							result = E01.add(result, partial);
						}
					}
				}
			}
			
			return result;
		}
		
		
		public static E01 div(E01 num1, int num2)
		{
			E01 result = new E01();
			
			int lastResult = 0;
			for (int i=0; i < E01.wordCount; i++)
			{				
				int l = (int)(num1.words[i] & 0xFFFF) + (lastResult << 16);
				result.words[i] = l/num2;
				lastResult = l % num2;
			}
			
			return result;
		}
		
		public static int mod(E01 num1, int num2)
		{
			E01 result = new E01();
			
			int lastResult = 0;
			for (int i=0; i < E01.wordCount; i++)
			{				
				int l = (int)(num1.words[i] & 0xFFFF) + (lastResult << 16);
				result.words[i] = l/num2;
				lastResult = l % num2;
			}
			
			return lastResult;
		}
		
		public int getInt(int idx)
		{
			return (int)(words[idx] & 0xFFFF); 
		}
	}
}
