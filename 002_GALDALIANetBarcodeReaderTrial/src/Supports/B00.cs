/*
 * Writes bytes and integers into an in-memory stream at its current position and exposes seeking
 * and the stream itself. Multi-byte values are written big-endian unless bigEndian is false. The
 * scalar writes return the number of bytes written, or 0 when the stream throws.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
	using System;
	using SeekOrigin = System.IO.SeekOrigin;

	internal class B00
	{
		private System.IO.MemoryStream stream;

		internal B00()
		{
			stream = new System.IO.MemoryStream();
		}

		internal B00(int capacity)
		{
			stream = new System.IO.MemoryStream(capacity);
		}

		/// <summary>
		/// ajg, ajh and aji seek from the start, the current position and the end respectively, and
		/// return the new position. Later writes overwrite from that position onward.
		/// </summary>
		internal long ajg(long offset)
		{
			return stream.Seek(offset, SeekOrigin.Begin);
		}

		internal long ajh(long offset)
		{
			return stream.Seek(offset, SeekOrigin.Current);
		}

		internal long aji(long offset)
		{
			return stream.Seek(offset, SeekOrigin.End);
		}

		internal byte ajj(byte value)
		{
			try
			{
				if (stream != null) stream.WriteByte(value);
			}
			catch (System.Exception)
			{
				return 0;
			}
			return 1;
		}

		internal int ajj(ushort value)
		{
			return ajj(value, true);
		}

		/// <summary>
		/// Big-endian puts the high byte first: 0x1234 writes 0x12 then 0x34, while little-endian
		/// writes 0x34 then 0x12.
		/// </summary>
		internal int ajj(ushort value, bool bigEndian)
		{
			try
			{
				if (stream != null)
				{
					if (bigEndian == true)
					{
						stream.WriteByte(((byte) ((value >> 8) & 0xFF)));
						stream.WriteByte(((byte) (value & 0xFF)));
					}
					else
					{
						stream.WriteByte(((byte) (value & 0xFF)));
						stream.WriteByte(((byte) ((value >> 8) & 0xFF)));
					}
				}
			}
			catch (System.Exception)
			{
				return 0;
			}
			return 2;
		}

		internal int ajj(short value)
		{
			return ajj(value, true);
		}

		/// <summary>
		/// Shifting a negative short sign-extends, but the 0xFF mask keeps each byte correct:
		/// (short)-2 writes 0xFF, 0xFE big-endian.
		/// </summary>
		internal int ajj(short value, bool bigEndian)
		{
			try
			{
				if (stream != null)
				{
					if (bigEndian == true)
					{
						stream.WriteByte(((byte) ((value >> 8) & 0xFF)));
						stream.WriteByte(((byte) (value & 0xFF)));
					}
					else
					{
						stream.WriteByte(((byte) (value & 0xFF)));
						stream.WriteByte(((byte) ((value >> 8) & 0xFF)));
					}
				}
			}
			catch (System.Exception)
			{
				return 0;
			}
			return 2;
		}

		internal int ajj(uint value)
		{
			return ajj(value, true);
		}

		internal int ajj(uint value, bool bigEndian)
		{
			try
			{
				if (stream != null)
				{
					if (bigEndian == true)
					{
						stream.WriteByte(((byte) ((value >> 24) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 16) & 0xFF)));
						stream.WriteByte(((byte) ((value >>  8) & 0xFF)));
						stream.WriteByte(((byte) ((value      ) & 0xFF)));
					}
					else
					{
						stream.WriteByte(((byte) ((value      ) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 8) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 16) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 24) & 0xFF)));
					}
				}
			}
			catch (System.Exception)
			{
				return 0;
			}
			return 4;
		}

		/// <summary>
		/// The single-argument int write is named ajk, not ajj. It writes four bytes big-endian
		/// through ajj(int, bool).
		/// </summary>
		internal int ajk(int value)
		{
			return ajj(value, true);
		}

		internal int ajj(int value, bool bigEndian)
		{
			try
			{
				if (stream != null)
				{
					if (bigEndian == true)
					{
						stream.WriteByte(((byte) ((value >> 24) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 16) & 0xFF)));
						stream.WriteByte(((byte) ((value >>  8) & 0xFF)));
						stream.WriteByte(((byte) ((value      ) & 0xFF)));
					}
					else
					{
						stream.WriteByte(((byte) ((value      ) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 8) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 16) & 0xFF)));
						stream.WriteByte(((byte) ((value >> 24) & 0xFF)));
					}
				}
			}
			catch (System.Exception)
			{
				return 0;
			}
			return 4;
		}

		/// <summary>
		/// Always returns count, because an exception from Write is caught and does not change the
		/// result.
		/// </summary>
		internal int ajk(byte[] buffer, int offset, int count)
		{
			try
			{
				if (stream != null) stream.Write(buffer, offset, count);
			}
			catch (System.Exception)
			{
			}
			return count;
		}

		/// <summary>
		/// Returns the live stream, so its position is shared with the seek and write methods.
		/// </summary>
		internal System.IO.MemoryStream MemStream
		{
			get
			{
				return stream;
			}
		}
	}
}
