/*
 * Adds point and rectangle tests to the C04 shape built from the x and y arrays. aog truncates a
 * point's adt and adu to ints for base.pf. aoh first checks rect against the A07 from base.pf()
 * and then tries its corners.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
internal class G04 : C04
{
public G04(int[] xPts, int[] yPts, int n) : base(xPts, yPts, n)
{
}

internal bool aog(F06 point)
{
    return base.pf((int)point.adt, (int)point.adu);
}

internal bool aoh(A07 rect)
{
    A07 bounds = base.pf();
    if (!bounds.brq(rect))
    {
        return false;
    }
    // If fw of bounds and rect equals bounds itself, rect is accepted without testing any corner.
    if (bounds.fw(rect).Equals(bounds))
    {
        return true;
    }
    // Corners are tried in the order (fr,fs), (fr+ft,fs), (fr,fs+fu), (fr+ft,fs+fu). The first one
    // that passes both fv and base.pf returns true.
    if (bounds.fv(rect.fr, rect.fs) && base.pf(rect.fr, rect.fs))
    {
        return true;
    }
    if (bounds.fv(rect.fr + rect.ft, rect.fs) && base.pf(rect.fr + rect.ft, rect.fs))
    {
        return true;
    }
    if (bounds.fv(rect.fr, rect.fs + rect.fu) && base.pf(rect.fr, rect.fs + rect.fu))
    {
        return true;
    }
    if (bounds.fv(rect.fr + rect.ft, rect.fs + rect.fu))
    {
        return base.pf(rect.fr + rect.ft, rect.fs + rect.fu);
    }
    return false;
}
}
}
