/*
 * Reads a barcode by counting dark pixels in the two halves of a band between two scan rows and
 * decoding the peak heights in groups of four. DecodeRow slides an eight-width window along a row,
 * tests it with CheckStartPattern and passes hits to the base method a. DecodeBothSides widens the
 * two rows' regions, counts dark pixels per cross-section, and picks one peak per bar in each
 * half. It checks the peak count with GetLengthIndex. DecodeCharacters turns each group of four
 * peaks from both halves into one character and checks the final group against running sums before
 * the text is added to the list from l.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
namespace NetCore21BarcodeReaderTrial.Support
{
	internal class OneDimensionalReader:RowReaderBase
	{
		private BitMatrix pic;
		
		internal OneDimensionalReader(BitMatrix p)
		{
			this.pic = p;
			base.qz = 15;
		}
		
		/// <summary>
		/// Accepts only 67, 75 and 83, giving 8, 9 and 10. Since DecodeBothSides passes
		/// barCount*2-1, only 34, 38 or 42 peaks get through.
		/// </summary>
		override internal int GetLengthIndex(int charCode)
		{
			if (charCode == 67 || charCode == 75 || charCode == 83)
				return (charCode - 3) / 8;
			return - 1;
		}
		
		override internal bool SupportsRotation()
		{
			return true;
		}
		
		override internal double GetLowerBound()
		{
			return 0.0;
		}
		
		override internal double GetUpperBound()
		{
			return 0.0;
		}
		
		/// <summary>
		/// Uses the same window tests as ck in the four-state reader: the window steps by two, a
		/// forward hit needs a wide width before it and a narrow one after, and the minimum average
		/// width of forward hits is returned, or 32767.
		/// </summary>
		override internal int DecodeRow(int lineIndex, int lineOffset, int count, int[] widths, int threshold, int option)
		{
			int k;
			int start = widths[0] == 0?3:1;
			int sum = widths[start];
			for (k = 1; k < 8; k++)
			{
				sum += widths[start + k];
			}
			int minModule = 32767;
			int factor = 2;
			while (!(start + 8 > count))
			{
				int quarter;
				quarter = sum / 4;
				if ((start == 1 || sum < widths[start - 1] * factor) && widths[start + 8] < quarter)
				{
					int forward;
					forward = this.CheckStartPattern(widths, start);
					if (forward > 0)
					{
						this.a(lineIndex, lineOffset, widths, start, 8, threshold, forward, true, option);
						if (sum / 8 < minModule)
							minModule = sum / 8;
					}
				}
				if (widths[start - 1] < sum / 4
					&& (start == count - 10 || sum + widths[start + 8] < widths[start + 9] * factor))
				{
					int backward = this.CheckStartPattern(widths, start);
					if (backward > 0)
					{
						this.a(lineIndex, lineOffset, widths, start, 9, threshold, backward, false, option);
					}
				}
				sum -= widths[start] + widths[start + 1];
				start += 2;
				sum += widths[start + 8 - 2] + widths[start + 8 - 1];
			}
			return minModule;
		}
		
		/// <summary>
		/// Unlike the four-state reader, this method does not sort bars into kinds. The raw peak
		/// heights of both halves go straight to DecodeCharacters.
		/// </summary>
		override internal void DecodeBothSides(int index, int[] widths, ScanRow first, ScanRow second)
		{
			int firstLevel = first.e(), secondLevel = second.e();
			int level = firstLevel;
			bool sameLevel = firstLevel == secondLevel;
			int angle = first.f();
			bool vertical = angle == 90 || angle == 270;
			BarcodeRegion firstRegion = first.q();
			BarcodeRegion secondRegion = second.q();
			// The regions are widened in place before sampling, so the coordinates below depend on
			// that change.
			this.ExpandRegions(firstRegion, secondRegion, angle);
			int[] leftCounts, rightCounts = null;
			if (vertical)
			{
				int origin = angle == 90?firstRegion.mi:firstRegion.mi + firstRegion.mk;
				int length = System.Math.Abs(secondRegion.mi + secondRegion.mk - firstRegion.mi) + 2;
				leftCounts = new int[length + 1];
				rightCounts = new int[length + 1];
				for (int pos = 0; pos < length; pos++)
				{
					if (!sameLevel)
					{
						level = secondLevel + (firstLevel - secondLevel) * (length - pos) / length;
					}
					// The cross-section bounds and, when the rows differ, the threshold are
					// interpolated from the first region at pos 0 toward the second.
					int low = secondRegion.mj + (firstRegion.mj - secondRegion.mj) * (length - pos) / length;
					int high = secondRegion.mj + secondRegion.ml + (firstRegion.mj + firstRegion.ml - secondRegion.mj - secondRegion.ml) * (length - pos) / length;
					
					// At 270 (and at 0 in the horizontal branch) the halves are swapped, so the
					// two count arrays stay on fixed sides of the barcode.
					for (int pixel = low; pixel < (low + high) / 2; pixel++)
					{
						int line = angle == 90?origin + pos:origin - pos;
						if (pic.a(line, pixel) < level)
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
						if (pic.a(line, pixel) < level)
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
						if (pic.a(pixel, line) < level)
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
						if (pic.a(pixel, line) < level)
						{
							if (angle == 180)
								rightCounts[pos] += 1;
							else
								leftCounts[pos] += 1;
						}
					}
				}
			}
			
			int peak = leftCounts[0], average = leftCounts[0];
			for (int idx = 1; idx < leftCounts.Length; idx++)
			{
				if (leftCounts[idx] > peak)
					peak = leftCounts[idx];
				average += leftCounts[idx];
			}
			average /= leftCounts.Length;
			// Rejects the band when its peak exceeds twenty times the average, counting the
			// trailing zero slot in the average.
			if (average * 20 < peak)
				return ;
			
			// Holds up to 43 peaks, which is more than the largest accepted count of 42.
			int[] positions = new int[43], peaks = new int[43];
			int barCount = 0, runStart = - 1;
			for (int idx = 0; idx < leftCounts.Length - 1; idx++)
			{
				
				if ((idx == 0 || leftCounts[idx - 1] < average / 2) && !(leftCounts[idx] < average / 2))
				{
					runStart = idx;
				}
				// A run spans counts at or above half the average. Its highest count is recorded
				// as one peak. The second test closes a run that is still high at the end of the
				// array.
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
			
			if (GetLengthIndex(barCount * 2 - 1) == - 1)
				return ;
			
			int rightCount = 0;
			int rightPeak = rightCounts[0], rightAverage = rightCounts[0];
			for (int idx = 1; idx < leftCounts.Length; idx++)
			{
				if (rightCounts[idx] > rightPeak)
					rightPeak = rightCounts[idx];
				rightAverage += rightCounts[idx];
			}
			rightAverage /= leftCounts.Length;
			if (rightAverage * 20 < rightPeak)
				return ;
			
			int[] rightPositions = new int[43], rightPeaks = new int[43];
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
			
			// The right half must also have an accepted count. Pairing by index in
			// DecodeCharacters relies on both halves holding at least count entries.
			if (GetLengthIndex(rightCount * 2 - 1) == - 1)
				return ;
			
			string text = this.DecodeCharacters(peaks, rightPeaks, barCount);
			if (text == null)
				return ;
			
			ArrayList results = this.l();
			results.Add(new BarcodeResult(text, first, second, this.i()));
		}
		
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
		/// Groups of four start at index 1 and the loop runs while start &lt; count-4. For example,
		/// 34 peaks give groups at 1, 5, …, 29: seven characters plus a final check group.
		/// </summary>
		private string DecodeCharacters(int[] upper, int[] lower, int count)
		{
			string text = "";
			int upperSum = 0, lowerSum = 0;
			for (int start = 1; start < count - 4; start += 4)
			{
				int largest = 0, secondLargest = 0, largestValue = 0, secondValue = 0;
				
				for (int k = 0; k < 4; k++)
				{
					if (upper[start + k] > largestValue)
					{
						largestValue = upper[start + k];
						largest = k;
					}
				}
				
				for (int k = 0; k < 4; k++)
				{
					if (k != largest && upper[start + k] > secondValue)
					{
						secondValue = upper[start + k];
						secondLargest = k;
					}
				}
				
				for (int k = 0; k < 4; k++)
				{
					// The second-largest peak must be at least 1.5 times each of the other two.
					// Otherwise the group is ambiguous and the read fails.
					if (k != largest && k != secondLargest && upper[start + secondLargest] < upper[start + k] * 3 / 2)
					{
						return null;
					}
				}
				
				// Maps positions 0, 1, 2, 3 to weights 4, 2, 1, 0. The sum of two different
				// weights is then between 1 and 6.
				largest = 3 - largest;
				secondLargest = 3 - secondLargest;
				if (largest == 3)
					largest = 4;
				if (secondLargest == 3)
					secondLargest = 4;
				
				int upperValue;
				upperValue = largest + secondLargest;
				upperSum += upperValue;
				
				largest = 0;
				secondLargest = 0;
				largestValue = 0;
				secondValue = 0;
				
				for (int k = 0; k < 4; k++)
				{
					if (lower[start + k] > largestValue)
					{
						largestValue = lower[start + k];
						largest = k;
					}
				}
				
				for (int k = 0; k < 4; k++)
				{
					if (k != largest && lower[start + k] > secondValue)
					{
						secondValue = lower[start + k];
						secondLargest = k;
					}
				}
				
				for (int k = 0; k < 4; k++)
				{
					if (k != largest && k != secondLargest && lower[start + secondLargest] < lower[start + k] * 3 / 2)
					{
						return null;
					}
				}
				
				largest = 3 - largest;
				secondLargest = 3 - secondLargest;
				if (largest == 3)
					largest = 4;
				if (secondLargest == 3)
					secondLargest = 4;
				
				int lowerValue;
				lowerValue = largest + secondLargest;
				lowerSum += lowerValue;
				
				// Combines both halves into 0 to 35. For example, upper positions 0 and 2 give 5
				// and lower positions 1 and 3 give 2, so the code is 4*6+1 = 25, which is 'P'.
				int code = (upperValue - 1) * 6 + lowerValue - 1;
				char symbol;
				
				// Codes 0 to 9 become digits and 10 to 35 become 'A' to 'Z'.
				if (code < 10)
				{
					symbol = (char) (code + '0');
				}
				else
				{
					symbol = (char) (code + 'A' - 10);
				}
				
				// Only the group starting at count-5 fails this test, so only the last group is
				// treated as the check group.
				if (start < count - 5)
				{
					text = text + symbol.ToString();
				}
				else
				{
					// The check group's own values are taken back out of the sums. Each sum is
					// reduced mod 6, with 0 read as 6, and must equal the check group's value. For
					// example, data sums of 20 require an upper check of 2.
					upperSum -= upperValue;
					lowerSum -= lowerValue;
					upperSum %= 6;
					if (upperSum == 0)
						upperSum = 6;
					lowerSum %= 6;
					if (lowerSum == 0)
						lowerSum = 6;
					if (upperSum != upperValue || !(lowerSum == lowerValue))
						return null;
				}
			}
			
			return text;
		}
		
		/// <summary>
		/// Returns 1 only when all eight widths are below a quarter of their total and each
		/// adjacent pair lies strictly between 7/32 and 11/32 of that total.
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
		/// Returns the text unchanged.
		/// </summary>
		override internal string NormalizeText(string text)
		{
			return text;
		}
	}
}
