/*
 * Static helpers for bitmap data: the row size in bytes for a width and bit count, two ways to
 * fill a D05 color table, and a table size in bytes from D01's ani.
 */
using System.Drawing.Imaging;
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
	internal class D00
	{
		/// <summary>
		/// Bit count 8, and any unlisted value, uses one byte per pixel, and the result is padded
		/// up to a multiple of 4. Example: width 10 at 1 bit gives 2, padded to 4; at 24 bits it
		/// gives 30, padded to 32.
		/// </summary>
		internal static int amu(int width, int bitCount)
		{
			int result = width;
			if (bitCount == 1)
			{
				result = checked(unchecked(width + 7) / 8);
			}
			else if (bitCount == 4)
			{
				result = checked(unchecked(width + 1) / 2);
			}
			else if (bitCount == 16)
			{
				result = checked(unchecked(width * 2));
			}
			else if (bitCount == 24)
			{
				result = checked(unchecked(width * 3));
			}
			else if (bitCount == 32)
			{
				result = checked(unchecked(width * 4));
			}
			while ((result & 3) != 0)
			{
				result = checked(result + 1);
			}
			return result;
		}
		/// <summary>
		/// When ani is 1, only entry 0 (all zero) and entry 1 (all 255) are set. Otherwise entries
		/// 0-255 each get their own index in ava, avb and avc, so the table must hold 256 entries.
		/// </summary>
		internal static void amv(D05 bitmap)
		{
			if (unchecked(bitmap.Header.ani) == 1)
			{
				bitmap.ColorTable[0].avc = 0;
				bitmap.ColorTable[0].avb = 0;
				bitmap.ColorTable[0].ava = 0;
				bitmap.ColorTable[1].avc = byte.MaxValue;
				bitmap.ColorTable[1].avb = byte.MaxValue;
				bitmap.ColorTable[1].ava = byte.MaxValue;
				bitmap.ColorTable[0].auz = 0;
				bitmap.ColorTable[1].auz = 0;
				return;
			}
			int intensity = 0;
			for (int i = 0; i < 255; i++)
			{
				bitmap.ColorTable[i].auz = 0;
				bitmap.ColorTable[i].ava = (byte)intensity;
				bitmap.ColorTable[i].avb = (byte)intensity;
				bitmap.ColorTable[i].avc = (byte)intensity;
				intensity = checked(intensity + 1);
			}
			bitmap.ColorTable[255].auz = 0;
			bitmap.ColorTable[255].ava = byte.MaxValue;
			bitmap.ColorTable[255].avb = byte.MaxValue;
			bitmap.ColorTable[255].avc = byte.MaxValue;
		}
		/// <summary>
		/// Outside the two-entry case it fills 16 entries: bit 2 of the index drives avc, bit 1
		/// drives avb and bit 0 drives ava. The level is 200 for entries 0-7 and 255 for entries
		/// 8-15. Example: entry 5 gives 200, 0, 200, and entry 13 gives 255, 0, 255.
		/// </summary>
		internal static void amu(D05 bitmap)
		{
			if (unchecked(bitmap.Header.ani) == 1)
			{
				bitmap.ColorTable[0].avc = 0;
				bitmap.ColorTable[0].avb = 0;
				bitmap.ColorTable[0].ava = 0;
				bitmap.ColorTable[1].avc = byte.MaxValue;
				bitmap.ColorTable[1].avb = byte.MaxValue;
				bitmap.ColorTable[1].ava = byte.MaxValue;
				bitmap.ColorTable[0].auz = 0;
				bitmap.ColorTable[1].auz = 0;
				return;
			}
			byte lowBit = 1;
			byte middleBit = 2;
			byte highBit = 4;
			int intensity = 200;
			for (int i = 0; i < 8; i++)
			{
				if ((i & (int)highBit) != 0)
				{
					bitmap.ColorTable[i].avc = (byte)intensity;
				}
				else
				{
					bitmap.ColorTable[i].avc = 0;
				}
				if ((i & (int)middleBit) != 0)
				{
					bitmap.ColorTable[i].avb = (byte)intensity;
				}
				else
				{
					bitmap.ColorTable[i].avb = 0;
				}
				if ((i & (int)lowBit) != 0)
				{
					bitmap.ColorTable[i].ava = (byte)intensity;
				}
				else
				{
					bitmap.ColorTable[i].ava = 0;
				}
				bitmap.ColorTable[i].auz = 0;
			}
			for (int i = 8; i < 16; i++)
			{
				if ((i & (int)highBit) != 0)
				{
					bitmap.ColorTable[i].avc = byte.MaxValue;
				}
				else
				{
					bitmap.ColorTable[i].avc = 0;
				}
				if ((i & (int)middleBit) != 0)
				{
					bitmap.ColorTable[i].avb = byte.MaxValue;
				}
				else
				{
					bitmap.ColorTable[i].avb = 0;
				}
				if ((i & (int)lowBit) != 0)
				{
					bitmap.ColorTable[i].ava = byte.MaxValue;
				}
				else
				{
					bitmap.ColorTable[i].ava = 0;
				}
				bitmap.ColorTable[i].auz = 0;
			}
		}
		/// <summary>
		/// For ani up to 8 the result is 4 bytes times 2 to the power ani, so 8 gives 1024 and 1
		/// gives 8. For ani 16 it is 1024, and for anything else 0.
		/// </summary>
		internal static int GetPaletteSize(D01 header)
		{
			int result;
			if (header.ani <= 8)
			{
				result = 1 << header.ani + 2;
			}
			else if (header.ani == 16)
			{
				result = 1024;
			}
			else
			{
				result = 0;
			}
			return result;
		}
	}
}
