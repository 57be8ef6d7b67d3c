/*
 * Packs code values into QR alphanumeric groups: convert maps each value to its index in the
 * 45-character Alphabet, joins indices two at a time into 11-bit values and writes a lone last
 * index as 6 bits through bufStream.assign. IsAlphanumeric lets callers check in advance whether
 * input fits this set.
 */
using System;
using System.Collections.Generic;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
	/// <summary>CodeValue bit stream generator for QR Code barcodes.
	/// Converts an input stream of code numbers to a bit stream of a
	/// specified length. 
	/// 
	/// Currently the encoder supports only the 'Alphanumeric' character set.
	/// </summary>
	internal class D13
	{
		/// <summary>
		/// An empty array passes, since no element can fail.
		/// </summary>
		internal static Boolean IsAlphanumeric(Int32[] a)
		{
			for (Int32 i = 0; i < a.Length; i++)
			{
				if (IsAlphanumeric(a[i]) == false)
					return false;
			}
			return true;
		}

		internal static Boolean IsAlphanumeric(Int32 a)
		{
			// Values in the ranges Fnc1First to Fnc1Last and FunctionCharFirst to FunctionCharLast
			// are accepted alongside the 45 Alphabet characters.
			if ((a >= Fnc1First) && (a <= Fnc1Last))
				return true;
			if ((a >= FunctionCharFirst) && (a <= FunctionCharLast))
				return true;

			return ((a >= '0') && (a <= '9'))
				   || ((a >= 'A') && (a <= 'Z'))
				   || (a == ' ')
				   || (a == '$')
				   || (a == '%')
				   || (a == '*')
				   || (a == '+')
				   || (a == '-')
				   || (a == '.')
				   || (a == '/')
				   || (a == ':');
		}

		public static void convert(Int32[] srcStream,
								   Int32 offset,
		                           Int32 dataLen,
		                           D11 bufStream,
								   Boolean gs1Enable)
		{
			List<int> v = new List<int>();
			int v_count = 0;

			for (int i = 0; i < dataLen; ++i)
			{
				// FNC1 values become '%', and in GS1 mode a literal '%' is doubled; any other
				// value of 255 or more, including the FunctionChar range, adds nothing.
				if (srcStream[offset + i] >= Fnc1First && srcStream[offset + i] <= Fnc1Last)
				{
					v.Add(CharIndex('%'));
					++v_count;
				}
				else if (srcStream[offset + i] < 255)
				{
					char c = (char)srcStream[offset + i];
					v.Add(CharIndex(c));
					++v_count;

					if (gs1Enable == true && c == '%')
					{
						v.Add(CharIndex('%'));
						++v_count;
					}
				}
			}

			Int32 v0;
			for (v0 = 0; v0 < (v_count / 2); ++v0)
			{
				// Example: "AC" gives 10*45+12 = 462; the largest pair, 44*45+44 = 2024, still
				// fits in 11 bits.
				Int32 idx = v[v0 * 2] * 45 + v[v0 * 2 + 1];
				bufStream.assign(idx, 11);
			}
			if (((v_count % 2) == 1))
			{
				Int32 idx1 = v[v_count - 1];
				bufStream.assign(idx1, 6);
			}
		}

		private static Char[] Alphabet =
		{
			'0','1','2','3','4','5','6','7','8','9','A','B','C','D','E','F','G','H','I','J','K',
			'L','M','N','O','P','Q','R','S','T','U','V','W','X','Y','Z',' ','$','%','*','+','-',
			'.','/',':'
		};

		/// <summary>
		/// Returns -1 for a character that is not in Alphabet.
		/// </summary>
		private static Int32 CharIndex(Char a)
		{
			for (Int32 ai = 0; ai < Alphabet.Length; ai++)
			{
				if (a == Alphabet[ai])
				{
					return ai;
				}
			}

			/* failure */
			return -1;
		}

		private const Int32 Fnc1First = 1704194;
		private const Int32 Fnc1Last = 1704199;
		private const Int32 FunctionCharFirst = 1704210;
		private const Int32 FunctionCharLast = 1704215;
	}
}
