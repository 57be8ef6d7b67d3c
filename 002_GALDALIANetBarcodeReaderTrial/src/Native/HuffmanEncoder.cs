/*
 * Turns tallied LZ77 output into DEFLATE blocks, one block at a time. Callers record literals with
 * TallyLiteral and matches with TallyDistance. Both fill two parallel 16384-entry buffers and the
 * symbol counts of the literal/length and distance trees, and both return true when the buffers
 * are full. FlushBlock then builds Huffman trees from the counts and prices the dynamic,
 * fixed-code and stored forms in bits. It writes the cheapest form through Pending and calls
 * Reset, so each block starts from empty counts. The nested Tree builds length-limited code
 * lengths, canonical codes and the run-length coded length lists that open a dynamic block.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class HuffmanEncoder
	{
		private const int BufferSize = 16384;
		private const int LiteralCount = 286;
		private const int DistanceCount = 30;
		private const int BitLengthCount = 19;
		private const int Repeat3To6 = 16;
		private const int Repeat3To10 = 17;
		private const int Repeat11To138 = 18;
		private const int EndOfBlock = 256;
		/// <summary>
		/// SendAllTrees writes the 19 bit-length-tree lengths in this order, and FlushBlock drops
		/// trailing zero entries in the same order.
		/// </summary>
		private static readonly int[] BitLengthOrder;
		private static readonly byte[] BitReverseNibble;
		/// <summary>
		/// Fixed-code tables are filled once by the static constructor and shared by every
		/// instance. SetStaticCodes hands these same arrays to the trees, so nothing may write into
		/// them.
		/// </summary>
		private static short[] StaticLiteralCodes;
		private static byte[] StaticLiteralLengths;
		private static short[] StaticDistanceCodes;
		private static byte[] StaticDistanceLengths;
		internal J03 Pending;
		private HuffmanEncoder.Tree literalTree;
		private HuffmanEncoder.Tree distanceTree;
		private HuffmanEncoder.Tree bitLengthTree;
		/// <summary>
		/// Parallel to literalBuffer. Entry i is 0 for a literal; otherwise it holds the match
		/// distance, which is at least 1.
		/// </summary>
		private short[] distanceBuffer;
		private byte[] literalBuffer;
		private int lastLiteral;
		/// <summary>
		/// Running total of the extra bits the tallied matches need. FlushBlock adds it to both the
		/// dynamic and the fixed cost, since it is the same for either.
		/// </summary>
		private int extraBits;
		internal HuffmanEncoder(J03 pending)
		{
			this.Pending = pending;
			// The arguments are symbol count, minimum codes sent and maximum code length. The
			// minimums 257, 1 and 4 equal the offsets SendAllTrees subtracts before writing its
			// 5-, 5- and 4-bit count fields, so those fields never go negative.
			this.literalTree = new HuffmanEncoder.Tree(this, 286, 257, 15);
			this.distanceTree = new HuffmanEncoder.Tree(this, 30, 1, 15);
			this.bitLengthTree = new HuffmanEncoder.Tree(this, 19, 4, 7);
			this.distanceBuffer = new short[16384];
			this.literalBuffer = new byte[16384];
		}
		/// <summary>
		/// Sets the trees' codes and Lengths to null. WriteSymbol cannot be used again until
		/// BuildTree and BuildCodes, or SetStaticCodes, have run.
		/// </summary>
		internal void Reset()
		{
			this.lastLiteral = (this.extraBits = 0);
			this.literalTree.Reset();
			this.distanceTree.Reset();
			this.bitLengthTree.Reset();
		}
		/// <summary>
		/// Writes the dynamic block header. It must come after FlushBlock's BuildTree and
		/// CalcBitLengthFrequencies calls, because BuildCodes reads the Lengths and per-length
		/// counts they leave. Example: a literal CodeCount of 260 sends 3 in 5 bits, and
		/// blTreeCodes 16 sends 12 in 4 bits followed by 16 three-bit lengths.
		/// </summary>
		internal void SendAllTrees(int blTreeCodes)
		{
			this.bitLengthTree.BuildCodes();
			this.literalTree.BuildCodes();
			this.distanceTree.BuildCodes();
			this.Pending.dq(this.literalTree.CodeCount - 257, 5);
			this.Pending.dq(this.distanceTree.CodeCount - 1, 5);
			this.Pending.dq(blTreeCodes - 4, 4);
			for (int i = 0; i < blTreeCodes; i++)
			{
				this.Pending.dq((int)this.bitLengthTree.Lengths[HuffmanEncoder.BitLengthOrder[i]], 3);
			}
			this.literalTree.WriteTree(this.bitLengthTree);
			this.distanceTree.WriteTree(this.bitLengthTree);
		}
		/// <summary>
		/// Emits each tallied entry with whichever codes are currently set, then the end-of-block
		/// symbol. The dynamic and fixed paths both use it.
		/// </summary>
		internal void CompressBlock()
		{
			for (int i = 0; i < this.lastLiteral; i++)
			{
				int litlen = (int)(this.literalBuffer[i] & 255);
				int dist = (int)this.distanceBuffer[i];
				// A stored distance of 0 marks a literal. For a match, the post-decrement leaves
				// distance minus 1, the form that DistanceCode and the extra bits use.
				if (dist-- != 0)
				{
					int lengthCode = HuffmanEncoder.LengthCode(litlen);
					this.literalTree.WriteSymbol(lengthCode);
					// Length codes 265-284 carry (code-261)/4 extra bits, and 257-264 give 0. Code
					// 285 would give 6, but the bits<=5 test leaves it with none. Example: stored
					// value 20 (length 23) maps to code 270, so 2 bits are sent with value 20 & 3
					// = 0.
					int bits = (lengthCode - 261) / 4;
					if (bits > 0 && bits <= 5)
					{
						this.Pending.dq(litlen & (1 << bits) - 1, bits);
					}
					int distanceCode = HuffmanEncoder.DistanceCode(dist);
					this.distanceTree.WriteSymbol(distanceCode);
					// Distance codes 0-3 give 0 or -1 and send no extra bits. Example: distance
					// 100 becomes 99, which is code 13, so 5 bits are sent with value 99 & 31 = 3.
					bits = distanceCode / 2 - 1;
					if (bits > 0)
					{
						this.Pending.dq(dist & (1 << bits) - 1, bits);
					}
				}
				else
				{
					this.literalTree.WriteSymbol(litlen);
				}
			}
			this.literalTree.WriteSymbol(256);
		}
		internal void FlushStoredBlock(byte[] stored, int offset, int length, bool lastBlock)
		{
			// The header value is just the last-block flag, because the stored block type is 0.
			// The length and its one's complement go to dn ahead of the raw bytes.
			this.Pending.dq(lastBlock ? 1 : 0, 3);
			this.Pending.dr();
			this.Pending.dn(length);
			this.Pending.dn(~length);
			this.Pending.dq(stored, offset, length);
			this.Reset();
		}
		/// <summary>
		/// A negative offset rules out the stored form. Both trees must be built before costs are
		/// summed, because GetEncodedLength reads the new Lengths.
		/// </summary>
		internal void FlushBlock(byte[] stored, int offset, int length, bool lastBlock)
		{
			// Counting the end-of-block symbol once makes sure the trees give it a code.
			this.literalTree.Frequencies[256]++;
			this.literalTree.BuildTree();
			this.distanceTree.BuildTree();
			// Counts the length and repeat symbols that run-length coding of both lists will use.
			// This makes the bit-length tree built next cover exactly what WriteTree emits.
			this.literalTree.CalcBitLengthFrequencies(this.bitLengthTree);
			this.distanceTree.CalcBitLengthFrequencies(this.bitLengthTree);
			this.bitLengthTree.BuildTree();
			// blTreeCodes becomes one past the last nonzero length in BitLengthOrder, with a
			// minimum of 4. The loop stops at the first hit from the top, because the raised bound
			// then fails the test. Example: a last nonzero at position 15 gives 16.
			int blTreeCodes = 4;
			for (int i = 18; i > blTreeCodes; i--)
			{
				if (this.bitLengthTree.Lengths[HuffmanEncoder.BitLengthOrder[i]] > 0)
				{
					blTreeCodes = i + 1;
				}
			}
			// The sum is 14 bits for the three count fields (5+5+4), 3 bits per sent bit-length
			// length, the coded length lists, the coded data and the extra bits.
			int optimalLength = 14 + blTreeCodes * 3 + this.bitLengthTree.GetEncodedLength() + this.literalTree.GetEncodedLength() + this.distanceTree.GetEncodedLength() + this.extraBits;
			int staticLength = this.extraBits;
			for (int i = 0; i < 286; i++)
			{
				staticLength += (int)this.literalTree.Frequencies[i] * (int)HuffmanEncoder.StaticLiteralLengths[i];
			}
			for (int i = 0; i < 30; i++)
			{
				staticLength += (int)this.distanceTree.Frequencies[i] * (int)HuffmanEncoder.StaticDistanceLengths[i];
			}
			// On a tie the fixed form is chosen, because the test at the dynamic branch then
			// matches.
			if (optimalLength >= staticLength)
			{
				optimalLength = staticLength;
			}
			// Stored is chosen when the raw bytes plus 4 bytes of length fields are fewer than the
			// best coded size in whole bytes. Example: length 100 against 900 bits (112 bytes)
			// gives 104 < 112, so the block is stored.
			if (offset >= 0 && length + 4 < optimalLength >> 3)
			{
				this.FlushStoredBlock(stored, offset, length, lastBlock);
				return;
			}
			if (optimalLength == staticLength)
			{
				// The header value is 2 plus the last-block flag for fixed codes; the dynamic path
				// uses 4 plus it.
				this.Pending.dq(2 + (lastBlock ? 1 : 0), 3);
				this.literalTree.SetStaticCodes(HuffmanEncoder.StaticLiteralCodes, HuffmanEncoder.StaticLiteralLengths);
				this.distanceTree.SetStaticCodes(HuffmanEncoder.StaticDistanceCodes, HuffmanEncoder.StaticDistanceLengths);
				this.CompressBlock();
				this.Reset();
				return;
			}
			this.Pending.dq(4 + (lastBlock ? 1 : 0), 3);
			this.SendAllTrees(blTreeCodes);
			this.CompressBlock();
			this.Reset();
		}
		/// <summary>
		/// The buffers hold exactly 16384 entries, so the caller has to flush once this returns
		/// true, before the next tally.
		/// </summary>
		internal bool IsFull()
		{
			return this.lastLiteral >= 16384;
		}
		internal bool TallyLiteral(int literal)
		{
			this.distanceBuffer[this.lastLiteral] = 0;
			this.literalBuffer[this.lastLiteral++] = (byte)literal;
			this.literalTree.Frequencies[literal]++;
			return this.IsFull();
		}

		/// <summary>
		/// Takes a length of 3-258, stored as length-3 in one byte, and a distance of at least 1; a
		/// distance of 0 would be read back as a literal. Counts and extraBits are updated now, so
		/// FlushBlock can price the block without rescanning.
		/// </summary>
		internal bool TallyDistance(int distance, int length)
		{
			this.distanceBuffer[this.lastLiteral] = (short)distance;
			this.literalBuffer[this.lastLiteral++] = (byte)(length - 3);
			int lengthCode = HuffmanEncoder.LengthCode(length - 3);
			this.literalTree.Frequencies[lengthCode]++;
			if (lengthCode >= 265 && lengthCode < 285)
			{
				this.extraBits += (lengthCode - 261) / 4;
			}
			int distanceCode = HuffmanEncoder.DistanceCode(distance - 1);
			this.distanceTree.Frequencies[distanceCode]++;
			if (distanceCode >= 4)
			{
				this.extraBits += distanceCode / 2 - 1;
			}
			return this.IsFull();
		}
		/// <summary>
		/// Combines four lookups with the nibble order swapped: the entry for bits 0-3 lands in
		/// bits 12-15, and the entry for bits 12-15 lands in bits 0-3. Codes are built left-aligned
		/// in 16 bits and pass through here before storage.
		/// </summary>
		internal static short BitReverse(int value)
		{
			return (short)((int)HuffmanEncoder.BitReverseNibble[value & 15] << 12 | (int)HuffmanEncoder.BitReverseNibble[value >> 4 & 15] << 8 | (int)HuffmanEncoder.BitReverseNibble[value >> 8 & 15] << 4 | (int)HuffmanEncoder.BitReverseNibble[value >> 12]);
		}
		/// <summary>
		/// Takes length-3, in the range 0-255. Each halving while the value is 8 or more adds 4, so
		/// 0-7 map to 257-264, 20 maps to 270 and 254 maps to 284. The value 255 (length 258) is
		/// special-cased to 285.
		/// </summary>
		private static int LengthCode(int length)
		{
			if (length == 255)
			{
				return 285;
			}
			int code = 257;
			while (length >= 8)
			{
				code += 4;
				length >>= 1;
			}
			return code + length;
		}
		/// <summary>
		/// Takes distance-1. Each halving while the value is 4 or more adds 2, so 0-3 map to 0-3
		/// and 99 maps to 13.
		/// </summary>
		private static int DistanceCode(int distance)
		{
			int code = 0;
			while (distance >= 4)
			{
				code += 2;
				distance >>= 1;
			}
			return code + distance;
		}
		/// <summary>
		/// Each fixed code is shifted left by 16 minus its length, so it sits left-aligned in 16
		/// bits as in BuildCodes, and is then passed through BitReverse.
		/// </summary>
		static HuffmanEncoder()
		{
			HuffmanEncoder.BitLengthOrder = new int[]
			{
				16,
				17,
				18,
				0,
				8,
				7,
				9,
				6,
				10,
				5,
				11,
				4,
				12,
				3,
				13,
				2,
				14,
				1,
				15
			};
			HuffmanEncoder.BitReverseNibble = new byte[16]
			{
				0,
				8,
				4,
				12,
				2,
				10,
				6,
				14,
				1,
				9,
				5,
				13,
				3,
				11,
				7,
				15
			};
			HuffmanEncoder.StaticLiteralCodes = new short[286];
			HuffmanEncoder.StaticLiteralLengths = new byte[286];
			int i = 0;
			// Symbols 0-143 get 8-bit codes counting up from 48, and 144-255 get 9-bit codes from
			// 400. Symbols 256-279 get 7-bit codes from 0, and 280-285 get 8-bit codes from 192.
			// Together these form the fixed DEFLATE literal/length table.
			while (i < 144)
			{
				HuffmanEncoder.StaticLiteralCodes[i] = HuffmanEncoder.BitReverse(48 + i << 8);
				HuffmanEncoder.StaticLiteralLengths[i++] = 8;
			}
			while (i < 256)
			{
				HuffmanEncoder.StaticLiteralCodes[i] = HuffmanEncoder.BitReverse(256 + i << 7);
				HuffmanEncoder.StaticLiteralLengths[i++] = 9;
			}
			while (i < 280)
			{
				HuffmanEncoder.StaticLiteralCodes[i] = HuffmanEncoder.BitReverse(-256 + i << 9);
				HuffmanEncoder.StaticLiteralLengths[i++] = 7;
			}
			while (i < 286)
			{
				HuffmanEncoder.StaticLiteralCodes[i] = HuffmanEncoder.BitReverse(-88 + i << 8);
				HuffmanEncoder.StaticLiteralLengths[i++] = 8;
			}
			HuffmanEncoder.StaticDistanceCodes = new short[30];
			HuffmanEncoder.StaticDistanceLengths = new byte[30];
			i = 0;
			// Every distance code is 5 bits long and equals its symbol number.
			while (i < 30)
			{
				HuffmanEncoder.StaticDistanceCodes[i] = HuffmanEncoder.BitReverse(i << 11);
				HuffmanEncoder.StaticDistanceLengths[i] = 5;
				i++;
			}
		}

		/// <summary>
		/// One Huffman table, taking symbol counts in and giving code lengths and codes out. Within
		/// a block the order is BuildTree, then GetEncodedLength or CalcBitLengthFrequencies, then
		/// BuildCodes before any WriteSymbol or WriteTree.
		/// </summary>
		internal class Tree
		{
			/// <summary>
			/// A short is wide enough, because a block holds at most 16384 tallies plus one
			/// end-of-block count.
			/// </summary>
			internal short[] Frequencies;

			internal byte[] Lengths;

			internal int MinCodes;

			/// <summary>
			/// One past the highest used symbol, but never below MinCodes.
			/// </summary>
			internal int CodeCount;

			private short[] codes;

			/// <summary>
			/// bitLengthCounts[k] is the number of symbols whose code is k+1 bits long.
			/// </summary>
			private int[] bitLengthCounts;

			private int maxLength;

			private HuffmanEncoder owner;

			internal Tree(HuffmanEncoder owner, int elementCount, int minCodes, int maxLength)
			{
				this.owner = owner;
				this.MinCodes = minCodes;
				this.maxLength = maxLength;
				this.Frequencies = new short[elementCount];
				this.bitLengthCounts = new int[maxLength];
			}

			internal void Reset()
			{
				for (int i = 0; i < this.Frequencies.Length; i++)
				{
					this.Frequencies[i] = 0;
				}
				this.codes = null;
				this.Lengths = null;
			}

			internal void WriteSymbol(int code)
			{
				// The mask removes the short's sign extension before the code is passed on.
				this.owner.Pending.dq(this.codes[code] & 65535, (int)this.Lengths[code]);
			}

			internal void CheckEmpty()
			{
				bool empty = true;
				for (int i = 0; i < this.Frequencies.Length; i++)
				{
					if (this.Frequencies[i] != 0)
					{
						empty = false;
					}
				}
				if (!empty)
				{
					throw new Exception();
				}
			}

			internal void SetStaticCodes(short[] staticCodes, byte[] staticLengths)
			{
				this.codes = staticCodes;
				this.Lengths = staticLengths;
			}

			/// <summary>
			/// Assigns canonical codes. Each length's nextCode starts where the shorter lengths
			/// end, all left-aligned in 16 bits, and symbols of equal length take consecutive codes
			/// in symbol order. Example: lengths A=1, B=2, C=2 give 0x0000, 0x8000 and 0xC000, that
			/// is 0, 10 and 11.
			/// </summary>
			internal void BuildCodes()
			{
				int[] nextCode = new int[this.maxLength];
				int code = 0;
				this.codes = new short[this.Frequencies.Length];
				for (int bits = 0; bits < this.maxLength; bits++)
				{
					nextCode[bits] = code;
					code += this.bitLengthCounts[bits] << 15 - bits;
				}
				for (int i = 0; i < this.CodeCount; i++)
				{
					int length = this.Lengths[i];
					if (length > 0)
					{
						this.codes[i] = HuffmanEncoder.BitReverse(nextCode[length - 1]);
						nextCode[length - 1] += 1 << 16 - length;
					}
				}
			}

			internal void BuildTree()
			{
				int count = this.Frequencies.Length;
				int[] heap = new int[count];
				int heapLength = 0;
				int maxCode = 0;
				for (int n = 0; n < count; n++)
				{
					int freq = this.Frequencies[n];
					if (freq != 0)
					{
						int pos = heapLength++;
						int parent;
						while (pos > 0 && this.Frequencies[heap[parent = (pos - 1) / 2]] > freq)
						{
							heap[pos] = heap[parent];
							pos = parent;
						}
						heap[pos] = n;
						maxCode = n;
					}
				}
				// At least two leaves are needed, so zero-count symbols are added. Example: if
				// only symbol 5 is used, 0 is added; if only 0 is used, 1 is added; if nothing is
				// used, 1 and then 2 are added, which also raises CodeCount.
				while (heapLength < 2)
				{
					int node = maxCode < 2 ? ++maxCode : 0;
					heap[heapLength++] = node;
				}
				this.CodeCount = Math.Max(maxCode + 1, this.MinCodes);
				int leafCount = heapLength;
				// childs holds two entries per node, leaves first and then internal nodes in merge
				// order, and a second entry of -1 marks a leaf. values keeps the count above the
				// low 8 bits and the subtree depth in them, so equal counts favour the shallower
				// subtree.
				int[] childs = new int[4 * heapLength - 2];
				int[] values = new int[2 * heapLength - 1];
				int numNodes = leafCount;
				for (int i = 0; i < heapLength; i++)
				{
					int node = heap[i];
					childs[2 * i] = node;
					childs[2 * i + 1] = -1;
					values[i] = this.Frequencies[node] << 8;
					heap[i] = i;
				}
				do
				{
					// Removes the smallest node. The hole moves from the root down the smaller
					// children, and the former last element is then sifted up into it.
					int first = heap[0];
					int last = heap[--heapLength];
					int ppos = 0;
					int path = 1;
					while (path < heapLength)
					{
						if (path + 1 < heapLength && values[heap[path]] > values[heap[path + 1]])
						{
							path++;
						}
						heap[ppos] = heap[path];
						ppos = path;
						path = path * 2 + 1;
					}
					int lastValue = values[last];
					while ((path = ppos) > 0 && values[heap[ppos = (path - 1) / 2]] > lastValue)
					{
						heap[path] = heap[ppos];
					}
					heap[path] = last;
					int second = heap[0];
					last = numNodes++;
					childs[2 * last] = first;
					childs[2 * last + 1] = second;
					// The low byte of the sum becomes the greater depth plus one. Example: counts
					// 3 and 5 (0x300 and 0x500) merge into 0x801, which is count 8 at depth 1.
					int minDepth = Math.Min(values[first] & 255, values[second] & 255);
					values[last] = lastValue = values[first] + values[second] - minDepth + 1;
					ppos = 0;
					path = 1;
					while (path < heapLength)
					{
						if (path + 1 < heapLength && values[heap[path]] > values[heap[path + 1]])
						{
							path++;
						}
						heap[ppos] = heap[path];
						ppos = path;
						path = ppos * 2 + 1;
					}
					while ((path = ppos) > 0 && values[heap[ppos = (path - 1) / 2]] > lastValue)
					{
						heap[path] = heap[ppos];
					}
					heap[path] = last;
				}
				while (heapLength > 1);
				// With n leaves, the last node created is 2n-2, and it must be the remaining root;
				// otherwise an exception is thrown.
				if (heap[0] != childs.Length / 2 - 1)
				{
					throw new Exception();
				}
				this.BuildLength(childs);
			}

			internal int GetEncodedLength()
			{
				int length = 0;
				for (int i = 0; i < this.Frequencies.Length; i++)
				{
					length += this.Frequencies[i] * this.Lengths[i];
				}
				return length;
			}

			/// <summary>
			/// Counts in blTree the symbols that WriteTree will emit for these lengths. The two
			/// methods share the same run rules and must change together.
			/// </summary>
			internal void CalcBitLengthFrequencies(HuffmanEncoder.Tree blTree)
			{
				int maxCount;
				int minCount;
				int count;
				int currentLength = -1;
				int i = 0;
				while (i < this.CodeCount)
				{
					count = 1;
					int nextLength = this.Lengths[i];
					if (nextLength == 0)
					{
						maxCount = 138;
						minCount = 3;
					}
					else
					{
						maxCount = 6;
						minCount = 3;
						if (currentLength != nextLength)
						{
							blTree.Frequencies[nextLength]++;
							count = 0;
						}
					}
					currentLength = nextLength;
					i++;
					while (i < this.CodeCount && currentLength == this.Lengths[i])
					{
						i++;
						if (++count >= maxCount)
						{
							break;
						}
					}
					if (count < minCount)
					{
						blTree.Frequencies[currentLength] += (short)count;
					}
					else if (currentLength != 0)
					{
						blTree.Frequencies[16]++;
					}
					else if (count <= 10)
					{
						blTree.Frequencies[17]++;
					}
					else
					{
						blTree.Frequencies[18]++;
					}
				}
			}

			/// <summary>
			/// Writes Lengths up to CodeCount. A nonzero length that differs from the previous one
			/// is written once, and up to 6 more repeats use symbol 16 (3-6, 2 extra bits). Zero
			/// runs use 17 (3-10, 3 bits) or 18 (11-138, 7 bits), and runs under 3 are written
			/// symbol by symbol. Example: eight 5s give 5, then 16 with value 3, then 5.
			/// </summary>
			internal void WriteTree(HuffmanEncoder.Tree blTree)
			{
				int maxCount;
				int minCount;
				int count;
				int currentLength = -1;
				int i = 0;
				while (i < this.CodeCount)
				{
					count = 1;
					int nextLength = this.Lengths[i];
					if (nextLength == 0)
					{
						maxCount = 138;
						minCount = 3;
					}
					else
					{
						maxCount = 6;
						minCount = 3;
						if (currentLength != nextLength)
						{
							blTree.WriteSymbol(nextLength);
							count = 0;
						}
					}
					currentLength = nextLength;
					i++;
					while (i < this.CodeCount && currentLength == this.Lengths[i])
					{
						i++;
						if (++count >= maxCount)
						{
							break;
						}
					}
					if (count < minCount)
					{
						while (count-- > 0)
						{
							blTree.WriteSymbol(currentLength);
						}
					}
					else if (currentLength != 0)
					{
						blTree.WriteSymbol(16);
						this.owner.Pending.dq(count - 3, 2);
					}
					else if (count <= 10)
					{
						blTree.WriteSymbol(17);
						this.owner.Pending.dq(count - 3, 3);
					}
					else
					{
						blTree.WriteSymbol(18);
						this.owner.Pending.dq(count - 11, 7);
					}
				}
			}

			/// <summary>
			/// Parents always have higher indexes than their children. Walking down from the root
			/// index therefore sets every parent's depth before its children read it.
			/// </summary>
			private void BuildLength(int[] childs)
			{
				this.Lengths = new byte[this.Frequencies.Length];
				int numNodes = childs.Length / 2;
				int numLeafs = (numNodes + 1) / 2;
				int overflow = 0;
				for (int i = 0; i < this.maxLength; i++)
				{
					this.bitLengthCounts[i] = 0;
				}
				int[] nodeLengths = new int[numNodes];
				nodeLengths[numNodes - 1] = 0;
				for (int i = numNodes - 1; i >= 0; i--)
				{
					if (childs[2 * i + 1] != -1)
					{
						int bitLength = nodeLengths[i] + 1;
						if (bitLength > this.maxLength)
						{
							bitLength = this.maxLength;
							overflow++;
						}
						nodeLengths[childs[2 * i]] = nodeLengths[childs[2 * i + 1]] = bitLength;
					}
					else
					{
						int bitLength = nodeLengths[i];
						this.bitLengthCounts[bitLength - 1]++;
						this.Lengths[childs[2 * i]] = (byte)nodeLengths[i];
					}
				}
				if (overflow == 0)
				{
					return;
				}
				// Moves leaves from shorter lengths to longer ones, lowering overflow at each step
				// until it is used up. The two lines after the loop settle whatever remains.
				int incrBitLength = this.maxLength - 1;
				while (true)
				{
					if (this.bitLengthCounts[--incrBitLength] != 0)
					{
						do
						{
							this.bitLengthCounts[incrBitLength]--;
							this.bitLengthCounts[++incrBitLength]++;
							overflow -= 1 << this.maxLength - 1 - incrBitLength;
						}
						while (overflow > 0 && incrBitLength < this.maxLength - 1);
						if (overflow <= 0)
						{
							break;
						}
					}
				}
				this.bitLengthCounts[this.maxLength - 1] += overflow;
				this.bitLengthCounts[this.maxLength - 2] -= overflow;
				// Hands the adjusted lengths back out, longest first, to leaves in merge order,
				// which starts with the smallest counts.
				int nodePtr = 2 * numLeafs;
				for (int bits = this.maxLength; bits != 0; bits--)
				{
					int remaining = this.bitLengthCounts[bits - 1];
					while (remaining > 0)
					{
						int childPtr = 2 * childs[nodePtr++];
						if (childs[childPtr + 1] == -1)
						{
							this.Lengths[childs[childPtr]] = (byte)bits;
							remaining--;
						}
					}
				}
			}
		}
	}
}
