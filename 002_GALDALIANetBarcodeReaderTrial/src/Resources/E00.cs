using System;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    class E00
    {
        private byte[] window = new byte[WSIZE];

        private const  int WSIZE = 0x8000;
        private const int WMSK = WSIZE - 1;
        private int windowEnd = 0, windowUsed = 0;

        /// <summary>
        /// write a byte to the output window 
        /// </summary>
        internal void Write(int b)
        {
            if (windowUsed++ == WSIZE)
                throw new InvalidOperationException("Window full");
            window[windowEnd++] = (byte) b;
            windowEnd &= WMSK;
        }


        private void SlowRepeat(int repStart, int len, int dist)
        {
            while (len-- > 0)
            {
                window[windowEnd++] = window[repStart++];
                windowEnd &= WMSK;
                repStart &= WMSK;
            }
        }
        /// <summary>
        /// Copy a string of bytes from the specified 
        /// distance of current output window
        /// </summary>
        internal void Repeat(int len, int distance)
        {
            if ((windowUsed += len) > WSIZE)
                throw new InvalidOperationException("Window full");
            int rep_start = (windowEnd - distance) & WMSK;
            int border = WSIZE - len;
            if ((rep_start <= border) && (windowEnd < border))
            {
                if (len<=distance) {
                    System.Array.Copy(window,rep_start,window,windowEnd,len);
                    windowEnd+=len;
                } else {
                    /* We have to copy manually, since the repeat pattern overlaps.
                    */
                    while (len-->0) {
                        window[windowEnd++] = window[rep_start++];
                    }
                }
            }
            else
            {
                SlowRepeat(rep_start, len, distance);
            }
        }

        /// <summary>
        /// Copy as much from the input buffer as 
        /// possible to the window.
        /// 
        /// Return the number of bytes copied
        /// </summary>
        internal int CopyStored(E01 input, int bytes)
        {
            bytes = Math.Min(Math.Min(bytes, WSIZE - windowUsed), input.AvailableBytes);
            int copied;
            int tailLen = WSIZE - windowEnd;


            if (bytes > tailLen) {
                copied = input.CopyBytes(window,windowEnd,tailLen);
                if ( copied == tailLen) {
                    copied += input.CopyBytes(window,0,bytes - tailLen);
                }
            } else {
                copied = input.CopyBytes(window,windowEnd,bytes);
            }
            windowEnd = (windowEnd + copied) & WMSK;
            windowUsed += copied;
            return copied;
        }


        /// <summary>
        /// Copy a dictionary into the window.
        /// </summary>
        /// <param name="dict">the dictionary</param>
        /// <param name="offset">the offset in dictionary for start of copying</param>
        /// <param name="length">the length to be copied</param>
        internal void CopyDict(byte[] dict, int offset, int length)
        {
            if (dict == null)
                throw new ArgumentNullException("dictionary");

            if (windowUsed>0)
                throw new InvalidOperationException();
            if (length > WSIZE) {
                offset += length - WSIZE;
                length = WSIZE;
            }
            System.Array.Copy(dict,offset,window,0,length);
            windowEnd = length & WMSK;

        }


        /// <summary>
        /// Get remaining unused space in window.
        /// </summary>
        internal int FreeSpace
        {
            get { return WSIZE - windowUsed;  }
        }


        /// <summary>
        /// Get an amount of data currently remaining inthe window
        /// </summary>
        internal int AvailableBytes
        {
            get { return windowUsed;  }
        }


        /// <summary>
        /// Copies extracted data from window to external buffer.
        /// </summary>
        /// <param name="buf">Buffer to copy data to</param>
        /// <param name="offset">Offset of first byte in buf to start copying</param>
        /// <param name="len">Maximum number of bytes to copy</param>
        /// <returns>The number of bytes copied</returns>
        internal int CopyOutput(byte[] buf, int offset, int len)
        {
            int copyEnd = windowEnd;
            if (len > windowUsed) {
                len = windowUsed;
            } else {
                copyEnd = (windowEnd - windowUsed + len) & WMSK;
            }
            int copied = len;
            int copyLen = len - copyEnd;

            if (copyLen > 0) {
                System.Array.Copy(window,WSIZE - copyLen, buf,offset,copyLen);
                offset += copyLen;
                len = copyEnd;
            }
            System.Array.Copy(window,copyEnd - len, buf, offset, len);
            windowUsed -= copied;
            if (windowUsed<0)
                throw new InvalidOperationException();
            return copied;
        }


        internal void Reset()
        {
            windowUsed = windowEnd = 0;
        }

    }
}
