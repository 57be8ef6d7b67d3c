using System;
using System.Collections;
using System.Drawing;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	/// <summary>Locates barcode regions in an image by their local contrast, estimates their
	/// orientation and samples each region into a grid of modules for decoding.
	/// </summary>
	internal class A05 : A01
	{
		private const int HalfTurnSteps = 100;
		/// <summary>
		/// Number of table steps merged into one Hough angle bin. With 1, each of the 200 steps
		/// keeps its own bin, so BuildHoughTables allocates 200 angle rows per side.
		/// </summary>
		private const int AngleBinSize = 1;
		private const int MinEdgeContrast = 50;
		/// <summary>
		/// Pixel stride FillCells uses inside each cell in both directions. A 20-pixel cell is
		/// sampled at offsets 0, 3, …, 18, which gives 7 × 7 = 49 samples.
		/// </summary>
		private const int SampleStep = 3;
		/// <summary>
		/// Indexed by step, where step s stands for the angle s·π/100, so 200 steps cover a full
		/// turn in 1.8° increments. Index s+50 is a quarter turn further on, which ProjectProfiles
		/// uses for the perpendicular axis.
		/// </summary>
		private double[] sinTable;
		private double[] cosTable;
		private double[] tanTable;
		/// <summary>
		/// Image size in pixels, used to clip cell sampling in FillCells and to build the image
		/// bounds in fp.
		/// </summary>
		private int width;
		private int height;
		/// <summary>
		/// Grid cell size in pixels. The constructor sets the height equal to the width, so cells
		/// are square.
		/// </summary>
		private int cellWidth;
		private int cellHeight;
		
		/// <summary>Constructs a 1D barcode decoder with the specified image header information.
		/// 
		/// </summary>
		/// <param name="imageWidth">Width of the image to decode.
		/// </param>
		/// <param name="imageHeight">Height of the image to decode.
		/// </param>
		/// <param name="scanInterval">Initial precision of the scanning.
		/// </param>
		public A05(int imageWidth, int imageHeight, int scanInterval)
		{
			sinTable = new double[200];
			cosTable = new double[200];
			tanTable = new double[200];
			for (var step = 0; step < 200; step++)
			{
				var angle = System.Math.PI * step/100;
				sinTable[step] = System.Math.Sin(angle);
				cosTable[step] = System.Math.Cos(angle);
				tanTable[step] = System.Math.Tan(angle);
			}
			// The same arrays are published through C05's static fields. They are therefore shared
			// across instances and replaced each time another A05 is constructed.
			C05.nv = sinTable;
			C05.nw = cosTable;
			C05.nx = tanTable;
			width = imageWidth;
			height = imageHeight;
			// A scan interval above 10 is doubled to give the cell size, so 15 gives 30 pixels.
			// Any interval of 10 or less gives 20 pixels.
			cellWidth = scanInterval > 10?scanInterval*2:20;
			cellHeight = cellWidth;
			// When both dimensions are under 300 pixels, the cell size is forced to 10 whatever
			// the scan interval is. An image 300 wide and 200 high keeps the larger size, because
			// only one of its dimensions is under 300.
			if (imageWidth < 300 && imageHeight < 300)
			{
				cellWidth = 10;
				cellHeight = 10;
			}
			ch = 20;
		}

        /// <summary>
        /// These overrides of A01 members return fixed values or do nothing. Detection in this
        /// class runs through fp instead.
        /// </summary>
        internal override bool K5h61Z()
        {
            return (true);
        }

        internal override double Ye4Gy()
        {
            return (0);
        }

        internal override double cl()
        {
            return (0);
        }

        internal override int AonGa(int index)
        {
            return (-1);
        }

        internal override string fvNS5(string text)
        {
            return ("");
        }

        internal override int ck(int first, int second, int third, int[] values, int fourth, int fifth)
        {
            return (-1);
        }

        internal override void e2PVZ(int index, int[] values, EdgeLine first, EdgeLine second)
        {
            return;
        }
		
		/// <summary>Scans the image for barcode regions and adds every newly found region to the results.
		/// 
		/// </summary>
		/// <param name="image">Image to read pixels from.
		/// </param>
		/// <param name="threshold">Grey level that separates dark from light pixels.
		/// </param>
		/// <param name="results">List the found regions are added to.
		/// </param>
		/// <param name="histogram">Grey level histogram used to adjust the threshold.
		/// </param>
          internal void fp(A011 image, int threshold, System.Collections.ArrayList results, GrayHistogram histogram)
          {
              // An image smaller than one cell in either direction gives no grid to analyse, so
              // nothing is added to results.
              if (width < cellWidth || height < cellHeight) return;

              // A leftover strip counts as an extra row only if it is at least 2 pixels tall.
              // Height 305 with 20-pixel cells gives 15 full rows plus a 5-pixel strip, so 16
              // rows, while height 301 stays at 15. This keeps the first sample of every cell
              // inside the limits FillCells checks, so no cell ends up with zero samples.
              int rowCount = height / cellHeight;
              if (height % cellHeight > 1) ++rowCount;
              int columnCount = width / cellWidth;
              if (width % cellWidth > 1) ++columnCount;
              int[][] cells = new int[rowCount][];
              var row = 0;
              while (row < rowCount)
              {
                  cells[row] = new int[columnCount];
                  ++row;
              }
              // Each cell receives its share of light samples scaled to 0..255. The call may
              // return a threshold adjusted from the histogram, and that returned value is used
              // for every later pixel test.
              threshold = this.MeasureCells(image, threshold, rowCount, columnCount, cells, histogram);
              int[][] scores = new int[rowCount][];
              for (var scoreRow = 0; scoreRow < rowCount; ++scoreRow)
              {
                  scores[scoreRow] = new int[columnCount];
              }
              // Window sizes run from 1 up to the smaller grid dimension, capped at 10. Each
              // cell's score is the sum of the contributions from every window of those sizes that
              // contains it.
              int maxKernel = System.Math.Min(columnCount, rowCount);
              if (maxKernel > 10)
                  maxKernel = 10;
              for (var kernel = 1; kernel <= maxKernel; ++kernel)
              {
                  this.AccumulateEdgeScores(cells, kernel, scores);
              }
              // Pixel bounds of the whole image, used to clip regions once they are converted from
              // cell units.
              A07 imageBounds = new A07(0, 0, width, height);
              int bestColumn = -1, bestRow = -1;
              System.Collections.ArrayList foundQuads = new System.Collections.ArrayList();
              System.Collections.ArrayList visitedRegions = new System.Collections.ArrayList();
              // Each pass takes the highest remaining score as a seed. The previous seed is zeroed
              // first so it is not picked again, even when its region was rejected. The loop ends
              // when the maximum score is 0 or when GrowRegion returns a zero-sized region.
              while (true)
              {
                  if (bestColumn != -1) scores[bestRow][bestColumn] = 0;
                  I01 peak = this.FindMaximum(scores);
                  bestColumn = peak.axm;
                  bestRow = peak.axn;
                  if (scores[bestRow][bestColumn] == 0) break;
                  A07 region = this.GrowRegion(bestColumn, bestRow, cells, histogram);
                  // null means the grown region failed its size-dependent contrast test. The seed
                  // is still zeroed at the start of the next pass.
                  if (region == null) continue;
                  // GrowRegion returns a zero-sized region when the region's contrast is below 64.
                  // This ends the whole search rather than just skipping this seed.
                  if (region.ft == 0 && region.fu == 0) break;
                  // Different seeds can grow into the same region. A box equal in cell position
                  // and size to one already seen is processed only once.
                  bool alreadyVisited = false;
                  System.Collections.IEnumerator visitedEnumerator = visitedRegions.GetEnumerator();
                  while (visitedEnumerator.MoveNext())
                  {
                      if (((A07)visitedEnumerator.Current).brr(region))
                      {
                          alreadyVisited = true;
                          break;
                      }
                  }
                  if (alreadyVisited) continue;
                  visitedRegions.Add(region);
                  // Converts the region from cell units to pixels and clips it to the image. For
                  // example, cell box (2,3,4,5) with 20-pixel cells becomes (40,60,80,100).
                  A07 pixelRegion = new A07(region.fr * cellWidth, region.fs * cellHeight, region.ft * cellWidth, region.fu * cellHeight);
                  pixelRegion = pixelRegion.fw(imageBounds);
                  // The centre of the clipped box is the origin for both the angle search and the
                  // projection profiles.
                  I01 center = new I01(pixelRegion.fr + (pixelRegion.ft / 2), pixelRegion.fs + (pixelRegion.fu / 2));
                  // PickBestAngle returns a step from 0 to 49, so the angle+50 that
                  // ProjectProfiles uses for the perpendicular stays inside the tables.
                  int angle = this.FindDominantAngle(image, threshold, pixelRegion, center);
                  int[][] profiles = this.ProjectProfiles(image, threshold, angle, pixelRegion, center);
                  C05 symbol = null;
                  G04 quad = null;
                  A07 cellBox = null;
                  // Tries divisor 2 and then 3 in FindExtent. The larger divisor lowers the
                  // cut-off, so the extents can reach further out. The loop stops at the first
                  // divisor that yields a usable symbol.
                  for (int divisor = 2; divisor < 4; ++divisor)
                  {
                      symbol = null;
                      quad = null;
                      cellBox = null;
                      int[] extents = new int[4];
                      // Extents are indexed like the profiles: 0 and 2 are the reach along the
                      // angle on its positive and negative side, and 1 and 3 the same across it.
                      for (int side = 0; side < 4; ++side)
                      {
                          extents[side] = this.FindExtent(profiles[side], divisor);
                      }
                      // Looks for dark pixels counted beyond any extent. Such pixels mean the
                      // box-based profiles picked up dark content outside the measured reach.
                      bool hasOutlier = false;
                      int profileSide, index, count;
                      for (profileSide = 0; profileSide < 4; ++profileSide)
                      {
                          for (index = extents[profileSide]; index < profiles[profileSide].Length; ++index)
                          {
                              count = profiles[profileSide][index];
                              if (count <= 0) continue;
                              hasOutlier = true;
                              break;
                          }
                          if (hasOutlier) break;
                      }
                      quad = this.BuildQuad(center, angle, extents);
                      // When there are such outliers, the profiles are measured again over only
                      // the pixels that the first quad accepts. The extents and the quad are then
                      // rebuilt from those profiles.
                      if (hasOutlier)
                      {
                          int[][] refinedProfiles = this.ProjectProfiles(image, threshold, angle, quad, center);
                          int refinedSide;
                          for (refinedSide = 0; refinedSide < 4; ++refinedSide)
                          {
                              extents[refinedSide] = this.FindExtent(refinedProfiles[refinedSide], divisor);
                          }
                          quad = this.BuildQuad(center, angle, extents);
                      }
                      // Zeroes the seed score of every grid cell whose box quad.aoh accepts. This
                      // happens for each divisor tried, whether or not a symbol results.
                      cellBox = new A07(0, 0, cellWidth, cellHeight);
                      int scanColumn, scanRow;
                      for (scanColumn = 0; scanColumn < columnCount; ++scanColumn)
                      {
                          for (scanRow = 0; scanRow < rowCount; ++scanRow)
                          {
                              cellBox.fr = scanColumn * cellWidth;
                              cellBox.fs = scanRow * cellHeight;
                              if (quad.aoh(cellBox))
                              {
                                  scores[scanRow][scanColumn] = 0;
                              }
                          }
                      }
                      // Full size of the candidate in pixels, along the angle and across it. Both
                      // must be at least 10.
                      int widthSum = extents[0] + extents[2];
                      int heightSum = extents[1] + extents[3];
                      if (widthSum >= 10 && heightSum >= 10)
                      {
                          // The aspect ratio is accepted when it is at most 1.3, or between 1.7
                          // and 4.8 inclusive. For example, 40 by 40 gives 1.0 and passes, 60 by
                          // 40 gives 1.5 and is rejected, and 200 by 40 gives 5.0 and is rejected.
                          double ratio = System.Math.Max(widthSum, heightSum)*1.0/System.Math.Min(widthSum, heightSum);
                          if (!(ratio > 1.3 && (ratio < 1.7 || ratio > 4.8)))
                          {
                              // A quad that Overlaps reports against any quad already accepted in
                              // this call is dropped.
                              System.Collections.IEnumerator quadEnumerator = foundQuads.GetEnumerator();
                              while (quadEnumerator.MoveNext())
                              {
                                  if (this.Overlaps((C04)quadEnumerator.Current, (C04)quad))
                                  {
                                      quad = null;
                                      break;
                                  }
                              }
                              if (quad != null)
                              {
                                  quad.pf();
                                  symbol = this.SampleModules(image, threshold, (C04)quad);
                                  // A sampled symbol that fails ou() or has an empty os array is
                                  // released with c() and treated as no symbol, so the next
                                  // divisor is tried.
                                  if (symbol != null && (!symbol.ou() || symbol.os.Length == 0))
                                  {
                                      symbol.c();
                                      symbol = null;
                                  }
                              }
                          }
                      }
                      if (symbol != null)
                      {
                          break;
                      }
                  }
                  // No divisor produced a symbol, so the search moves on to the next seed.
                  if (symbol == null) continue;
                  // The result carries the symbol's data, the quad and the threshold that was
                  // actually used after any histogram adjustment.
                  D05 result = new D05(symbol.os, quad, symbol.op, 5, threshold);
                  A07 resultBounds = result.tx();
                  // A result is not added if its bounds from tx() touch or overlap those of any
                  // entry already in the list, including entries from before this call.
                  bool isNew = true;
                  System.Collections.IEnumerator resultEnumerator = results.GetEnumerator();
                  while (resultEnumerator.MoveNext())
                  {
                      D05 existing = (D05)resultEnumerator.Current;
                      A07 existingBounds = existing.tx();
                      if (existingBounds.brq(resultBounds))
                      {
                          isNew = false;
                          break;
                      }
                  }
                  if (!isNew) continue;
                  results.Add(result);
                  // Recording the quad lets later candidates in this call be checked against it
                  // with Overlaps.
                  foundQuads.Add(quad);
                  // Sets the cells under the accepted quad to 0. A value of 0 folds to zero
                  // contrast, so GrowRegion never extends a later region into them.
                  int clearColumn;
                  for (clearColumn = 0; clearColumn < columnCount; ++clearColumn)
                  {
                      int clearRow;
                      for (clearRow = 0; clearRow < rowCount; ++clearRow)
                      {
                          cellBox.fr = clearColumn * cellWidth;
                          cellBox.fs = clearRow * cellHeight;
                          if (quad.aoh(cellBox))
                          {
                              cells[clearRow][clearColumn] = 0;
                          }
                      }
                  }
                  // Releases the symbol once its data has been handed to the result.
                  symbol.c();
                  symbol = null;
              }
          }

          private int FindDominantAngle(A011 image, int threshold, A07 region, I01 center)
          {
              int[][][] tables = this.BuildHoughTables(image, threshold, region, center);
              return this.PickBestAngle(tables, region);
          }

          /// <summary>
          /// For each angle bin, takes the strongest line count in each of the four side tables and
          /// adds the four maxima. Bins a quarter turn (50 steps) apart are then combined, so bin
          /// 10 sums the peaks of bins 10, 60, 110 and 160. The returned bin is the one from 0 to
          /// 49 with the largest combined score; if every sum is 0, the result is 0.
          /// </summary>
          private int PickBestAngle(int[][][] tables, A07 region)
          {
              int angleCount = tables[0].Length;
              int[] peaks = new int[angleCount];
              int angle, side, peak, distance;
              for (angle = 0; angle < angleCount; ++angle)
              {
                  for (side = 0; side < 4; ++side)
                  {
                      peak = 0;
                      for (distance = 0; distance < tables[side][0].Length; ++distance)
                      {
                          if (tables[side][angle][distance] > peak) peak = tables[side][angle][distance];
                      }
                      peaks[angle] += peak;
                  }
              }
              int best = 0;
              int bestSum = 0;
              int[] sums = new int[angleCount/4];
              int quarter;
              for (quarter = 0; quarter < angleCount/4; ++quarter)
              {
                  sums[quarter] = peaks[quarter] + peaks[quarter + (angleCount/4)] + peaks[quarter + (angleCount/2)] + peaks[quarter + ((3*angleCount)/4)];
              }
              // The strict comparison keeps the lowest bin when scores tie.
              for (var candidate = 0; candidate < angleCount/4; ++candidate)
              {
                  if (sums[candidate] <= bestSum) continue;
                  bestSum = sums[best = candidate];
              }
              return best;
          }

          /// <summary>
          /// Two quads count as overlapping when their boxes from pf() touch and at least one
          /// corner of either quad passes the other's pf(x, y) test. Quads that cross without
          /// either having a corner inside the other return false.
          /// </summary>
          private bool Overlaps(C04 first, C04 second)
          {
              if (!first.pf().brq(second.pf()))
              {
                  return false;
              }
              for (var corner = 0; corner < first.pc; ++corner)
              {
                  if (second.pf(first.pd[corner], first.pe[corner]))
                  {
                      return true;
                  }
              }
              for (int otherCorner = 0; otherCorner < second.pc; ++otherCorner)
              {
                  if (first.pf(second.pd[otherCorner], second.pe[otherCorner]))
                  {
                      return true;
                  }
              }
              return false;
          }

          /// <summary>
          /// Finds how far a projection profile reaches from the centre. The first loop walks
          /// outward until a count is at most a 25th of the mean of the counts before it and the
          /// next count is also below that level, or the end is reached. The second loop steps back
          /// from there past every count at or below mean/divisor. Example: profile
          /// {10,10,10,2,0,0} with divisor 2 stops the walk at index 5 with mean 32/5 = 6 and
          /// cut-off 3. It steps back over 0 and 2 to index 2 and returns 3.
          /// </summary>
          private int FindExtent(int[] profile, int divisor)
          {
              int sum = profile[0];
              int index = 1;
              while (index < profile.Length)
              {
                  int value = profile[index];
                  // Integer division makes the level 0 while the running mean is under 25. In that
                  // case the walk stops early only when the last entry is zero; otherwise it runs
                  // to the end of the profile.
                  if (value <= (sum/index/25) && (index >= profile.Length - 1 || profile[index + 1] < (sum/index/25)))
                  {
                      break;
                  }
                  sum += value;
                  ++index;
              }
              // Mean of the counts walked. index is at least 1 here, so there is no division by
              // zero.
              sum /= index;
              int previous;
              // If every count from the stop point back to index 0 is at or below the cut-off,
              // index ends at -1 and the extent is 0. The previous >= 0 test prevents reading
              // profile[-1].
              do
              {
                  previous = index - 1;
                  index = previous;
              } while (previous >= 0 && profile[index] <= (sum/divisor));

              return index + 1;
          }

          /// <summary>
          /// Turns four extents into a rotated rectangle around the centre. Corner 0 lies at
          /// +extents[0] along the axis and +extents[1] across it, corner 1 at -extents[2] and
          /// +extents[1], corner 2 at -extents[2] and -extents[3], and corner 3 at +extents[0] and
          /// -extents[3]. Example: angle 0, centre (100,50) and extents {30,10,20,5} give the
          /// corners (130,60), (80,60), (80,45) and (130,45).
          /// </summary>
          private G04 BuildQuad(I01 center, int angle, int[] extents)
          {
              int[] xs = new int[4], ys = new int[4];
              double cos = cosTable[angle];
              double sin = sinTable[angle];
              double value = ((extents[0])*cos) - ((extents[1])*sin);
              // Offsets are rounded away from zero, so 12.2 becomes 13 and -12.2 becomes -13. The
              // quad therefore never shrinks toward the centre through truncation.
              int offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              xs[0] = center.axm + offset;
              value = extents[0]*sin + extents[1]*(double) cos;
              offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              ys[0] = center.axn + offset;
              value = -extents[1]*(double) sin - (extents[2]*cos);
              offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              xs[1] = center.axm + offset;
              value = extents[1]*cos - extents[2]*(double) sin;
              offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              ys[1] = center.axn + offset;
              value = -extents[2]*cos + extents[3]*(double) sin;
              offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              xs[2] = center.axm + offset;
              value = -extents[2]*sin - extents[3]*(double) cos;
              offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              ys[2] = center.axn + offset;
              value = extents[3]*sin + extents[0]*(double) cos;
              offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              xs[3] = center.axm + offset;
              value = -extents[3]*cos + extents[0]*(double) sin;
              offset = (value < 0.0) ? (int) System.Math.Floor(value) : (int) System.Math.Ceiling(value);
              ys[3] = center.axn + offset;
              return new G04(xs, ys, 4);
          }

          /// <summary>
          /// Fills the cells once with the given threshold. That result stands if histogram.b()
          /// holds, or if, after e(), the histogram fails B() or aed returns the same threshold.
          /// Otherwise the threshold from aed is adopted and the cells are refilled with it.
          /// </summary>
          private int MeasureCells(A011 image, int threshold, int rows, int columns, int[][] cells, GrayHistogram histogram)
          {
              threshold = this.FillCells(image, threshold, rows, columns, cells, histogram);
              if (histogram.b())
              {
                  return threshold;
              }
              histogram.e();
              if (!histogram.B() || histogram.aed(threshold) == threshold)
              {
                  return threshold;
              }
              threshold = histogram.aed(threshold);
              // FillCells adds into the cells, so they must be zeroed before the second pass.
              // Otherwise the first pass's totals would be counted again.
              for (int row = 0; row < rows; ++row)
              {
                  for (int column = 0; column < columns; ++column)
                  {
                      cells[row][column] = 0;
                  }
              }
              return this.FillCells(image, threshold, rows, columns, cells, histogram);
          }

          /// <summary>
          /// Samples every third pixel in both directions within each cell, skipping the last image
          /// row and column. Each cell stores 255 times the fraction of its samples at or above the
          /// threshold. A 20-pixel cell has 49 sample points, so 20 light samples give 20·255/49 =
          /// 104. Grey levels also go into the histogram when histogram.b() was false at the start.
          /// </summary>
          private int FillCells(A011 image, int threshold, int rows, int columns, int[][] cells, GrayHistogram histogram)
          {
              int x = 0;
              bool histogramDone = histogram.b();
              for (int row = 0; row < rows; ++row)
              {
                  for (int column = 0; column < columns; ++column)
                  {
                      int samples = 0;
                      int y = 0;
                      for (int rowStep = 0; rowStep < cellHeight; rowStep += SampleStep)
                      {
                          if (rowStep == 0)
                          {
                              y = row * cellHeight;
                          }
                          else
                          {
                              y += SampleStep;
                          }
                          // Stopping at height - 1 keeps the sample row inside the image. The
                          // row-count rule in fp guarantees that the first sample row of every
                          // cell passes this test.
                          if (y >= height - 1)
                          {
                              break;
                          }
                          for (int columnStep = 0; columnStep < cellWidth; columnStep += SampleStep)
                          {
                              if (columnStep == 0)
                              {
                                  x = column * cellWidth;
                              }
                              else
                              {
                                  x += SampleStep;
                              }
                              if (x >= width - 1)
                              {
                                  break;
                              }
                              ++samples;
                              int grey = image.gk(x, y);
                              if (!histogramDone)
                              {
                                  histogram.adx[grey]++;
                              }
                              if (grey >= threshold)
                              {
                                  cells[row][column] += 255;
                              }
                          }
                      }
                      cells[row][column] /= samples;
                  }
              }
              return threshold;
          }

          /// <summary>
          /// Scores every size-by-size window of cells by how close it is to an even mix of light
          /// and dark, then spreads that score over the window's cells. The window is split into
          /// four quadrants at half = size/2. If any quadrant's mean is below 50 or above 205, the
          /// window scores nothing, so only windows that mix light and dark in every quadrant
          /// count.
          /// </summary>
          private void AccumulateEdgeScores(int[][] cells, int size, int[][] scores)
          {
              var rows = cells.Length;
              var columns = cells[0].Length;
              var blockScores = new int[rows - size + 1][];
              int row;
              for (row = 0; row < rows - size + 1; ++row)
              {
                  blockScores[row] = new int[columns - size + 1];
              }
              var sums = new int[4];
              var counts = new int[4];
              var area = size*size;
              var half = size/2;
              for (var top = 0; top <= (rows - size); ++top)
              {
                  for (var left = 0; left <= (columns - size); ++left)
                  {
                      int quadrant;
                      for (quadrant = 0; quadrant < 4; ++quadrant)
                      {
                          sums[quadrant] = 0;
                          counts[quadrant] = 0;
                      }
                      int upperRow, leftColumn, rightColumn;
                      for (upperRow = 0; upperRow < half; ++upperRow)
                      {
                          for (leftColumn = 0; leftColumn < half; ++leftColumn)
                          {
                              sums[0] += cells[top + upperRow][left + leftColumn];
                              ++counts[0];
                          }
                          for (rightColumn = half; rightColumn < size; ++rightColumn)
                          {
                              sums[1] += cells[top + upperRow][left + rightColumn];
                              ++counts[1];
                          }
                      }
                      int lowerRow, lowerLeftColumn, lowerRightColumn;
                      for (lowerRow = half; lowerRow < size; ++lowerRow)
                      {
                          for (lowerLeftColumn = 0; lowerLeftColumn < size/2; ++lowerLeftColumn)
                          {
                              sums[2] += cells[top + lowerRow][left + lowerLeftColumn];
                              ++counts[2];
                          }
                          for (lowerRightColumn = half; lowerRightColumn < size; ++lowerRightColumn)
                          {
                              sums[3] += cells[top + lowerRow][left + lowerRightColumn];
                              ++counts[3];
                          }
                      }
                      var saturated = false;
                      for (var side = 0; side < 4; ++side)
                      {
                          // With size 1, half is 0, so only quadrant 3 contains the single cell.
                          // The empty quadrants are skipped rather than divided by zero.
                          if (size == 1 && counts[side] == 0) continue;
                          var average = sums[side]/counts[side];
                          if (average < 50 || average > (255 - 50))
                          {
                              saturated = true;
                              break;
                          }
                          blockScores[top][left] += sums[side];
                      }
                      if (saturated)
                      {
                          blockScores[top][left] = 0;
                      }
                      else
                      {
                          // The window mean is folded around 127, so 0 means all one colour and
                          // 127 means evenly mixed. For example, 200 folds to 55.
                          blockScores[top][left] /= area;
                          if (blockScores[top][left] > (255/2))
                          {
                              blockScores[top][left] = 255 - blockScores[top][left];
                          }
                          // The score is divided by the cell count again before it is added to
                          // each cell, so large windows contribute little per cell. A 2×2 window
                          // scoring 125 adds 31 to each of its 4 cells, while a 10×10 window adds
                          // at most 1.
                          var share = blockScores[top][left]/area;
                          int dy;
                          for (dy = 0; dy < size; ++dy)
                          {
                              int dx;
                              for (dx = 0; dx < size; ++dx)
                              {
                                  scores[top + dy][left + dx] += share;
                              }
                          }
                      }
                  }
              }
          }

          /// <summary>
          /// Returns the column and row of the first largest value in row-major order. Only values
          /// above 0 can win, so an all-zero grid yields (0,0), which fp reads as score 0 and
          /// stops.
          /// </summary>
          private I01 FindMaximum(int[][] values)
          {
              var columns = values[0].Length;
              var rows = values.Length;
              var best = 0;
              var bestColumn = 0;
              var bestRow = 0;
              for (var row = 0; row < rows; ++row)
              {
                  for (var column = 0; column < columns; ++column)
                  {
                      if (values[row][column] <= best) continue;
                      bestRow = row;
                      bestColumn = column;
                      best = values[row][column];
                  }
              }
              return new I01(bestColumn, bestRow);
          }

        /// <summary>
        /// Starts from the seed cell and repeatedly extends the region by one row or column toward
        /// the neighbouring strip with the highest folded contrast, until no strip reaches 50.
        /// Strips outside the grid sum to 0, so they can never be chosen. The region's final folded
        /// mean decides the outcome: below 64 returns an empty box, missing a size-dependent
        /// minimum returns null, and an accepted region is padded and returned in cell units.
        /// </summary>
        private A07 GrowRegion(int column, int row, int[][] cells, GrayHistogram histogram)
        {
            var rowCount = cells.Length;
            var columnCount = cells[0].Length;
            int regionWidth = 1, regionHeight = 1;
            int contrast;
            while (true)
            {
                contrast = 0;
                int y, x;
                for (y = row; y < row + regionHeight; ++y)
                {
                    for (x = column; x < column + regionWidth; ++x)
                    {
                        contrast += cells[y][x];
                    }
                }
                // Mean cell value over the region, folded so that 0 means uniform and 127 means
                // half light.
                contrast /= regionHeight*regionWidth;
                if (contrast > (255/2))
                {
                    contrast = 255 - contrast;
                }
                // Index 0 is the column to the right, 1 the row below, 2 the column to the left
                // and 3 the row above. Each is averaged over the length of the region's matching
                // edge.
                var neighbours = new int[4];
                var edgeColumn = 0;
                for (edgeColumn = column; edgeColumn < column + regionWidth; ++edgeColumn)
                {
                    if (row > 0)
                    {
                        neighbours[3] += cells[row - 1][edgeColumn];
                    }
                    if (row + regionHeight < rowCount)
                    {
                        neighbours[1] += cells[row + regionHeight][edgeColumn];
                    }
                }
                neighbours[3] /= regionWidth;
                neighbours[1] /= regionWidth;
                var edgeRow = 0;
                for (edgeRow = row; edgeRow < row + regionHeight; ++edgeRow)
                {
                    if (column > 0)
                    {
                        neighbours[2] += cells[edgeRow][column - 1];
                    }
                    if (column + regionWidth < columnCount)
                    {
                        neighbours[0] += cells[edgeRow][column + regionWidth];
                    }
                }
                neighbours[2] /= regionHeight;
                neighbours[0] /= regionHeight;
                var side = 0;
                for (side = 0; side < 4; ++side)
                {
                    if (neighbours[side] > (255/2))
                    {
                        neighbours[side] = 255 - neighbours[side];
                    }
                }
                var strongest = 0;
                var direction = -1;
                var candidate = 0;
                // The first side in the order 0..3 wins ties. Because the comparison is strict and
                // starts from 0, neighbours that are all zero leave direction at -1.
                for (candidate = 0; candidate < 4; ++candidate)
                {
                    if (neighbours[candidate] <= strongest) continue;
                    strongest = neighbours[direction = candidate];
                }
                if (direction == -1 || neighbours[direction] < 50) break;
                var chosen = direction;
                // Growing left or up also moves the region's origin so the new strip is included.
                // The up case leaves the switch with break and runs the two statements after it;
                // every other case continues the loop directly.
                switch (chosen)
                {
                    case 0:
                        ++regionWidth;
                        continue;
                    case 1:
                        ++regionHeight;
                        continue;
                    case 2:
                        --column;
                        ++regionWidth;
                        continue;
                    case 3:
                        break;
                    default:
                        continue;
                }
                --row;
                ++regionHeight;
            }
            // Contrast below 64 returns an empty box, which fp treats as the end of the whole
            // search.
            if (contrast < 64)
            {
                return new A07(0, 0, 0, 0);
            }
            // The required contrast depends on size: 80 if either side is 5 cells or less, and 85
            // if either is 10 or less. Larger regions need 100 when histogram.B() holds and 90
            // when it does not. A 4-by-20 region with contrast 82 passes, while a 12-by-12 region
            // with 95 passes only when B() is false.
            if (regionWidth <= 5 || regionHeight <= 5)
            {
                if (contrast < 80)
                {
                    return null;
                }
            }
            else if (regionWidth <= 10 || regionHeight <= 10)
            {
                if (contrast < 85)
                {
                    return null;
                }
            }
            else if (histogram.B())
            {
                if (contrast < 100)
                {
                    return null;
                }
            }
            else if (contrast < 90)
            {
                return null;
            }
            // Adds one cell of margin on each side where the grid allows it, so the region
            // converted to pixels also covers the border around the high-contrast cells.
            if (column > 0)
            {
                --column;
                ++regionWidth;
            }
            if (row > 0)
            {
                --row;
                ++regionHeight;
            }
            if (column + regionWidth < columnCount)
            {
                ++regionWidth;
            }
            if (row + regionHeight < rowCount)
            {
                ++regionHeight;
            }
            return new A07(column, row, regionWidth, regionHeight);
        }

        /// <summary>
        /// Refines each corner of a large quad by examining a small patch at that corner. The patch
        /// reaches 1/divisor of the way toward the other three corners; divisor is 3 below length
        /// 300 and length/100 from there, so 450 gives 4. The patch is shifted outward and split
        /// into two strips along the two edges that meet at the corner. FindEdgeOffset measures
        /// each strip from the patch middle, and the two offsets added to that middle give the new
        /// corner.
        /// </summary>
        private C04 RefineCorners(A011 image, int threshold, C04 quad, int length)
        {
            int[] xs = new int[4], ys = new int[4];
            for (var corner = 0; corner < 4; ++corner)
            {
                int divisor;
                if (length < 300)
                {
                    divisor = 3;
                }
                else
                {
                    divisor = length/100;
                }
                var edgeX = new int[4];
                var firstX = new int[4];
                var secondX = new int[4];
                var edgeY = new int[4];
                var firstY = new int[4];
                var secondY = new int[4];
                // Indices of the other three corners in cyclic order; for corner 2 they are 3, 0
                // and 1.
                var next = (corner != 3) ? corner + 1 : 0;
                var opposite = (next != 3) ? next + 1 : 0;
                var previous = (opposite != 3) ? opposite + 1 : 0;
                edgeX[0] = quad.pd[corner];
                edgeX[1] = quad.pd[corner] + ((quad.pd[next] - quad.pd[corner])/divisor);
                edgeX[2] = quad.pd[corner] + ((quad.pd[opposite] - quad.pd[corner])/divisor);
                edgeX[3] = quad.pd[corner] + ((quad.pd[previous] - quad.pd[corner])/divisor);
                edgeY[0] = quad.pe[corner];
                edgeY[1] = quad.pe[corner] + ((quad.pe[next] - quad.pe[corner])/divisor);
                edgeY[2] = quad.pe[corner] + ((quad.pe[opposite] - quad.pe[corner])/divisor);
                edgeY[3] = quad.pe[corner] + ((quad.pe[previous] - quad.pe[corner])/divisor);
                // Moves all four patch points away from the quad's interior by a tenth of the
                // corner-to-opposite vector, so the patch extends past the estimated corner.
                var shiftX = (edgeX[2] - edgeX[0])/10;
                var shiftY = (edgeY[2] - edgeY[0])/10;
                int point;
                for (point = 0; point < 4; ++point)
                {
                    edgeX[point] -= shiftX;
                    edgeY[point] -= shiftY;
                }
                // The first strip runs along the edge from the corner toward the previous corner
                // and takes half the patch depth toward the next corner. The second strip does the
                // same along the edge toward the next corner.
                firstX[0] = edgeX[0];
                firstX[3] = (edgeX[0] + edgeX[1])/2;
                firstX[2] = (edgeX[3] + edgeX[2])/2;
                firstX[1] = edgeX[3];
                firstY[0] = edgeY[0];
                firstY[3] = (edgeY[0] + edgeY[1])/2;
                firstY[2] = (edgeY[3] + edgeY[2])/2;
                firstY[1] = edgeY[3];
                secondX[0] = edgeX[0];
                secondX[1] = edgeX[1];
                secondX[2] = (edgeX[1] + edgeX[2])/2;
                secondX[3] = (edgeX[0] + edgeX[3])/2;
                secondY[0] = edgeY[0];
                secondY[1] = edgeY[1];
                secondY[2] = (edgeY[1] + edgeY[2])/2;
                secondY[3] = (edgeY[0] + edgeY[3])/2;
                // This point lies halfway between the first strip's two half-depth points, which
                // places it near the middle of the patch. Both offsets are measured from it.
                var midX = (firstX[2] + firstX[3])/2;
                var midY = (firstY[2] + firstY[3])/2;
                var firstQuad = new G04(firstX, firstY, 4);
                var firstOffset = this.FindEdgeOffset(image, threshold, firstQuad, midX, midY);
                var secondQuad = new G04(secondX, secondY, 4);
                var secondOffset = this.FindEdgeOffset(image, threshold, secondQuad, midX, midY);
                xs[corner] = midX + (int) (firstOffset.adt + secondOffset.adt);
                ys[corner] = midY + (int) (firstOffset.adu + secondOffset.adu);

            }
            return new C04(xs, ys, 4);
        }

        /// <summary>
        /// Checks the quad's aspect from corners 0, 1 and 2: a ratio below 1.3 passes, as does one
        /// from 1.7 to 4.8. When the longer side exceeds 100, the corners are refined first. Every
        /// pixel of the box from pf() is then thresholded into a grid indexed [x][y]. A pixel gets
        /// 1 when it is light or fails the quad's pf(x, y) test, and 0 when it is dark and passes.
        /// </summary>
        private C05 SampleModules(A011 image, int threshold, C04 quad)
        {
            var first = new F06(quad.pd[0], quad.pe[0]);
            var second = new F06(quad.pd[1], quad.pe[1]);
            var third = new F06(quad.pd[2], quad.pe[2]);
            double firstSide = first.adv(second);
            double secondSide = second.adv(third);
            double ratio = System.Math.Max(firstSide, secondSide)/System.Math.Min(firstSide, secondSide);
            if (ratio >= 1.3)
            {
                if (ratio < 1.7 || ratio > 4.8)
                {
                    return null;
                }
            }

            // A ratio under 1.3 that reaches this point marks the candidate as square; the flag is
            // passed to C05.
            var square = ratio <= 1.3;
            var longest = System.Math.Max((int) firstSide, (int) secondSide);
            if (longest > 100)
            {
                quad = this.RefineCorners(image, threshold, quad, longest);
            }
            var bounds = quad.pf();
            var modules = new byte[bounds.ft][];
            int column;
            for (column = 0; column < modules.Length; ++column)
            {
                modules[column] = new byte[bounds.fu];
            }
            int y;
            for (y = 0; y < bounds.fu; ++y)
            {
                int x;
                for (x = 0; x < bounds.ft; ++x)
                {
                    if (image.gk(bounds.fr + x, bounds.fs + y) >= threshold || !quad.pf((bounds.fr + x), (bounds.fs + y)))
                    {
                        modules[x][y] = 1;
                    }
                    else
                    {
                        modules[x][y] = 0;
                    }
                }
            }
            return new C05(quad, modules, square);
        }

        /// <summary>
        /// For every edge pixel, counts votes for lines at 200 directions and their distance from
        /// the centre, keeping separate tables for four sides. An edge pixel is a dark pixel whose
        /// horizontal or vertical neighbour on the side away from the centre is light. A light
        /// horizontal neighbour votes into table 0 (at or right of the centre column) or table 2
        /// (left of it). A light vertical neighbour votes into table 1 (from the centre row down)
        /// or table 3 (above it).
        /// </summary>
        private int[][][] BuildHoughTables(A011 image, int threshold, A07 region, I01 center)
        {
            int left = region.fr, top = region.fs, regionWidth = region.ft;
            int regionHeight = region.fu;
            int right = left + region.ft;
            int bottom = top + region.fu;
            int centerX = center.axm;
            int centerY = center.axn;
            // Distances are capped near half the region's diagonal. For example, a 300 by 400
            // region has a diagonal of 500 and gets 501/2 + 1 = 251 bins.
            int maxDistance = (((int) System.Math.Sqrt(regionWidth*regionWidth + regionHeight*regionHeight)) + 1)/2 + 1;
            int[][][] tables = new int[4][][];
            int side, angle;
            for (side = 0; side < 4; ++side)
            {
                tables[side] = new int[AngleBinSize*200][];
                for (angle = 0; angle < AngleBinSize*200; ++angle)
                {
                    tables[side][angle] = new int[maxDistance];
                }
            }
            // Regions over 100 pixels in both directions are scanned only over a cross-shaped
            // area. Rows within bandHeight of the centre are scanned in full, and other rows only
            // within bandWidth of the centre column. For example, a height of 400 gives bandHeight
            // = 50 + (200 - 50)/12 = 62.
            int rowOffset = 0, bandHeight = 50 + (((regionHeight/2) - 50)/12), bandWidth = 50 + (((regionWidth/2) - 50)/12);
            var large = regionHeight > 100 && regionWidth > 100;
            // Neighbour offsets start at -1 and flip to +1 when the scan reaches the centre row or
            // column, so the neighbour tested is the one farther from the centre. rowOffset flips
            // once per call, while columnOffset is reset for each row.
            rowOffset = -1;
            var rowSide = 3;
            var y = 0;
            for (y = top; y < bottom; ++y)
            {
                int dy = y - centerY;
                if (dy == 0)
                {
                    rowOffset = 1;
                    rowSide = 1;
                }
                var neighbourY = y + rowOffset;
                var columnOffset = -1;
                var columnSide = 2;
                int startX, endX;
                if (large)
                {
                    if (y >= centerY - bandHeight && y <= centerY + bandHeight)
                    {
                        startX = left;
                        endX = right;
                    }
                    else
                    {
                        startX = centerX - bandWidth;
                        endX = centerX + bandWidth;
                    }
                }
                else
                {
                    startX = left;
                    endX = right;
                }
                int x = 0;
                for (x = startX; x < endX; ++x)
                {
                    int dx = x - centerX;
                    if (dx == 0)
                    {
                        columnOffset = 1;
                        columnSide = 0;
                    }
                    if (image.gk(x, y) >= threshold)
                    {
                        continue;
                    }
                    // A dark pixel whose outward horizontal and vertical neighbours are both dark
                    // casts no votes.
                    if (image.gk(x + columnOffset, y) < threshold && image.gk(x, neighbourY) < threshold)
                    {
                        continue;
                    }
                    int step;
                    // Steps 0..99 cover half a turn. A negative distance is made positive and
                    // moved to step+100, the opposite direction, so every line gets a non-negative
                    // distance. Votes that fall beyond the last distance bin are dropped.
                    for (step = 0; step < 100; ++step)
                    {
                        double distance = dx*cosTable[step] + dy*sinTable[step];
                        var bin = step;
                        if (distance < 0.0)
                        {
                            distance = -distance;
                            bin += 100;
                        }
                        var index = (int) distance;
                        if (index >= maxDistance)
                        {
                            continue;
                        }
                        if (image.gk(x + columnOffset, y) >= threshold)
                        {
                            tables[columnSide][bin/AngleBinSize][index]++;
                        }
                        if (image.gk(x, neighbourY) >= threshold)
                        {
                            tables[rowSide][bin/AngleBinSize][index]++;
                        }
                    }
                }
            }
            return tables;
        }

          /// <summary>
          /// Measures how far an edge lies from a reference point within a strip quad. A mostly
          /// horizontal edge from point 0 to point 1 gives a vertical scan: direction 3 goes
          /// downward when point 3 is below point 0, otherwise direction 1 goes upward. A mostly
          /// vertical edge gives a horizontal scan: direction 2 goes rightward when point 3 is
          /// right of point 0, otherwise direction 0 goes leftward. Each scan line records the
          /// projected distance of its first light-to-dark step among the pixels the quad accepts.
          /// </summary>
          private F06 FindEdgeOffset(A011 image, int threshold, G04 quad, int centerX, int centerY)
          {
              int dx = (quad.pd[0] - quad.pd[1]), dy = (quad.pe[0] - quad.pe[1]);
              byte direction;
              if (System.Math.Abs(dy) < System.Math.Abs(dx))
              {
                  if (quad.pe[3] > quad.pe[0])
                  {
                      direction = 3;
                  }
                  else
                  {
                      direction = 1;
                  }
              }
              else if (quad.pd[3] > quad.pd[0])
              {
                  direction = 2;
              }
              else
              {
                  direction = 0;
              }
              var bounds = quad.pf();
              var hits = new int[System.Math.Max(bounds.ft, bounds.fu)];
              double cos = 0, sin = 0;
              int startX, endX, stepX;
              if (direction == 2 || direction == 0)
              {
                  startX = direction == 0 ? bounds.fr + bounds.ft - 1 : bounds.fr;
                  endX = direction == 2 ? bounds.fr + bounds.ft - 1 : bounds.fr;
                  stepX = direction == 0 ? -1 : 1;
                  // tilt is the edge's angle from the vertical, so distances are measured
                  // perpendicular to the tilted edge rather than straight along the x axis.
                  var tilt = System.Math.Atan((double) dx/dy);
                  cos = System.Math.Cos(tilt);
                  sin = System.Math.Sin(tilt);
                  int y;
                  for (y = bounds.fs; y < bounds.fs + bounds.fu; ++y)
                  {
                      // previous starts at 255, so a scan line that begins on a dark accepted
                      // pixel records it at once. Only the first such step in each line is
                      // recorded.
                      var previous = 255;
                      int x;
                      for (x = startX; x != endX; x += stepX)
                      {
                          if (!quad.pf(x, y))
                          {
                              continue;
                          }
                          var grey = image.gk(x, y);
                          if (grey < threshold && previous >= threshold)
                          {
                              var distance = (x - centerX)*cos - (y - centerY)*sin;
                              if (distance < 0.0)
                              {
                                  distance = -distance;
                              }
                              if ((int) distance >= hits.Length)
                              {
                                  break;
                              }
                              hits[(int) distance]++;
                              break;
                          }
                          previous = grey;
                      }
                  }
              }
              else
              {
                  var startY = direction == 1 ? bounds.fs + bounds.fu - 1 : bounds.fs;
                  var endY = direction == 3 ? bounds.fs + bounds.fu - 1 : bounds.fs;
                  var stepY = direction == 1 ? -1 : 1;
                  var tilt = System.Math.Atan((double) dy/dx);
                  cos = System.Math.Cos(tilt);
                  sin = System.Math.Sin(tilt);
                  int x;
                  for (x = bounds.fr; x < bounds.fr + bounds.ft; ++x)
                  {
                      var previous = 255;
                      int y;
                      for (y = startY; y != endY; y += stepY)
                      {
                          if (!quad.pf(x, y))
                          {
                              continue;
                          }
                          var grey = image.gk(x, y);
                          if (grey < threshold && previous >= threshold)
                          {
                              double distance = -(x - centerX)*sin + (y - centerY)*cos;
                              if (distance < 0.0)
                              {
                                  distance = -distance;
                              }
                              if ((int) distance >= hits.Length)
                              {
                                  break;
                              }
                              hits[(int) distance]++;
                              break;
                          }
                          previous = grey;
                      }
                  }
              }
              // Takes the most frequent distance, then moves it out to the farthest distance whose
              // count still exceeds 35% of that peak. Example: hits {0,2,10,5,3,0} peak at index 2
              // with count 10, giving a limit of 3. Index 3 (count 5) qualifies and index 4 (count
              // 3) does not, so the result is 3.
              int peakIndex = -1, peakCount = -1;
              int index;
              for (index = 0; index < hits.Length; ++index)
              {
                  if (hits[index] <= peakCount) continue;
                  peakCount = hits[index];
                  peakIndex = index;
              }
              int peak = hits[peakIndex];
              int limit = (peak*35)/100;
              int further;
              for (further = peakIndex + 1; further < hits.Length; ++further)
              {
                  if (hits[further] > limit)
                  {
                      peakIndex = further;
                  }
              }
              // The offset is peakIndex pixels along the edge normal and points against the scan
              // direction. For example, a rightward scan (direction 2) gives an offset toward
              // negative x.
              F06 offset = null;
              if (direction == 2)
              {
                  offset = new F06((-peakIndex*cos), (peakIndex*sin));
              }
              else if (direction == 0)
              {
                  offset = new F06((peakIndex*cos), (-peakIndex*sin));
              }
              else if (direction == 3)
              {
                  offset = new F06((peakIndex*sin), (-peakIndex*cos));
              }
              else if (direction == 1)
              {
                  offset = new F06((-peakIndex*sin), (peakIndex*cos));
              }
              return offset;
          }

        /// <summary>
        /// Builds four histograms of dark pixels by their distance from the centre. Profiles 0 and
        /// 2 measure along the angle on its positive and negative side, and profiles 1 and 3
        /// measure along the perpendicular at angle + 50 steps. For a C04, only pixels in its pf()
        /// box that pass its pf(x, y) test are counted; for a plain box, every pixel in it is
        /// counted. FindExtent reads each profile outward from index 0.
        /// </summary>
        private int[][] ProjectProfiles(A011 image, int threshold, int angle, A06 area, I01 center)
        {
            bool isQuad;
            A07 bounds;
            if (area is C04)
            {
                bounds = ((C04)area).pf();
                isQuad = true;
            }
            else
            {
                bounds = (A07) area;
                isQuad = false;
            }
            var left = bounds.fr;
            var top = bounds.fs;
            var boxWidth = bounds.ft;
            var boxHeight = bounds.fu;
            var centerX = center.axm;
            var centerY = center.axn;
            // The profile length is half the diagonal plus one. For example, a 60 by 80 box has a
            // diagonal of 100, so it gets 101/2 + 1 = 51 bins; distances past the last bin are not
            // counted.
            int length = (int) System.Math.Sqrt(boxWidth*boxWidth + boxHeight*boxHeight) + 1;
            length = length/2 + 1;
            var profiles = new int[4][];
            int side;
            for (side = 0; side < 4; ++side)
            {
                profiles[side] = new int[length];
            }
            int startX = left;
            var endX = left + boxWidth;
            var startY = top;
            var endY = top + boxHeight;
            var step = angle;
            var cos = cosTable[step];
            var sin = sinTable[step];
            step = angle + 50;
            var crossCos = cosTable[step];
            var crossSin = sinTable[step];
            for (var y = startY; y < endY; ++y)
            {
                var dy = (y - centerY);
                var alongY = dy*sin;
                var acrossY = dy*crossSin;
                for (var x = startX; x < endX; ++x)
                {
                    if (image.gk(x, y) >= threshold)
                    {
                        continue;
                    }
                    if (isQuad && !((C04)area).pf(x, y))
                    {
                        continue;
                    }
                    var profile = 0;
                    var distance = (x - centerX)*cos + alongY;
                    if (distance < 0)
                    {
                        distance = -distance;
                        profile = 2;
                    }
                    var index = (int) distance;
                    if (System.Math.Abs(index) < length)
                    {
                        profiles[profile][index] += 1;
                    }
                    profile = 1;
                    distance = (x - centerX)*crossCos + acrossY;
                    if (distance < 0.0)
                    {
                        distance = -distance;
                        profile = 3;
                    }
                    index = (int) distance;
                    if (System.Math.Abs(index) >= length)
                    {
                        continue;
                    }
                    profiles[profile][index] += 1;

                }

            }
            return (profiles);
        }
    }
}
