/*
 * Decodes a bar code whose digits are groups of five bars, two short and three tall. ck slides an
 * eight-run window over a scanline's run lengths and keeps windows whose bars and gaps are
 * near-equal, using MatchUniformBars. It reports each kept window through the inherited cj. e2PVZ
 * builds a dark-pixel profile between two edge lines and splits it into bars with their peak
 * heights. DecodeBars then maps each group of five bars to a digit through digitByPattern, checks
 * the digit sum and reports the digits through cj.
 */
using System;
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class H00 : A01
	{
		/// <summary>
		/// Maps each five-bar key, with 1 for a short bar and 2 for a tall one, to its digit;
		/// patterns[i] maps to i.
		/// </summary>
		private Hashtable digitByPattern;
		private A011 image;
		private ArrayList digits;
		/// <summary>
		/// Every arrangement of two short and three tall bars appears exactly once, so any key
		/// DecodeBars builds is found.
		/// </summary>
		private int[] patterns = new int[] { 11222, 22211, 22121, 22112, 21221, 21212, 21122, 12221, 12212, 12122 };

		internal H00(A011 source) 
		{
			BuildPatternTable();
			image = source;
			digits = new ArrayList();
			ch = 14;
		}

		private void BuildPatternTable()
		{
			digitByPattern = new Hashtable();
			for (int i = 0; i < 10; i++)
			{
				digitByPattern[patterns[i]] = i;
			}
		}

		/// <summary>
		/// Accepts only 123 or 143 bars and gaps, giving 12 or 14; for example (143 - 3) / 10 = 14.
		/// </summary>
		internal override int AonGa(int elementCount)
		{
			if (elementCount == 123 || elementCount == 143)
			{
				return (elementCount - 3) / 10;
			}
			return -1;
		}

		internal override bool K5h61Z()
		{
			return true;
		}

		internal override double Ye4Gy()
		{
			return 0.0;
		}

		internal override double cl()
		{
			return 0.0;
		}

		internal override int ck(int row, int offset, int runCount, int[] runs, int direction, int flags)
		{
			// Starts at run 3 when runs[0] is zero, else at run 1, and sums the first eight runs
			// of the window.
			int start = ((runs[0] == 0) ? 3 : 1);
			int sum = runs[start];
			for (int i = 1; i < 8; i++)
			{
				sum += runs[start + i];
			}
			// Holds the smallest module estimate found, sum/8 or sum/9; 32767 means no window
			// matched.
			int result = 32767;
			int ratio = 2;
			while (start + 8 <= runCount)
			{
				int limit = sum / 4;
				// An eight-run match needs either the first window position or a preceding run at
				// least half the window sum, plus a following run under a quarter of that sum.
				if (start == 1 || sum < runs[start - 1] * ratio)
				{
					if (runs[start + 8] < limit)
					{
						int match = MatchUniformBars(runs, start);
						if (match > 0)
						{
							cj(row, offset, runs, start, 8, direction, match, true, flags);
							if (sum / 8 < result)
							{
								result = sum / 8;
							}
						}
					}
				}
				// A nine-run match instead needs a preceding run under a quarter of the sum, and
				// either the last window position or a following run at least half of the window
				// plus run start+8.
				if (runs[start - 1] < limit && (start == runCount - 10 || sum + runs[start + 8] < runs[start + 9] * ratio))
				{
					int match = MatchUniformBars(runs, start);
					if (match > 0)
					{
						cj(row, offset, runs, start, 9, direction, match, false, flags);
						if (sum / 9 < result)
						{
							result = sum / 9;
						}
					}
				}
				// Slides the window by one bar-and-gap pair so that sum stays the total of the
				// eight runs from start.
				sum -= runs[start] + runs[start + 1];
				start += 2;
				sum += runs[start + 6] + runs[start + 7];
			}
			return result;
		}

		internal override void e2PVZ(int row, int[] runs, EdgeLine first, EdgeLine second)
		{
			// Pixels darker than the mean of the two lines' f() values count as bar.
			int threshold = (first.f() + second.f()) / 2;
			int angle = first.btj();
			bool vertical = angle == 90 || angle == 270;
			A07 firstRegion = first.btk();
			A07 secondRegion = second.btk();
			ExpandRegions(firstRegion, secondRegion, angle);
			int[] profile;
			if (vertical)
			{
				// Walks along x from the first region. At step i the y range is interpolated, from
				// the first region's fs..fs+fu at i = 0 toward the second region's range as i
				// nears length.
				int origin = ((angle == 90) ? firstRegion.fr : (firstRegion.fr + firstRegion.ft));
				int length = Math.Abs(secondRegion.fr + secondRegion.ft - firstRegion.fr) + 2;
				profile = new int[length + 1];
				for (int i = 0; i < length; i++)
				{
					int from = secondRegion.fs + (firstRegion.fs - secondRegion.fs) * (length - i) / length;
					int to = secondRegion.fs + secondRegion.fu + (firstRegion.fs + firstRegion.fu - secondRegion.fs - secondRegion.fu) * (length - i) / length;
					for (int y = from; y < to; y++)
					{
						int x = ((angle == 90) ? (origin + i) : (origin - i));
						if (image.gk(x, y) < threshold)
						{
							profile[i]++;
						}
					}
				}
			}
			else
			{
				int origin = ((angle == 180) ? firstRegion.fs : (firstRegion.fs + firstRegion.fu));
				int length = Math.Abs(secondRegion.fs + secondRegion.fu - firstRegion.fs) + 2;
				profile = new int[length + 1];
				for (int k = 0; k < length; k++)
				{
					int from = secondRegion.fr + (firstRegion.fr - secondRegion.fr) * (length - k) / length;
					int to = secondRegion.fr + secondRegion.ft + (firstRegion.fr + firstRegion.ft - secondRegion.fr - secondRegion.ft) * (length - k) / length;
					for (int x = to; x > from; x--)
					{
						int y = ((angle == 180) ? (origin + k) : (origin - k));
						if (image.gk(x, y) < threshold)
						{
							profile[k]++;
						}
					}
				}
			}
			int maximum = profile[0];
			int average = profile[0];
			for (int l = 1; l < profile.Length; l++)
			{
				if (profile[l] > maximum)
				{
					maximum = profile[l];
				}
				average += profile[l];
			}
			average /= profile.Length;
			// A profile whose peak exceeds twenty times its average is rejected.
			if (average * 20 < maximum)
			{
				return;
			}
			// A bar is a run of profile entries at or above half the average, and its height is
			// that run's peak. At most 73 bars are kept, and the always-zero extra slot at the end
			// of profile closes a final bar.
			int[] barHeights = new int[73];
			int barCount = 0;
			int barStart = -1;
			for (int m = 0; m < profile.Length - 1; m++)
			{
				if (m == 0 || profile[m - 1] < average / 2)
				{
					if (profile[m] >= average / 2)
					{
						barStart = m;
					}
				}
				if ((profile[m] >= average / 2 && profile[m + 1] < average / 2) || (m == profile.Length - 2 && profile[m + 1] >= average / 2))
				{
					int height = profile[barStart];
					for (int n = barStart; n <= m; n++)
					{
						if (profile[n] > height)
						{
							height = profile[n];
						}
					}
					barHeights[barCount] = height;
					barCount++;
					if (barCount >= 73)
					{
						break;
					}
				}
			}
			DecodeBars(barHeights, barCount, first, second);
		}

		private bool DecodeBars(int[] heights, int count, EdgeLine first, EdgeLine second)
		{
			// count bars give count*2-1 bars and gaps, so only 62 or 72 bars pass.
			if (AonGa(count * 2 - 1) == -1)
			{
				return false;
			}
			digits.Clear();
			int checksum = 0;
			// Skips the first and last bar and reads five bars per digit. With 62 bars, i runs 1,
			// 6, ..., 56, which makes twelve groups. The last group (i = 56) only enters the
			// checksum.
			for (int i = 1; i < count - 5; i += 5)
			{
				int[] lowest = new int[2]
				{
					32767,
					32767
				};
				int[] lowestIndex = new int[2];
				for (int j = 0; j < 5; j++)
				{
					if (heights[i + j] < lowest[0])
					{
						lowest[0] = heights[i + j];
						lowestIndex[0] = j;
					}
				}
				for (int k = 0; k < 5; k++)
				{
					if (k != lowestIndex[0] && heights[i + k] < lowest[1])
					{
						lowest[1] = heights[i + k];
						lowestIndex[1] = k;
					}
				}
				// Each of the other three bars must be at least three quarters of the two lowest
				// heights summed. For example, heights 10,20,20,10,20 give tallLimit 15 and key
				// 12212, which is digit 8.
				int tallLimit = (lowest[0] + lowest[1]) * 3 / 4;
				for (int l = 0; l < 5; l++)
				{
					if (l != lowestIndex[0] && l != lowestIndex[1] && heights[i + l] < tallLimit)
					{
						return false;
					}
				}
				int key = 0;
				for (int m = 0; m < 5; m++)
				{
					key *= 10;
					if (m == lowestIndex[0] || m == lowestIndex[1])
					{
						key++;
					}
					else
					{
						key += 2;
					}
				}
				int digit = (int)digitByPattern[key];
				if (i < count - 6)
				{
					// Stores the character code of the digit.
					digits.Add(digit + 48);
				}
				checksum += digit;
			}
			// All digits, including the last group, must sum to a multiple of 10.
			if (checksum % 10 != 0)
			{
				return false;
			}
			cj(digits, first, second);
			return true;
		}

		/// <summary>
		/// Triples the regions across the scan direction, using fu for angles 90 and 270 and ft
		/// otherwise. At 90 and 360 the start also moves back by the growth, so the added span lies
		/// before the region.
		/// </summary>
		private void ExpandRegions(A07 first, A07 second, int angle)
		{
			if (angle == 90 || angle == 270)
			{
				int firstGrowth = 2 * first.fu;
				int secondGrowth = 2 * second.fu;
				if (angle == 90)
				{
					first.fs -= firstGrowth;
					second.fs -= secondGrowth;
				}
				first.fu += firstGrowth;
				second.fu += secondGrowth;
			}
			else
			{
				int firstGrowth = 2 * first.ft;
				int secondGrowth = 2 * second.ft;
				if (angle == 360)
				{
					first.fr -= firstGrowth;
					second.fr -= secondGrowth;
				}
				first.ft += firstGrowth;
				second.ft += secondGrowth;
			}
		}

		/// <summary>
		/// Returns 1 when all eight runs are under a quarter of their sum and each adjacent pair
		/// lies strictly between 7/32 and 11/32 of it. For example, eight runs of 4 give sum 32 and
		/// pairs of 8, which lie between 7 and 11.
		/// </summary>
		private int MatchUniformBars(int[] runs, int start)
		{
			int sum = runs[start];
			for (int i = 1; i < 8; i++)
			{
				sum += runs[start + i];
			}
			for (int j = 0; j < 8; j++)
			{
				if (runs[start + j] >= sum / 4)
				{
					return 0;
				}
			}
			int lower = sum * 7 / 32;
			int upper = sum * 11 / 32;
			for (int k = 0; k < 7; k++)
			{
				int pair = runs[start + k] + runs[start + k + 1];
				if (pair >= upper)
				{
					return 0;
				}
				if (pair <= lower)
				{
					return 0;
				}
			}
			return 1;
		}

		internal override string fvNS5(string text)
		{
			return text;
		}
	}
}
