/*
 * Packs values as a stream of bits into 32-bit ints, most significant bit first, then reads the
 * stream back as 8-bit codewords. m_bufferPos indexes the current int and m_bitPos the next free
 * bit in it, counting down from 31. append and moveBit advance both, and the bit count, codeword
 * count and codeword output are all derived from this pair.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class D11
    {
        private const int m_intUTF8_MAX = 3706;

        /// <summary>
        /// Capacity is fixed at 1000 ints, which is 32000 bits, and the buffer is never grown.
        /// </summary>
        private const int m_iniSBufferSize = 1000;

        private int[] m_buffer;
        private int m_bufferPos;
        private int m_bitPos;

        public D11()
        {
            m_buffer = new int[m_iniSBufferSize];
            reset();
        }

        public void reset()
        {
            m_bufferPos = 0;
            m_bitPos = 31;
        }

        public void assign(int[] value, int bitNum)
        {
            for (int i = 0; i < value.Length; i++)
            {
                assign(value[i], bitNum);
            }
        }

        /// <summary>
        /// Writes the low bitNum bits of value, highest first: value 5 with bitNum 4 appends 0, 1,
        /// 0, 1.
        /// </summary>
        public void assign(int value, int bitNum)
        {
            for (int i = 0; i < bitNum; i++)
            {
                int tmpBit = (value >> (bitNum - i - 1)) & 0x01;
                append(tmpBit);
            }
        }

        public int getBitCount()
        {
            return m_bufferPos * 32 + (31 - m_bitPos);
        }

        public int getCodewordNum()
        {
            if (m_bitPos >= 31)
            {
                return m_bufferPos * 4;
            }
            else
            {
                int bContinueW; //the number of Continue W in buffer
                // A partly filled int is rounded up to whole bytes. After 10 bits m_bitPos is 21,
                // so 31 - 21 = 10 bits, which gives 2 bytes.
                bContinueW = ((31 - m_bitPos) % 8) == 0 ? ((31 - m_bitPos) / 8) : ((31 - m_bitPos) / 8 + 1);

                return m_bufferPos * 4 + bContinueW;  //Convert bit to byte 32/8=4
            }
        }

        public int[] buildCodewords()
        {
            int codewordNum = getCodewordNum();
            int[] buff = null;
            if (codewordNum != 0)
            {
                buff = new int[codewordNum];
                for (int i = 0; i < codewordNum; i++)
                {
                    // Byte i comes from int i / 4, highest byte first: i = 5 reads int 1 shifted
                    // right by 16.
                    buff[i] = (m_buffer[i / 4] >> ((3 - (i % 4)) * 8)) & 0xFF;
                }
            }
            return buff;
        }

        private void append(int value)
        {
            m_buffer[m_bufferPos] |= value << m_bitPos;
            moveBit(1);
        }

        private void moveBit(int value)
        {
            m_bufferPos += (value / 32);
            m_bitPos -= (value % 32);
            if (m_bitPos < 0)
            {
                ++m_bufferPos;
                m_bitPos += 32;
            }
        }
    }
}
