/*
 * Writes an ECI header to the bit stream: the 4-bit value 7, then the ECI number in one, two or
 * three bytes. Larger ranges get a high-bit prefix added before splitting, so 200 becomes bytes
 * 128 and 200.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	using GALDALIA.EvbeVexGeneratorTrial.Supports;
	class D08
	{
		public static void getECICodewordSeq(D11 bufStream, int eciVal)
		{
			bufStream.assign(7, 4);
			if (eciVal < 128)
			{
				bufStream.assign(eciVal, 8);
			}
			else if (eciVal < 16384)
			{
				bufStream.assign((((eciVal + 32768) >> 8) & 255), 8);
				bufStream.assign(((eciVal + 32768) & 255), 8);
			}
			else {
				int extended = eciVal + 12582912;
				bufStream.assign(((extended >> 16) & 255), 8);
				bufStream.assign(((extended >> 8) & 255), 8);
				bufStream.assign((extended & 255), 8);
			}
		}
	}
}
