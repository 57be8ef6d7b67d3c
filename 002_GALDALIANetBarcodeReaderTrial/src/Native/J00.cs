/*
 * Collects output bytes in a fixed array, with a read index for draining and a write index for
 * filling. It also keeps a bit accumulator packed least-significant bit first, which emits two
 * bytes once it holds 16 bits. brk and brl drain the data, and the indices go back to 0 once all
 * of it is taken.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class J00
	{
		private byte[] buffer;		// Buffer for data waiting to be flushed
		private int readIndex = 0;		// Index of next byte to be flushed
		private int writeIndex = 0;		// Index of next byte to fill

		private uint bitBuffer = 0;	// Bit buffer
		private int bitCount = 0;		// Number of bits in bit buffer

		internal J00() : this(4096)
		{ }
		
		/// <summary>
		/// The array never grows, so callers must drain with brk or brl before writes pass
		/// bufferSize; C# array indexing throws otherwise.
		/// </summary>
		public J00(int bufferSize)
		{
			buffer = new byte[bufferSize];
		}

		public void Reset()
		{
			readIndex = 0;
			writeIndex = 0;
			bitCount = 0;
		}

		internal void dm(int value)
		{buffer[writeIndex++] = (byte)(value);}

		internal void dn(int value)
		{
			buffer[writeIndex++] = (byte)(   value);
			buffer[writeIndex++] = (byte)(   value >> 8);
		}

		internal void dp(int value)
		{
			buffer[writeIndex++] = (byte)(   value);
			buffer[writeIndex++] = (byte)(   value >> 8);
			buffer[writeIndex++] = (byte)(   value >> 16);
			buffer[writeIndex++] = (byte)(   value >> 24);
		}

		internal void dq(byte[] source, int offset, int length)
		{
			Array.Copy(source, offset, buffer, writeIndex, length);
			writeIndex += length;
		}

		internal int BitCount {get {return bitCount;}}
		
		/// <summary>
		/// Writes the pending bits as whole bytes, padding the last one: 1 to 8 bits give one byte
		/// and 9 to 15 give two.
		/// </summary>
		internal void dr()
		{
			if (bitCount > 0)
			{
				buffer[writeIndex++] = (byte)(   bitBuffer);
				if (bitCount > 8)
				{buffer[writeIndex++] = (byte)(   bitBuffer >> 8);}
			}
			bitBuffer = 0;
			bitCount = 0;
		}
		
		/// <summary>
		/// value is ORed in above the pending bits without a mask, so it must have no bits set at
		/// or above position bits. Example: 14 pending bits plus 5 new ones make 19, two bytes go
		/// out, and 3 bits stay.
		/// </summary>
		internal void dq(int value, int bits)
		{
			bitBuffer |= ((uint)value) << bitCount;
			bitCount += bits;
			if (bitCount >= 16)
			{
				buffer[writeIndex++] = (byte)(   bitBuffer);
				buffer[writeIndex++] = (byte)(   bitBuffer >> 8);
				bitBuffer >>= 16;
				bitCount -= 16;
			}
		}

		/// <summary>
		/// ds writes big-endian, the reverse of dn: ds(0x1234) stores 0x12 then 0x34.
		/// </summary>
		internal void ds(int value)
		{
			buffer[writeIndex++] = (byte)(   value >> 8);
			buffer[writeIndex++] = (byte)(   value);
		}

		internal bool IsFlushed{get {return (writeIndex == 0);}}

		internal int brk(byte[] target, int offset, int length)
		{
			// One whole pending byte is moved out of the accumulator first, so a caller can drain
			// aligned bits without calling dr.
			if (bitCount >= 8)
			{
				buffer[writeIndex++] = (byte)(   bitBuffer);
				bitBuffer >>= 8;
				bitCount -= 8;
			}
			// Asking for more than is stored copies everything and resets both indices. Asking for
			// exactly what is stored takes the else branch and leaves readIndex equal to
			// writeIndex.
			if (length > writeIndex - readIndex)
			{
				length = (writeIndex - readIndex);
				Array.Copy(buffer, readIndex, target, offset, length);
				readIndex = 0;
				writeIndex = 0;
			}
			else
			{
				Array.Copy(buffer, readIndex, target, offset, length);
				readIndex += length;
			}
			return length;
		}

		/// <summary>
		/// Returns every byte not yet drained as a new array and empties the buffer; pending bits
		/// in the accumulator stay there.
		/// </summary>
		internal byte[] brl()
		{
			byte[] bl_Out = new byte[writeIndex-readIndex];
			Array.Copy(buffer, readIndex, bl_Out, 0, bl_Out.Length);
			readIndex = 0;
			writeIndex = 0;
			return bl_Out;
		}
	}
}
