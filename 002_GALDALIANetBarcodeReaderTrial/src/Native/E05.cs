/*
 * Models a straight segment as two mutable point objects and works on the infinite line through
 * them. aaf() gives the integer bounding box, and aaf(F06) gives a point's distance to the line
 * via Project. aag(int, int) shifts both ends, and aaf(A07) moves the ends to where the line meets
 * a rectangle's edges. aaf(E05) lengthens the segment to cover another segment's projected ends.
 * Every mutator writes into start and end, and the accessors return or adjust them. Overloads
 * share names but differ in effect, so the parameter types pick the operation.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class E05
    {
        /// <summary>
        /// デコードエンジンの実装に用いられます
        /// </summary>
        public E05(double x0, double y0, double x1, double y1)
        {
            start = new F06(x0, y0);
            end = new F06(x1, y1);
        }

        /// <summary>
        /// adt serves as the horizontal and adu as the vertical coordinate throughout, as in
        /// Project and the bounding box.
        /// </summary>
        private F06 start;
        private F06 end;

        /// <summary>
        /// Returns the bounding rectangle of the segment.
        /// </summary>
        internal A07 aaf()
        {
            // Coordinates are truncated to int before taking min and difference; for example,
            // start (3.7, 10.2) and end (8.9, 1.5) give left 3, top 1, width 5, height 9.
            int left = System.Math.Min((int)this.aaj(), (int)this.aal());
            int top = System.Math.Min((int)this.aag(), (int)this.aam());
            int width = System.Math.Abs((int)this.aaj() - (int)this.aal());
            int height = System.Math.Abs((int)this.aag() - (int)this.aam());
            return new A07(left, top, width, height);
        }

        /// <summary>
        /// Returns the distance between the point and its projection onto the line.
        /// </summary>
        internal double aaf(F06 point)
        {
            // Measures to the infinite line, not the segment, so a point beyond an end still gets
            // its perpendicular distance; adv is used here as the distance between two points.
            return Project(point).adv(point);
        }

        private F06 Project(F06 point)
        {
            // Orthogonal projection onto the line through start and end, with d = start - end: x =
            // (dy^2 sx + dx^2 px + dx dy (py - sy)) / |d|^2, and y likewise. Start and end must
            // differ, or the denominator is zero. For example, line (0,0)-(10,0) and point (4,3)
            // give dx -10, dy 0 and the projection (4,0), at distance 3.
            double num = start.adt - end.adt;
            double num2 = start.adu - end.adu;
            double num3 = num * num;
            double num4 = num2 * num2;
            double num5 = num * num2;
            double num6 = num3 + num4;
            double x = (num4 * start.adt + num3 * point.adt + num5 * (point.adu - start.adu)) / num6;
            double y = (num3 * start.adu + num4 * point.adu + num5 * (point.adt - start.adt)) / num6;
            return new F06(x, y);
        }

        /// <summary>
        /// Moves the segment by the given offset.
        /// </summary>
        internal void aag(int dx, int dy)
        {
            // Shifts both ends, so length and direction stay the same.
            start.adt += dx;
            start.adu += dy;
            end.adt += dx;
            end.adu += dy;
        }

        /// <summary>
        /// Clips the line to the edges of the given rectangle.
        /// </summary>
        internal void aaf(A07 bounds)
        {
            // These copies keep the original coordinates for every intersection below; start and
            // end are overwritten only at the very end.
            F06 newStart = new F06(start.adt, start.adu);
            F06 newEnd = new F06(this.end.adt, this.end.adu);

            // Cases split by direction: the new start goes to an edge on the side the segment
            // comes from and the new end to one it heads toward, so orientation is kept. Ends move
            // to the boundary even from inside, which lengthens the segment.
            if (this.start.adt < this.end.adt)
            {
                if (this.start.adu < this.end.adu)
                {
                    // Each crossing comes from the line through end, for example yAtLeft = end.y -
                    // (end.x - left) * dy / dx. With bounds left 0, top 0, width 100, height 50
                    // and segment (10,10)-(20,20), yAtLeft 0 and xAtTop 0 give start (0,0),
                    // yAtRight 100 is out of range, and xAtBottom 50 gives end (50,50).
                    double yAtLeft = this.end.adu - (this.end.adt - (double)bounds.fr) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtTop = this.end.adt - (this.end.adu - (double)bounds.fs) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);
                    double yAtRight = this.end.adu - (this.end.adt - (double)(bounds.fr + bounds.ft)) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtBottom = this.end.adt - (this.end.adu - (double)(bounds.fs + bounds.fu)) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);

                    // Later checks override earlier ones, so when both the left and the top
                    // crossing lie on their edges, the top one sets the start.
                    if (yAtLeft >= (double)bounds.fs && yAtLeft <= (double)(bounds.fs + bounds.fu))
                        newStart = new F06((double)bounds.fr, yAtLeft);

                    if (xAtTop >= (double)bounds.fr && xAtTop <= (double)(bounds.fr + bounds.ft))
                        newStart = new F06(xAtTop, (double)bounds.fs);

                    if (yAtRight >= (double)bounds.fs && yAtRight <= (double)(bounds.fs + bounds.fu))
                        newEnd = new F06((double)(bounds.fr + bounds.ft), yAtRight);

                    if (xAtBottom >= (double)bounds.fr && xAtBottom <= (double)(bounds.fr + bounds.ft))
                        newEnd = new F06(xAtBottom, (double)(bounds.fs + bounds.fu));
                }
                else if (this.start.adu > this.end.adu)
                {
                    // With falling adu, the start goes to the left or bottom edge and the end to
                    // the right or top edge.
                    double yAtLeft = this.end.adu - (this.end.adt - (double)bounds.fr) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtBottom = this.end.adt - (this.end.adu - (double)(bounds.fs + bounds.fu)) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);
                    double yAtRight = this.end.adu - (this.end.adt - (double)(bounds.fr + bounds.ft)) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtTop = this.end.adt - (this.end.adu - (double)bounds.fs) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);

                    if (yAtLeft >= (double)bounds.fs && yAtLeft <= (double)(bounds.fs + bounds.fu))
                        newStart = new F06((double)bounds.fr, yAtLeft);

                    if (xAtBottom >= (double)bounds.fr && xAtBottom <= (double)(bounds.fr + bounds.ft))
                        newStart = new F06(xAtBottom, (double)(bounds.fs + bounds.fu));

                    if (yAtRight >= (double)bounds.fs && yAtRight <= (double)(bounds.fs + bounds.fu))
                        newEnd = new F06((double)(bounds.fr + bounds.ft), yAtRight);

                    if (xAtTop >= (double)bounds.fr && xAtTop <= (double)(bounds.fr + bounds.ft))
                        newEnd = new F06(xAtTop, (double)bounds.fs);
                }
                else
                {
                    // Horizontal line: only left and right crossings are computed, which avoids
                    // dividing by the zero adu difference.
                    double yAtLeft = this.end.adu - (this.end.adt - (double)bounds.fr) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double yAtRight = this.end.adu - (this.end.adt - (double)(bounds.fr + bounds.ft)) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);

                    if (yAtLeft >= (double)bounds.fs && yAtLeft <= (double)(bounds.fs + bounds.fu))
                        newStart = new F06((double)bounds.fr, yAtLeft);

                    if (yAtRight >= (double)bounds.fs && yAtRight <= (double)(bounds.fs + bounds.fu))
                        newEnd = new F06((double)(bounds.fr + bounds.ft), yAtRight);
                }
            }
            else if (this.start.adt > this.end.adt)
            {
                // Leftward lines mirror the cases above: the start goes to the right edge or to
                // the top or bottom edge it comes from, and the end goes to the left edge or the
                // opposite one.
                if (this.start.adu < this.end.adu)
                {
                    double yAtRight = this.end.adu - (this.end.adt - (double)(bounds.fr + bounds.ft)) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtTop = this.end.adt - (this.end.adu - (double)bounds.fs) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);
                    double yAtLeft = this.end.adu - (this.end.adt - (double)bounds.fr) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtBottom = this.end.adt - (this.end.adu - (double)(bounds.fs + bounds.fu)) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);

                    if (yAtRight >= (double)bounds.fs && yAtRight <= (double)(bounds.fs + bounds.fu))
                        newStart = new F06((double)(bounds.fr + bounds.ft), yAtRight);

                    if (xAtTop >= (double)bounds.fr && xAtTop <= (double)(bounds.fr + bounds.ft))
                        newStart = new F06(xAtTop, (double)bounds.fs);

                    if (yAtLeft >= (double)bounds.fs && yAtLeft <= (double)(bounds.fs + bounds.fu))
                        newEnd = new F06((double)bounds.fr, yAtLeft);

                    if (xAtBottom >= (double)bounds.fr && xAtBottom <= (double)(bounds.fr + bounds.ft))
                        newEnd = new F06(xAtBottom, (double)(bounds.fs + bounds.fu));
                }
                else if (this.start.adu > this.end.adu)
                {
                    double yAtRight = this.end.adu - (this.end.adt - (double)(bounds.fr + bounds.ft)) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtBottom = this.end.adt - (this.end.adu - (double)(bounds.fs + bounds.fu)) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);
                    double yAtLeft = this.end.adu - (this.end.adt - (double)bounds.fr) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double xAtTop = this.end.adt - (this.end.adu - (double)bounds.fs) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);

                    if (yAtRight >= (double)bounds.fs && yAtRight <= (double)(bounds.fs + bounds.fu))
                        newStart = new F06((double)(bounds.fr + bounds.ft), yAtRight);

                    if (xAtBottom >= (double)bounds.fr && xAtBottom <= (double)(bounds.fr + bounds.ft))
                        newStart = new F06(xAtBottom, (double)(bounds.fs + bounds.fu));

                    if (yAtLeft >= (double)bounds.fs && yAtLeft <= (double)(bounds.fs + bounds.fu))
                        newEnd = new F06((double)bounds.fr, yAtLeft);

                    if (xAtTop >= (double)bounds.fr && xAtTop <= (double)(bounds.fr + bounds.ft))
                        newEnd = new F06(xAtTop, (double)bounds.fs);
                }
                else
                {
                    double yAtRight = this.end.adu - (this.end.adt - (double)(bounds.fr + bounds.ft)) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);
                    double yAtLeft = this.end.adu - (this.end.adt - (double)bounds.fr) * (this.end.adu - this.start.adu) / (this.end.adt - this.start.adt);

                    if (yAtRight >= (double)bounds.fs && yAtRight <= (double)(bounds.fs + bounds.fu))
                        newStart = new F06((double)(bounds.fr + bounds.ft), yAtRight);

                    if (yAtLeft >= (double)bounds.fs && yAtLeft <= (double)(bounds.fs + bounds.fu))
                        newEnd = new F06((double)bounds.fr, yAtLeft);
                }
            }
            else if (this.start.adu < this.end.adu)
            {
                // Vertical line: only top and bottom crossings are computed, which avoids dividing
                // by the zero adt difference.
                double xAtTop = this.end.adt - (this.end.adu - (double)bounds.fs) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);
                double xAtBottom = this.end.adt - (this.end.adu - (double)(bounds.fs + bounds.fu)) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);

                if (xAtTop >= (double)bounds.fr && xAtTop <= (double)(bounds.fr + bounds.ft))
                    newStart = new F06(xAtTop, (double)bounds.fs);

                if (xAtBottom >= (double)bounds.fr && xAtBottom <= (double)(bounds.fr + bounds.ft))
                    newEnd = new F06(xAtBottom, (double)(bounds.fs + bounds.fu));
            }
            else if (this.start.adu > this.end.adu)
            {
                double xAtBottom = this.end.adt - (this.end.adu - (double)(bounds.fs + bounds.fu)) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);
                double xAtTop = this.end.adt - (this.end.adu - (double)bounds.fs) * (this.end.adt - this.start.adt) / (this.end.adu - this.start.adu);

                if (xAtBottom >= (double)bounds.fr && xAtBottom <= (double)(bounds.fr + bounds.ft))
                    newStart = new F06(xAtBottom, (double)(bounds.fs + bounds.fu));

                if (xAtTop >= (double)bounds.fr && xAtTop <= (double)(bounds.fr + bounds.ft))
                    newEnd = new F06(xAtTop, (double)bounds.fs);
            }
            else
                return;

            // An end whose crossings all fall outside the rectangle's edge spans keeps its old
            // position; a zero-length segment has already returned unchanged above.
            this.start.adt = newStart.adt;
            this.start.adu = newStart.adu;
            this.end.adt = newEnd.adt;
            this.end.adu = newEnd.adu;
        }

        /// <summary>
        /// Extends the segment by the projections of the other segment's end points.
        /// </summary>
        internal void aaf(E05 other)
        {
            // The second call works on the segment as already lengthened by the first.
            this.Extend(other.aai());
            this.Extend(other.aak());
        }

        private void Extend(F06 point)
        {
            // Compares the projection p's distances to each end with the current length. If p is
            // farther from start than both the length and end, it lies beyond end, so end moves to
            // p; the mirror case moves start; a p between the ends changes nothing. For example,
            // (0,0)-(10,0) and point (15,2) give p (15,0) with distances 15, 5 and 10, so end
            // becomes (15,0).
            F06 p = this.Project(point);
            double num = p.adv(this.start);
            double num2 = p.adv(this.end);
            double num3 = this.start.adv(this.end);

            if (num > num3 && num > num2)
            {
                this.end.adt = p.adt;
                this.end.adu = p.adu;
            }
            else
            {
                if (num2 > num3 && num2 > num)
                {
                    this.start.adt = p.adt;
                    this.start.adu = p.adu;
                }
            }
        }

        /// <summary>
        /// Returns the start point object, whereas aai(double) below writes the end's adt.
        /// </summary>
        internal F06 aai()
        {
            return this.start;
        }

        internal double aaj()
        {
            return this.start.adt;
        }

        /// <summary>
        /// Unlike aaf() and aaf(F06), this overload writes the start's adt.
        /// </summary>
        internal void aaf(double value)
        {
            this.start.adt = value;
        }

        /// <summary>
        /// Reads the start's adu, whereas aag(int, int) shifts the whole segment.
        /// </summary>
        internal double aag()
        {
            return this.start.adu;
        }

        internal void aah(double value)
        {
            this.start.adu = value;
        }

        internal F06 aak()
        {
            return this.end;
        }

        internal double aal()
        {
            return this.end.adt;
        }

        /// <summary>
        /// Sets the end's adt, although aai() returns the start point.
        /// </summary>
        internal void aai(double value)
        {
            this.end.adt = value;
        }

        internal double aam()
        {
            return this.end.adu;
        }

        /// <summary>
        /// Sets the end's adu, whereas aak() returns the end point.
        /// </summary>
        internal void aak(double value)
        {
            this.end.adu = value;
        }
    }
}
