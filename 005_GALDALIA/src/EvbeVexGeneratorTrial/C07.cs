using System;
using System.Collections;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    namespace Resources
    {
        class C07
        {
            #region fields

            private ArrayList stream;
            private int capacity;

            #endregion

            #region constructor/destructor

            public C07() 
            {
                stream = new ArrayList();
                capacity = 0;
            }

            public C07(int capacity)
            {
                stream = new ArrayList();
                this.capacity = capacity;
            }

            #endregion

            #region operations

            public bool isOverflow()
            {
                return (stream.Count > this.capacity);
            }

            public int numUnusedBits()
            {
                if (this.capacity <= 0)
                {
                    return 0;
                }

                if (this.capacity < stream.Count)
                {
                    return 0;
                }

                return (this.capacity - stream.Count);
            }

            public int numUsedBits()
            {
                return stream.Count;
            }

            public int addBits(byte[] bits)
            {
                if (bits.Length + stream.Count > this.capacity)
                {
                    return -1;
                }

                int addBits = 0;

                for (int i = 0; i < bits.Length; i++)
                {
                    stream.Add(bits[i]);
                    addBits++;
                }

                return addBits;
            }

            public int addBits(string str)
            {
                if (str.Length + stream.Count > this.capacity)
                {
                    return -1;
                }

                int addBits = 0;

                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == '0')
                    {
                        stream.Add((byte)0);
                        addBits++;
                    }
                    else if (str[i] == '1')
                    {
                        stream.Add((byte)1);
                        addBits++;
                    }
                }

                return addBits;
            }

            public int addBits(string str, int len)
            {
                if (len < 0 || len > str.Length)
                {
                    return -1;
                }

                if (len + stream.Count > this.capacity)
                {
                    return -1;
                }

                int addBits = 0;

                for (int i = 0; i < len; i++)
                {
                    if (str[i] == '0')
                    {
                        stream.Add((byte)0);
                        addBits++;
                    }
                    else if (str[i] == '1')
                    {
                        stream.Add((byte)1);
                        addBits++;
                    }
                }

                return addBits;
            }

            public byte[] getBitStream()
            {
                if (this.isOverflow())
                {
                    return null;
                }

                byte[] symbolChars = new byte[stream.Count];

                for (int i = 0; i < stream.Count; i++)
                {
                    symbolChars[i] = (byte)stream[i];
                }

                return symbolChars;
            }

            #endregion
        }
    }
}
