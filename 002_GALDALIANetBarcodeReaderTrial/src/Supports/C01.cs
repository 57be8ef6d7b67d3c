/*
 * Holds one barcode result: a type code starting as K00.CODE128, its text and four corner points.
 * aoy clips the edges of a G04 region to the given bounds and stores the corners in one turning
 * direction. Rotation derives an angle from those corners.
 */
using GALDALIA.NetBarcodeReaderTrial.Native;
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
internal class C01
{
private int barcodeType;
private string text;
private float x1;
private float y1;
private float x2;
private float y2;
private float x3;
private float y3;
private float x4;
private float y4;

public C01()
{
    this.barcodeType = K00.CODE128;
    this.text = "";
}

internal void aoy(G04 region, Native.A07 bounds)
{
    // xs and ys are the region's own arrays, so the clipped, rounded corners are written back into
    // region too.
    int[] xs = region.pd;
    int[] ys = region.pe;
    E05 leftEdge = new E05(xs[0], ys[0], xs[3], ys[3]);
    E05 rightEdge = new E05(xs[1], ys[1], xs[2], ys[2]);
    // The clip rectangle is bounds grown by one unit on every side.
    Native.A07 clip = new Native.A07(bounds.fr - 1, bounds.fs - 1, bounds.ft + 2, bounds.fu + 2);
    leftEdge.aaf(clip);
    rightEdge.aaf(clip);
    xs[0] = (int)(leftEdge.aaj() + 0.5);
    xs[1] = (int)(rightEdge.aaj() + 0.5);
    xs[2] = (int)(rightEdge.aal() + 0.5);
    xs[3] = (int)(leftEdge.aal() + 0.5);
    ys[0] = (int)(leftEdge.aag() + 0.5);
    ys[1] = (int)(rightEdge.aag() + 0.5);
    ys[2] = (int)(rightEdge.aam() + 0.5);
    ys[3] = (int)(leftEdge.aam() + 0.5);
    // The sign of the cross product of p1-p0 and p2-p0 shows the winding. A negative value stores
    // the corners in the order 3,2,1,0 instead.
    if ((xs[1] - xs[0]) * (ys[2] - ys[0]) - (xs[2] - xs[0]) * (ys[1] - ys[0]) >= 0)
    {
        this.x1 = (float)xs[0];
        this.y1 = (float)ys[0];
        this.x2 = (float)xs[1];
        this.y2 = (float)ys[1];
        this.x3 = (float)xs[2];
        this.y3 = (float)ys[2];
        this.x4 = (float)xs[3];
        this.y4 = (float)ys[3];
        return;
    }
    this.x1 = (float)xs[3];
    this.y1 = (float)ys[3];
    this.x2 = (float)xs[2];
    this.y2 = (float)ys[2];
    this.x3 = (float)xs[1];
    this.y3 = (float)ys[1];
    this.x4 = (float)xs[0];
    this.y4 = (float)ys[0];
}

internal int m()
{
    return this.barcodeType;
}

internal void aoz(int type)
{
    this.barcodeType = type;
}

internal string bth()
{
    return this.text;
}

internal void apa(string value)
{
    this.text = value;
}
internal int Rotation
{
get
{
    // The slope runs from the midpoint of corners 1 and 4 to the midpoint of corners 2 and 3. For
    // (0,0),(10,0),(10,10),(0,10) it is 0/20, giving 0 degrees. The angle is truncated to whole
    // degrees within -90..90.
    double slope = (double)((this.y2 + this.y3 - this.y1 - this.y4) / (this.x2 + this.x3 - this.x1 - this.x4));
    return (int)(System.Math.Atan(slope) * 180.0 / 3.1415926);
}
}

internal float X1
{
get
{
    return this.x1;
}
}

internal float Y1
{
get
{
    return this.y1;
}
}

internal float X2
{
get
{
    return this.x2;
}
}

internal float Y2
{
get
{
    return this.y2;
}
}

internal float X3
{
get
{
    return this.x3;
}
}

internal float Y3
{
get
{
    return this.y3;
}
}

internal float X4
{
get
{
    return this.x4;
}
}

internal float Y4
{
get
{
    return this.y4;
}
}
}
}
