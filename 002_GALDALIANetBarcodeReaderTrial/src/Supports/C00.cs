using System;

namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    /// <summary>
    /// Computes an Adler-32 checksum.
    /// </summary>
    internal sealed class C00
    {
        private const uint Modulus = 65521;

        private uint checksum;

        /// <summary>
        /// Returns the current checksum value.
        /// </summary>
        internal long Value
        {
            get
            {
                return checksum;
            }
        }

        /// <summary>
        /// Constructs an instance of the checksum algorithm with the initial value 1.
        /// </summary>
        internal C00()
        {
            yf();
        }

        /// <summary>
        /// Resets the checksum to its initial value.
        /// </summary>
        internal void yf()
        {
            checksum = 1;
        }

        /// <summary>
        /// Updates the checksum with the low byte of the given value.
        /// </summary>
        /// <param name="value">the byte to add</param>
        internal void B(int value)
        {
            uint low = checksum & 65535u;
            uint high = checksum >> 16;
            low = ((uint)((int)low + (value & 255)) % 65521);
            high = (low + high) % 65521u;
            checksum = (high << 16) + low;
        }

        /// <summary>
        /// Updates the checksum with the whole byte array.
        /// </summary>
        /// <param name="buffer">the byte array to update the checksum with</param>
        /// <exception cref="ArgumentNullException">if buffer is null</exception>
        internal void yg(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            yh(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// Updates the checksum with the bytes taken from the array.
        /// </summary>
        /// <param name="buffer">an array of bytes</param>
        /// <param name="offset">the start of the data used for this update</param>
        /// <param name="count">the number of bytes to use for this update</param>
        /// <exception cref="ArgumentNullException">if buffer is null</exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// if offset or count is negative, offset is not an index into buffer,
        /// or offset + count exceeds the length of buffer
        /// </exception>
        internal void yh(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException("offset", "cannot be negative");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count", "cannot be negative");
            }
            if (offset > buffer.Length)
            {
                throw new ArgumentOutOfRangeException("offset", "not a valid index into buffer");
            }
            if (offset + count > buffer.Length)
            {
                throw new ArgumentOutOfRangeException("count", "exceeds buffer size");
            }
            uint s1 = checksum & 65535u;
            uint s2 = checksum >> 16;
            while (count > 0)
            {
                int n = 3800;
                if (n > count)
                {
                    n = count;
                }
                count -= n;
                while (--n >= 0)
                {
                    s1 += (uint)buffer[offset++] & 255u;
                    s2 += s1;
                }
                s1 %= 65521u;
                s2 %= 65521u;
            }
            checksum = (s2 << 16 | s1);
        }
    }
}
