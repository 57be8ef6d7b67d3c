/*
 * Decodes Huffman codes through a lookup table built from per-symbol code lengths, as a DEFLATE
 * inflater does. The static constructor builds two fixed tables: avg from 288 literal/length
 * lengths and avh from 32 distance lengths. BuildTree assigns canonical codes and stores them in a
 * 512-entry first level keyed by 9 bits. Codes longer than 9 bits go in sub tables placed after
 * that first level. avj reads bits from an E01 input, follows a negative entry into its sub table,
 * and returns the symbol or -1.
 */
using System;

using GALDALIA.NetBarcodeReaderTrial.Resources;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{

    /// <summary>
    /// Huffman decoding tree.
    /// </summary>
    internal class J06
    {
        /// <summary>
        /// Maximum code length.
        /// </summary>
        private const int MaxBitLength = 15;
        /// <summary>
        /// Lookup table; entries hold (symbol << 4) | code length,
        /// negative entries point to sub tables.
        /// </summary>
        private short[] tree;

        /// <summary>
        /// Lengths 8 for symbols 0–143, 9 for 144–255, 7 for 256–279 and 8 for 280–287 form the
        /// fixed DEFLATE literal/length code; all 32 distance codes get length 5.
        /// </summary>
        static J06()
        {
            try
            {
                byte[] codeLengths = new byte[288];
                int num = 0;
                while (num < 144)
                {
                    codeLengths[num++] = 8;
                }
                while (num < 256)
                {
                    codeLengths[num++] = 9;
                }
                while (num < 280)
                {
                    codeLengths[num++] = 7;
                }
                while (num < 288)
                {
                    codeLengths[num++] = 8;
                }

                avg = new J06(codeLengths);
                codeLengths = new byte[32];
                num = 0;
                while (num < 32)
                {
                    codeLengths[num++] = 5;
                }
                avh = new J06(codeLengths);
            }
            catch (Exception)
            {
                throw new Exception();
            }
        }
     
        /// <summary>
        /// Create a new inflater huffman tree from the encoding length.
        /// </summary>
        /// <param name="codeLengths">
        /// the solution to each id encode length</param>
        public J06(byte[] codeLengths)
        {
            BuildTree(codeLengths);
        }
    
        /// <summary>
        /// Builds the lookup table from the code lengths.
        /// </summary>
        private void BuildTree(byte[] codeLengths)
        {
            // blCount[n] counts the symbols whose code has n bits; a length of zero is skipped, so
            // that symbol gets no code.
            int[] blCount = new int[MaxBitLength + 1];
            int[] nextCode = new int[MaxBitLength + 1];

            //Count in how many codes for each bit length
            for (int i = 0; i < codeLengths.Length; i++)
            {
                int bits = codeLengths[i];
                if (bits > 0)
                {
                    blCount[bits]++;
                }
            }

            // code holds the next canonical code left-aligned in 16 bits, so one code of length n
            // takes 1 << (16 - n) of the range. For the fixed literal table it reaches 12288 after
            // the 24 seven-bit codes, 51200 after the 152 eight-bit codes and 65536 after the 112
            // nine-bit codes.
            int code = 0;
            int treeSize = 512;
            int bitLength;
            for (bitLength = 1; bitLength <= MaxBitLength; bitLength++)
            {
                nextCode[bitLength] = code;
                code += blCount[bitLength] << (16 - bitLength);
                // Mask 0x1ff80 keeps a code's 9-bit prefix; each prefix spanned by codes over 9
                // bits adds a sub table of 1 << (bitLength - 9) entries.
                if (bitLength >= 10)
                {
                    int l = nextCode[bitLength] & 0x1ff80;
                    int i2 = code & 0x1ff80;
                    treeSize += (i2 - l) >> (16 - bitLength);
                }
            }
            this.tree = new short[treeSize];
            int treePtr = 512;
            // Going from the longest length down, the exclusive end skips a prefix that a longer
            // length already claimed, so a shared prefix's sub table is sized for its longest
            // code. Each such first-level entry holds the negated sub-table offset shifted left 4,
            // with the sub-table width in the low 4 bits.
            for (bitLength = MaxBitLength; bitLength >= 10; bitLength--)
            {
                int conPref = code & 0x1ff80;
                code -= blCount[bitLength]
                    << (16 - bitLength);    // Next code
                int i = code & 0x1ff80;
                for (int i2 = i; i2 < conPref; i2 += 1 << 7)
                {
                    int j2 = HuffmanEncoder.BitReverse(i2);
                    tree[j2] = (short)((-treePtr << 4) | bitLength);
                    treePtr += 1 << (bitLength - 9);
                }
            }

            for (int symbol = 0; symbol < codeLengths.Length; symbol++)
            {
                int len = codeLengths[symbol];
                if (len != 0)
                { // Fill in huffman table
                    code = nextCode[len];
                    int dt = HuffmanEncoder.BitReverse(code);
                    // A code of 9 bits or fewer fills every first-level slot whose low len bits
                    // match it, stepping by 1 << len; a 7-bit code fills 4 of the 512 slots.
                    if (len <= 9)
                    {
                        do
                        {
                            tree[dt] = (short)((symbol << 4) | len);
                            dt += 1 << len;
                        } while (dt < 512);
                    }
                    else
                    {
                        // A longer code goes into the sub table named by the first-level entry for
                        // its low 9 bits; dt >> 9 indexes inside it, stepping up to the 1 << width
                        // entries.
                        short longCode = tree[dt & 0x1ff];

                        int bitLen = 1 << (longCode & 15);
                        longCode = (short)-(longCode >> 4);
                        do
                        {
                            tree[longCode | (dt >> 9)] = (short)((symbol << 4) | len);
                            dt += 1 << len;
                        } while (dt < bitLen);
                    }
                    nextCode[len] = code + (1 << (16 - len));
                }
            }
        }
      
        internal int avj(Resources.E01 input)
        {
            int tempId;
            short entry;
            // A negative result from so(9) sends control to the last branch as too few bits. When
            // an entry is found, its low 4 bits (the code length) go to a and the symbol in the
            // upper bits is returned.
            if ((tempId = input.so(9)) >= 0)
            {
                // This is the most common case
                short temp = tree[tempId];
                entry = temp;
                if (temp >= 0)
                {
                    // We know the code matching this table entry
                    input.a(entry & 15);
                    return entry >> 4;
                }
                else
                {
                    // This sequence needs more than 9 bits.
                    int subTree = -(entry >> 4);
                    int subBits = entry & 15;
                    if ((tempId = input.so(subBits)) >= 0)
                    {
                        entry = tree[subTree | (tempId >> 9)];
                        input.a(entry & 15);
                        return entry >> 4;
                    }
                    else
                    {
                        // If fewer than subBits bits are left, the lookup uses whatever is
                        // available and succeeds only when the found code's length fits in it.
                        int available = input.AvailableBits;
                        tempId = input.so(available);
                        entry = tree[subTree | (tempId >> 9)];
                        if ((entry & 15) <= available)
                        {
                            input.a(entry & 15);
                            return entry >> 4;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                }
            }
            else
            {
                // With under 9 bits left, only a first-level entry holding a symbol whose length
                // fits is accepted. A sub-table pointer or a code that is too long returns -1
                // without calling a.
                int available = input.AvailableBits;
                tempId = input.so(available);
                entry = tree[tempId];
                if (entry >= 0 && (entry & 15) <= available)
                {
                    input.a(entry & 15);
                    return entry >> 4;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Shared fixed tables, built once by the static constructor.
        /// </summary>
        internal static J06 avg;
        internal static J06 avh;

    }
}
