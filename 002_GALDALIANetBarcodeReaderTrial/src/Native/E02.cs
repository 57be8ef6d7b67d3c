using System;
using System.Collections;
using System.Collections.Generic;
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class E02
	{
		private C05 converter;

		private A07 area;

		private byte[][] pixels;

		private int columns;

		private int rows;

		private int blockColumn;

		private int blockRow;

		private I01[] verticalPoints;

		private I01[] horizontalPoints;

		internal F06[] corners;

		internal F06[] wx { get { return corners; } }

		public E02(C05 cnvt, F06[] pts, int cols, int rows, int blkColId, int blkRowId)
		{
			this.converter = cnvt;
			this.area = cnvt.oq;
			this.pixels = cnvt.oi;
			this.columns = cols;
			this.rows = rows;
			this.blockColumn = blkColId;
			this.blockRow = blkRowId;
			this.verticalPoints = null;
			this.horizontalPoints = null;
			this.corners = new F06[pts.Length];
			for (int i = 0; i < pts.Length; i++)
			{
				this.corners[i] = new F06(pts[i].adt, pts[i].adu);
			}
		}

		internal void c()
		{
			this.area = null;
			this.pixels = null;
			this.corners = null;
		}

		private I01 GetCellCenter(int column, int row, int rowCount, int columnCount)
		{
			double topX = this.corners[0].adt + (this.corners[1].adt - this.corners[0].adt) * (double)(column + 1) / (double)(columnCount + 2);
			double topY = this.corners[0].adu + (this.corners[1].adu - this.corners[0].adu) * (double)(column + 1) / (double)(columnCount + 2);
			double bottomX = this.corners[3].adt + (this.corners[2].adt - this.corners[3].adt) * (double)(column + 1) / (double)(columnCount + 2);
			double bottomY = this.corners[3].adu + (this.corners[2].adu - this.corners[3].adu) * (double)(column + 1) / (double)(columnCount + 2);
			double leftX = this.corners[0].adt + (this.corners[3].adt - this.corners[0].adt) * (double)(row + 1) / (double)(rowCount + 2);
			double leftY = this.corners[0].adu + (this.corners[3].adu - this.corners[0].adu) * (double)(row + 1) / (double)(rowCount + 2);
			double rightX = this.corners[1].adt + (this.corners[2].adt - this.corners[1].adt) * (double)(row + 1) / (double)(rowCount + 2);
			double rightY = this.corners[1].adu + (this.corners[2].adu - this.corners[1].adu) * (double)(row + 1) / (double)(rowCount + 2);
			double numeratorX = (bottomX - topX) * (leftX * rightY - rightX * leftY) - (rightX - leftX) * (topX * bottomY - bottomX * topY);
			double numeratorY = (leftY - rightY) * (topX * bottomY - bottomX * topY) - (topY - bottomY) * (leftX * rightY - rightX * leftY);
			double denominator = (topX - bottomX) * (leftY - rightY) - (topY - bottomY) * (leftX - rightX);
			return new I01((int)(numeratorX / denominator + 0.5) - this.area.fr, (int)(numeratorY / denominator + 0.5) - this.area.fs);
		}

		internal int bsx(int column, int row, int rowCount, int columnCount)
		{
			I01 point = this.GetCellCenter(column, row, rowCount, columnCount);
			int x = point.axm;
			int y = point.axn;
			if (x < 0 || x >= this.pixels.Length || y < 0 || y >= this.pixels[0].Length)
			{
				return 0;
			}
			if (this.pixels[x][y] != 0)
			{
				return 0;
			}
			return 1;
		}

		internal int ScoreTiming(int columnCount, int rowCount)
		{
			double x0 = this.corners[0].adt;
			double y0 = this.corners[0].adu;
			double x1 = this.corners[1].adt;
			double y1 = this.corners[1].adu;
			double x2 = this.corners[2].adt;
			double y2 = this.corners[2].adu;
			double x3 = this.corners[3].adt;
			double y3 = this.corners[3].adu;
			double startX = x1 + (x3 - x1) / (double)(columnCount + 2);
			double startY = y1 + (y3 - y1) / (double)(rowCount + 2);
			double endX = x2 - (x2 - x0) / (double)(columnCount + 2);
			double endY = y2 - (y2 - y0) / (double)(rowCount + 2);
			int matches = 0;
			for (int i = 0; i <= columnCount; i++)
			{
				double px = startX + (endX - startX) * (double)i / (double)columnCount;
				double py = startY + (endY - startY) * (double)i / (double)columnCount;
				int x = (int)(px + 0.5) - this.area.fr;
				int y = (int)(py + 0.5) - this.area.fs;
				if (x >= 0 && x < this.pixels.Length && y >= 0 && y < this.pixels[0].Length)
				{
					bool isDark = this.pixels[x][y] == 0;
					if (i % 2 == 0 && !isDark)
					{
						matches++;
					}
					else
					{
						if (i % 2 != 0 && isDark)
						{
							matches++;
						}
					}
				}
			}
			startX = endX;
			startY = endY;
			endX = x3 - (x3 - x1) / (double)(columnCount + 2);
			endY = y3 - (y3 - y1) / (double)(rowCount + 2);
			for (int j = 0; j <= rowCount; j++)
			{
				double px = startX + (endX - startX) * (double)j / (double)rowCount;
				double py = startY + (endY - startY) * (double)j / (double)rowCount;
				int x = (int)(px + 0.5) - this.area.fr;
				int y = (int)(py + 0.5) - this.area.fs;
				if (x >= 0 && x < this.pixels.Length && y >= 0 && y < this.pixels[0].Length)
				{
					bool isDark = this.pixels[x][y] == 0;
					if (j % 2 == 0 && !isDark)
					{
						matches++;
					}
					else
					{
						if (j % 2 != 0 && isDark)
						{
							matches++;
						}
					}
				}
			}
			matches *= 100;
			return matches / (columnCount + rowCount);
		}

		internal void xa(int columnCount, int rowCount, int radius)
		{
			this.ScoreTiming(columnCount, rowCount);
			double cornerX = this.corners[2].adt;
			double cornerY = this.corners[2].adu;
			double rightX = 0.0;
			double rightY = 0.0;
			if (this.blockColumn == 0)
			{
				rightX = this.corners[1].adt;
				rightY = this.corners[1].adu;
			}
			double leftX = 0.0;
			double leftY = 0.0;
			if (this.blockRow == 0)
			{
				leftX = this.corners[3].adt;
				leftY = this.corners[3].adu;
			}
			int bestScore = -1;
			int minDx = -1;
			int maxDx = -1;
			int minDy = -1;
			int maxDy = -1;
			for (int dy = -radius; dy <= radius; dy++)
			{
				for (int dx = -radius; dx <= radius; dx++)
				{
					this.corners[2].adt = cornerX + (double)dx;
					this.corners[2].adu = cornerY + (double)dy;
					if (this.blockColumn == 0 && this.blockRow < this.rows - 1)
					{
						this.corners[1].adt = rightX + (double)dx;
						this.corners[1].adu = rightY + (double)dy;
					}
					if (this.blockRow == 0 && this.blockColumn < this.columns - 1)
					{
						this.corners[3].adt = leftX + (double)dx;
						this.corners[3].adu = leftY + (double)dy;
					}
					int score = this.ScoreTiming(columnCount, rowCount);
					if (score > bestScore)
					{
						bestScore = score;
						minDx = dx;
						maxDx = dx;
						minDy = dy;
						maxDy = dy;
					}
					else
					{
						if (score == bestScore)
						{
							if (dx < minDx)
							{
								minDx = dx;
							}
							else
							{
								if (dx > maxDx)
								{
									maxDx = dx;
								}
							}
							if (dy < minDy)
							{
								minDy = dy;
							}
							else
							{
								if (dy > maxDy)
								{
									maxDy = dy;
								}
							}
						}
					}
				}
			}
			int offsetX = (minDx + maxDx) / 2;
			int offsetY = (minDy + maxDy) / 2;
			this.corners[2].adt = cornerX + (double)offsetX;
			this.corners[2].adu = cornerY + (double)offsetY;
			if (this.blockColumn == 0 && this.blockRow < this.rows - 1)
			{
				this.corners[1].adt = rightX + (double)offsetX;
				this.corners[1].adu = rightY + (double)offsetY;
			}
			if (this.blockRow == 0 && this.blockColumn < this.columns - 1)
			{
				this.corners[3].adt = leftX + (double)offsetX;
				this.corners[3].adu = leftY + (double)offsetY;
			}
		}

		internal void wy(bool horizontal, int rowCount, int columnCount)
		{
			I01 first;
			I01 last;
			if (horizontal)
			{
				first = this.GetCellCenter(-1, rowCount, rowCount, columnCount);
				last = this.GetCellCenter(columnCount, rowCount, rowCount, columnCount);
			}
			else
			{
				first = this.GetCellCenter(columnCount, -1, rowCount, columnCount);
				last = this.GetCellCenter(columnCount, rowCount, rowCount, columnCount);
			}
			int startX = first.axm;
			int startY = first.axn;
			int endX = last.axm;
			int endY = last.axn;
			int deltaX = Math.Abs(endX - startX);
			int deltaY = Math.Abs(endY - startY);
			bool stepsInX = deltaX > deltaY;
			int major = stepsInX ? deltaX : deltaY;
			int minor = stepsInX ? deltaY : deltaX;
			int error = major / 2;
			int length = Math.Max(deltaX, deltaY) + 1;
			int[] samples = new int[length];
			I01[] points = new I01[length];
			int x = startX;
			int y = startY;
			for (int j = 0; j < length; j++)
			{
				points[j] = new I01(x, y);
				if (x < 0 || x >= this.pixels.Length || y < 0 || y >= this.pixels[0].Length)
				{
					samples[j] = 1;
				}
				else
				{
					samples[j] = (int)this.pixels[x][y];
				}
				error -= minor;
				bool stepMinor = false;
				if (error < 0)
				{
					stepMinor = true;
					error += major;
				}
				if (stepsInX)
				{
					if (x == endX)
					{
						break;
					}
					x = ((endX <= startX) ? (x - 1) : (x + 1));
					if (stepMinor)
					{
						y = ((endY <= startY) ? (y - 1) : (y + 1));
					}
				}
				else
				{
					if (y == endY)
					{
						break;
					}
					y = ((endY <= startY) ? (y - 1) : (y + 1));
					if (stepMinor)
					{
						x = ((endX <= startX) ? (x - 1) : (x + 1));
					}
				}
			}
			int segmentCount = 1;
			int current = samples[0];
			int segmentStart = 0;
			int[] centers = new int[Math.Max(columnCount, rowCount) + 3];
			for (int k = 1; k < length; k++)
			{
				if (samples[k] != current)
				{
					segmentCount++;
					current = samples[k];
					int center = (segmentStart + k) / 2;
					if (segmentCount < centers.Length)
					{
						centers[segmentCount] = center;
					}
					segmentStart = k;
				}
			}
			if (horizontal && segmentCount == columnCount + 2 && samples[0] == 0)
			{
				this.horizontalPoints = new I01[columnCount];
				for (int l = 0; l < columnCount; l++)
				{
					this.horizontalPoints[l] = new I01(points[centers[l + 3]].axm + this.area.fr, points[centers[l + 3]].axn + this.area.fs);
				}
				return;
			}
			if (!horizontal && segmentCount == rowCount + 2 && samples[0] == 0)
			{
				this.verticalPoints = new I01[rowCount];
				for (int m = 0; m < rowCount; m++)
				{
					this.verticalPoints[m] = new I01(points[centers[m + 3]].axm + this.area.fr, points[centers[m + 3]].axn + this.area.fs);
				}
			}
		}
	}
}
