using System;
using System.Collections;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class C07
    {
        private ArrayList bitList;
        private int maxBits;

        public C07()
        {
            bitList = new ArrayList();
            maxBits = 0;
        }

        public C07(int capacity)
        {
            bitList = new ArrayList();
            maxBits = capacity;
        }

        public bool isOverflow()
        {
            if (bitList.Count > maxBits)
            {
                return true;
            }
            return false;
        }

        public int numUnusedBits()
        {
            if (maxBits <= 0)
            {
                return 0;
            }

            if (maxBits < bitList.Count)
            {
                return 0;
            }

            return maxBits - bitList.Count;
        }

        public int numUsedBits()
        {
            return bitList.Count;
        }

        public int addBits(byte[] bits)
        {
            if ((bits.Length + bitList.Count) > maxBits)
            {
                return -1;
            }

            int val = 0;
            for (int i = 0; i < bits.Length; i++)
            {
                bitList.Add(bits[i]);
                val++;
            }

            return val;
        }

        public int addBits(string str)
        {
            if ((str.Length + bitList.Count) > maxBits)
            {
                return -1;
            }

            int val = 0;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '0')
                {
                    bitList.Add((byte)0);
                    val++;
                }
                else if (str[i] == '1')
                {
                    bitList.Add((byte)1);
                    val++;
                }
            }

            return val;
        }

        public int addBits(string str, int len)
        {
            if (len < 0 || len > str.Length)
            {
                return -1;
            }

            if ((len + bitList.Count) > maxBits)
            {
                return -1;
            }

            int val = 0;
            for (int i = 0; i < len; i++)
            {
                if (str[i] == '0')
                {
                    bitList.Add((byte)0);
                    val++;
                }
                else if (str[i] == '1')
                {
                    bitList.Add((byte)1);
                    val++;
                }
            }

            return val;
        }

        public byte[] getBitStream()
        {
            if (isOverflow())
            {
                return null;
            }

            byte[] bits = new byte[bitList.Count];
            for (int i = 0; i < bitList.Count; i++)
            {
                bits[i] = (byte)bitList[i];
            }

            return bits;
        }
    }
}
