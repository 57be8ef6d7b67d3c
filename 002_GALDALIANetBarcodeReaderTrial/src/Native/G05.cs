/*
 * Finds candidate symbols from windows of five runs whose widths fit a 1:1:3:1:1 ratio. aof scans
 * every row and then every column through gk and ck. After each scan it keeps EdgeLines whose hit
 * count lies between one seventh and five sevenths of their size. Column lines are paired with row
 * lines of similar size that overlap them, and the pairs are tried three at a time through A00,
 * adding each new D05 to results. The cc and cd lists carry lines between these phases and are
 * cleared at the end.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
internal class G05 : A01
{
private int width;
private int height;

public G05(int imageWidth, int imageHeight)
{
    this.width = imageWidth;
    this.height = imageHeight;
    base.ch = 21;
}

override internal bool K5h61Z()
{
    return true;
}

override internal double Ye4Gy()
{
    return 0.0;
}

override internal double cl()
{
    return 0.0;
}

override internal int AonGa(int a)
{
    return -1;
}

override internal string fvNS5(string a)
{
    return "";
}

/// <summary>
/// Slides a five-run window two positions at a time, so every window starts on runs of the same
/// parity. The running sum drops two runs and adds the next two. Scanning starts at index 1 if
/// runs[0] is nonzero, otherwise at 3. Returns the smallest sum among matching windows, or 32767 if
/// none matched.
/// </summary>
override internal int ck(int x, int y, int count, int[] runs, int angle, int threshold)
{
    int pos = (runs[0] != 0) ? 1 : 3;
    int sum = runs[pos];
    int i;
    for (i = 1; i < 5; i++)
    {
        sum += runs[pos + i];
    }
    int minSum = 32767;
    while (pos + 5 <= count)
    {
        int limit = sum * 2 / 7;
        // A window is tested only at the first or last position, or when a neighbouring run is at
        // least two sevenths of its sum (about two module widths). For example, a sum of 70 needs
        // a neighbour of 20 or more.
        if (pos == 1 || runs[pos - 1] >= limit || (pos == count - 6 || runs[pos + 5] >= limit))
        {
            int match = this.MatchesFinderPattern(runs, pos, 5, 7);
            if (match == 1)
            {
                this.cj(x, y, runs, pos, 5, angle, match, angle == 90, threshold);
                if (sum < minSum)
                {
                    minSum = sum;
                }
            }
        }
        sum -= runs[pos] + runs[pos + 1];
        pos += 2;
        sum += runs[pos + 3] + runs[pos + 4];
    }
    return minSum;
}

override internal void e2PVZ(int a, int[] b, EdgeLine c, EdgeLine d)
{
}

internal void aof(A011 image, int threshold, System.Collections.ArrayList results, GrayHistogram binarizer)
{
    // runs holds at least 100 entries and at least width plus height. buffer fits the longer side.
    int[] runs = new int[(this.width + this.height <= 100) ? 100 : (this.width + this.height)];
    int[] buffer = new int[System.Math.Max(this.width, this.height)];
    for (int i = 0; i < this.height; i++)
    {
        int count1 = image.gk(0, i, runs, threshold, 90, buffer);
        this.ck(0, i, count1, runs, 90, threshold);
        this.cj(i, true);
        // Abandons the whole search, adding nothing to results, once brf() holds more than 100000
        // entries.
        if (this.brf().Count > 100000)
        {
            return;
        }
    }
    // If binarizer.aed gives a different threshold, every row is scanned again before filtering.
    // The column scan below then uses the new threshold as well.
    if (!binarizer.b())
    {
        binarizer.e();
        if (binarizer.B() && binarizer.aed(threshold) != threshold)
        {
            threshold = binarizer.aed(threshold);
            for (int j = 0; j < this.height; j++)
            {
                int count2 = image.gk(0, j, runs, threshold, 90, buffer);
                this.ck(0, j, count2, runs, 90, threshold);
                this.cj(j, true);
            }
        }
    }
    System.Collections.ArrayList[] rowGroups = new System.Collections.ArrayList[this.height];
    System.Collections.ArrayList kept = new System.Collections.ArrayList();
    foreach (EdgeLine h in this.cc)
    {
        System.Collections.ArrayList hits = h.btl();
        int hitCount = (hits != null) ? hits.Count : 0;
        int size = h.N();
        // Keeps lines with between size/7 and size*5/7 hits; size 70 allows 10 to 50. Each kept
        // line is indexed under every row its bounds span, so column lines can find it; rejected
        // lines are passed to c().
        if (hitCount >= size / 7 && hitCount <= size * 5 / 7)
        {
            kept.Add(h);
            A07 bounds = h.btn();
            for (int k = bounds.fs; k < bounds.fs + bounds.fu; k++)
            {
                if (rowGroups[k] == null)
                {
                    rowGroups[k] = new System.Collections.ArrayList();
                }
                rowGroups[k].Add(h);
            }
        }
        else
        {
            h.c();
        }
    }
    this.cc = kept;
    for (int l = 0; l < this.width; l++)
    {
        int count3 = image.gk(l, 0, runs, threshold, 180, buffer);
        this.ck(l, 0, count3, runs, 180, threshold);
        this.cj(l, false);
    }
    kept = new System.Collections.ArrayList();
    // Column lines from cm() are filtered by the same hit ratio and then matched against the row
    // index built above.
    foreach (object obj in this.cm())
    {
        EdgeLine h2 = (EdgeLine)obj;
        System.Collections.ArrayList hits2 = h2.btl();
        int hitCount2 = (hits2 != null) ? hits2.Count : 0;
        int size2 = h2.N();
        if (hitCount2 >= size2 / 7 && hitCount2 <= size2 * 5 / 7)
        {
            System.Collections.ArrayList visited = new System.Collections.ArrayList();
            A07 bounds2 = h2.btn();
            for (int m = bounds2.fs; m < bounds2.fs + bounds2.fu; m++)
            {
                if (rowGroups[m] != null)
                {
                    foreach (EdgeLine h3 in rowGroups[m])
                    {
                        // visited stops a row line that spans several rows from being compared
                        // twice with the same column line.
                        if (!visited.Contains(h3))
                        {
                            visited.Add(h3);
                            A07 bounds3 = h3.btn();
                            int size3 = h3.N();
                            // Sizes must differ by less than an eighth of their sum: 40 and 48
                            // pass (8 < 11), while 40 and 60 fail. Each box's area must also be
                            // under six times their fw overlap; two 10x10 boxes overlapping 5x4
                            // give 100 < 120.
                            if (System.Math.Abs(size3 - size2) < (size3 + size2) / 8 && bounds3.brq(bounds2))
                            {
                                A07 overlap = bounds3.fw(bounds2);
                                int maxArea = overlap.ft * overlap.fu * 6;
                                if (bounds2.ft * bounds2.fu < maxArea && bounds3.ft * bounds3.fu < maxArea)
                                {
                                    h2.arg(h3);
                                    if (!kept.Contains(h2))
                                    {
                                        kept.Add(h2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            h2.c();
        }
    }
    this.cd = kept;
    System.Collections.ArrayList candidates = new System.Collections.ArrayList();
    // Every partner recorded by arg becomes one B03 candidate built from the row line and the
    // column line.
    foreach (object obj2 in this.cd)
    {
        EdgeLine h4 = (EdgeLine)obj2;
        System.Collections.ArrayList partners = h4.ark();
        foreach (EdgeLine h5 in partners)
        {
            candidates.Add(new B03(h5, h4));
        }
    }
    int count = candidates.Count;
    // Fewer than three candidates cannot form a triple, so the search ends here.
    if (count < 3)
    {
        return;
    }
    for (int n = 0; n < count; n++)
    {
        B03 first = (B03)candidates[n];
        if (!first.ku())
        {
            for (int p = 0; p < count; p++)
            {
                if (p != n)
                {
                    B03 second = (B03)candidates[p];
                    if (!second.ku())
                    {
                        // With more than 64 candidates, kw(second, candidates) must pass before
                        // the innermost loop runs, limiting the cubic cost.
                        if (count <= 64 || first.kw(second, candidates))
                        {
                            for (int q = 0; q < count; q++)
                            {
                                if (q != n && q != p)
                                {
                                    B03 third = (B03)candidates[q];
                                    if (!third.ku() && first.kw(second, third) == 1)
                                    {
                                        // An exception from A00 or from its result skips this
                                        // triple. The three candidates are marked with b() only
                                        // after ca() and tx() return.
                                        try
                                        {
                                            A00 locator = new A00(image, threshold, first, second, third);
                                            D05 found = locator.ca();
                                            A07 foundBounds = found.tx();
                                            bool isNew = true;
                                            first.b();
                                            second.b();
                                            third.b();
                                            foreach (object existing in results)
                                            {
                                                D05 d3 = (D05)existing;
                                                A07 existingBounds = d3.tx();
                                                // The new result is dropped if the bounds of any
                                                // earlier result brq its bounds.
                                                if (existingBounds.brq(foundBounds))
                                                {
                                                    isNew = false;
                                                    break;
                                                }
                                            }
                                            if (isNew)
                                            {
                                                results.Add(found);
                                            }
                                        }
                                        catch (System.Exception)
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    // Clearing cd and cc keeps lines from this image out of any later call.
    this.cd.Clear();
    this.cc.Clear();
}

/// <summary>
/// Returns 1 when the five runs from start fit 1:1:3:1:1, otherwise -1. The centre must be the
/// first widest run, between 2/7 and 4/7 of the total, and each other run between 1/14 and 2/7. For
/// example, 10,10,30,10,10 totals 70, giving limits 5..20 and 20..40, so it passes.
/// </summary>
private int MatchesFinderPattern(int[] runs, int start, int length, int modules)
{
    int num = 0;
    int[] array = new int[9];
    for (int i = 0; i < 5; i++)
    {
        array[i] = runs[start + i];
        num += runs[start + i];
    }
    int num2 = 0;
    // Repeating the scan four times gives the same index as one pass. Ties keep the earliest
    // index, and the zero padding never wins.
    for (int i = 0; i < 4; i++)
    {
        for (int j = 1; j < 9; j++)
        {
            if (array[j] > array[num2])
            {
                num2 = j;
            }
        }
    }
    if (num2 != 2)
    {
        return -1;
    }
    int num3 = num * 2 / 7;
    int num4 = num / 14;
    if (array[0] > num3 || array[0] < num4)
    {
        return -1;
    }
    if (array[1] > num3 || array[1] < num4)
    {
        return -1;
    }
    if (array[2] < num3 || array[2] > num3 * 2)
    {
        return -1;
    }
    if (array[3] > num3 || array[3] < num4)
    {
        return -1;
    }
    if (array[4] > num3 || array[4] < num4)
    {
        return -1;
    }
    return 1;
}
}
}
