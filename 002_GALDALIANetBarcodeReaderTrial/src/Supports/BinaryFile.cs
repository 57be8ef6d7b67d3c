/*
 * Gives byte-level, endian-aware reads and writes at a position the caller controls. Opening is
 * done by amp(path), amp(Stream), ams or amt. After that, amn(long), amo(long) and SeekFromEnd set
 * the position, each typed reader or writer moves it by the bytes handled, and k closes the
 * stream. fileLength is taken by amp and amt and limits only the array read amq. Overloads without
 * a bool use big-endian order.
 */
using System;
using System.IO;

namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
	/// <summary>
	/// Wraps a FileStream, or a stream handed in, and keeps its own position; every read and write
	/// seeks there first. Errors are caught: callers check the return value or ResultState, which is
	/// -1 after a failure.
	/// </summary>
	internal class B01
	{ 
		private System.IO.Stream fileStream;
		private long fileLength;
		private long position;
		private int resultState;
		/// <summary>
		/// Returns the stream length cast to int, or 0 when there is no stream or the length cannot
		/// be read. resultState is not changed.
		/// </summary>
		internal int j()
		{
			int result = 0;
			try
			{
				if (this.fileStream != null)
				{
					result = (int)this.fileStream.Length;
				}
			}
			catch (Exception)
			{
			}
			return result;
		}
		/// <summary>
		/// Sets an absolute position with no check against the length.
		/// </summary>
		internal int amn(long offset)
		{
			this.position = offset;
			return (int)this.position;
		}
		internal int amo(long count)
		{
			this.position += count;
			return (int)this.position;
		}
		/// <summary>
		/// Example: on a 100-byte stream, offset 0 gives 99 (the last byte) and -3 gives 96. With
		/// no stream, j is 0 and the result is offset-1.
		/// </summary>
		internal int SeekFromEnd(long offset)
		{
			this.position = checked(this.j() + offset - 1L);
			return (int)this.position;
		}
		/// <summary>
		/// At end of stream this returns 0 and leaves both position and resultState as they were.
		/// With no stream it returns 0 but still advances one byte. A failed read sets -1 and does
		/// not advance.
		/// </summary>
		internal byte amn()
		{
			byte result = 0;
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					int value = this.fileStream.ReadByte();
					if (value == -1)
					{
						result = 0;
						return result;
					}
					result = (byte)value;
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.position += 1L;
				return result;
			}
		}
		internal ushort btb()
		{
			return this.amn(true);
		}
		/// <summary>
		/// A byte that is not read stays 0, yet the position still advances by 2 and resultState
		/// becomes 2, as it also does with no stream. Example: bytes 12 34 (hex) give 0x1234
		/// big-endian and 0x3412 little-endian.
		/// </summary>
		internal ushort amn(bool bigEndian)
		{
			ushort result = 0;
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					byte[] array = new byte[2];
					for (int i = 0; i < 2; i++)
					{
						int value = this.fileStream.ReadByte();
						if (value == -1)
						{
							break;
						}
						array[i] = (byte)value;
					}
					if (bigEndian)
					{
						result = (ushort)((int)(array[0] & 255) << 8 | (int)(array[1] & 255));
					}
					else
					{
						result = (ushort)((int)(array[1] & 255) << 8 | (int)(array[0] & 255));
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 2;
				this.position += 2L;
				return result;
			}
		}
		internal short btc()
		{
			return this.bte(true);
		}
		/// <summary>
		/// Signed form of the two-byte reader; bytes FF FE read big-endian give -2.
		/// </summary>
		internal short bte(bool bigEndian)
		{
			short result = 0;
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					byte[] array = new byte[2];
					for (int i = 0; i < 2; i++)
					{
						int value = this.fileStream.ReadByte();
						if (value == -1)
						{
							break;
						}
						array[i] = (byte)value;
					}
					if (bigEndian)
					{
						result = (short)((int)(array[0] & 255) << 8 | (int)(array[1] & 255));
					}
					else
					{
						result = (short)((int)(array[1] & 255) << 8 | (int)(array[0] & 255));
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 2;
				this.position += 2L;
				return result;
			}
		}
		internal uint ReadUInt32()
		{
			return this.btf(true);
		}
		/// <summary>
		/// Follows the same short-read rule over four bytes. Example: 01 02 03 04 gives 0x01020304
		/// big-endian and 0x04030201 little-endian.
		/// </summary>
		internal uint btf(bool bigEndian)
		{
			uint result = 0u;
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					byte[] array = new byte[4];
					for (int i = 0; i < 4; i++)
					{
						int value = this.fileStream.ReadByte();
						if (value == -1)
						{
							break;
						}
						array[i] = (byte)value;
					}
					if (bigEndian)
					{
						for (int j = 0; j < 4; j++)
						{
							result <<= 8;
							result |= (uint)(array[j] & 255);
						}
					}
					else
					{
						for (int k = 3; k >= 0; k--)
						{
							result <<= 8;
							result |= (uint)(array[k] & 255);
						}
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0u;
			}
			checked
			{
				this.resultState = 4;
				this.position += 4L;
				return result;
			}
		}
		internal int J()
		{
			return this.btg(true);
		}
		/// <summary>
		/// Signed form of btf; four FF bytes give -1.
		/// </summary>
		internal int btg(bool bigEndian)
		{
			int result = 0;
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					byte[] array = new byte[4];
					for (int i = 0; i < 4; i++)
					{
						int value = this.fileStream.ReadByte();
						if (value == -1)
						{
							break;
						}
						array[i] = (byte)value;
					}
					if (bigEndian)
					{
						for (int j = 0; j < 4; j++)
						{
							result <<= 8;
							result |= (int)(array[j] & 255);
						}
					}
					else
					{
						for (int k = 3; k >= 0; k--)
						{
							result <<= 8;
							result |= (int)(array[k] & 255);
						}
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 4;
				this.position += 4L;
				return result;
			}
		}
		/// <summary>
		/// Example: with length 100, position 90 and count 20, it reads 10, returns 10 and leaves
		/// the position at 100. From position 110 the clipped count is negative and -1 is returned.
		/// The return value is the clipped request, not the number that Stream.Read reports.
		/// </summary>
		internal int amq(byte[] buffer, int offset, int count)
		{
			int result;
			try
			{
				if ((long)count + this.position > this.fileLength)
				{
					count = (int)(this.fileLength - this.position);
					// This -1 survives only on the negative path; otherwise the clipped count
					// replaces it further down.
					this.resultState = -1;
					if (count < 0)
					{
						result = -1;
						return result;
					}
				}
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					this.fileStream.Read(buffer, offset, count);
				}
				this.resultState = count;
				this.position += (long)count;
				result = count;
			}
			catch (Exception)
			{
				this.resultState = -1;
				result = 0;
			}
			return result;
		}
		/// <summary>
		/// On success resultState becomes 0, not the byte count, and 1 is returned.
		/// </summary>
		internal byte amn(byte value)
		{
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					this.fileStream.WriteByte(value);
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 0;
				this.position += 1L;
				return 1;
			}
		}
		internal int amn(ushort value)
		{
			return this.amn(value, true);
		}
		/// <summary>
		/// Example: 0x1234 is written as 12 34 big-endian and as 34 12 little-endian.
		/// </summary>
		internal int amn(ushort value, bool bigEndian)
		{
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					if (bigEndian)
					{
						this.fileStream.WriteByte((byte)(value >> 8 & 255));
						this.fileStream.WriteByte((byte)(value & 255));
					}
					else
					{
						this.fileStream.WriteByte((byte)(value & 255));
						this.fileStream.WriteByte((byte)(value >> 8 & 255));
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 2;
				this.position += 2L;
				return 2;
			}
		}
		internal int amn(short value)
		{
			return this.amn(value, true);
		}
		internal int amn(short value, bool bigEndian)
		{
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					if (bigEndian)
					{
						this.fileStream.WriteByte((byte)(value >> 8 & 255));
						this.fileStream.WriteByte((byte)(value & 255));
					}
					else
					{
						this.fileStream.WriteByte((byte)(value & 255));
						this.fileStream.WriteByte((byte)(value >> 8 & 255));
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 2;
				this.position += 2L;
				return 2;
			}
		}
		internal int amn(uint value)
		{
			return this.amn(value, true);
		}
		internal int amn(uint value, bool bigEndian)
		{
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					if (bigEndian)
					{
						this.fileStream.WriteByte((byte)(value >> 24 & 255u));
						this.fileStream.WriteByte((byte)(value >> 16 & 255u));
						this.fileStream.WriteByte((byte)(value >> 8 & 255u));
						this.fileStream.WriteByte((byte)(value & 255u));
					}
					else
					{
						this.fileStream.WriteByte((byte)(value & 255u));
						this.fileStream.WriteByte((byte)(value >> 8 & 255u));
						this.fileStream.WriteByte((byte)(value >> 16 & 255u));
						this.fileStream.WriteByte((byte)(value >> 24 & 255u));
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 4;
				this.position += 4L;
				return 4;
			}
		}
		internal int amr(int value)
		{
			return this.amn(value, true);
		}
		internal int amn(int value, bool bigEndian)
		{
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					if (bigEndian)
					{
						this.fileStream.WriteByte((byte)(value >> 24 & 255));
						this.fileStream.WriteByte((byte)(value >> 16 & 255));
						this.fileStream.WriteByte((byte)(value >> 8 & 255));
						this.fileStream.WriteByte((byte)(value & 255));
					}
					else
					{
						this.fileStream.WriteByte((byte)(value & 255));
						this.fileStream.WriteByte((byte)(value >> 8 & 255));
						this.fileStream.WriteByte((byte)(value >> 16 & 255));
						this.fileStream.WriteByte((byte)(value >> 24 & 255));
					}
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = 4;
				this.position += 4L;
				return 4;
			}
		}
		/// <summary>
		/// This is the only writer that raises fileLength, so amq can read back bytes written this
		/// way; the scalar writers leave fileLength unchanged.
		/// </summary>
		internal int amr(byte[] buffer, int offset, int count)
		{
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Seek(this.position, SeekOrigin.Begin);
					this.fileStream.Write(buffer, offset, count);
				}
			}
			catch (Exception)
			{
				this.resultState = -1;
				return 0;
			}
			checked
			{
				this.resultState = count;
				this.position += (long)count;
				if (this.position > this.fileLength)
				{
					this.fileLength = this.position;
				}
				return count;
			}
		}
		/// <summary>
		/// Only checks that the file exists: returns 1 if it does and -1 if not, storing the same
		/// value in resultState. Nothing is opened.
		/// </summary>
		internal int amo(string path)
		{
			if (path == null)
			{
				return -1;
			}
			int result;
			try
			{
				this.resultState = ((!File.Exists(path)) ? -1 : 1);
				result = this.resultState;
			}
			catch (Exception)
			{
				this.resultState = -1;
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// Opens read-only. FileInfo.Length throws for a file that does not exist, so that case
		/// returns -1.
		/// </summary>
		internal int amp(string path)
		{
			if (path == null)
			{
				return -1;
			}
			int result;
			try
			{
				FileInfo fileInfo = new FileInfo(path);
				this.fileLength = fileInfo.Length;
				this.fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
				result = 0;
			}
			catch (Exception)
			{
				this.resultState = -1;
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// Reads from a stream already open, such as a MemoryStream. Returns 0.
		/// </summary>
		internal int amp(Stream stream)
		{
			this.fileLength = stream.Length;
			this.fileStream = stream;
			return 0;
		}
		/// <summary>
		/// Deletes any existing file and creates an empty read-write one; fileLength is not
		/// updated.
		/// </summary>
		internal int ams(string path)
		{
			if (path == null)
			{
				return -1;
			}
			int result;
			try
			{
				if (File.Exists(path))
				{
					File.Delete(path);
				}
				this.fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
				result = 0;
			}
			catch (Exception)
			{
				this.resultState = -1;
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// FileInfo.Length is read before opening and throws for a file that does not exist. Only
		/// existing files open, despite OpenOrCreate.
		/// </summary>
		internal int amt(string path)
		{
			if (path == null)
			{
				return -1;
			}
			int result;
			try
			{
				FileInfo fileInfo = new FileInfo(path);
				this.fileLength = fileInfo.Length;
				this.fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
				result = 0;
			}
			catch (Exception)
			{
				this.resultState = -1;
				result = -1;
			}
			return result;
		}
		/// <summary>
		/// fileStream is not cleared. Later reads and writes reach the closed stream and end in
		/// their catch paths with resultState -1.
		/// </summary>
		internal int k()
		{
			try
			{
				if (this.fileStream != null)
				{
					this.fileStream.Close();
				}
			}
			catch (Exception)
			{
			}
			return 0;
		}
		internal long Length
		{
			get
			{
				return this.fileLength;
			}
		}
		internal long Offset
		{
			get
			{
				return this.position;
			}
		}
		internal int ResultState
		{
			get
			{
				return this.resultState;
			}
		}
		internal B01()
		{
			this.fileStream = null;
		}
	}
}
