/*
 * Maps each character of a segment to a 6-bit value, appends the value 31, and packs the values
 * four at a time into three bytes, with a shorter tail for any leftover values. Element 0 of the
 * result holds the byte count and the bytes start at element 1.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Resources;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	/// <summary>
	/// Packs a segment of characters as 6-bit values, followed by a latch value,
	/// into 8-bit codewords.
	/// </summary>
	internal class B05
	{
		/// <summary>
		/// Reads every element in the range, so an out-of-range start or length throws before any
		/// encoding.
		/// </summary>
		private static void check(int[] tokenEncoded, int start, int encodedLen)
		{
			if(start >= 0)
			{
				tokenEncoded.Length.ToString();
			}
			if(encodedLen >= 0)
			{
				tokenEncoded.Length.ToString();
			}
			for(int idx=start; idx<(start+encodedLen); idx++)
			{
				int a = tokenEncoded[idx];
			}
		}
		
		internal static int[] encodeToCodewords(int[] tokenEncoded, int start, int encodedLen)
		{
			check(tokenEncoded, start, encodedLen);
			int[] dataValues = new int[encodedLen*4];
			
			int dataValIdx = 0;
			for(int n=0; n<encodedLen; n++)
			{
				int temp = tokenEncoded[start+n];
				dataValues[dataValIdx++] = Value(temp);
			}

			// The latch value follows the data, so totalLength is encodedLen + 1.
			dataValues[dataValIdx++] = 31;
			
			int totalLength = dataValIdx;//to contain the Latching characters.
			int[] ret = new int[totalLength+10];
			
			dataValIdx = 0;
			int i = 0, temp2;
			for(i=0; i<totalLength/4; i++)
			{
				temp2 = (dataValues[(4*i)  ]<<18) + 
					(dataValues[(4*i)+1]<<12) + 
					(dataValues[(4*i)+2]<< 6) +     
					(dataValues[(4*i)+3]);
				
				// Pre-increment keeps ret[0] free for the count written at the end.
				ret[++dataValIdx] = (temp2>>16)&0xFF;
				ret[++dataValIdx] = (temp2>> 8)&0xFF;
				ret[++dataValIdx] = (temp2    )&0xFF;
			}

			int remainder = totalLength%4;
			int position = 4 * (totalLength/4);
			// One leftover value fills a byte's high six bits, two take two bytes, three take
			// three; two characters plus the latch give ret[0] = 3.
			if(remainder == 1)
			{
				ret[++dataValIdx] = (dataValues[position] <<  2) & 0xFF;
			}
			else if(remainder == 2)
			{
				temp2 = (dataValues[position]<<10) + (dataValues[position+1]<<4);
				ret[++dataValIdx] = (temp2>>8) & 0xFF;
				ret[++dataValIdx] = (temp2   ) & 0xFF;
			}
			else if(remainder == 3)
			{
				temp2 = (dataValues[position]<<18) + 
					(dataValues[position+1]<<12) +
					(dataValues[position+2]<<6);
				ret[++dataValIdx] = (temp2>>16) & 0xFF;
				ret[++dataValIdx] = (temp2>>8 ) & 0xFF;
				ret[++dataValIdx] = (temp2    ) & 0xFF;
			}

			ret[0] = dataValIdx;
			
			return ret;
		}

		private static int Value(int input_char)
		{
			// 0x40–0x5E become 0–30 ('A' gives 1), 0x20–0x3F keep their value, anything else
			// becomes 0.
			if(input_char >= 0x40 && input_char <= 0x5E)
			{
				return input_char - 0x40;
			}
			else if(input_char >= 0x20 && input_char <= 0x3F)
			{
				return input_char;
			}
			
			return 0;
		}
	}
}
