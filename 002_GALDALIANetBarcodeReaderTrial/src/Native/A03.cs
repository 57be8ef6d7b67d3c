/*
 * Decodes a numeric bar code in which each five-element pattern with two wide elements stands for
 * one digit: the bars of a ten-element group carry one digit and the spaces between them carry the
 * next. ck slides 14- and 13-element windows over a scan line's width array to find start and stop
 * patterns and reports them through the base class's cj. e2PVZ walks a whole candidate from the
 * start, through digit pairs, to a stop of exact length, and fvNS5 turns the collected digit
 * values into text, with an optional checksum test. DecodePair is the shared classifier and fills
 * per-instance scratch arrays, so calls on one instance must not overlap.
 */
using System;
using System.Collections;
using System.Text;
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	class A03 : A01
	{
		/// <summary>
		/// Maps each pattern string to its digit. Because it is static, every constructor rebuilds
		/// the one table that all instances share, always with the same ten entries.
		/// </summary>
		static Hashtable patternIndex;
		/// <summary>
		/// Wide/narrow key for digits 0-9 by index, with '1' marking a wide element; each key has
		/// exactly two wide elements out of five.
		/// </summary>
		private string[] patterns = new string[]
		{
			"00110",
			"10001",
			"01001",
			"11000",
			"00101",
			"10100",
			"01100",
			"00011",
			"10010",
			"01010"
		};
		/// <summary>
		/// Digit values of the candidate that e2PVZ is decoding; cleared at each new start, and
		/// 65535 stands for a digit whose width ranking tied.
		/// </summary>
		private ArrayList symbols;
		private bool useCheckSum;
		/// <summary>
		/// Scratch buffers for DecodePair, sized to the longest window (14 elements) and to the
		/// five bars or five spaces of one pair, and reused on every call.
		/// </summary>
		private char[] elementBits;
		private char[] barBits;
		private char[] spaceBits;
		private int[] elementWidths;
		public A03(bool checkSumFlag)
		{
			patternIndex = null;
			patternIndex = new Hashtable();
			for (int i = 0; i < this.patterns.Length; i++)
			{
				patternIndex[this.patterns[i]] = i;
			}
			this.elementBits = new char[14];
			this.barBits = new char[5];
			this.spaceBits = new char[5];
			this.elementWidths = new int[14];
			this.symbols = new ArrayList();
			this.useCheckSum = checkSumFlag;
			this.ch = 6;
		}
		internal override int AonGa(int elementCount)
		{
			// Counts 7 fixed start/stop elements plus ten per digit pair and returns the digit
			// count, e.g. 27 elements give (27-7)/5 = 4 digits; counts such as 22 or 15 give -1.
			bool invalid = elementCount < 17 || elementCount % 10 != 7;
			int result;
			if (invalid)
			{
				result = -1;
			}
			else
			{
				result = (elementCount - 7) / 5;
			}
			return result;
		}
		internal override bool K5h61Z()
		{
			return this.useCheckSum;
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
			// Skips a leading zero width so the scan starts on the same kind of element;
			// windowWidth then holds the sum of 14 elements.
			int pos = (widths[0] == 0) ? 3 : 1;
			int windowWidth = widths[pos];
			int i;
			for (i = 1; i < 14; i++)
			{
				windowWidth += widths[pos + i];
			}
			// Smallest width of any matched start or stop window; stays 32767 when nothing
			// matched.
			int minWidth = 32767;
			int quietFactor = 2;
			// Each pass tests the window at pos as a start (14 elements) and its first 13 elements
			// as a stop, then slides by one bar/space pair.
			while (pos + 13 < count)
			{
				bool hasStartRoom = pos < count - 14;
				if (hasStartRoom)
				{
					// A start needs the element before it to be at least half the window width,
					// unless the window opens the line, and the element after it to be narrower
					// than half the window.
					bool quietBefore = pos == 1 || windowWidth < widths[pos - 1] * quietFactor;
					if (quietBefore)
					{
						bool narrowAfter = widths[pos + 14] < windowWidth / 2;
						if (narrowAfter)
						{
							int startDigit = this.DecodePair(widths, pos, 14, 18, windowWidth, 256, 511);
							bool startFound = startDigit != -1;
							if (startFound)
							{
								// Keeps the bar digit of the first pair after the start; 10 means
								// a tie and is not reported.
								startDigit = (startDigit - 256) / 16;
								bool startIsDigit = startDigit < 10;
								if (startIsDigit)
								{
									this.cj(line, origin, widths, pos, 14, start, startDigit, true, step);
									bool startNarrower = windowWidth < minWidth;
									if (startNarrower)
									{
										minWidth = windowWidth;
									}
								}
							}
						}
					}
				}
				// The stop window is the first 13 elements. It needs a narrow element before it
				// and, unless it ends the line, an element after it wider than half its width.
				int stopWidth = windowWidth - widths[pos + 13];
				bool quietBeforeStop = widths[pos - 1] < stopWidth / 2;
				if (quietBeforeStop)
				{
					bool quietAfterStop = pos == count - 14 || stopWidth < widths[pos + 13] * quietFactor;
					if (quietAfterStop)
					{
						int stopDigit = this.DecodePair(widths, pos, 13, 18, stopWidth, 512, 767);
						bool stopFound = stopDigit != -1;
						if (stopFound)
						{
							// Keeps the space digit of the pair inside the stop window.
							stopDigit = (stopDigit - 512) % 16;
							bool stopIsDigit = stopDigit < 10;
							if (stopIsDigit)
							{
								this.cj(line, origin, widths, pos, 13, start, stopDigit, false, step);
								bool stopNarrower = windowWidth < minWidth;
								if (stopNarrower)
								{
									minWidth = windowWidth;
								}
							}
						}
					}
				}
				// Keeps windowWidth equal to the sum of widths[pos..pos+13] without re-adding all
				// 14 elements.
				windowWidth -= widths[pos] + widths[pos + 1];
				pos += 2;
				windowWidth += widths[pos + 12] + widths[pos + 13];
			}
			return minWidth;
		}
		internal override void e2PVZ(int count, int[] widths, EdgeLine startPoint, EdgeLine endPoint)
		{
			// The start window must sit at offset 0 and decode into the 256-511 band.
			int code = this.DecodePair(widths, 0, 14, 18, -1, 256, 511);
			bool noStart = code < 256 || code >= 512;
			if (!noStart)
			{
				this.symbols.Clear();
				code -= 256;
				int high = code / 16;
				int low = code % 16;
				// A tied digit (10) becomes 65535 so that later stages can tell it apart from a
				// real digit.
				bool startHighUnknown = high == 10;
				if (startHighUnknown)
				{
					high = 65535;
				}
				this.symbols.Add(high);
				bool startLowUnknown = low == 10;
				if (startLowUnknown)
				{
					low = 65535;
				}
				this.symbols.Add(low);
				int pos = 14;
				// Reads ten-element digit pairs while more than 13 widths remain; a pair that
				// fails to decode ends the attempt without reporting anything.
				while (count - pos > 13)
				{
					code = this.DecodePair(widths, pos, 10, 14, -1, 0, 255);
					bool invalidPair = code < 0 || code >= 256;
					if (invalidPair)
					{
						return;
					}
					high = code / 16;
					low = code % 16;
					bool pairHighUnknown = high == 10;
					if (pairHighUnknown)
					{
						high = 65535;
					}
					this.symbols.Add(high);
					bool pairLowUnknown = low == 10;
					if (pairLowUnknown)
					{
						low = 65535;
					}
					this.symbols.Add(low);
					pos += 10;
				}
				// Only a stop of exactly 13 remaining elements completes the symbol, and only then
				// are the symbols handed to cj.
				bool stopFits = count - pos == 13;
				if (stopFits)
				{
					code = this.DecodePair(widths, pos, 13, 18, -1, 512, 767);
					bool stopFound = code >= 512 && code < 768;
					if (stopFound)
					{
						code -= 512;
						high = code / 16;
						low = code % 16;
						bool stopHighUnknown = high == 10;
						if (stopHighUnknown)
						{
							high = 65535;
						}
						this.symbols.Add(high);
						bool stopLowUnknown = low == 10;
						if (stopLowUnknown)
						{
							low = 65535;
						}
						this.symbols.Add(low);
						this.cj(this.symbols, startPoint, endPoint);
					}
				}
			}
		}
		/// <summary>
		/// Digits hold raw values 0-9, not characters. Weight 3 goes to every second digit
		/// leftward, starting with the one before the check digit, and weight 1 goes to the rest.
		/// For example, values 1,2,3 with check 6 give 3*(3+1)+2+6 = 20, which passes.
		/// </summary>
		private bool IsCheckSumValid(string digits)
		{
			int oddSum = 0;
			int evenSum = 0;
			char checkDigit = digits[digits.Length - 1];
			for (int i = digits.Length - 2; i >= 0; i -= 2)
			{
				oddSum += (int)digits[i];
			}
			for (int i = digits.Length - 3; i >= 0; i -= 2)
			{
				evenSum += (int)digits[i];
			}
			return (oddSum * 3 + evenSum + (int)checkDigit) % 10 == 0;
		}
		/// <summary>
		/// Classifies a pair (length 10), a start plus a pair (14) or a pair plus a stop (13).
		/// Returns barDigit*16+spaceDigit, plus 256 for a start or 512 for a stop, or -1 on
		/// failure; a digit of 10 marks a width tie. A total of -1 means the widths are summed
		/// here.
		/// </summary>
		private int DecodePair(int[] widths, int start, int length, int modules, int total, int minCode, int maxCode)
		{
			bool computeTotal = total == -1;
			if (computeTotal)
			{
				total = 0;
				for (int i = 0; i < length; i++)
				{
					total += widths[start + i];
				}
			}
			// unit is 1.5 narrow modules, taking wide elements as two modules. E.g. a pair with
			// total 140 over 14 modules gives unit 15, so each element must lie between 5 and 60.
			int unit = total * 3 / (modules * 2);
			for (int j = 0; j < length; j++)
			{
				int width = widths[start + j];
				bool tooNarrow = width < unit / 3;
				if (tooNarrow)
				{
					return -1;
				}
				bool tooWide = width > unit * 4;
				if (tooWide)
				{
					return -1;
				}
			}
			for (int i = 0; i < length; i++)
			{
				this.elementWidths[i] = widths[start + i];
				this.elementBits[i] = '0';
			}
			// A stop window adds one wide bar, so three bars are marked wide there.
			int wideBars = (length == 13) ? 3 : 2;
			int largest = 0;
			// Marks the widest bars, blanking each chosen width to -1. A tie is flagged when a
			// remaining bar equals the last one chosen, which means wide and narrow could not be
			// told apart.
			for (int k = 0; k < wideBars; k++)
			{
				int largestBarIndex = 0;
				largest = 0;
				int i;
				for (i = 0; i < length; i += 2)
				{
					bool barLarger = this.elementWidths[i] > largest;
					if (barLarger)
					{
						largest = this.elementWidths[i];
						largestBarIndex = i;
					}
				}
				this.elementWidths[largestBarIndex] = -1;
				this.elementBits[largestBarIndex] = '1';
			}
			bool barTie = false;
			int index = 0;
			while (index < length)
			{
				bool barEqual = this.elementWidths[index] == largest;
				if (barEqual)
				{
					barTie = true;
				}
				index += 2;
			}
			for (int pass = 0; pass < 2; pass++)
			{
				int largestSpaceIndex = 0;
				largest = 0;
				int i;
				for (i = 1; i < length; i += 2)
				{
					bool spaceLarger = this.elementWidths[i] > largest;
					if (spaceLarger)
					{
						largest = this.elementWidths[i];
						largestSpaceIndex = i;
					}
				}
				this.elementWidths[largestSpaceIndex] = -1;
				this.elementBits[largestSpaceIndex] = '1';
			}
			bool spaceTie = false;
			int n;
			for (n = 1; n < length; n += 2)
			{
				bool spaceEqual = this.elementWidths[n] == largest;
				if (spaceEqual)
				{
					spaceTie = true;
				}
			}
			bool isStartWindow = length == 14;
			if (isStartWindow)
			{
				// The four leading elements of a start must all be narrow; the pair's bits are
				// then shifted down to positions 0-9.
				for (n = 0; n < 4; n++)
				{
					bool notNarrow = this.elementBits[n] != '0';
					if (notNarrow)
					{
						return -1;
					}
				}
				for (n = 4; n < 14; n++)
				{
					this.elementBits[n - 4] = this.elementBits[n];
				}
			}
			else
			{
				bool isStopWindow = length == 13;
				if (isStopWindow)
				{
					// The tail after the pair in a stop must read wide bar, narrow space, narrow
					// bar.
					bool badStop = this.elementBits[10] != '1' || this.elementBits[11] != '0' || this.elementBits[12] != '0';
					if (badStop)
					{
						return -1;
					}
				}
			}
			// Even positions are bars and odd positions are spaces, giving one five-bit key for
			// each digit.
			for (n = 0; n < 10; n += 2)
			{
				this.barBits[n / 2] = this.elementBits[n];
				this.spaceBits[n / 2] = this.elementBits[n + 1];
			}
			string barKey = new string(this.barBits);
			string spaceKey = new string(this.spaceBits);
			int barDigit;
			bool barAmbiguous = barTie;
			if (barAmbiguous)
			{
				barDigit = 10;
			}
			else
			{
				bool barKnown = A03.patternIndex.Contains(barKey);
				if (!barKnown)
				{
					return -1;
				}
				barDigit = (int)A03.patternIndex[barKey];
			}
			int spaceDigit;
			bool spaceAmbiguous = spaceTie;
			if (spaceAmbiguous)
			{
				spaceDigit = 10;
			}
			else
			{
				bool spaceKnown = A03.patternIndex.Contains(spaceKey);
				if (!spaceKnown)
				{
					return -1;
				}
				spaceDigit = (int)A03.patternIndex[spaceKey];
			}
			int code = barDigit * 16 + spaceDigit;
			bool isStart = length == 14;
			if (isStart)
			{
				code += 256;
			}
			else
			{
				bool isStop = length == 13;
				if (isStop)
				{
					code += 512;
				}
			}
			return code;
		}
		internal override string fvNS5(string digits)
		{
			bool checkSumFailed = this.useCheckSum && !this.IsCheckSumValid(digits);
			string result;
			if (checkSumFailed)
			{
				result = null;
			}
			else
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < digits.Length; i++)
				{
					int value = (int)digits[i];
				    stringBuilder.Append((char)(value + 48));
				}
				result = stringBuilder.ToString();
			}
			return result;
		}
	}
}
