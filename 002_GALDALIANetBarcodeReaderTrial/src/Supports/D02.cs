/*
 * Wraps a D05 bitmap made of a header, a colour table and pixel bytes. One constructor fills the
 * header from explicit fields and a private copy of data. aol(D05) instead copies another bitmap's
 * header and table and allocates blank pixel storage. aom and aon then copy rows in and out
 * bottom-up, using the stride from D00.amu.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
internal class D02
{
private D05 bitmap;

internal D02()
{
    this.bitmap = new D05();
}

internal D02(uint width, uint height, ushort bitCount, uint compression, uint xPelsPerMeter, uint yPelsPerMeter, byte[] data)
{
    this.bitmap = new D05();
    this.bitmap.Header = new D01();
    this.bitmap.Header.l = 40u;
    this.bitmap.Header.L = width;
    this.bitmap.Header.m = height;
    this.bitmap.Header.anh = 1;
    this.bitmap.Header.ani = bitCount;
    this.bitmap.Header.M = compression;
    // n records the data length, and Data gets its own array, so later changes to data do not
    // reach it.
    this.bitmap.Header.n = (uint)data.Length;
    this.bitmap.Header.N = xPelsPerMeter;
    this.bitmap.Header.o = yPelsPerMeter;
    this.bitmap.Header.O = 0u;
    this.bitmap.Header.p = 0u;
    this.bitmap.Data = new byte[data.Length];
    System.Array.Copy(data, 0, this.bitmap.Data, 0, data.Length);
}

/// <summary>
/// Returns 0 only when the bit count is below 24 and a colour table exists whose checked entries
/// all have equal avc, avb and ava. For 8 bits, entry 0's avc low byte must also be at most 40 and
/// entry 255's at least 128. The loop checks 1 &lt;&lt; ani entries, 256 for 8 bits. Every other
/// case returns 1.
/// </summary>
internal int l()
{
    if (this.bitmap.Header.ani >= 24)
    {
        return 1;
    }
    if (this.bitmap.ColorTable == null)
    {
        return 1;
    }
    if (this.bitmap.Header.ani == 8)
    {
        if ((this.bitmap.ColorTable[0].avc & 255) > 40)
        {
            return 1;
        }
        if (this.bitmap.Header.ani != 1 && (int)(this.bitmap.ColorTable[255].avc & 255) < 128)
        {
            return 1;
        }
    }
    for (int i = 0; i != 1 << this.bitmap.Header.ani; i++)
    {
        if (this.bitmap.ColorTable[i].avc != this.bitmap.ColorTable[i].avb)
        {
            return 1;
        }
        if (this.bitmap.ColorTable[i].avc != this.bitmap.ColorTable[i].ava)
        {
            return 1;
        }
        if (this.bitmap.ColorTable[i].avb != this.bitmap.ColorTable[i].ava)
        {
            return 1;
        }
    }
    return 0;
}

internal D01 aoj()
{
    return this.bitmap.Header;
}

internal byte[] aok()
{
    return this.bitmap.Data;
}

internal void aoj(byte[] data)
{
    this.bitmap.Data = data;
}

/// <summary>
/// Gives the colour table size in bytes at four per entry, so 256 entries give 1024.
/// </summary>
internal int L()
{
    if (this.bitmap.ColorTable != null && this.bitmap.ColorTable.Length > 0)
    {
        return this.bitmap.ColorTable.Length << 2;
    }
    return 0;
}

internal void H()
{
    this.bitmap.ColorTable = null;
}

internal void aol(D04[] colorTable)
{
    this.bitmap.ColorTable = colorTable;
}

internal D04[] aol()
{
    return this.bitmap.ColorTable;
}

/// <summary>
/// Returns -1 and changes nothing if the source width L, height m or bit count ani is zero;
/// otherwise it returns 0.
/// </summary>
internal int aol(D05 source)
{
    if (source.Header.L <= 0u)
    {
        return -1;
    }
    if (source.Header.m <= 0u)
    {
        return -1;
    }
    if (source.Header.ani <= 0)
    {
        return -1;
    }
    this.bitmap.Header = source.Header.anj();
    if (source.ColorTable != null && source.ColorTable.Length > 0)
    {
        this.bitmap.ColorTable = new D04[source.ColorTable.Length];
        System.Array.Copy(source.ColorTable, 0, this.bitmap.ColorTable, 0, this.bitmap.ColorTable.Length);
    }
    // When n is zero it becomes height times the row stride, and Data is allocated as that many
    // zero bytes.
    if (this.bitmap.Header.n == 0u)
    {
        int stride = D00.amu((int)this.bitmap.Header.L, this.bitmap.Header.ani);
        this.bitmap.Header.n = this.bitmap.Header.m * (uint)stride;
    }
    this.bitmap.Data = new byte[this.bitmap.Header.n];
    return 0;
}

internal int aom(byte[] row, int rowIndex, int length)
{
    int stride = D00.amu((int)this.bitmap.Header.L, this.bitmap.Header.ani);
    // Rows are stored bottom-up: with height 100 and stride 40, rowIndex 0 starts at byte 3960 and
    // rowIndex 99 at byte 0.
    int offset = (int)(this.bitmap.Header.m - rowIndex - 1L) * stride;
    System.Array.Copy(row, 0, this.bitmap.Data, offset, length);
    return 0;
}

internal int aon(byte[] row, int rowIndex, int length)
{
    int stride = D00.amu((int)this.bitmap.Header.L, this.bitmap.Header.ani);
    // Reads the same bottom-up layout that aom writes.
    int offset = (int)(this.bitmap.Header.m - rowIndex - 1L) * stride;
    System.Array.Copy(this.bitmap.Data, offset, row, 0, length);
    return 0;
}
}
}
