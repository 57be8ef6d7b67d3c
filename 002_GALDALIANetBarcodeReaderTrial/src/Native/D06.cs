using System;
using System.Collections;
using System.Collections.Generic;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class D06 : B06
	{
		private const int GuardPattern = 11111;

		private ArrayList digits;

		private int[] digitPatterns = new int[]
		{
			3211,
			2221,
			2122,
			1411,
			1132,
			1231,
			1114,
			1312,
			1213,
			3112
		};

		private int[] startPatterns = new int[]
		{
			1113211,
			1112221,
			1112122,
			1111411,
			1111132,
			1111231,
			1111114,
			1111312,
			1111213,
			1113112
		};

		private int[] endPatterns = new int[]
		{
			3211111,
			2221111,
			2122111,
			1411111,
			1132111,
			1231111,
			1114111,
			1312111,
			1213111,
			3112111
		};

		public D06()
		{
			this.BuildPatternTable();
			this.digits = new ArrayList();
			this.ch = 2;
		}

		private void BuildPatternTable()
		{
			this.lo = new Hashtable();
			for (int i = 0; i < 10; i++)
			{
				this.lo[this.digitPatterns[i]] = i;
			}
			for (int i = 0; i < 10; i++)
			{
				this.lo[this.startPatterns[i]] = i + 10;
			}
			for (int i = 0; i < 10; i++)
			{
				this.lo[this.endPatterns[i]] = i + 20;
			}
			this.lo[11111] = 30;
		}

		internal override int AonGa(int type)
		{
			return (type != 59) ? -1 : 59;
		}

		internal override bool K5h61Z()
		{
			return true;
		}

		internal override double Ye4Gy()
		{
			return 9.5;
		}

		internal override double cl()
		{
			return 9.5;
		}

		internal sealed override int ck(int lineX, int lineY, int runCount, int[] runs, int orientation, int options)
		{
			int start = (runs[0] == 0) ? 3 : 1;
			int sum = runs[start];
			for (int i = 1; i < 7; i++)
			{
				sum += runs[start + i];
			}
			int best = 32767;
			int scale = 1;
			while (start + 7 <= runCount)
			{
				int threshold = sum * 7 / 10;
				if ((start == 1 || threshold < runs[start - 1] * scale) && runs[start + 7] < threshold)
				{
					int code = this.lp(runs, start, 7, 10, 10, 19, false);
					if (code >= 0)
					{
						this.cj(lineX, lineY, runs, start, 7, orientation, code, true, options);
						if (sum < best)
						{
							best = sum;
						}
					}
				}
				else if (runs[start - 1] < threshold && (start == runCount - 8 || threshold < runs[start + 7] * scale))
				{
					int code = this.lp(runs, start, 7, 10, 20, 29, false);
					if (code >= 0)
					{
						this.cj(lineX, lineY, runs, start, 7, orientation, code, false, options);
						if (sum < best)
						{
							best = sum;
						}
					}
				}
				sum -= runs[start] + runs[start + 1];
				start += 2;
				sum += runs[start + 5] + runs[start + 6];
			}
			return best;
		}

		internal override void e2PVZ(int lineIndex, int[] runs, EdgeLine start, EdgeLine end)
		{
			int code = this.lp(runs, 0, 7, 10, 10, 19, false);
			if (code < 10 || code >= 20)
			{
				return;
			}
			this.digits.Clear();
			this.digits.Add(code - 10);
			int position = 7;
			// Digits 1 to 5, the centre guard, digits 7 to 11.
			for (int digitIndex = 1; digitIndex < 12; digitIndex++)
			{
				if (digitIndex == 6)
				{
					if (this.lp(runs, position, 5, 5, 30, 30, false) != 30)
					{
						return;
					}
					position += 5;
					continue;
				}
				code = this.lp(runs, position, 4, 7, 0, 9, false);
				if (code < 0 || code >= 10)
				{
					return;
				}
				this.digits.Add(code);
				position += 4;
			}
			code = this.lp(runs, position, 7, 10, 20, 29, false);
			if (code < 20)
			{
				return;
			}
			this.digits.Add(code - 20);
			this.cj(this.digits, start, end);
		}

		private bool HasValidChecksum(string values)
		{
			int sum = 0;
			for (int i = values.Length - 2; i >= 0; i -= 2)
			{
				sum += (int)(values[i] * '\u0003');
			}
			for (int i = values.Length - 3; i >= 0; i -= 2)
			{
				sum += (int)values[i];
			}
			return (sum + (int)values[values.Length - 1]) % 10 == 0;
		}

		internal override string fvNS5(string values)
		{
			if (!this.HasValidChecksum(values))
			{
				return null;
			}
			string text = "";
			for (int i = 0; i < values.Length; i++)
			{
				text += (char)(values[i] + '0');
			}
			return text;
		}
	}
}
