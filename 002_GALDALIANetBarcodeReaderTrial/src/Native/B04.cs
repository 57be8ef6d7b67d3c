using System;
using System.Collections;
using ZXing;
using ZXing.Common;
using ZXing.PDF417.Internal;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// PDF417 reader. The rows are scanned for the start pattern (8 1 1 1 1 1 1 3) and the stop pattern
    /// (7 1 1 3 1 1 1 2 1); A011 pairs their edges and hands each pair (a start edge alone when no stop
    /// pattern lies across from it) to e2PVZ, which thresholds the image between them, turned so that
    /// the rows read from left to right, and has ZXing.Net's PDF417 decoder read the codewords between
    /// the patterns (clusters, error correction and compaction).
    /// </summary>
    class B04 : A01
    {
        private static readonly int[] StartPattern = { 8, 1, 1, 1, 1, 1, 1, 3 };
        private static readonly int[] StopPattern = { 7, 1, 1, 3, 1, 1, 1, 2, 1 };
        private A011 image;

        public B04()
        {
            ch = 8;
        }

        internal override int AonGa(int elementCount)
        {
            return -1;
        }

        internal override bool K5h61Z()
        {
            return false;
        }

        internal override double Ye4Gy()
        {
            return 0.0;
        }

        internal override double cl()
        {
            return 0.0;
        }

        internal override int ck(int x, int y, int count, int[] widths, int angle, int threshold)
        {
            int minWidth = Int16.MaxValue;
            for (int pos = widths[0] == 0 ? 3 : 1; pos + 8 <= count; pos += 2)
            {
                int total = Matches(widths, pos, StartPattern);
                if (total > 0 && (pos == 1 || widths[pos - 1] * 17 > total * 3 / 2))
                {
                    cj(x, y, widths, pos, 8, angle, 0, true, threshold);
                    minWidth = Math.Min(minWidth, total);
                }
                total = pos + 9 <= count ? Matches(widths, pos, StopPattern) : 0;
                if (total > 0 && (pos + 9 == count || widths[pos + 9] * 18 > total * 3 / 2))
                {
                    cj(x, y, widths, pos, 9, angle, 1, false, threshold);
                    minWidth = Math.Min(minWidth, total);
                }
            }
            return minWidth;
        }

        /// <summary>
        /// The width of the elements at offset when their edge-to-edge distances are those of the pattern, else 0.
        /// </summary>
        private static int Matches(int[] widths, int offset, int[] pattern)
        {
            int total = 0;
            for (int i = 0; i < pattern.Length; i++)
            {
                total += widths[offset + i];
            }
            int modules = pattern.Length == 8 ? 17 : 18;
            for (int i = 0; i + 1 < pattern.Length; i++)
            {
                if (((widths[offset + i] + widths[offset + i + 1]) * modules * 2 + total) / (total * 2) != pattern[i] + pattern[i + 1])
                {
                    return 0;
                }
            }
            return total;
        }

        /// <summary>
        /// Keeps the image for e2PVZ.
        /// </summary>
        internal void lh(A011 image, int[] history)
        {
            this.image = image;
        }

        internal override void e2PVZ(int count, int[] widths, EdgeLine start, EdgeLine stop)
        {
            // Image point = origin + (a, c) * u + (b, d) * v for the column u and row v of the symbol.
            int direction = start.btj();
            int a = direction == 90 ? 1 : direction == 270 ? -1 : 0;
            int d = a;
            int b = direction == 180 ? -1 : direction == 360 ? 1 : 0;
            int c = -b;
            // The image part taken: the edges with a margin, or without a stop pattern, room for 30 columns after the start.
            int margin = start.N() * 2;
            int far = stop == start ? start.N() * 32 : margin;
            double left = Math.Min(Math.Min(start.arj().adt, start.ari().adt), Math.Min(stop.arj().adt, stop.ari().adt)) - (a < 0 ? far : margin);
            double right = Math.Max(Math.Max(start.arj().adt, start.ari().adt), Math.Max(stop.arj().adt, stop.ari().adt)) + (a > 0 ? far : margin);
            double top = Math.Min(Math.Min(start.arj().adu, start.ari().adu), Math.Min(stop.arj().adu, stop.ari().adu)) - (c < 0 ? far : margin);
            double bottom = Math.Max(Math.Max(start.arj().adu, start.ari().adu), Math.Max(stop.arj().adu, stop.ari().adu)) + (c > 0 ? far : margin);
            int originX = (int)(a + b < 0 ? right : left);
            int originY = (int)(c + d < 0 ? bottom : top);
            int columns = (int)(a != 0 ? right - left : bottom - top) + 1;
            int rows = (int)(a != 0 ? bottom - top : right - left) + 1;
            BitMatrix matrix = new BitMatrix(columns, rows);
            int threshold = (start.f() + stop.f()) / 2;
            for (int v = 0; v < rows; v++)
            {
                for (int u = 0; u < columns; u++)
                {
                    if (image.gk(originX + a * u + b * v, originY + c * u + d * v) < threshold)
                    {
                        matrix[u, v] = true;
                    }
                }
            }
            ResultPoint[] startPoints = Corners(start, originX, originY, a, b, c, d, start.N());
            ResultPoint[] stopPoints = stop == start ? new ResultPoint[2] : Corners(stop, originX, originY, a, b, c, d, -stop.N());
            int startWidth = start.N();
            int stopWidth = stop == start ? startWidth : stop.N() * 17 / 18;
            DecoderResult result = PDF417ScanningDecoder.decode(matrix, startPoints[0], startPoints[1], stopPoints[0], stopPoints[1],
                Math.Min(startWidth, stopWidth), Math.Max(startWidth, stopWidth), null);
            if (result != null && result.Text.Length > 0)
            {
                cj(new ArrayList(result.Text.ToCharArray()), start, stop);
            }
        }

        /// <summary>
        /// Top and bottom end of an edge in symbol coordinates, moved along the rows by shift (from the
        /// outer side of the start or stop pattern to the codewords).
        /// </summary>
        private static ResultPoint[] Corners(EdgeLine edge, int originX, int originY, int a, int b, int c, int d, int shift)
        {
            F06[] ends = { edge.arj(), edge.ari() };
            ResultPoint[] points = new ResultPoint[2];
            for (int i = 0; i < 2; i++)
            {
                double x = ends[i].adt - originX;
                double y = ends[i].adu - originY;
                points[i] = new ResultPoint((float)(a * x + c * y + shift), (float)(b * x + d * y));
            }
            if (points[0].Y > points[1].Y)
            {
                Array.Reverse(points);
            }
            return points;
        }

        internal override string fvNS5(string text)
        {
            return text;
        }
    }
}
