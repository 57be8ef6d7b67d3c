/*
 * Packs values bit by bit, highest bit first, into up to 1000 32-bit ints and reads them back as
 * 8-bit codewords; assign calls write at mCodewordIndex and mBitIndex, and the count and build
 * methods read that position.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
	internal class B011
	{
		private const int MAX_BIT_NUM = 3706;
		private const int MAX_CODEWORDS = 1000;
		private int[] mCodewords;
		private int mCodewordIndex;
		private int mBitIndex;
		public B011()
		{
			mCodewords = new int[MAX_CODEWORDS];
			this.reset();
		}

		public void reset()
		{
			mCodewordIndex = 0;
			mBitIndex = 31;
		}

		public void assign(int[] value, int bitNum)
		{
			for (int i=0; i<value.Length; i++)
				this.assign(value[i], bitNum);
		}

		/// <summary>
		/// E.g. assign(5, 3) writes 1, 0, 1 into bits 31, 30 and 29 of the first int and leaves
		/// mBitIndex at 28.
		/// </summary>
		public void assign(int value, int bitNum)
		{
			for (int i=0; i<bitNum; i++)
			{
				int bit = (value>>(bitNum-1-i))&0x01;
				this.assignBit(bit);
			}
		}

		public int getBitCount()
		{
			return mCodewordIndex * 32 + (31-mBitIndex);
		}

		/// <summary>
		/// Rounds a partly filled byte up: after those 3 bits, 31-28 = 3 is not a multiple of 8, so
		/// the count is 0*4+0+1 = 1.
		/// </summary>
		public int getCodewordNum()
		{
			if (mBitIndex == 31)
			{
				return mCodewordIndex * 4;
			} 
			else if ((31-mBitIndex)%8 == 0)
			{
				return mCodewordIndex*4+(31-mBitIndex)/8;
			} 
			return mCodewordIndex*4+(31-mBitIndex)/8+1;

		}

		public int[] buildCodewords()
		{
			int codewordNum = this.getCodewordNum();
			int[] codewordSeq = null;
			if (codewordNum != 0)
			{
				codewordSeq = new int[codewordNum];
				for (int i=0; i<codewordNum; i++)
				{
					// Bytes come out of each int high byte first, so that codeword is 0b10100000 =
					// 160; with nothing written the method returns null.
					codewordSeq[i] = (mCodewords[i/4]>>((3-i%4)*8))&0xff;
				}
			}
			return codewordSeq;
		}

		private void assignBit(int bit)
		{
			mCodewords[mCodewordIndex] |= bit<<mBitIndex;
			this.moveBitIndex(1);
		}

		private void moveBitIndex(int num)
		{
			mCodewordIndex += num/32;
			mBitIndex -= num%32;
			if (mBitIndex < 0)
			{
				mCodewordIndex = mCodewordIndex + 1;
				mBitIndex = mBitIndex + 32;
			}
		}
	}
}
