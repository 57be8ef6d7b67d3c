/*
 * Collects EdgeLine objects from run-length scan rows into a primary list (cc) and a secondary
 * list (cd), links primary ones to secondary ones, and keeps a list of D05 results built from
 * decoded codes. Subclasses supply the abstract members. The shared methods cover these steps:
 * cj(x, y, runs, ...) extends a still-open EdgeLine or starts a new one, cj(position, primary)
 * closes open ones, brh keeps only EdgeLines whose d() is true, cj(mode) pairs them, cj(codes,
 * start, stop) records or refreshes a D05, and cp and cq prune the results. The protected ch is
 * passed to the linking test and to every new D05.
 */
using System;
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal abstract class A01
    {
        private const bool unusedFlag = false;

        /// <summary>
        /// cc holds every primary EdgeLine made by cj; brh swaps in a new filtered list, so a list
        /// taken earlier from brf still holds the unfiltered set.
        /// </summary>
        internal ArrayList cc;
        internal ArrayList cd;
        /// <summary>
        /// The open lists are subsets of cc and cd that new runs may still extend; taking an item
        /// out of them never takes it out of cc or cd.
        /// </summary>
        private ArrayList openPrimary;
        private ArrayList openSecondary;
        /// <summary>
        /// D05 results added by cj(codes, start, stop); cp replaces the list, while cq sets entries
        /// to null in place, so readers of cn() may meet nulls after cq.
        /// </summary>
        private ArrayList results;

        public A01()
        {
            // ch starts at -1, and that value goes into every D05 created before a subclass sets
            // it.
            this.ch = -1;
            this.ci = false;
            this.cc = new ArrayList();
            this.cd = new ArrayList();
            this.openPrimary = new ArrayList();
            this.openSecondary = new ArrayList();
            this.results = new ArrayList();
        }

        internal int cj()
        {
            return this.ch;
        }

        internal ArrayList brf()
        {
            return this.cc;
        }

        internal ArrayList cm()
        {
            return this.cd;
        }

        internal ArrayList cn()
        {
            return this.results;
        }

        internal void brg()
        {
            this.results.Clear();
        }

        internal abstract bool K5h61Z();

        internal abstract int ck(int p0, int p1, int p2, int[] p3, int p4, int p5);

        internal abstract void e2PVZ(int p0, int[] p1, EdgeLine p2, EdgeLine p3);
        
        internal abstract string fvNS5(string p0);

        internal abstract int AonGa(int p0);

        internal abstract double Ye4Gy();

        internal abstract double cl();

        protected int ch;

        protected bool ci;

        /// <summary>
        /// Finds the span of runs[start .. start+count-1] along the scan direction and returns an
        /// open EdgeLine it extends or a new one. width is the sum of those runs, and offset is the
        /// sum of the runs before start.
        /// </summary>
        protected EdgeLine cj(int x, int y, int[] runs, int start, int count, int angle, int kind, bool primary, int variant)
        {
            int width = 0;
            for (    int k = 0; k < count;    k += 1)
            {
                width += runs[start + k];
            }
            int    offset = 0;
            // When ci is true the offset stays 0, so the span starts at (x, y) itself, and the
            // match test below skips the arg(region, ...) check.
            if (!this.ci)
            {
                for (    int k = 0; k < start;    k += 1)
                {
                    offset += runs[k];
                }
            }
            A07    region = null;
            // Example with runs {3, 2, 4, 5}, start 2, count 2: width 9 and offset 5. At x 20 the
            // A07 arguments are (25, y, 9, 1) for angle 90 and (7, y, 9, 1) for angle 270 (20 - 5
            // - 9 + 1). Angles 180 and any other value use the same steps on y.
            if (angle    == 90)
            {
                region = new A07(    x + offset, y, width, 1);
            }
            else
            {
                if (angle    == 180)
                {
                    region = new A07(    x, y + offset, 1, width);
                }
                else
                {
                    if (angle    == 270)
                    {
                        region = new A07(x - offset - width    + 1, y, width, 1);
                    }
                    else
                    {
                        region = new A07(    x, y - offset - width    + 1, 1, width);
                    }
                }
            }
            ArrayList patterns = (primary
            ?	this.cc
            :	this.cd);
            ArrayList openPatterns = (primary
            ?	this.openPrimary
            :	this.openSecondary);
            EdgeLine pattern = null;
            bool found = false;
            // The search runs from the newest open EdgeLine back, so the most recently added one
            // that matches wins.
            for (    int k = openPatterns.Count - 1;    k >= 0;    k += -1)
            {
                pattern = (EdgeLine)openPatterns[    k];
                // N() must lie strictly between width*2/3 and width*3/2 in integer math. With
                // width 9 that means 6 < N() < 13.
                if (pattern.btj()    == angle && pattern.n()    == kind && pattern.f()    == variant && (pattern.N()    > width * 2 / 3 && pattern.N()    < width * 3 / 2) && (this.ci || pattern.arg(region, this is G05)))
                {
                    pattern.arh(region);
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                // No match, so a new EdgeLine is made with Ye4Gy() for primary or cl() for
                // secondary. It goes into both the full list and the open list, so the next run
                // can extend it.
                pattern = new EdgeLine(angle, kind, region, primary, (primary
                ?	this.Ye4Gy()
                :	this.cl()), count, variant);
                patterns.Add(pattern);
                openPatterns.Add(pattern);
            }
            return pattern;
        }

        /// <summary>
        /// Closes open EdgeLines on one side: each one whose ari(position) returns false leaves the
        /// open list but stays in cc or cd.
        /// </summary>
        internal void cj(int position, bool primary)
        {
            ArrayList openPatterns = (primary
            ?	this.openPrimary
            :	this.openSecondary);
            for (    int k = 0;    k < openPatterns.Count;    k += 1)
            {
                EdgeLine pattern = (EdgeLine)openPatterns[k];
                if (pattern != null && !pattern.ari(position))
                {
                    // The k-- makes the loop recheck slot k, which now holds the item that shifted
                    // down.
                    openPatterns.RemoveAt(k--);
                }
            }
        }

        /// <summary>
        /// Rebuilds cc and cd with only the EdgeLines whose d() is true, keeping their order.
        /// </summary>
        internal void brh()
        {
            ArrayList kept = new ArrayList();
            for (    int k = 0;    k < this.cc.Count;    k += 1)
            {
                EdgeLine    pattern = (EdgeLine)this.cc[    k];
                if (pattern.d())
                {
                    kept.Add(    pattern);
                }
            }
            this.cc = kept;
            kept = new ArrayList();
            for (    int k = 0;    k < this.cd.Count;    k += 1)
            {
                EdgeLine    pattern = (EdgeLine)this.cd[    k];
                if (pattern.d())
                {
                    kept.Add(    pattern);
                }
            }
            this.cd = kept;
        }

        /// <summary>
        /// For mode 1 or 2, first calls i() on every EdgeLine. It then tests each primary against
        /// each secondary with arg(second, mode, ch) and, when the test passes, links the two both
        /// ways.
        /// </summary>
        internal void cj(int mode)
        {
            if (mode == 1 || mode == 2)
            {
                foreach (object item in this.cc)
                {
                    ((EdgeLine)item).i();
                }
                foreach (object item in this.cd)
                {
                    ((EdgeLine)item).i();
                }
            }
            for (int k = 0; k < this.cc.Count; k += 1)
            {
                EdgeLine first = (EdgeLine)this.cc[k];
                for (int j = 0; j < this.cd.Count; j += 1)
                {
                    EdgeLine second = (EdgeLine)this.cd[j];
                    if (first.arg(second, mode, this.ch))
                    {
                        first.arg(second);
                        second.arg(first);
                    }
                }
            }
            // In a B04 instance, each primary still without a partner (ark() is null) is linked to
            // itself.
            if (this is B04)
            {
                for (int k = 0; k < this.cc.Count; k += 1)
                {
                    EdgeLine first = (EdgeLine)this.cc[k];
                    if (first.ark() == null)
                    {
                        first.arg(first);
                    }
                }
            }
        }

        /// <summary>
        /// Calls j() on every EdgeLine, primaries first.
        /// </summary>
        internal void bri()
        {
            foreach (object item in this.cc)
            {
                ((EdgeLine)item).j();
            }
            foreach (object item in this.cd)
            {
                ((EdgeLine)item).j();
            }
        }

        /// <summary>
        /// Calls c() on every EdgeLine, primaries first.
        /// </summary>
        internal void co()
        {
            foreach (object item in this.cc)
            {
                ((EdgeLine)item).c();
            }
            foreach (object item in this.cd)
            {
                ((EdgeLine)item).c();
            }
        }

        /// <summary>
        /// Prunes results in three passes. A(0) is called on each result that fails ty(this). When
        /// two results share the same bst() and bsr(), A(0) is called on the one with the lower
        /// D(). The list then keeps only entries whose D() is nonzero.
        /// </summary>
        internal void cp()
        {
            foreach (object item in this.results)
            {
                D05 result = (D05)item;
                // An exception from ty or A on one result is swallowed, so the rest are still
                // checked.
                try
                {
                    if (!result.ty(this))
                    {
                        result.A(0);
                    }
                }
                catch (Exception)
                {
                }
            }
            for (int k = 0; k < this.results.Count; k += 1)
            {
                D05 result = (D05)this.results[k];
                int score = result.D();
                if (score != 0)
                {
                    EdgeLine start = result.bst();
                    EdgeLine stop = result.bsr();
                    for (int j = 0; j < this.results.Count; j += 1)
                    {
                        D05 other = (D05)this.results[j];
                        if (result != other)
                        {
                            int otherScore = other.D();
                            if (otherScore != 0)
                            {
                                EdgeLine otherStart = other.bst();
                                EdgeLine otherStop = other.bsr();
                                if (otherStart == start && otherStop == stop)
                                {
                                    // When D() values tie, other gets A(0), so the result reached
                                    // first in the outer loop is the one kept.
                                    if (score < otherScore)
                                    {
                                        result.A(0);
                                    }
                                    else
                                    {
                                        other.A(0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            ArrayList kept = new ArrayList();
            foreach (object item in this.results)
            {
                D05 result = (D05)item;
                if (result.D() != 0)
                {
                    kept.Add(result);
                }
            }
            this.results = kept;
        }

        /// <summary>
        /// Turns each code into a char with Convert.ToChar to build the text; an empty list gives
        /// an empty string. If a result with the same start and stop accepts that text through bsw,
        /// it is updated with tz; otherwise a new D05 is appended.
        /// </summary>
        internal D05 cj(ArrayList codes, EdgeLine start, EdgeLine stop)
        {
            string text = "";
            foreach (object code in codes)
            {
                text += Convert.ToChar(code);
            }
            D05 result = null;
            bool isNew = true;
            // The search runs from the newest result back, so the latest match is the one updated.
            for (int k = this.results.Count - 1; k >= 0; k--)
            {
                result = (D05)this.results[k];
                if (result.bst() == start && result.bsr() == stop && result.bsw(text))
                {
                    result.tz(text);
                    isNew = false;
                    break;
                }
            }
            if (isNew)
            {
                result = new D05(text, start, stop, ch);
                this.results.Add(result);
            }
            return result;
        }

        /// <summary>
        /// For each pair k &lt; j whose tx() values pass brq and which pass bsv, sets the entry
        /// with the lower D() to null; a tie nulls entry k. The list keeps its count.
        /// </summary>
        internal void cq()
        {
            for (int k = 0; k < this.results.Count; k += 1)
            {
                D05 result = (D05)this.results[k];
                if (result != null)
                {
                    for (int j = k + 1; j < this.results.Count; j += 1)
                    {
                        D05 other = (D05)this.results[j];
                        if (other != null && result.tx().brq(other.tx()) && result.bsv(other))
                        {
                            if (result.D() > other.D())
                            {
                                this.results[j] = null;
                            }
                            else
                            {
                                this.results[k] = null;
                            }
                        }
                    }
                }
            }
        }
    }
}
