using System;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    /// <summary>
    /// Bit input of the inflater (J05, J06, E00): bits are taken from the input bytes
    /// least significant bit first, as Deflate stores them.
    /// </summary>
    internal class E01
    {
        private byte[] window;
        private int windowStart;
        private int windowEnd;
        private uint buffer;
        private int bitsInBuffer;

        internal E01(byte[] input, int offset, int count)
        {
            window = input;
            windowStart = offset;
            windowEnd = offset + count;
        }

        /// <summary>
        /// Returns the next count bits (at most 16) without taking them, or -1 when fewer are left.
        /// </summary>
        internal int so(int count)
        {
            while (bitsInBuffer < count && windowStart < windowEnd)
            {
                buffer |= (uint)(window[windowStart++] & 0xff) << bitsInBuffer;
                bitsInBuffer += 8;
            }
            if (bitsInBuffer < count)
            {
                return -1;
            }
            return (int)(buffer & ((1u << count) - 1));
        }

        /// <summary>
        /// Takes count bits that so has shown.
        /// </summary>
        internal void a(int count)
        {
            buffer >>= count;
            bitsInBuffer -= count;
        }

        internal int AvailableBits
        {
            get { return bitsInBuffer; }
        }

        internal int AvailableBytes
        {
            get { return windowEnd - windowStart + (bitsInBuffer >> 3); }
        }

        /// <summary>
        /// Copies whole bytes to output after dropping the bits up to the next byte boundary.
        /// </summary>
        internal int CopyBytes(byte[] output, int offset, int length)
        {
            int count = 0;
            a(bitsInBuffer & 7);
            while (bitsInBuffer > 0 && length > 0)
            {
                output[offset++] = (byte)buffer;
                a(8);
                length--;
                count++;
            }
            int avail = Math.Min(length, windowEnd - windowStart);
            Array.Copy(window, windowStart, output, offset, avail);
            windowStart += avail;
            return count + avail;
        }
    }
}
