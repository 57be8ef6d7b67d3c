/*
 * Decodes the dynamic Huffman header of a DEFLATE block: the literal/length and distance counts,
 * code-length code lengths in the standard order, then the run-length coded lengths for both
 * tables. aob(input) is a state machine whose mode, ptr and partial arrays live in fields. When
 * input.so gives a negative value it returns false and a later call resumes at the same step. Once
 * it returns true, aob() and aoc() build the two J06 tables.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
internal class J05
{
private const int Lnum = 0;
private const int Dnum = 1;
private const int Blnum = 2;
private const int Blens = 3;
private const int Lens = 4;
private const int Reps = 5;
private byte[] blLens;
private byte[] litdistLens;
private J06 blTree;
private int mode;
private int lnum;
private int dnum;
private int blnum;
private int num;
private int repSymbol;
private byte lastLen;
private int ptr;
private static readonly int[] repMin = new int[]
{
3, 3, 11
};

private static readonly int[] repBits = new int[]
{
2, 3, 7
};

private static readonly int[] blOrder = new int[]
{
16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 
11, 4, 12, 3, 13, 2, 14, 1, 15
};

public J05()
{
}

internal bool aob(GALDALIA.NetBarcodeReaderTrial.Resources.E01 input)
{
    while (true)
    {
        if (this.mode == Lnum)
        {
            // Each count adds its minimum: 257 for lnum, 1 for dnum and 4 for blnum.
            this.lnum = input.so(5);
            if (this.lnum < 0)
            {
                return false;
            }
            this.lnum += 257;
            input.a(5);
            this.mode = Dnum;
        }
        if (this.mode == Dnum)
        {
            this.dnum = input.so(5);
            if (this.dnum < 0)
            {
                return false;
            }
            this.dnum++;
            input.a(5);
            this.num = this.lnum + this.dnum;
            this.litdistLens = new byte[this.num];
            this.mode = Blnum;
        }
        if (this.mode == Blnum)
        {
            this.blnum = input.so(4);
            if (this.blnum < 0)
            {
                return false;
            }
            this.blnum += 4;
            input.a(4);
            this.blLens = new byte[19];
            this.ptr = 0;
            this.mode = Blens;
        }
        if (this.mode == Blens)
        {
            while (this.ptr < this.blnum)
            {
                int len = input.so(3);
                if (len < 0)
                {
                    return false;
                }
                input.a(3);
                // Lengths arrive in blOrder order, and slots beyond blnum stay zero.
                this.blLens[J05.blOrder[this.ptr]] = (byte)len;
                this.ptr++;
            }
            this.blTree = new J06(this.blLens);
            this.blLens = null;
            this.ptr = 0;
            this.mode = Lens;
        }
        if (this.mode == Lens)
        {
            int symbol;
            // The & -16 test accepts only symbols 0 to 15, which are stored directly and
            // remembered as lastLen. A negative or repeat symbol leaves the loop.
            while (((symbol = this.blTree.avj(input)) & -16) == 0)
            {
                this.litdistLens[this.ptr++] = (this.lastLen = (byte)symbol);
                if (this.ptr == this.num)
                {
                    return true;
                }
            }
            if (symbol < 0)
            {
                return false;
            }
            // Symbols 17 and 18 repeat zero, while 16 repeats lastLen and so cannot come first.
            if (symbol >= 17)
            {
                this.lastLen = 0;
            }
            else if (this.ptr == 0)
            {
                throw new System.Exception();
            }
            this.repSymbol = symbol - 16;
            this.mode = Reps;
        }
        if (this.mode == Reps)
        {
            int bits = J05.repBits[this.repSymbol];
            int count = input.so(bits);
            if (count < 0)
            {
                return false;
            }
            input.a(bits);
            // The count is the extra bits plus repMin: 16 gives 3-6, 17 gives 3-10 and 18 gives
            // 11-138. For example, 7 bits of 127 plus 11 makes 138 zeros. A run past num throws.
            count += J05.repMin[this.repSymbol];
            if (this.ptr + count > this.num)
            {
                throw new System.Exception();
            }
            while (count-- > 0)
            {
                this.litdistLens[this.ptr++] = this.lastLen;
            }
            if (this.ptr == this.num)
            {
                return true;
            }
            this.mode = Lens;
        }
    }
}

/// <summary>
/// Valid only after aob(input) has returned true. The first lnum lengths form this table, and the
/// next dnum lengths form the one from aoc().
/// </summary>
internal J06 aob()
{
    byte[] lengths = new byte[this.lnum];
    System.Array.Copy(this.litdistLens, 0, lengths, 0, this.lnum);
    return new J06(lengths);
}

internal J06 aoc()
{
    byte[] lengths = new byte[this.dnum];
    System.Array.Copy(this.litdistLens, this.lnum, lengths, 0, this.dnum);
    return new J06(lengths);
}
}
}
