/*
 * Collects a sequence of bits in an ArrayList, one byte per bit, up to a capacity fixed at
 * construction. The addBits overloads append bits from a byte array or from a string of '0' and
 * '1'. Each overload rejects the whole input with -1, adding nothing, when its length would push
 * the count past the capacity. numUsedBits and numUnusedBits report how full the buffer is.
 * getBitStream copies the bits out as a byte array, or returns null when isOverflow reports more
 * bits than capacity.
 */
using System;
using System.Collections;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary> Bit stream data 
    /// </summary>
    internal class F07
    {
        /// <summary>
        /// Holds one boxed byte per bit in insertion order; the count of this list is the number of
        /// used bits.
        /// </summary>
        private ArrayList value_Renamed;
        /// <summary>
        /// With the default constructor this stays 0, so every non-empty addBits call returns -1.
        /// </summary>
        private int capacity;

        /// <summary> Default constructor 
        /// </summary>
        public F07()
        {
            value_Renamed = new ArrayList();
            capacity = 0;
        }

        /// <summary> Constructor with specified capacity (bits)
        /// </summary>
        public F07(int capacity)
        {
            value_Renamed = new ArrayList();
            this.capacity = capacity;
        }

        /// <summary> Is the capacity overflow?
        /// </summary>
        /// <returns> true: over flow
        /// </returns>
        public System.Boolean isOverflow()
        {
            return value_Renamed.Count > capacity;
        }

        /// <summary> Gets the number of unused bits in the capacity
        /// </summary>
        public int numUnusedBits()
        {
            // A zero or negative capacity reports no room rather than a negative count.
            if (capacity <= 0)
                return 0;
            if (capacity < value_Renamed.Count)
                return 0;
            return (capacity - value_Renamed.Count);
        }

        /// <summary> Gets the number of used bits
        /// </summary>
        public int numUsedBits()
        {
            return value_Renamed.Count;
        }

        /// <summary> Add bits
        /// </summary>
        public int addBits(byte[] bits)
        {
            // Bytes are stored as given, without checking that they are 0 or 1.
            if (bits.Length + value_Renamed.Count > capacity)
                return - 1;
            int ret = 0;
            for (int i = 0; i < bits.Length; i++)
            {
                value_Renamed.Add((System.Byte) bits[i]);
                ret++;
            }
            return ret;
        }

        /// <summary> Add bits
        /// </summary>
        public int addBits(System.String str)
        {
            // The check uses the full string length, so characters other than '0' and '1' still
            // count against capacity even though they are skipped. For "10x1" with room for 3, the
            // call returns -1; with room for 4, it adds three bits and returns 3.
            if (str.Length + value_Renamed.Count > capacity)
                return - 1;
            int ret = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '0')
                {
                    value_Renamed.Add(System.Byte.Parse("0"));
                    ret++;
                }
                else if (str[i] == '1')
                {
                    value_Renamed.Add(System.Byte.Parse("1"));
                    ret++;
                }
            }
            return ret;
        }

        /// <summary> Add bits
        /// </summary>
        public int addBits(System.String str, int len)
        {
            // Only the first len characters are read; a len outside 0..str.Length returns -1
            // before any bit is added.
            if (len < 0 || len > str.Length)
                return - 1;
            if (len + value_Renamed.Count > capacity)
                return - 1;
            int ret = 0;
            for (int i = 0; i < len; i++)
            {
                if (str[i] == '0')
                {
                    value_Renamed.Add(System.Byte.Parse("0"));
                    ret++;
                }
                else if (str[i] == '1')
                {
                    value_Renamed.Add(System.Byte.Parse("1"));
                    ret++;
                }
            }
            return ret;
        }

        /// <summary> Get bit stream data
        /// </summary>
        public byte[] getBitStream()
        {
            if (isOverflow())
                return null;
            // Copies into a new array, so later additions do not change an array already returned.
            byte[] ret = new byte[value_Renamed.Count];
            for (int i = 0; i < value_Renamed.Count; i++)
            {
                ret[i] = (byte) value_Renamed[i];
            }
            return ret;
        }
    }
}
