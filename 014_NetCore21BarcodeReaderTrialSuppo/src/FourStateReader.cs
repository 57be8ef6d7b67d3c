/*
 * Reads a barcode made of bars of four kinds by counting dark pixels in the two halves of a band
 * between two edge lines. ck slides an eight-width window along a scanned row, tests it with
 * CheckStartPattern and passes each hit to the base method cj, forward or backward. e2PVZ receives
 * two edge lines, widens their regions, and counts dark pixels per cross-section in each half. It
 * picks one peak per bar in each half, turns each bar into a value 0 to 3, and hands the values to
 * DecodeBars. DecodeBars packs three bars per symbol, corrects them through ReedSolomonDecoder.zw
 * and builds the text, which is appended to the list returned by cn.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using RowReaderBase = GALDALIA.NetBarcodeReaderTrial.Native.A01;
using BitMatrix = GALDALIA.NetBarcodeReaderTrial.Native.A011;
using BarcodeRegion = GALDALIA.NetBarcodeReaderTrial.Native.A07;
using BarcodeResult = GALDALIA.NetBarcodeReaderTrial.Native.D05;
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class FourStateReader:RowReaderBase
	{
		private BitMatrix pic;
		/// <summary>
		/// Selects how DecodeBars reads the middle field of the two longer layouts: 'N' as digit
		/// pairs, 'C' through compactTable, and any other value as raw bar values.
		/// </summary>
		private char encodation;
		/// <summary>
		/// Has 64 entries, so every six-bit value packed from three bars (0 to 63) indexes exactly
		/// one character.
		/// </summary>
		private char[] compactTable = new char[]{'A', 'B', 'C', ' ', 'D', 'E', 'F', '#', 'G', 'H', 'I', 'a', 'b', 'c', 'd', 'e', 'J', 'K', 'L', 'f', 'M', 'N', 'O', 'g', 'P', 'Q', 'R', 'h', 'i', 'j', 'k', 'l', 'S', 'T', 'U', 'm', 'V', 'W', 'X', 'n', 'Y', 'Z', '0', 'o', 'p', 'q', 'r', 's', '1', '2', '3', 't', '4', '5', '6', 'u', '7', '8', '9', 'v', 'w', 'x', 'y', 'z'};
		private char[] digitTable = new char[]{'0', '1', '2', ' ', '3', '4', '5', ' ', '6', '7', '8', ' ', '9'};
		
		internal FourStateReader(BitMatrix p, char encodation)
		{
			this.pic = p;
			this.encodation = encodation;
			base.ch = 16;
		}
		
		/// <summary>
		/// Accepts only 73, 103 and 133, giving 8, 9 and 10. e2PVZ passes barCount*2-1, so only 37,
		/// 52 or 67 bars get through. For example, 52 bars give 103 and 8 + 30/30 = 9. These three
		/// counts are the lengths DecodeBars accepts.
		/// </summary>
		override internal int AonGa(int charCode)
		{
			if (charCode == 73 || charCode == 103 || charCode == 133)
				return 8 + (charCode - 73) / 30;
			return - 1;
		}
		
		override internal bool K5h61Z()
		{
			return true;
		}
		
		override internal double Ye4Gy()
		{
			return 0.0;
		}
		
		override internal double cl()
		{
			return 0.0;
		}
		
		/// <summary>
		/// Returns the smallest average width (sum/8) among forward hits, or 32767 when none is
		/// found.
		/// </summary>
		override internal int ck(int lineIndex, int lineOffset, int count, int[] widths, int threshold, int option)
		{
			int k;
			// A zero first width moves the first window to index 3. Since the loop steps by two,
			// windows then start only on odd indexes.
			int start = widths[0] == 0?3:1;
			int sum = widths[start];
			for (k = 1; k < 8; k++)
			{
				sum += widths[start + k];
			}
			int minModule = 32767;
			int factor = 2;
			// Each pass needs widths up to start+9, so the loop ends once the eight-width window
			// would run past count.
			while (!(start + 8 > count))
			{
				int quarter;
				quarter = sum / 4;
				// Forward candidate: either the window is at the row start or the width before it
				// is more than half the window total, and the width after the window is below a
				// quarter of that total.
				if ((start == 1 || sum < widths[start - 1] * factor) && widths[start + 8] < quarter)
				{
					int forward;
					forward = this.CheckStartPattern(widths, start);
					if (forward > 0)
					{
						this.cj(lineIndex, lineOffset, widths, start, 8, threshold, forward, true, option);
						if (sum / 8 < minModule)
							minModule = sum / 8;
					}
				}
				// Backward candidate: the width before is below a quarter, and either the window
				// is at count-10 or the width two places after is more than half of the window
				// plus the next width.
				if (widths[start - 1] < quarter
					&& (start == count - 10 || sum + widths[start + 8] < widths[start + 9] * factor))
				{
					int backward = this.CheckStartPattern(widths, start);
					if (backward > 0)
					{
						this.cj(lineIndex, lineOffset, widths, start, 9, threshold, backward, false, option);
					}
				}
				// Slides the window by two. For example, from start 1 to 3, the total drops
				// widths[1] and widths[2] and gains widths[9] and widths[10].
				sum -= widths[start] + widths[start + 1];
				start += 2;
				sum += widths[start + 8 - 2] + widths[start + 8 - 1];
			}
			return minModule;
		}
		
		override internal void e2PVZ(int index, int[] widths, EdgeLine first, EdgeLine second)
		{
			// Each line's f() value is the darkness threshold. When the two values differ, the
			// threshold is interpolated across the band.
			int firstLevel = first.f(), secondLevel = second.f();
			int level = firstLevel;
			bool sameLevel = firstLevel == secondLevel;
			int angle = first.btj();
			bool vertical = angle == 90 || angle == 270;
			BarcodeRegion firstRegion = first.btk();
			BarcodeRegion secondRegion = second.btk();
			// ExpandRegions changes both regions in place, so all coordinates below use the
			// widened regions.
			this.ExpandRegions(firstRegion, secondRegion, angle);
			int[] leftCounts, rightCounts = null;
			if (vertical)
			{
				// At 90 the walk starts at mi and moves up with pos. At 270 it starts at mi+mk and
				// moves down. The band spans the two regions plus two extra steps.
				int origin = angle == 90?firstRegion.mi:firstRegion.mi + firstRegion.mk;
				int length = System.Math.Abs(secondRegion.mi + secondRegion.mk - firstRegion.mi) + 2;
				// The extra slot stays 0. It still counts in the average, and it is what the run
				// scan's idx+1 look-ahead reads on its last step.
				leftCounts = new int[length + 1];
				rightCounts = new int[length + 1];
				for (int pos = 0; pos < length; pos++)
				{
					if (!sameLevel)
					{
						// Moves from firstLevel at pos 0 toward secondLevel. For example, with
						// first 100, second 60, length 40 and pos 10: 60 + 40*30/40 = 90.
						level = secondLevel + (firstLevel - secondLevel) * (length - pos) / length;
					}
					// The cross-section's low and high bounds are interpolated between the two
					// regions in the same way as the level.
					int low = secondRegion.mj + (firstRegion.mj - secondRegion.mj) * (length - pos) / length;
					int high = secondRegion.mj + secondRegion.ml + (firstRegion.mj + firstRegion.ml - secondRegion.mj - secondRegion.ml) * (length - pos) / length;
					
					// The halves are split at the midpoint. At 270 the sides are swapped, so
					// leftCounts and rightCounts keep to the same side of the barcode whichever
					// way it is walked.
					for (int pixel = low; pixel < (low + high) / 2; pixel++)
					{
						int line = angle == 90?origin + pos:origin - pos;
						if (this.pic.a(line, pixel) < level)
						{
							if (angle == 90)
								leftCounts[pos] += 1;
							else
								rightCounts[pos] += 1;
						}
					}
					
					for (int pixel = (low + high) / 2; pixel < high; pixel++)
					{
						int line = angle == 90?origin + pos:origin - pos;
						if (this.pic.a(line, pixel) < level)
						{
							if (angle == 90)
								rightCounts[pos] += 1;
							else
								leftCounts[pos] += 1;
						}
					}
				}
			}
			else
			{
				// Horizontal case: the same sampling with mj/ml as the walk axis, and each
				// cross-section scanned from high down to low.
				int origin = angle == 180?firstRegion.mj:firstRegion.mj + firstRegion.ml;
				int length = System.Math.Abs(secondRegion.mj + secondRegion.ml - firstRegion.mj) + 2;
				leftCounts = new int[length + 1];
				rightCounts = new int[length + 1];
				for (int pos = 0; pos < length; pos++)
				{
					if (!sameLevel)
					{
						level = secondLevel + (firstLevel - secondLevel) * (length - pos) / length;
					}
					int low = secondRegion.mi + (firstRegion.mi - secondRegion.mi) * (length - pos) / length;
					int high = secondRegion.mi + secondRegion.mk + (firstRegion.mi + firstRegion.mk - secondRegion.mi - secondRegion.mk) * (length - pos) / length;
					
					for (int pixel = high; pixel > (low + high) / 2; pixel--)
					{
						int line = angle == 180?origin + pos:origin - pos;
						if (this.pic.a(pixel, line) < level)
						{
							if (angle == 180)
								leftCounts[pos] += 1;
							else
								rightCounts[pos] += 1;
						}
					}
					
					for (int pixel = (low + high) / 2; pixel > low; pixel--)
					{
						int line = angle == 180?origin + pos:origin - pos;
						if (this.pic.a(pixel, line) < level)
						{
							if (angle == 180)
								rightCounts[pos] += 1;
							else
								leftCounts[pos] += 1;
						}
					}
				}
			}
			
			// The average includes the trailing zero slot.
			int peak = leftCounts[0], average = leftCounts[0];
			for (int idx = 1; idx < leftCounts.Length; idx++)
			{
				if (leftCounts[idx] > peak)
					peak = leftCounts[idx];
				average += leftCounts[idx];
			}
			average /= leftCounts.Length;
			// Rejects the band when one spike exceeds twenty times the average. For example, an
			// average of 3 with a peak of 70 fails.
			if (average * 20 < peak)
				return ;
			// Holds up to 68 bars, which is more than the largest accepted count of 67.
			int[] positions = new int[68], peaks = new int[68];
			int barCount = 0, runStart = - 1;
			for (int idx = 0; idx < leftCounts.Length - 1; idx++)
			{
				
				// A run starts where the count rises to at least half the average.
				if ((idx == 0 || leftCounts[idx - 1] < average / 2) && !(leftCounts[idx] < average / 2))
				{
					runStart = idx;
				}
				// A run ends where the current count is at least half the average and the next is
				// below it, or at the second-last index while the last count is still high. The
				// highest count in the run becomes that bar's position and peak.
				if (!(leftCounts[idx] < average / 2 || leftCounts[idx + 1] >= average / 2)
					|| (idx == leftCounts.Length - 2 && !(leftCounts[idx + 1] < average / 2)))
				{
					int best = leftCounts[runStart];
					int bestPos = runStart;
					for (int k = runStart; !(k > idx); k++)
					{
						if (leftCounts[k] > best)
						{
							best = leftCounts[k];
							bestPos = k;
						}
					}
					positions[barCount] = bestPos;
					peaks[barCount] = best;
					barCount++;
					if (!(barCount < positions.Length))
					{
						break;
					}
				}
			}
			
			if (AonGa(barCount * 2 - 1) == - 1)
				return ;
			
			int rightCount = 0;
			int rightPeak = rightCounts[0], rightAverage = rightCounts[0];
			// Both arrays have the same length, so leftCounts.Length bounds the scan of
			// rightCounts as well.
			for (int idx = 1; idx < leftCounts.Length; idx++)
			{
				if (rightCounts[idx] > rightPeak)
					rightPeak = rightCounts[idx];
				rightAverage += rightCounts[idx];
			}
			rightAverage /= leftCounts.Length;
			if (rightAverage * 20 < rightPeak)
				return ;
			int[] rightPositions = new int[68], rightPeaks = new int[68];
			int rightRunStart = - 1;
			for (int idx = 0; idx < leftCounts.Length - 1; idx++)
			{
				
				if ((idx == 0 || rightCounts[idx - 1] < rightAverage / 2) && !(rightCounts[idx] < rightAverage / 2))
				{
					rightRunStart = idx;
				}
				if (!(rightCounts[idx] < rightAverage / 2 || rightCounts[idx + 1] >= rightAverage / 2)
					|| (idx == leftCounts.Length - 2 && !(rightCounts[idx + 1] < rightAverage / 2)))
				{
					int best = rightCounts[rightRunStart];
					int bestPos = rightRunStart;
					for (int k = rightRunStart; !(k > idx); k++)
					{
						if (rightCounts[k] > best)
						{
							best = rightCounts[k];
							bestPos = k;
						}
					}
					rightPositions[rightCount] = bestPos;
					rightPeaks[rightCount] = best;
					rightCount++;
					if (!(rightCount < rightPositions.Length))
					{
						break;
					}
				}
			}
			
			if (AonGa(rightCount * 2 - 1) == - 1)
				return ;
			
			// Both halves must show the same number of bars, because bars are later paired by
			// index.
			if (!(rightCount == barCount))
				return ;
			
			// The tall/short limit is interpolated from the mean of the first two peaks to the
			// mean of the last two. For example, with start 20, end 10, 37 bars and idx 10:
			// (540+100)/37 = 17.
			int startLevel = (peaks[0] + peaks[1]) / 2;
			int endLevel = (peaks[barCount - 1] + peaks[barCount - 2]) / 2;
			int[] bars = new int[barCount];
			
			for (int idx = 0; idx < barCount; idx++)
			{
				int limit = (startLevel * (barCount - idx) + endLevel * idx) / barCount;
				// A bar starts at 3. A tall left peak subtracts 2 and a tall right peak subtracts
				// 1, so both give 0, left only 1, right only 2, and neither 3.
				int bar = 3;
				if (peaks[idx] > limit)
					bar -= 2;
				if (rightPeaks[idx] > limit)
					bar -= 1;
				bars[idx] = bar;
			}
			string text = this.DecodeBars(bars);
			if (text == null)
				return ;
			ArrayList results = this.cn();
			results.Add(new BarcodeResult(text, first, second, this.cj()));
		}
		
		/// <summary>
		/// Vertical case: mj moves back by 2×ml once and ml grows by 4×ml in total. For example, mj
		/// 100 and ml 10 become 80 and 50, adding 20 on each side of 100 to 110. The 90 and 270
		/// paths differ only in when the shift happens. The horizontal branch does the same with
		/// mi/mk, but mi moves only at 180 and 360.
		/// </summary>
		private void ExpandRegions(BarcodeRegion firstRegion, BarcodeRegion secondRegion, int angle)
		{
			if (angle == 90 || angle == 270)
			{
				int firstGrow = 2 * firstRegion.ml;
				int secondGrow = 2 * secondRegion.ml;
				if (angle == 90)
				{
					firstRegion.mj -= firstGrow;
					secondRegion.mj -= secondGrow;
				}
				firstRegion.ml += firstGrow;
				secondRegion.ml += secondGrow;
				if (angle == 270)
				{
					firstRegion.mj -= firstGrow;
					secondRegion.mj -= secondGrow;
				}
				firstRegion.ml += firstGrow;
				secondRegion.ml += secondGrow;
			}
			else
			{
				int firstGrow = 2 * firstRegion.mk;
				int secondGrow = 2 * secondRegion.mk;
				if (angle == 360)
				{
					firstRegion.mi -= firstGrow;
					secondRegion.mi -= secondGrow;
				}
				firstRegion.mk += firstGrow;
				secondRegion.mk += secondGrow;
				if (angle == 180)
				{
					firstRegion.mi -= firstGrow;
					secondRegion.mi -= secondGrow;
				}
				firstRegion.mk += firstGrow;
				secondRegion.mk += secondGrow;
			}
		}
		
		/// <summary>
		/// Steps outward on each side by step until pic.a returns fewer than 8 or limit is reached.
		/// It returns false if either side reaches limit; otherwise it grows both regions by the
		/// two distances. For example, a span of 258 gives limit 18 and step 2.
		/// </summary>
		private bool FindBarExtents(BarcodeRegion firstRegion, BarcodeRegion secondRegion, int angle, int[] widths, int threshold, int option)
		{
			if (angle == 90 || angle == 270)
			{
				int limit = System.Math.Abs(secondRegion.mi + secondRegion.mk - firstRegion.mi) * 9 / 129;
				int step = limit / 10 + 1;
				int before = 0;
				int extent;
				
				bool bCondition;
				{
					do 
					{
						before += step;
						extent = this.pic.a(firstRegion.mi, firstRegion.mj - before, secondRegion.mi + secondRegion.mk, secondRegion.mj - before, widths, threshold, option);
						bCondition = extent >= 8 && before < limit;
					}
					while (bCondition);
				}
				if (!(before < limit))
				{
					return false;
				}
				extent = 0;
				
				{
					
					bool bCondition2;
					do 
					{
						extent += step;
						int found = this.pic.a(firstRegion.mi, firstRegion.mj + firstRegion.ml + extent, secondRegion.mi + secondRegion.mk, secondRegion.mj + secondRegion.ml + extent, widths, threshold, option);
						bCondition2 = found >= 8 && extent < limit;
					}
					while (bCondition2);
				}
				if (!(extent < limit))
				{
					return false;
				}
				firstRegion.ml += before + extent;
				secondRegion.ml += before + extent;
				firstRegion.mj -= before;
				secondRegion.mj -= before;
			}
			else
			{
				int limit = System.Math.Abs(secondRegion.mj + secondRegion.ml - firstRegion.mj) * 9 / 129;
				int step = limit / 10 + 1;
				int before = 0;
				int extent;
				
				bool bCondition3;
				{
					do 
					{
						before += step;
						extent = this.pic.a(firstRegion.mi + firstRegion.mk + before, firstRegion.mj, secondRegion.mi + secondRegion.mk + before, secondRegion.mj + secondRegion.ml, widths, threshold, option);
						bCondition3 = extent >= 8 && before < limit;
					}
					while (bCondition3);
				}
				if (!(before < limit))
				{
					return false;
				}
				extent = 0;
				
				{
					
					bool bCondition4;
					do 
					{
						extent += step;
						int found = this.pic.a(firstRegion.mi - extent, firstRegion.mj, secondRegion.mi - extent, secondRegion.mj + secondRegion.ml, widths, threshold, option);
						bCondition4 = found >= 8 && extent < limit;
					}
					while (bCondition4);
				}
				if (!(extent < limit))
				{
					return false;
				}
				firstRegion.mk += before + extent;
				secondRegion.mk += before + extent;
				firstRegion.mi -= extent;
				secondRegion.mi -= extent;
			}
			return true;
		}
		
		private string DecodeBars(int[] bars)
		{
			// Four bars fall outside the symbols, two at each end. For example, 37 bars give 11
			// symbols, 52 give 16 and 67 give 21.
			int symbolCount = (bars.Length - 4) / 3;
			int[] symbols = new int[symbolCount];
			for (int pos = 0; pos < symbolCount; pos++)
			{
				// Each symbol packs three bar values as base-4 digits. For example, bars 2, 1, 3
				// give 32+4+3 = 39.
				symbols[pos] = bars[pos * 3 + 2] * 16 + bars[pos * 3 + 3] * 4 + bars[pos * 3 + 4];
			}
			ReedSolomonDecoder decoder = new ReedSolomonDecoder();
			// Passes four check symbols. A negative result rejects the read, and a positive one
			// means symbols were changed, so the bars are rewritten from them.
			int corrected = decoder.zw(symbols, symbolCount - 4, 4);
			if (corrected < 0)
				return null;
			if (corrected > 0)
			{
				for (int pos = 0; pos < symbolCount; pos++)
				{
					bars[pos * 3 + 2] = symbols[pos] >> 4;
					bars[pos * 3 + 3] = (symbols[pos] >> 2) & 3;
					bars[pos * 3 + 4] = (symbols[pos]) & 3;
				}
			}
			int expectedLength;
			int trailerStart;
			expectedLength = - 1;
			trailerStart = - 1;
			string text = "";
			// Each prefix digit is bar*3+bar, so it ranges from 0 to 12. A value above 9 becomes a
			// character after '9'.
			int firstDigit = bars[2] * 3 + bars[3], secondDigit = bars[4] * 3 + bars[5];
			
			text += ((char) (firstDigit + '0')).ToString();
			text += ((char) (secondDigit + '0')).ToString();
			int format = firstDigit * 10 + secondDigit;
			// Each accepted prefix fixes the total bar count and where the four trailing symbols
			// begin. Any other prefix, or a count that does not match, returns null.
			if (format == 11 || format == 87 || format == 45 || format == 92 || format == 44)
			{
				expectedLength = 37;
				trailerStart = 23;
			}
			else if (format == 59)
			{
				expectedLength = 52;
				trailerStart = 38;
			}
			else if (format == 62)
			{
				expectedLength = 67;
				trailerStart = 53;
			}
			if (trailerStart == - 1 || !(bars.Length == expectedLength))
				return null;
			
			// Bars 6 to 21 give eight digits, two bars each.
			for (int pos = 0; pos < 8; pos++)
			{
				int value = bars[pos * 2 + 6] * 3 + bars[pos * 2 + 7];
				text += ((char) (value + '0')).ToString();
			}
			// Only the two longer layouts carry a middle field, and it starts at bar 22. 'N' reads
			// 8 or 15 pairs and stops at the first value above 9, 'C' reads 5 or 10 triples, and
			// any other encodation reads 16 or 31 single bars.
			if (expectedLength == 52 || expectedLength == 67)
			{
				if (this.encodation == 'N')
				{
					int limit = (expectedLength == 52 ? 8 : 15);
					for (int pos = 0; pos < limit; pos++)
					{
						int value = bars[pos * 2 + 22] * 3 + bars[pos * 2 + 1 + 22];
						if (value > 9)
						{
							break;
						}
						text += ((char) (value + '0')).ToString();
					}
				}
				else if (this.encodation == 'C')
				{
					int limit = (expectedLength == 52 ? 5 : 10);
					for (int pos = 0; pos < limit; pos++)
					{
						int value = bars[pos * 3 + 22] * 16 + bars[pos * 3 + 23] * 4 + bars[pos * 3 + 24];
						text += this.compactTable[value].ToString();
					}
				}
				else
				{
					int limit = (expectedLength == 52 ? 16 : 31);
					for (int pos = 0; pos < limit; pos++)
					{
						text += bars[pos + 22].ToString();
					}
				}
			}
			
			// Each trailing symbol is written with at least two digits. For example, 7 becomes
			// "07" and 45 stays "45".
			for (int pos = 0; pos < 4; pos++)
			{
				int value = bars[trailerStart + pos * 3] * 16 + bars[trailerStart + pos * 3 + 1] * 4 + bars[trailerStart + pos * 3 + 2];
				if (value < 10)
				{
					text += ("0");
				}
				text += value.ToString();
			}
			
			return text;
		}
		
		/// <summary>
		/// Returns 1 when each of the eight widths is below a quarter of their total and every
		/// adjacent pair lies strictly between 7/32 and 11/32 of it; otherwise 0. For example, with
		/// a total of 64 each width must be under 16 and each pair between 14 and 22, so widths all
		/// of 8 pass.
		/// </summary>
		private int CheckStartPattern(int[] widths, int start)
		{
			int total = widths[start];
			
			for (int k = 1; k < 8; k++)
				total += widths[start + k];
			for (int k = 0; k < 8; k++)
			{
				if (!(widths[start + k] < total / 4))
					return 0;
			}
			int minPair = total * 7 / 32;
			int maxPair = total * 11 / 32;
			for (int k = 0; k < 7; k++)
			{
				int pair = widths[start + k] + widths[start + k + 1];
				if (!(pair < maxPair))
					return 0;
				if (!(pair > minPair))
					return 0;
			}
			return 1;
		}
		
		/// <summary>
		/// Returns the decoded text unchanged.
		/// </summary>
		override internal string fvNS5(string text)
		{
			return text;
		}
	}
}
