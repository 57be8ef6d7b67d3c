/*
 * A capacity-bounded bit buffer that keeps each bit as a boxed byte 0 or 1 in an ArrayList.
 * Appends that would pass the capacity are rejected whole with -1, and getBitStream copies the
 * bits out as a byte array.
 */
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;
using System.Drawing.Imaging;
namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    internal class C07
    {
        /// <summary>
        /// With capacity 0, every non-empty addBits call returns -1.
        /// </summary>
        public C07()
        {
            this.bits = new System.Collections.ArrayList();
            this.capacity = 0;
        }

        public C07(int capacity)
        {
            this.bits = new System.Collections.ArrayList();
            this.capacity = capacity;
        }

        public bool isOverflow()
        {
            return this.bits.Count > this.capacity;
        }

        /// <summary>
        /// Returns 0 when no positive capacity is set or the count already exceeds it.
        /// </summary>
        public int numUnusedBits()
        {
            if (this.capacity <= 0)
            {
                return 0;
            }

            if (this.capacity < this.bits.Count)
            {
                return 0;
            }

            return this.capacity - this.bits.Count;
        }

        public int numUsedBits()
        {
            return this.bits.Count;
        }

        /// <summary>
        /// Bytes are added as given, without checking that each is 0 or 1.
        /// </summary>
        public int addBits(byte[] bits)
        {
            if (bits.Length + this.bits.Count > this.capacity)
            {
                return -1;
            }

            int i = 0;
            for (int j = 0; j < bits.Length; j++)
            {
                this.bits.Add(bits[j]);
                i++;
            }

            return i;
        }

        /// <summary>
        /// The capacity check counts every character, but only '0' and '1' are stored, so "10x1"
        /// adds 3 bits and returns 3.
        /// </summary>
        public int addBits(string str)
        {
            if (str.Length + this.bits.Count > this.capacity)
            {
                return -1;
            }

            int i = 0;
            for (int j = 0; j < str.Length; j++)
            {
                if (str[j] == '0')
                {
                    this.bits.Add((byte)0);
                    i++;
                }
                else if (str[j] == '1')
                {
                    this.bits.Add((byte)1);
                    i++;
                }
            }

            return i;
        }

        /// <summary>
        /// Uses only the first len characters; a negative len or one longer than the string returns
        /// -1 before the capacity check.
        /// </summary>
        public int addBits(string str, int len)
        {
            if (len < 0 || len > str.Length)
            {
                return -1;
            }

            if (len + this.bits.Count > this.capacity)
            {
                return -1;
            }

            int i = 0;
            for (int j = 0; j < len; j++)
            {
                if (str[j] == '0')
                {
                    this.bits.Add((byte)0);
                    i++;
                }
                else if (str[j] == '1')
                {
                    this.bits.Add((byte)1);
                    i++;
                }
            }

            return i;
        }

        public byte[] getBitStream()
        {
            if (this.isOverflow())
            {
                return null;
            }
            
            byte[] bytes = new byte[this.bits.Count];
            for (int i = 0; i < this.bits.Count; i++)
            {
                // The cast unboxes, which relies on every stored element being a boxed byte, as
                // each addBits overload adds.
                bytes[i] = (byte)this.bits[i];
            }

            return bytes;
        }

        System.Collections.ArrayList bits;
        int capacity;
    }
}
