/*
 * Decodes a symbol whose characters are seven elements each, separated by a gap element, using
 * twenty patterns: codes 0-15 for data and 16-19 for start and stop characters. ck slides a
 * seven-element window over a scan line and reports candidate start or stop characters to the base
 * class's cj. e2PVZ decodes a whole candidate from the start, in eight-element steps, to a stop of
 * exact length, and fvNS5 maps the collected codes to text. DecodeCharacter ranks element widths
 * to pick the wide ones and fills instance scratch arrays, so calls on one instance must not
 * overlap.
 */
using System;
using System.Collections;
using System.Text;
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	class A04 : A01
	{
		/// <summary>
		/// Static, so every constructor rebuilds the one table that all instances share, always
		/// with the same entries.
		/// </summary>
		private static Hashtable patternIndex;
		/// <summary>
		/// Key for each code by index. Codes 0-11 have two wide elements, 12-15 have three wide
		/// bars, and 16-19 have three wide elements of mixed kinds.
		/// </summary>
		private string[] patterns = new string[]
		{
			"0000011",
			"0000110",
			"0001001",
			"1100000",
			"0010010",
			"1000010",
			"0100001",
			"0100100",
			"0110000",
			"1001000",
			"0001100",
			"0011000",
			"1000101",
			"1010001",
			"1010100",
			"0010101",
			"0011010",
			"0101001",
			"0001011",
			"0001110"
		};
		/// <summary>
		/// Text for each code; the start and stop codes 16-19 are printed too.
		/// </summary>
		private char[] characters = new char[]
		{
			'0',
			'1',
			'2',
			'3',
			'4',
			'5',
			'6',
			'7',
			'8',
			'9',
			'-',
			'$',
			':',
			'/',
			'.',
			'+',
			'A',
			'B',
			'C',
			'D'
		};
		/// <summary>
		/// Codes of the candidate, start and stop included; 65535 marks a data character that could
		/// not be resolved.
		/// </summary>
		private ArrayList symbols;
		private char[] elementBits;
		private int[] elementWidths;
		/// <summary>
		/// Element indices sorted widest first by DecodeCharacter.
		/// </summary>
		private int[] widthOrder;
		public A04()
		{
			A04.patternIndex = null;
			A04.patternIndex = new Hashtable();
			for (int i = 0; i < this.patterns.Length; i++)
			{
				A04.patternIndex[this.patterns[i]] = i;
			}
			this.elementBits = new char[7];
			this.elementWidths = new int[7];
			this.widthOrder = new int[7];
			this.symbols = new ArrayList();
			this.ch = 7;
		}
		internal override int AonGa(int elementCount)
		{
			// A candidate of k characters has 8k-1 elements (7 each plus one gap between
			// characters). The result counts data characters, e.g. 31 elements give 31/8-1 = 2;
			// below 23 there is no data character, so the result is -1.
			bool valid = elementCount >= 23 && elementCount % 8 == 7;
			int result;
			if (valid)
			{
				result = elementCount / 8 - 1;
			}
			else
			{
				result = -1;
			}
			return result;
		}
		internal override bool K5h61Z()
		{
			return false;
		}
		internal override double Ye4Gy()
		{
			return 0.0;
		}
		internal override double cl()
		{
			return 0.0;
		}
		internal override int ck(int line, int origin, int count, int[] widths, int start, int step)
		{
			// Skips a leading zero width; windowWidth holds the sum of the seven elements at pos.
			int pos = (widths[0] == 0) ? 3 : 1;
			int windowWidth = widths[pos];
			int i;
			for (i = 1; i < 7; i++)
			{
				windowWidth += widths[pos + i];
			}
			int minWidth = 32767;
			int quietFactor = 2;
			while (pos + 7 < count)
			{
				bool startChecked = false;
				// Start test: a wide element before the window (or the start of the line) and a
				// narrow gap after it.
				bool quietBefore = pos == 1 || windowWidth < widths[pos - 1] * quietFactor;
				if (quietBefore)
				{
					bool narrowAfter = widths[pos + 7] < windowWidth / 2;
					if (narrowAfter)
					{
						startChecked = true;
						int startCode = this.DecodeCharacter(widths, pos, windowWidth, 16, 19);
						bool startFound = startCode != -1;
						if (startFound)
						{
							this.cj(line, origin, widths, pos, 7, start, startCode, true, step);
							bool startNarrower = windowWidth < minWidth;
							if (startNarrower)
							{
								minWidth = windowWidth;
							}
						}
					}
				}
				// The stop test runs only when the start test did not. It needs a narrow gap
				// before the window and a wide element or the end of the line after it; both tests
				// accept any of codes 16-19.
				bool quietBeforeStop = !startChecked && widths[pos - 1] < windowWidth / 2;
				if (quietBeforeStop)
				{
					bool quietAfterStop = pos == count - 8 || windowWidth < widths[pos + 7] * quietFactor;
					if (quietAfterStop)
					{
						int stopCode = this.DecodeCharacter(widths, pos, windowWidth, 16, 19);
						bool stopFound = stopCode != -1;
						if (stopFound)
						{
							this.cj(line, origin, widths, pos, 7, start, stopCode, false, step);
							bool stopNarrower = windowWidth < minWidth;
							if (stopNarrower)
							{
								minWidth = windowWidth;
							}
						}
					}
				}
				// Slides by one bar/space pair, keeping windowWidth equal to the sum of
				// widths[pos..pos+6].
				windowWidth -= widths[pos] + widths[pos + 1];
				pos += 2;
				windowWidth += widths[pos + 5] + widths[pos + 6];
			}
			return minWidth;
		}
		internal override void e2PVZ(int count, int[] widths, EdgeLine startPoint, EdgeLine endPoint)
		{
			// The symbol must open with a start code at offset 0.
			int code = this.DecodeCharacter(widths, 0, -1, 16, 19);
			bool noStart = code < 16 || code > 19;
			if (!noStart)
			{
				this.symbols.Clear();
				this.symbols.Add(code);
				int pos = 8;
				// Data characters follow every 8 widths. An unresolved character (65535) is kept;
				// any other code outside 0-15 abandons the line.
				while (count - pos > 7)
				{
					code = this.DecodeCharacter(widths, pos, -1, 0, 15);
					bool invalidCharacter = (code < 0 || code > 15) && code != 65535;
					if (invalidCharacter)
					{
						return;
					}
					this.symbols.Add(code);
					pos += 8;
				}
				// Exactly seven remaining widths must form the stop before the codes are reported.
				bool stopFits = count - pos == 7;
				if (stopFits)
				{
					code = this.DecodeCharacter(widths, pos, -1, 16, 19);
					bool stopFound = code >= 16 && code <= 19;
					if (stopFound)
					{
						this.symbols.Add(code);
						this.cj(this.symbols, startPoint, endPoint);
					}
				}
			}
		}
		/// <summary>
		/// Returns a code within the requested range (0-15 or 16-19), 65535 when a data character
		/// cannot be resolved, or -1 for an element width out of bounds or an unknown start/stop. A
		/// total of -1 means the widths are summed here.
		/// </summary>
		private int DecodeCharacter(int[] widths, int start, int total, int minCode, int maxCode)
		{
			bool computeTotal = total == -1;
			if (computeTotal)
			{
				total = 0;
				for (int i = 0; i < 7; i++)
				{
					total += widths[start + i];
				}
			}
			// unit is the average element width, and each element must lie between unit/5 and
			// unit*3; e.g. total 140 gives unit 20, so the bounds are 4 to 60.
			int unit = total / 7;
			for (int j = 0; j < 7; j++)
			{
				this.elementWidths[j] = widths[start + j];
				bool tooNarrow = this.elementWidths[j] < unit / 5;
				if (tooNarrow)
				{
					return -1;
				}
				bool tooWide = this.elementWidths[j] > unit * 3;
				if (tooWide)
				{
					return -1;
				}
			}
			// Selection sort of indices by width; ties go to the lower index.
			for (int i = 0; i < 7; i++)
			{
				int largest = 0;
				int largestIndex = 0;
				for (int j = 0; j < 7; j++)
				{
					bool larger = this.elementWidths[j] > largest;
					if (larger)
					{
						largest = this.elementWidths[j];
						largestIndex = j;
					}
				}
				this.widthOrder[i] = largestIndex;
				this.elementWidths[largestIndex] = -1;
			}
			for (int j = 0; j < 7; j++)
			{
				this.elementBits[j] = '0';
			}
			// Marks the three widest elements, as the start/stop patterns and the three-bar
			// patterns require.
			for (int k = 0; k < 3; k++)
			{
				this.elementBits[this.widthOrder[k]] = '1';
			}
			bool isStartStop = minCode == 16 && maxCode == 19;
			if (isStartStop)
			{
				string startKey = new string(this.elementBits);
				bool startKnown = A04.patternIndex.Contains(startKey);
				if (startKnown)
				{
					int startCode = (int)A04.patternIndex[startKey];
					bool startInRange = startCode >= 16 && startCode <= 19;
					if (startInRange)
					{
						return startCode;
					}
				}
				return -1;
			}
			// Even indices are bars, so three wide bars are looked up directly.
			bool threeBars = this.widthOrder[0] % 2 == 0 && this.widthOrder[1] % 2 == 0 && this.widthOrder[2] % 2 == 0;
			if (threeBars)
			{
				string barKey = new string(this.elementBits);
				return (int)A04.patternIndex[barKey];
			}
			// Otherwise falls back to two wide elements, one bar and one space. If the two widest
			// are of the same kind, the widest element of the other kind among the third and
			// fourth widest replaces the second; if there is none, the character is unresolved.
			// E.g. the order 0,2,5 keeps 0 and takes 5.
			for (int j = 0; j < 7; j++)
			{
				this.elementBits[j] = '0';
			}
			bool twoBars = this.widthOrder[0] % 2 == 0 && this.widthOrder[1] % 2 == 0;
			if (twoBars)
			{
				bool spaceThird = this.widthOrder[2] % 2 == 1;
				if (spaceThird)
				{
					this.widthOrder[1] = this.widthOrder[2];
				}
				else
				{
					bool spaceFourth = this.widthOrder[3] % 2 == 1;
					if (!spaceFourth)
					{
						return 65535;
					}
					this.widthOrder[1] = this.widthOrder[3];
				}
			}
			else
			{
				bool twoSpaces = this.widthOrder[0] % 2 == 1 && this.widthOrder[1] % 2 == 1;
				if (twoSpaces)
				{
					bool barThird = this.widthOrder[2] % 2 == 0;
					if (barThird)
					{
						this.widthOrder[1] = this.widthOrder[2];
					}
					else
					{
						bool barFourth = this.widthOrder[3] % 2 == 0;
						if (!barFourth)
						{
							return 65535;
						}
						this.widthOrder[1] = this.widthOrder[3];
					}
				}
			}
			this.elementBits[this.widthOrder[0]] = '1';
			this.elementBits[this.widthOrder[1]] = '1';
			string pairKey = new string(this.elementBits);
			bool pairKnown = A04.patternIndex.Contains(pairKey);
			if (pairKnown)
			{
				int digit = (int)A04.patternIndex[pairKey];
				bool digitInRange = digit >= 0 && digit <= 15;
				if (digitInRange)
				{
					return digit;
				}
			}
			// A two-wide key that is not in the table, or is outside 0-15, counts as unresolved
			// rather than rejected.
			return 65535;
		}
		/// <summary>
		/// values hold codes 0-19, which are used as indexes into characters.
		/// </summary>
		internal override string fvNS5(string values)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < values.Length; i++)
			{
			    stringBuilder.Append(this.characters[(int)values[i]]);
			}
			return stringBuilder.ToString();
		}
	}
}
