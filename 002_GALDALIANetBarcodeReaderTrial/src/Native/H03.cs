/*
 * Holds a grayscale copy of a bitmap, each pixel the mean of its red, green and blue bytes, and
 * serves single pixels, rows and columns from it. Other pixel formats are first drawn onto a
 * temporary 24-bit bitmap, so ReadPixels can assume three bytes per pixel. Reads outside the
 * rectangle given to the constructor return 255.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class H03
	{
		internal int[] apw;

		internal int[] apx;

		private int[,] gray;

		private int width;

		private int height;

		private int minX;

		private int maxX;

		private int minY;

		private int maxY;

		internal H03(Bitmap source, int left, int right, int top, int bottom)
		{
			width = source.Width;
			height = source.Height;
			gray = new int[width, height];
			minX = left;
			maxX = right;
			minY = top;
			maxY = bottom;
			if (source.PixelFormat == PixelFormat.Format24bppRgb)
			{
				ReadPixels(source);
			}
			else
			{
				Bitmap converted = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb);
				if (source.HorizontalResolution > 0) converted.SetResolution(source.HorizontalResolution, source.VerticalResolution);
				Graphics graphics = Graphics.FromImage(converted);
				graphics.DrawImage(source, new Point(0, 0));
				graphics.Dispose();
				ReadPixels(converted);
				converted.Dispose();
			}
			apw = new int[width];
			apx = new int[height];
		}

		private void ReadPixels(Bitmap bitmap)
		{
			try
			{
				// If locking or reading throws, the exception is swallowed and unread entries of
				// gray stay 0.
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, bitmap.PixelFormat);
				IntPtr scan = bitmapData.Scan0;
				int stride = bitmapData.Stride;
				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
					{
						// ReadInt32 reads four bytes, so at the very last pixel it could run past
						// the locked buffer; that pixel is skipped and stays 0.
						if (y == height - 1 && x == width - 1)
						{
							continue;
						}
						int offset = y * stride + x * 3;
						// Masking keeps one byte, which on little-endian platforms is the byte at
						// the offset; bytes are stored in blue, green, red order.
						int blue = Marshal.ReadInt32(scan, offset) & 0xFF;
						int green = Marshal.ReadInt32(scan, offset + 1) & 0xFF;
						int red = Marshal.ReadInt32(scan, offset + 2) & 0xFF;
						int value = (red + green + blue) / 3;
						value = ((value >= 256) ? 255 : value);
						gray[x, y] = value;
					}
				}
				bitmap.UnlockBits(bitmapData);
			}
			catch (ArgumentException)
			{
			}
			catch (Exception)
			{
			}
		}

		internal int aqf(int x, int y)
		{
			// Bounds are inclusive at both ends.
			if (x < minX || x > maxX || y < minY || y > maxY)
			{
				return byte.MaxValue;
			}
			return gray[x, y];
		}

		/// <summary>
		/// values must hold at least width entries; aqh likewise needs height entries.
		/// </summary>
		internal void aqg(int row, int[] values)
		{
			for (int i = 0; i < width; i++)
			{
				values[i] = aqf(i, row);
			}
		}

		internal void aqh(int column, int[] values)
		{
			for (int i = 0; i < height; i++)
			{
				values[i] = aqf(column, i);
			}
		}
	}
}
