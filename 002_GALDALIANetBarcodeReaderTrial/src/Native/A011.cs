/*
 * Finds barcodes in one bitmap by turning image lines into run lengths of light and dark pixels
 * and handing them to decoder objects chosen by option flags. gk(G01) drives up to three passes:
 * the first scans every line at a base threshold while gray values are counted into a histogram,
 * the second rescans at each threshold levels.aee() returns, and the third scans nothing but drops
 * collected edges that overlap earlier finds. From the second pass on, pixels inside barcodes
 * already found are set to 255 before a line is encoded, so later scans see those areas as light.
 * After line scans, each decoder pairs its edge lines and ScanBetweenEdges reads the segments
 * between them; the A05 and G05 objects run once at the end with this object as their pixel
 * source. The histogram and the earlier-results list are shared by all passes, so the passes
 * depend on the order gk calls them in.
 */
using System;
using System.Drawing;
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Besides running the passes, it is the pixel and run-length source for the decoders and
    /// detectors that receive this object in their constructors or calls.
    /// </summary>
    class A011
    {

        /// <summary>
        /// Wraps the bitmap with the given bounds; every gray-value read below goes through it (aqf
        /// for one pixel, aqg for a row, aqh for a column).
        /// </summary>
        private H03 image;
        /// <summary>
        /// Full bitmap size, not the bounded window; used for every bounds check and every line
        /// length below.
        /// </summary>
        private int width;
        private int height;
        /// <summary>
        /// Gray-value counts filled by the line reader while levels.b() is false; its b(), B(), aed
        /// and aee answers pick the thresholds of later scans.
        /// </summary>
        private GrayHistogram levels;
        /// <summary>
        /// Null during the first pass; afterwards it refers to the same list object as the running
        /// results, so every barcode added later, in any pass, is also masked or filtered out.
        /// </summary>
        private ArrayList previousResults;
        /// <summary>
        /// Set through IsFineScan before gk(G01) is called; see that property for what it changes.
        /// </summary>
        bool fineScan;

        public A011(Bitmap img, int minX, int maxX, int minY, int maxY)
        {
            // The bounds go only to H03, while width and height below still take the full bitmap.
            image = new H03(img, minX, maxX, minY, maxY);
            width = img.Width;
            height = img.Height;
            levels = new GrayHistogram();
            fineScan = false;
        }

        /// <summary>
        /// Runs a whole read and returns the finds, or null when no decoder or detector flag is
        /// set. Decoders are built fresh on each call and always get brg() and co() once the passes
        /// end. Passes 1 and 2 run only when levels.B() is false after pass 0 and the count is
        /// still below both options.aes and options.aet; the detectors run after decoding in any
        /// case and their finds skip the duplicate filter.
        /// </summary>
        internal D05[] gk(G01 options)
        {
            // Order matters: DecodePass stops at the first decoder that brings its results up to
            // options.aet, so entries added earlier here are tried first.
            ArrayList decoders = new ArrayList();
            if (options.aeg)
            {
                decoders.Add(new Code128Reader());
            }
            if (options.aeh)
            {
                // options.g picks C02 or C00 for both this entry and the next one; the bool
                // argument is the only difference between the two.
                if (options.g)
                {
                    decoders.Add(new C02(options.F, false));
                }
                else
                {
                    decoders.Add(new C00(options.F, false));
                }
            }
            if (options.aei)
            {
                if (options.g)
                {
                    decoders.Add(new C02(options.F, true));
                }
                else
                {
                    decoders.Add(new C00(options.F, true));
                }
            }
            if (options.aej)
            {
                decoders.Add(new D06());
            }
            if (options.aek)
            {
                decoders.Add(new G03());
            }
            if (options.ael)
            {
                decoders.Add(new Ean13Reader());
            }
            if (options.aem)
            {
                decoders.Add(new C01());
            }
            if (options.aen)
            {
                decoders.Add(new A03(options.F));
            }
            if (options.aeo)
            {
                decoders.Add(new A04());
            }
            if (options.aep)
            {
                decoders.Add(new B04());
            }
            if (options.a)
            {
                decoders.Add(new Code93Reader(options.F));
            }
            if (options.A)
            {
                decoders.Add(new F00());
            }
            if (options.b)
            {
                decoders.Add(new C03(this));
            }
            if (options.B)
            {
                decoders.Add(new H00(this));
            }
            if (options.c)
            {
                decoders.Add(new Rm4sccReader(this));
            }
            if (options.C)
            {
                decoders.Add(new FourStateReader(this, 'N'));
            }
            if (options.d)
            {
                decoders.Add(new D02(this));
            }
            // These get no line scans and no edge pairing; they run once through
            // DetectTwoDimensional after decoding.
            ArrayList detectors = new ArrayList();
            if (options.D)
            {
                detectors.Add(new A05(width, height, options.aer));
            }
            if (options.e)
            {
                detectors.Add(new G05(width, height));
            }
            if (decoders.Count == 0 && detectors.Count == 0)
            {
                return null;
            }
            // Reset on every call, so pass 0 reads lines without masking even if an earlier call
            // left finds here.
            previousResults = null;
            ArrayList results = new ArrayList();
            // This writes into the caller's options object, so the new aes value stays after the
            // call returns.
            if (fineScan)
            {
                options.aes = options.aet;
            }
            if (decoders.Count != 0)
            {
                results.AddRange(this.DecodePass(decoders, options, 0));
                // Example: with aes 1 and aet 5, a single find in pass 0 already skips passes 1
                // and 2.
                if (!levels.B() && results.Count < options.aes && results.Count < options.aet)
                {
                    // Same list, not a copy: finds from pass 1 are therefore also seen by the edge
                    // filter of pass 2.
                    previousResults = results;
                    results.AddRange(this.DecodePass(decoders, options, 1));
                    if (results.Count < options.aes && results.Count < options.aet)
                    {
                        results.AddRange(this.DecodePass(decoders, options, 2));
                    }
                }
                IEnumerator enumerator = decoders.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    A01 decoder = (A01)enumerator.Current;
                    decoder.brg();
                    decoder.co();
                }
            }
            // Duplicate filtering happens only in fine-scan mode; otherwise every find from every
            // pass is kept.
            if (fineScan && results.Count > 0)
            {
                results = this.RemoveDuplicates(results);
            }
            if (detectors.Count != 0)
            {
                ArrayList detected = new ArrayList();
                // Detectors start from threshold 128, which DetectTwoDimensional may replace with
                // levels.aed(128).
                this.DetectTwoDimensional(detectors, 128, detected);
                levels.e();
                results.AddRange(detected);
            }
            D05[] array = new D05[results.Count];
            for (int i = 0; i < results.Count; i++)
            {
                array[i] = (D05)results[i];
            }
            return array;
        }

        /// <summary>
        /// Runs one pass and returns only the barcodes it finds. degree 0 scans every line at the
        /// base threshold, degree 1 rescans at the histogram thresholds, and degree 2 scans nothing
        /// and only filters edges; in each case every decoder then pairs its edges, reads between
        /// them and reports finds, until options.aet results are collected.
        /// </summary>
        private ArrayList DecodePass(ArrayList decoders, G01 options, int degree)
        {
            // One buffer for every line read and segment read in this pass, holding at least 100
            // entries and at least width + height; a 300 x 200 image gets 500.
            int[] history = new int[(width + height > 100) ? (width + height) : 100];
            int threshold = options.aeu;
            // When levels.b() and levels.B() are both true, the base threshold is remapped by
            // levels.aed before any scan.
            if (levels.b() && levels.B())
            {
                threshold = levels.aed(threshold);
            }
            if (degree == 0)
            {
                // ScanLines returns the threshold it was given, so scanned is the threshold just
                // used, e.g. options.aeu.
                int scanned = this.ScanLines(decoders, history, threshold, options.aeq, options.aer);
                // The first scan also filled the histogram, because the line reader counts gray
                // values while levels.b() is false. After levels.e(), if aed maps the used
                // threshold to a different value, every line is scanned once more at that value,
                // e.g. 100 mapped to 120 gives a second full scan at 120.
                if (!levels.b())
                {
                    levels.e();
                    if (levels.B() && levels.aed(scanned) != scanned)
                    {
                        scanned = levels.aed(scanned);
                        scanned = this.ScanLines(decoders, history, scanned, options.aeq, options.aer);
                    }
                }
            }
            else if (degree == 1)
            {
                // Each threshold from levels.aee() gets one full scan, except 128, which is
                // skipped.
                int[] thresholds = levels.aee();
                for (int i = 0; i < thresholds.Length; i++)
                {
                    if (thresholds[i] != 128)
                    {
                        this.ScanLines(decoders, history, thresholds[i], options.aeq, options.aer);
                    }
                }
            }
            ArrayList results = new ArrayList();
            IEnumerator enumerator = decoders.GetEnumerator();
            while (enumerator.MoveNext())
            {
                A01 decoder = (A01)enumerator.Current;
                decoder.brg();
                if (degree == 2)
                {
                    // Pass 2 only: edges from decoder.brf() and decoder.cm() that overlap an area
                    // of an earlier find are dropped, and the kept ones are written back through
                    // cc and cd. This relies on previousResults being set, which gk(G01) does
                    // before pass 1.
                    ArrayList keptEdges = new ArrayList();
                    IEnumerator enumerator2 = decoder.brf().GetEnumerator();
                    while (enumerator2.MoveNext())
                    {
                        object obj = enumerator2.Current;
                        var edge = (EdgeLine)obj;
                        if (!this.gk(edge))
                        {
                            keptEdges.Add(edge);
                        }
                    }
                    decoder.cc = keptEdges;
                    ArrayList keptOthers = new ArrayList();
                    IEnumerator enumerator3 = decoder.cm().GetEnumerator();
                    while (enumerator3.MoveNext())
                    {
                        object obj2 = enumerator3.Current;
                        var edge = (EdgeLine)obj2;
                        if (!this.gk(edge))
                        {
                            keptOthers.Add(edge);
                        }
                    }
                    decoder.cd = keptOthers;
                }
                decoder.brh();
                // B04 gets the image and buffer directly and reads each edge pair itself with
                // count 0, instead of through ScanBetweenEdges.
                if (decoder is B04)
                {
                    ((B04)decoder).lh(this, history);
                }
                decoder.cj(degree);
                // Each edge without aqi set is paired with each partner in its ark() list that
                // also lacks aqi; a null partner list is skipped.
                IEnumerator edgeEnumerator = decoder.brf().GetEnumerator();
                while (edgeEnumerator.MoveNext())
                {
                    object obj3 = edgeEnumerator.Current;
                    var edge = (EdgeLine)obj3;
                    if (!edge.aqi)
                    {
                        ArrayList partners = edge.ark();
                        if (partners != null)
                        {
                            IEnumerator partnerEnumerator = partners.GetEnumerator();
                            while (partnerEnumerator.MoveNext())
                            {
                                object obj4 = partnerEnumerator.Current;
                                var partner = (EdgeLine)obj4;
                                if (!partner.aqi)
                                {
                                    if (decoder is B04)
                                    {
                                        ((B04)decoder).e2PVZ(0, history, edge, partner);
                                    }
                                    else
                                    {
                                        // Read twice: mode 0 walks only the stretch both edges
                                        // share, mode 1 walks each from its own start; see
                                        // ScanBetweenEdges.
                                        this.ScanBetweenEdges(decoder, edge, partner, history, 0);
                                        this.ScanBetweenEdges(decoder, edge, partner, history, 1);
                                    }
                                }
                            }
                        }
                    }
                }
                decoder.bri();
                decoder.cp();
                // Each reported barcode gets arh on both bst() and bsr() with this image and
                // buffer, then bsu(), before cq() is called.
                IEnumerator barcodeEnumerator = decoder.cn().GetEnumerator();
                while (barcodeEnumerator.MoveNext())
                {
                    object obj5 = barcodeEnumerator.Current;
                    var barcode = (D05)obj5;
                    barcode.bst().arh(this, history);
                    barcode.bsr().arh(this, history);
                    barcode.bsu();
                }
                decoder.cq();
                // Copies non-null finds and stops both this copy and the decoder loop once results
                // reaches options.aet; with aet 1 the first find of the first decoder ends the
                // pass. An exception from the add is caught and the copy goes on.
                IEnumerator foundEnumerator = decoder.cn().GetEnumerator();
                while (foundEnumerator.MoveNext())
                {
                    object obj6 = foundEnumerator.Current;
                    var barcode = (D05)obj6;
                    if (barcode != null)
                    {
                        try
                        {
                            results.Add(barcode);
                            if (options.aet <= results.Count)
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                if (options.aet <= results.Count)
                {
                    break;
                }
            }
            // Optional extra step for results whose A() is true: H04 is built with 2 when
            // options.E is set and with 5 when options.f is set, and both run in that order when
            // both flags are set.
            if (options.E || options.f)
            {
                IEnumerator resultEnumerator = results.GetEnumerator();
                while (resultEnumerator.MoveNext())
                {
                    object obj7 = resultEnumerator.Current;
                    var barcode = (D05)obj7;
                    if (barcode.A())
                    {
                        if (options.E)
                        {
                            H04 refiner = new H04(2);
                            refiner.awb(barcode, this, history);
                        }
                        if (options.f)
                        {
                            H04 refiner = new H04(5);
                            refiner.awb(barcode, this, history);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Gives each detector this image, the threshold (remapped by levels.aed when levels.b()
        /// and levels.B() hold), the shared results list and the histogram; an object of any other
        /// type in the list is passed over.
        /// </summary>
        private void DetectTwoDimensional(ArrayList detectors, int threshold, ArrayList results)
        {
            if (levels.b() && levels.B())
            {
                threshold = levels.aed(threshold);
            }
            for (int i = 0; i < detectors.Count; i++)
            {
                A01 detector = (A01)detectors[i];
                if (detector is A05)
                {
                    ((A05)detector).fp(this, threshold, results, levels);
                }
                if (detector is G05)
                {
                    ((G05)detector).aof(this, threshold, results, levels);
                }
            }
        }

        /// <summary>
        /// Feeds run lengths of lines to every decoder and adapts the line spacing; returns
        /// threshold unchanged. For angle 90 or 270 it walks rows (y = i) with x fixed at start,
        /// otherwise columns (x = i) with y fixed at start. start is 0 for angle 90 or 180 and the
        /// last index of a line otherwise, and the line reader uses the angle again to decide the
        /// reading direction.
        /// </summary>
        private int ScanLines(ArrayList decoders, int[] history, int threshold, int angle, int step)
        {
            bool rowWise = angle == 90 || angle == 270;
            int lineLength = rowWise ? this.width : this.height;
            int lineCount = rowWise ? this.height : this.width;
            int start = (angle != 90 && angle != 180) ? (lineLength - 1) : 0;
            int position = start;
            int[] merged = new int[history.Length];
            int[] line = new int[lineLength];
            int currentStep = step;
            int fineLines = 0;
            int i = 0;
            while (i < lineCount)
            {
                int x = rowWise ? position : i;
                int y = rowWise ? i : position;
                int count = this.gk(x, y, history, threshold, angle, line);
                // At threshold 128 a second version with one-pixel light gaps closed is built, and
                // each decoder also gets it when it differs from the raw runs.
                int mergedCount = count;
                if (threshold == 128)
                {
                    mergedCount = this.MergeThinGaps(history, count, merged);
                }
                // Smallest module size any decoder reports for this line; if none reports less
                // than 32767, the suggested step is 4095 and the normal step is kept.
                int minModule = 32767;
                IEnumerator enumerator = decoders.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    object obj = enumerator.Current;
                    A01 decoder = (A01)obj;
                    int module = decoder.ck(x, y, count, history, angle, threshold);
                    if (module < minModule)
                    {
                        minModule = module;
                    }
                    if (mergedCount != count)
                    {
                        module = decoder.ck(x, y, mergedCount, merged, angle, threshold);
                        if (module < minModule)
                        {
                            minModule = module;
                        }
                    }
                    decoder.cj(i, true);
                    decoder.cj(i, false);
                }
                // A step of one eighth of the smallest module, at least 1. If it is below the
                // normal step, the following lines use the finer step (never coarser than the
                // finest since fine mode began) and the counter is set to 8; each line whose
                // suggestion is not below the normal step counts down, and at 0 the normal step
                // returns. Example: step 4 and module 12 give 1, so lines advance by 1 until 8
                // such lines pass.
                int suggestedStep = minModule / 8;
                if (suggestedStep == 0)
                {
                    suggestedStep = 1;
                }
                if (suggestedStep < step)
                {
                    fineLines = 8;
                    if (suggestedStep < currentStep)
                    {
                        currentStep = suggestedStep;
                    }
                }
                else if (fineLines > 0 && --fineLines == 0)
                {
                    currentStep = step;
                }
                i += currentStep;
            }
            return threshold;
        }

        /// <summary>
        /// Closes one-pixel light gaps between dark runs. Odd indices hold dark runs because the
        /// line reader starts with a light run, so a dark run followed by a light run of exactly 1
        /// is joined with that pixel and the next dark run. Example: [2,4,1,3,5] with count 5
        /// becomes [2,8,5] and returns 3. runs[i + 2] stays in range because the reader leaves a 0
        /// at runs[count].
        /// </summary>
        private int MergeThinGaps(int[] runs, int count, int[] merged)
        {
            int mergedCount = 0;
            int i = 0;
            while (i < count)
            {
                if (i % 2 == 1 && runs[i + 1] == 1)
                {
                    merged[mergedCount++] = runs[i] + 1 + runs[i + 2];
                    i += 3;
                }
                else
                {
                    merged[mergedCount++] = runs[i];
                    i++;
                }
            }
            return mergedCount;
        }

        /// <summary>
        /// Samples segments joining matching points on two edge lines and hands the runs of each to
        /// the decoder's e2PVZ. An edge is the line x = arg()*y + arh() when direction is 90 or
        /// 270, and y = arg()*x + arh() otherwise, walked along its y or x range respectively. Each
        /// edge has its own threshold from f(), and the segment reader blends from p1's value at
        /// p1's point to p2's value at p2's point.
        /// </summary>
        private void ScanBetweenEdges(A01 textBlock, EdgeLine p1, EdgeLine p2, int[] history, int mode)
        {
            int direction = p1.btj();
            int threshold1 = p1.f();
            int threshold2 = p2.f();
            bool vertical = direction == 90 || direction == 270;
            int start1 = (int)(vertical ? p1.arj().adu : p1.arj().adt);
            int end1 = (int)(vertical ? p1.ari().adu : p1.ari().adt);
            int start2 = (int)(vertical ? p2.arj().adu : p2.arj().adt);
            int end2 = (int)(vertical ? p2.ari().adu : p2.ari().adt);
            int length1 = end1 - start1;
            int length2 = end2 - start2;
            // Order each edge's range so start <= end; length is then the number of positions
            // minus one.
            if (length1 < 0)
            {
                int swap = end1;
                end1 = start1;
                start1 = swap;
                length1 = -length1;
            }
            if (length2 < 0)
            {
                int swap = end2;
                end2 = start2;
                start2 = swap;
                length2 = -length2;
            }
            int steps;
            // mode 0 clips both ranges to their overlap: start1 is updated first, so the second
            // Max returns the same value and both starts (and both ends) end up equal; no overlap
            // means nothing to scan. mode 1 keeps each start and walks the shorter length.
            // Example: ranges 10 to 50 and 20 to 40 give 20 to 40 on both edges in mode 0, and 10
            // + i paired with 20 + i for i = 0 to 20 in mode 1, 21 positions each.
            if (mode == 0)
            {
                start1 = Math.Max(start1, start2);
                start2 = Math.Max(start1, start2);
                end1 = Math.Min(end1, end2);
                end2 = Math.Min(end1, end2);
                steps = end1 - start1;
                if (steps < 0)
                {
                    return;
                }
            }
            else
            {
                steps = Math.Min(length1, length2);
            }
            for (int i = 0; i <= steps; i++)
            {
                int x1 = 0;
                int y1 = 0;
                int x2 = 0;
                int y2 = 0;
                if (vertical)
                {
                    y1 = start1 + i;
                    x1 = (int)(p1.arg() * y1 + p1.arh());
                    y2 = start2 + i;
                    x2 = (int)(p2.arg() * y2 + p2.arh());
                }
                else
                {
                    x1 = start1 + i;
                    y1 = (int)(p1.arg() * x1 + p1.arh());
                    x2 = start2 + i;
                    y2 = (int)(p2.arg() * x2 + p2.arh());
                }
                // A position where either point lies off the image is skipped entirely.
                if (x1 >= 0 && x1 < width && y1 >= 0 && y1 < height && x2 >= 0 && x2 < width && y2 >= 0 && y2 < height)
                {
                    // A start point on a light pixel (at or above its edge's threshold) is moved
                    // along the scan axis to the first dark pixel or the image border: for 90 and
                    // 180 p1 moves toward higher and p2 toward lower coordinates, for 270 and 360
                    // the reverse. Any other direction leaves both points as computed.
                    if (direction == 90)
                    {
                        if (this.gl(x1, y1, threshold1))
                        {
                            while (++x1 < this.width && this.gl(x1, y1, threshold1))
                            {
                            }
                        }
                        if (this.gl(x2, y2, threshold2))
                        {
                            while (--x2 >= 0 && this.gl(x2, y2, threshold2))
                            {
                            }
                        }
                    }
                    else if (direction == 180)
                    {
                        if (this.gl(x1, y1, threshold1))
                        {
                            while (++y1 < this.height && this.gl(x1, y1, threshold1))
                            {
                            }
                        }
                        if (this.gl(x2, y2, threshold2))
                        {
                            while (--y2 >= 0 && this.gl(x2, y2, threshold2))
                            {
                            }
                        }
                    }
                    else if (direction == 270)
                    {
                        if (this.gl(x1, y1, threshold1))
                        {
                            while (--x1 >= 0 && this.gl(x1, y1, threshold1))
                            {
                            }
                        }
                        if (this.gl(x2, y2, threshold2))
                        {
                            while (++x2 < this.width && this.gl(x2, y2, threshold2))
                            {
                            }
                        }
                    }
                    else if (direction == 360)
                    {
                        if (this.gl(x1, y1, threshold1))
                        {
                            while (--y1 >= 0 && this.gl(x1, y1, threshold1))
                            {
                            }
                        }
                        if (this.gl(x2, y2, threshold2))
                        {
                            while (++y2 < this.height && this.gl(x2, y2, threshold2))
                            {
                            }
                        }
                    }
                    int count = this.gk(x1, y1, x2, y2, history, threshold1, threshold2);
                    // When AonGa gives -1 for this count, two rereads are tried before the
                    // position is given up.
                    if (textBlock.AonGa(count) == -1)
                    {
                        // Marks with -1 each one-pixel run that follows a run longer than 1. A
                        // marked value fails the > 1 test, so of two adjacent one-pixel runs only
                        // the first is marked.
                        int thinRuns = 0;
                        for (int j = 1; j < count - 1; j++)
                        {
                            if (history[j] == 1 && history[j - 1] > 1)
                            {
                                history[j] = -1;
                                thinRuns++;
                            }
                        }
                        // If AonGa accepts the count with each marked run and one neighbour taken
                        // away, each marked pixel and the run after it are folded into the run
                        // before. Example: [3,4,1,2,5] with count 5 marks index 2 and compacts to
                        // [3,7,5] with count 3.
                        if (textBlock.AonGa(count - 2 * thinRuns) != -1)
                        {
                            int shift = 0;
                            for (int j = 1; j < count; j++)
                            {
                                if (history[j] == -1)
                                {
                                    history[j - 1 - shift] += history[j + 1] + 1;
                                    j++;
                                    shift += 2;
                                }
                                else
                                {
                                    history[j - shift] = history[j];
                                }
                            }
                            count -= thinRuns * 2;
                        }
                        else
                        {
                            // Otherwise the segment is reread with the three-pixel-wide reader gl,
                            // and the position is skipped if that count also gets -1.
                            count = this.gl(x1, y1, x2, y2, history, threshold1, threshold2);
                            if (textBlock.AonGa(count) == -1)
                            {
                                continue;
                            }
                        }
                    }
                    textBlock.e2PVZ(count, history, p1, p2);
                }
            }
            // These two decoder types get one more call per edge pair after all positions, with
            // count -1 and a null buffer.
            if (textBlock is Code128Reader || textBlock is Ean13Reader)
            {
                textBlock.e2PVZ(-1, null, p1, p2);
            }
        }

        /// <summary>
        /// Reads one full row (angle 90 or 270, chosen by y) or column (chosen by x) as run lengths
        /// into history and returns the run count. history[0] is the first light run, so it is 0
        /// when the line starts dark; runs then alternate and history[count] is set to 0. Pixels
        /// are taken in order for angle 90 or 180 and reversed otherwise. Example: threshold 128
        /// and values 200,200,50,50,50,210 give [2,3,1,0] and return 3.
        /// </summary>
        internal int gk(int x, int y, int[] history, int threshold, int angle, int[] row)
        {
            int length = 0;
            if (angle == 90 || angle == 270)
            {
                image.aqg(y, row);
                // From pass 1 on, areas of earlier finds in this line are set to 255 before
                // encoding, so they read light at any threshold up to 255.
                if (previousResults != null)
                {
                    gl(y, row);
                }
                length = width;
            }
            else
            {
                image.aqh(x, row);
                if (previousResults != null)
                {
                    gk(x, row);
                }
                length = height;
            }
            history[0] = 0;
            int count = 0;
            bool levelsKnown = levels.b();
            int color = 1;
            for (int i = 0; i < length; i++)
            {
                int value = (angle == 90 || angle == 180) ? row[i] : row[length - 1 - i];
                // Every pixel read is counted into levels.adx while levels.b() is false, including
                // pixels already overwritten by the masking above.
                if (!levelsKnown)
                {
                    levels.adx[value]++;
                }
                int pixel = (value >= threshold) ? 1 : 0;
                if (pixel != color)
                {
                    color = pixel;
                    history[++count] = 0;
                }
                history[count]++;
            }
            history[++count] = 0;
            return count;
        }

        /// <summary>
        /// Segment read with isolated-pixel absorption on.
        /// </summary>
        internal int gk(int xstart, int ystart, int xend, int yend, int[] Xlong, int maxValue, int minValue)
        {
            return this.gk(xstart, ystart, xend, yend, Xlong, maxValue, minValue, true);
        }

        /// <summary>
        /// Reads the pixels on a Bresenham line from (xstart, ystart) to (xend, yend), both ends
        /// included, as run lengths into Xlong and returns the count. Here Xlong[0] is the first
        /// dark run, and points off the image count as light. Each diagonal step adds a corner
        /// sample, so (0,0) to (2,1) samples (0,0), (1,0), (2,0) and (2,1).
        /// </summary>
        internal int gk(int xstart, int ystart, int xend, int yend, int[] Xlong, int maxValue, int minValue, bool useCache)
        {
            int dx = Math.Abs(xend - xstart);
            int dy = Math.Abs(yend - ystart);
            bool xMajor = dx > dy;
            int major = xMajor ? dx : dy;
            int minor = xMajor ? dy : dx;
            int error = major / 2;
            int x = xstart;
            int y = ystart;
            int count = 0;
            int color = 0;
            Xlong[0] = 0;
            // The threshold blends linearly from maxValue at the start to minValue at the end, by
            // the remaining x plus y distance. Example: maxValue 120, minValue 80, (0,0) to (10,0)
            // gives 80 + 40 * 5 / 10 = 100 at x = 5. When the x and y offsets sum to 0, e.g.
            // (0,10) to (10,0), the division is skipped and maxValue is used throughout.
            bool constant = maxValue == minValue || (xend - xstart + yend - ystart == 0);
            int threshold = maxValue;
            int lastX = 0;
            int lastY = 0;
            while (true)
            {
                if (!constant)
                {
                    threshold = minValue + (maxValue - minValue) * (xend - x + yend - y) / (xend - xstart + yend - ystart);
                }
                int pixel;
                if (x < 0 || y < 0 || x >= width || y >= height)
                {
                    pixel = 1;
                }
                else
                {
                    pixel = this.brt(x, y, threshold);
                }
                if (pixel != color)
                {
                    color = pixel;
                    // A one-pixel run whose pixel differs from all eight neighbours at this
                    // threshold is not kept: the count steps back, and that pixel plus the current
                    // one join the run before. Example: 4 dark, one isolated light pixel, then
                    // dark gives one dark run of 6 instead of 4, 1 and a new run.
                    if (Xlong[count] == 1 && count > 0 && useCache && this.IsIsolatedPixel(lastX, lastY, threshold))
                    {
                        count--;
                        Xlong[count] += 1;
                    }
                    else
                    {
                        Xlong[++count] = 0;
                    }
                }
                Xlong[count]++;
                lastX = x;
                lastY = y;
                // Error term starts at major/2 and drops by minor per step; when it goes negative
                // the minor coordinate also moves and major is added back.
                bool minorStep = false;
                error -= minor;
                if (error < 0)
                {
                    minorStep = true;
                    error += major;
                }
                if (xMajor)
                {
                    // The loop stops once the major coordinate reaches its end, after that pixel
                    // was sampled.
                    if (x == xend)
                    {
                        break;
                    }
                    if (xend > xstart)
                    {
                        x++;
                    }
                    else
                    {
                        x--;
                    }
                    if (minorStep)
                    {
                        // Corner sample at the new major and old minor coordinate, read with the
                        // previous step's threshold, before the minor coordinate moves.
                        int stepPixel;
                        if (x < 0 || y < 0 || x >= width || y >= height)
                        {
                            stepPixel = 1;
                        }
                        else
                        {
                            stepPixel = this.brt(x, y, threshold);
                        }
                        if (stepPixel != color)
                        {
                            color = stepPixel;
                            if (Xlong[count] == 1 && count > 0 && useCache && this.IsIsolatedPixel(lastX, lastY, threshold))
                            {
                                count--;
                                Xlong[count] += 1;
                            }
                            else
                            {
                                Xlong[++count] = 0;
                            }
                        }
                        Xlong[count]++;
                        lastX = x;
                        lastY = y;
                        if (yend > ystart)
                        {
                            y++;
                        }
                        else
                        {
                            y--;
                        }
                    }
                }
                else
                {
                    if (y == yend)
                    {
                        break;
                    }
                    if (yend > ystart)
                    {
                        y++;
                    }
                    else
                    {
                        y--;
                    }
                    if (minorStep)
                    {
                        int stepPixel;
                        if (x < 0 || y < 0 || x >= width || y >= height)
                        {
                            stepPixel = 1;
                        }
                        else
                        {
                            stepPixel = this.brt(x, y, threshold);
                        }
                        if (stepPixel != color)
                        {
                            color = stepPixel;
                            if (Xlong[count] == 1 && count > 0 && useCache && this.IsIsolatedPixel(lastX, lastY, threshold))
                            {
                                count--;
                                Xlong[count] += 1;
                            }
                            else
                            {
                                Xlong[++count] = 0;
                            }
                        }
                        Xlong[count]++;
                        lastX = x;
                        lastY = y;
                        if (xend > xstart)
                        {
                            x++;
                        }
                        else
                        {
                            x--;
                        }
                    }
                }
            }
            Xlong[++count] = 0;
            return count;
        }

        /// <summary>
        /// Same walk and threshold blend as the segment gk, without corner samples or
        /// isolated-pixel absorption. A sample is dark only when the pixel and both neighbours
        /// across the line (above and below for a mostly horizontal line, left and right otherwise)
        /// are all dark, so a dark mark under three pixels thick across the line reads light.
        /// Samples on the outermost row or column count as light, because one neighbour would be
        /// off the image.
        /// </summary>
        internal int gl(int xstart, int ystart, int xend, int yend, int[] Xlong, int maxValue, int minValue)
        {
            int dx = Math.Abs(xend - xstart);
            int dy = Math.Abs(yend - ystart);
            bool xMajor = dx > dy;
            int major = xMajor ? dx : dy;
            int minor = xMajor ? dy : dx;
            int error = major / 2;
            int x = xstart;
            int y = ystart;
            int count = 0;
            int color = 0;
            Xlong[0] = 0;
            bool constant = maxValue == minValue || (xend - xstart + yend - ystart == 0);
            int threshold = maxValue;
            while (true)
            {
                if (!constant)
                {
                    threshold = minValue + (maxValue - minValue) * (xend - x + yend - y) / (xend - xstart + yend - ystart);
                }
                int pixel;
                if (x < 1 || y < 1 || x >= width - 1 || y >= height - 1)
                {
                    pixel = 1;
                }
                else
                {
                    pixel = this.brt(x, y, threshold);
                    if (xMajor)
                    {
                        pixel += this.brt(x, y - 1, threshold);
                        pixel += this.brt(x, y + 1, threshold);
                    }
                    else
                    {
                        pixel += this.brt(x - 1, y, threshold);
                        pixel += this.brt(x + 1, y, threshold);
                    }
                    if (pixel > 0)
                    {
                        pixel = 1;
                    }
                }
                if (pixel != color)
                {
                    color = pixel;
                    Xlong[++count] = 0;
                }
                Xlong[count]++;
                bool minorStep = false;
                error -= minor;
                if (error < 0)
                {
                    minorStep = true;
                    error += major;
                }
                if (xMajor)
                {
                    if (x == xend)
                    {
                        break;
                    }
                    if (xend > xstart)
                    {
                        x++;
                    }
                    else
                    {
                        x--;
                    }
                    if (minorStep)
                    {
                        if (yend > ystart)
                        {
                            y++;
                        }
                        else
                        {
                            y--;
                        }
                    }
                }
                else
                {
                    if (y == yend)
                    {
                        break;
                    }
                    if (yend > ystart)
                    {
                        y++;
                    }
                    else
                    {
                        y--;
                    }
                    if (minorStep)
                    {
                        if (xend > xstart)
                        {
                            x++;
                        }
                        else
                        {
                            x--;
                        }
                    }
                }
            }
            Xlong[++count] = 0;
            return count;
        }

        /// <summary>
        /// For each earlier find whose area spans this column (area.fr to area.fr + area.ft), sets
        /// part of the column to 255. The span starts at the first index from area.fs where ty().pf
        /// returns false and stops before the last such index counted back from area.fs + area.fu -
        /// 1, so that end index is not changed; the start is raised to 0 and the end capped at
        /// row.Length.
        /// </summary>
        internal void gk(int line, int[] row)
        {
            foreach (object obj in previousResults)
            {
                var barcode = (D05)obj;
                A07 area = barcode.tx();
                if (line >= area.fr && line < area.fr + area.ft)
                {
                    G04 ptBlock = barcode.ty();
                    int i;
                    for (i = area.fs; i < area.fs + area.fu - 1; i++)
                    {
                        if (!ptBlock.pf(line, i))
                        {
                            break;
                        }
                    }
                    if (i < 0)
                    {
                        i = 0;
                    }
                    int end = area.fs + area.fu - 1;
                    while (end > area.fs && ptBlock.pf(line, end))
                    {
                        end--;
                    }
                    if (end >= row.Length)
                    {
                        end = row.Length;
                    }
                    for (; i < end; i++)
                    {
                        row[i] = 255;
                    }
                }
            }
        }

        /// <summary>
        /// Row counterpart of the column masker: line is a y tested against area.fs to area.fs +
        /// area.fu, and indices from area.fr are set to 255 by the same rule with pf's arguments
        /// swapped.
        /// </summary>
        internal void gl(int line, int[] col)
        {
            foreach (object obj in previousResults)
            {
                var barcode = (D05)obj;
                A07 area = barcode.tx();
                if (line >= area.fs && line < area.fs + area.fu)
                {
                    G04 ptBlock = barcode.ty();
                    int i;
                    for (i = area.fr; i < area.fr + area.ft - 1; i++)
                    {
                        if (!ptBlock.pf(i, line))
                        {
                            break;
                        }
                    }
                    if (i < 0)
                    {
                        i = 0;
                    }
                    int end = area.fr + area.ft - 1;
                    while (end > area.fr && ptBlock.pf(end, line))
                    {
                        end--;
                    }
                    if (end >= col.Length)
                    {
                        end = col.Length;
                    }
                    for (; i < end; i++)
                    {
                        col[i] = 255;
                    }
                }
            }
        }

        /// <summary>
        /// True when any area in parts.btl() satisfies aoh against the ty() block of any earlier
        /// find. Needs previousResults to be non-null, which holds in pass 2, where it is called.
        /// </summary>
        internal bool gk(EdgeLine parts)
        {
            foreach (object obj in previousResults)
            {
                var barcode = (D05)obj;
                G04 ptBlock = barcode.ty();
                ArrayList list = parts.btl();
                int i = 0;
                while (i < list.Count)
                {
                    A07 area = (A07)list[i];
                    if (ptBlock.aoh(area))
                    {
                        return true;
                    }
                    i++;
                }
            }
            return false;
        }

        /// <summary>
        /// False on the image border, where the eight neighbours are not all inside; otherwise true
        /// only when all eight binarize opposite to the centre at this threshold.
        /// </summary>
        private bool IsIsolatedPixel(int x, int y, int threshold)
        {
            if (x <= 0 || y <= 0 || x >= width - 1 || y >= height - 1)
            {
                return false;
            }
            int center = this.brt(x, y, threshold);
            return this.brt(x - 1, y - 1, threshold) != center && this.brt(x, y - 1, threshold) != center && this.brt(x + 1, y - 1, threshold) != center && this.brt(x - 1, y, threshold) != center && this.brt(x + 1, y, threshold) != center && this.brt(x - 1, y + 1, threshold) != center && this.brt(x, y + 1, threshold) != center && this.brt(x + 1, y + 1, threshold) != center;
        }

        /// <summary>
        /// Binarization rule used throughout: a value at or above threshold is light (1) and a
        /// value below is dark (0); gl, gm and brt are three forms of it.
        /// </summary>
        internal bool gl(int x, int y, int threshold)
        {
            return image.aqf(x, y) >= threshold;
        }

        internal bool gm(int x, int y, int threshold)
        {
            return image.aqf(x, y) < threshold;
        }

        internal int brt(int x, int y, int threshold)
        {
            if (image.aqf(x, y) < threshold)
            {
                return 0;
            }
            return 1;
        }

        internal int a(int x, int y)
        {
            return gk(x, y);
        }

        internal int a(int xstart, int ystart, int xend, int yend, int[] Xlong, int maxValue, int minValue)
        {
            return gk(xstart, ystart, xend, yend, Xlong, maxValue, minValue);
        }

        /// <summary>
        /// Gray value, or 255 for any point off the image, matching how the segment readers treat
        /// off-image points as light.
        /// </summary>
        internal int gk(int x, int y)
        {
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                return 255;
            }
            return image.aqf(x, y);
        }

        /// <summary>
        /// Keeps the first of each group of matching finds and preserves order; each find is
        /// compared with every kept one, so n finds cost up to n*(n-1)/2 comparisons.
        /// </summary>
        private ArrayList RemoveDuplicates(ArrayList results)
        {
            ArrayList unique = new ArrayList();
            IEnumerator enumerator = results.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object obj = enumerator.Current;
                var barcode = (D05)obj;
                bool duplicate = false;
                foreach (D05 item in unique)
                {
                    if (this.IsSameBarcode(barcode, item))
                    {
                        duplicate = true;
                        break;
                    }
                }
                if (!duplicate)
                {
                    unique.Add(barcode);
                }
            }
            return unique;
        }

        /// <summary>
        /// Two finds match when their bss() values are Equal and their areas match by brq.
        /// </summary>
        private bool IsSameBarcode(D05 barcode1, D05 barcode2)
        {
            if (!barcode1.bss().Equals(barcode2.bss()))
            {
                return false;
            }
            return this.HasSameArea(barcode1.ty(), barcode2.ty());
        }

        private bool HasSameArea(G04 ptb1, G04 ptb2)
        {
            A07 area = ptb1.pf();
            A07 other = ptb2.pf();
            return area.brq(other);
        }

        /// <summary>
        /// When set before gk(G01), options.aes is overwritten with options.aet and duplicate finds
        /// are removed from the decoder results.
        /// </summary>
        internal bool IsFineScan
        {
            get
            {
                return this.fineScan;
            }
            set
            {
                this.fineScan = value;
            }
        }

    }

}
