/*
 * Prefixes a byte segment with its length, randomizes every value by its position through Value,
 * and returns the count in element 0 followed by the values.
 */
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Resources;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
	/// <summary>
	/// Encodes a segment of byte values, preceded by its length, with the 255-state randomizing algorithm.
	/// </summary>
	//==================================================
	internal class B06
	{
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
		
		
		internal static int[] encodeToCodewords(int[] tokenEncoded, int start, int encodedLen, int pos)
		{
			check(tokenEncoded, start, encodedLen);
			int[] dataValues = new int[encodedLen*2+3];
			int dataValIdx = 0;
			// Lengths under 250 take one prefix value; longer ones take two, e.g. 300 gives
			// 300/250+249 = 250 and 300%250 = 50.
			if(encodedLen < 250)
			{
				dataValues[++dataValIdx] = Value(encodedLen, (pos+1));
			}
			else if(encodedLen < 1556)
			{
				dataValues[++dataValIdx] = Value(encodedLen/250 + 249, (pos+1));
				dataValues[++dataValIdx] = Value(encodedLen%250, (pos+2));
			}

			int tempPosition = encodedLen<250?1:2;
			for(int n=0; n<encodedLen; n++)
			{
				dataValues[++dataValIdx] = Value(tokenEncoded[start+n], (pos+tempPosition+n+1));
			}
			
			dataValues[0] = dataValIdx;
			return dataValues;
		}

		/// <summary>
		/// Adds (149·k mod 255) + 1 to j and wraps past 255, e.g. j=65, k=1 gives 215, and j=200,
		/// k=1 gives 350−256 = 94.
		/// </summary>
		private static int Value(int j, int k)
		{
			int i = j + ((149*k) %255) + 1;
			if(i <= 255)
			{
				return i;
			}
			return i-256;
		}
	}
}
