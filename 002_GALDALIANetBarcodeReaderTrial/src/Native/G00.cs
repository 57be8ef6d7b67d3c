/*
 * Maps grid coordinates to pixel positions in an image. Version 1 interpolates directly from the
 * three finder points. Other versions build a square grid of reference cells in the constructor,
 * seed three corners from the finders, and predict every other cell's image position from
 * neighbours already placed, using a local affine fit. Each prediction is refined by searching the
 * image for a pattern of below- and above-threshold samples. Cells are filled in a fixed order
 * because each prediction reads cells placed earlier, and agk answers later queries by bilinear
 * interpolation between the four surrounding cells.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	using System;

	internal class G00
	{
		/// <summary>
		/// Picks the mapping. Version 1 uses Map_Finders and leaves grid null, and 7 and above
		/// search axis coordinates in Map_Grid.
		/// </summary>
		private int version;
		/// <summary>
		/// Sampled through gk, where a value below threshold counts as a hit in both the pattern
		/// score and the centroid step.
		/// </summary>
		private A011 image;
		private int threshold;
		private B03 finder1;
		private B03 finder2;
		private B03 finder3;
		/// <summary>
		/// Indexed [y][x] (row, then column). Each cell pairs a grid coordinate read through fz()
		/// with an image position read through brs().
		/// </summary>
		private A08[][] grid;

        public G00(int ver, A011 mgr, int color, B03 finPt1, B03 finPt2, B03 finPt3)
        {
            version = ver;
            image = mgr;
            threshold = color;
            finder1 = finPt1;
            finder2 = finPt2;
            finder3 = finPt3;
            // Version 1 stops here, so grid stays null and agk never reads it.
            if (ver == 1) return;
            int modules = D03.tf(ver);
            grid = new A08[modules][];
            int j;
            for (j = 0; j < modules; j++)
            {
                grid[j] = new A08[modules];
            }
            for (int y = 0; y < modules; y++)
                for (int x = 0; x < modules; x++)
                    grid[y][x] = new A08(D03.tg(ver, x, y));
            // The three corners get the finder positions. These are the only cells seeded
            // directly, and every later Fix_Corner call derives from them.
            grid[0][0] = new A08(D03.tg(ver, 0, 0));
            grid[0][modules - 1] = new A08(D03.tg(ver, modules - 1, 0));
            grid[modules - 1][0] = new A08(D03.tg(ver, 0, modules - 1));
            grid[0][0].fz(finPt1.kv());
            grid[0][modules - 1].fz(finPt2.kv());
            grid[modules - 1][0].fz(finPt3.kv());
            if (ver < 7)
            {
                // This branch relies on the seeded corners being [0][1] and [1][0], that is a
                // two-by-two grid, so only [1][1] needs predicting.
                Fix_Corner(grid[1][1], grid[0][0], grid[0][1], grid[1][0], true);
            }
            else
            {
                // The neighbours of [0][0] are placed first from the far corners, because no
                // nearer cell has a position yet.
                Fix_Corner(grid[0][1], grid[0][0], grid[0][modules - 1], grid[modules - 1][0], true);
                Fix_Corner(grid[1][0], grid[0][0], grid[0][modules - 1], grid[modules - 1][0], true);
                Fix_Corner(grid[1][1], grid[0][0], grid[0][1], grid[1][0], true);
                // Grows the placed region one layer l at a time. It places edge cells [0][l] and
                // [l][0], then [k][l] and [l][k] for k < l, then the diagonal [l][l]. Each call
                // reads only cells placed earlier in this order. At l = modules-1 the edge cells
                // are the seeded corners, so neither edge branch runs.
                for (int l = 2; l < modules; l++)
                {
                    // Next to the far corner, the seeded cell at l+1 serves as a reference in
                    // place of a cell two steps back.
                    if (l == modules - 2)
                    {
                        Fix_Corner(grid[0][l], grid[0][l - 1], grid[0][l + 1], grid[1][l - 1], true);
                        Fix_Corner(grid[l][0], grid[l - 1][0], grid[l + 1][0], grid[l - 1][1], true);
                    }
                    else if (l < modules - 2)
                    {
                        Fix_Corner(grid[0][l], grid[0][l - 1], grid[1][l - 2], grid[1][l - 1], true);
                        Fix_Corner(grid[l][0], grid[l - 1][0], grid[l - 2][1], grid[l - 1][1], true);
                    }
                    for (int k = 1; k < l; k++)
                    {
                        Fix_Corner(grid[k][l], grid[k - 1][l - 1], grid[k - 1][l], grid[k][l - 1], true);
                        Fix_Corner(grid[l][k], grid[l - 1][k - 1], grid[l - 1][k], grid[l][k - 1], true);
                    }
                    Fix_Corner(grid[l][l], grid[l - 1][l - 1], grid[l - 1][l], grid[l][l - 1], true);
                }
            }
            // Each seeded corner (or [1][1] below version 7) is replaced by a new cell whose grid
            // coordinate is shifted by 3 per axis, toward the interior for the three corners. The
            // new cell is placed by affine prediction only (adjust false), with the old cell as
            // the fixed reference.
            A08 adjustedCorner;
            if (ver < 7)
            {
                adjustedCorner = new A08(new I01(grid[1][1].fz().axm + 3, grid[1][1].fz().axn + 3));
                Fix_Corner(adjustedCorner, grid[1][1], grid[0][1], grid[1][0], false);
                grid[1][1] = adjustedCorner;
                return;
            }
            adjustedCorner = new A08(new I01(grid[0][0].fz().axm + 3, grid[0][0].fz().axn + 3));
            Fix_Corner(adjustedCorner, grid[0][0], grid[0][1], grid[1][0], false);
            grid[0][0] = adjustedCorner;
            adjustedCorner = new A08(new I01(grid[0][modules - 1].fz().axm - 3, grid[0][modules - 1].fz().axn + 3));
            Fix_Corner(adjustedCorner, grid[0][modules - 1], grid[0][modules - 2], grid[1][modules - 1], false);
            grid[0][modules - 1] = adjustedCorner;
            adjustedCorner = new A08(new I01(grid[modules - 1][0].fz().axm + 3, grid[modules - 1][0].fz().axn - 3));
            Fix_Corner(adjustedCorner, grid[modules - 1][0], grid[modules - 2][0], grid[modules - 1][1], false);
            grid[modules - 1][0] = adjustedCorner;
        }

        /// <summary>
        /// Predicts center's image position from three reference cells. The grid offsets of x_B and
        /// y_B from fixed_B, together with their image offsets, form a 2×2 linear system solved by
        /// Cramer's rule. With adjust false that prediction is final. Otherwise a spiral search,
        /// and possibly a centroid step, replace it. The references must not be collinear in grid
        /// space, or det is zero.
        /// </summary>
        private void Fix_Corner(A08 center, A08 fixed_B, A08 x_B, A08 y_B, bool adjust)
        {
            int fixed_B_y = fixed_B.fz().axm;
            int fixed_B_x = fixed_B.fz().axn;
            double dy_diff0 = y_B.fz().axm - fixed_B_y;
            double dy_diff1 = x_B.fz().axm - fixed_B_y;
            double dx_diff0 = y_B.fz().axn - fixed_B_x;
            double dx_diff1 = x_B.fz().axn - fixed_B_x;
            double det = dy_diff0 * dx_diff1 - dx_diff0 * dy_diff1;
            double img_fixed_B_y = fixed_B.brs().adt;
            double img_fixed_B_x = fixed_B.brs().adu;
            double scale_y0 = y_B.brs().adt - img_fixed_B_y;
            double scale_x0 = y_B.brs().adu - img_fixed_B_x;
            double scale_y1 = x_B.brs().adt - img_fixed_B_y;
            double scale_x1 = x_B.brs().adu - img_fixed_B_x;
            // Worked example: fixed at grid (0,0) and image (100,100), y_B at grid (10,0) and
            // image (150,100), x_B at grid (0,10) and image (100,150). This gives det 100, M3x3_1
            // = 5, M3x3_5 = 5 and the others 0, so a center at grid (4,2) is predicted at
            // (120,110).
            double M3x3_1 = (scale_y0 * dx_diff1 - scale_y1 * dx_diff0) / det;
            double M3x3_2 = (scale_y1 * dy_diff0 - scale_y0 * dy_diff1) / det;
            double M3x3_4 = (scale_x0 * dx_diff1 - scale_x1 * dx_diff0) / det;
            double M3x3_5 = (scale_x1 * dy_diff0 - scale_x0 * dy_diff1) / det;
            int y = center.fz().axm - fixed_B_y;
            int x = center.fz().axn - fixed_B_x;
            double points_1_adj = img_fixed_B_y + M3x3_1 * y + M3x3_2 * x;
            double points_2_adj = img_fixed_B_x + M3x3_4 * y + M3x3_5 * x;
            center.fz(new F06(points_1_adj, points_2_adj));
            if (!adjust)
            {
                return;
            }
            // Sample positions form a 5×5 lattice, one grid unit apart, around the predicted
            // point, computed with the same affine map.
            F06[][] rawPoints = new F06[5][];
            int j;
            for (j = 0; j < 5; j++)
            {
                rawPoints[j] = new F06[5];
            }
            for (int k = -2; k <= 2; k++)
            {
                for (int l = -2; l <= 2; l++)
                {
                    rawPoints[2 + k][2 + l] = new F06(img_fixed_B_y + M3x3_1 * (y + l) + M3x3_2 * (x + k), img_fixed_B_x + M3x3_4 * (y + l) + M3x3_5 * (x + k));
                }
            }
            int dir = 1;
            int cnt = 0;
            int cntDir = 0;
            double dRow = 0;
            double dCol = 0;
            F06 maxPoint = null;
            int maxScore = int.MinValue;
            do
            {
                // A below-threshold sample scores +1 on the outer ring or at the centre. An
                // at-or-above-threshold sample scores +1 on the inner ring of eight. Anything else
                // scores −1, so 25 means every sample matches.
                int score = 0;
                for (int n = -2; n <= 2; n++)
                {
                    for (int m = -2; m <= 2; m++)
                    {
                        bool p = (image.gk((int)(rawPoints[2 + n][2 + m].adt + dRow), (int)(rawPoints[2 + n][2 + m].adu + dCol)) < threshold);
                        if (p && (n == -2 || n == 2 || m == -2 || m == 2 || (m == 0 && n == 0)))
                        {
                            ++score;
                            continue;
                        }
                        if (!p && n >= -1 && n <= 1 && m >= -1 && m <= 1 && (m != 0 || n != 0))
                        {
                            ++score;
                            continue;
                        }
                        --score;
                    }
                }
                // Strict > keeps the first offset reaching the best score. The first pass always
                // beats int.MinValue, so maxPoint is never null after the loop.
                if (score > maxScore)
                {
                    maxScore = score;
                    maxPoint = new F06(points_1_adj + dRow, points_2_adj + dCol);
                }
                if (score == 25)
                {
                    break;
                }
                // Walks a square spiral in half-unit steps along the two affine axes. cntDir
                // cycles through four directions and the run length dir grows after every second
                // turn, giving runs of 1,1,2,2,…,6,6. The loop ends once dir reaches 7.
                cnt = cnt + 1;
                if (cnt > dir)
                {
                    cnt = 1;
                    cntDir = cntDir + 1;
                    if (cntDir == 4)
                    {
                        cntDir = 0;
                    }
                    if (cntDir % 2 == 0)
                    {
                        ++dir;
                    }
                }
                if (cntDir == 0)
                {
                    dRow += M3x3_1 / 2.0;
                    dCol += M3x3_4 / 2.0;
                }
                else if (cntDir == 1)
                {
                    dRow -= M3x3_2 / 2.0;
                    dCol -= M3x3_5 / 2.0;
                }
                else if (cntDir == 2)
                {
                    dRow -= M3x3_1 / 2.0;
                    dCol -= M3x3_4 / 2.0;
                }
                else if (cntDir == 3)
                {
                    dRow += M3x3_2 / 2.0;
                    dCol += M3x3_5 / 2.0;
                }
            }
            while (dir < 7);
            // r is the largest absolute transform coefficient. Only when it exceeds 3 is the best
            // point moved to the mean position of below-threshold pixels in a box spanning adt ± r
            // and adu ± r. Integer division truncates that mean.
            double r = Math.Max(Math.Abs(M3x3_1), Math.Abs(M3x3_2));
            r = Math.Max(Math.Abs(r), Math.Abs(M3x3_4));
            r = Math.Max(Math.Abs(r), Math.Abs(M3x3_5));
            if (r > 3)
            {
                int minRow = (int)(maxPoint.adu - r);
                int maxRow = (int)(maxPoint.adu + r);
                int minCol = (int)(maxPoint.adt - r);
                int maxCol = (int)(maxPoint.adt + r);
                int cnt2 = 0;
                int row_t = 0;
                int col_t = 0;
                for (int i4 = minRow; i4 <= maxRow; i4++)
                {
                    for (int i3 = minCol; i3 <= maxCol; i3++)
                    {
                        if (image.gk(i3, i4) < threshold)
                        {
                            row_t += i3;
                            col_t += i4;
                            cnt2++;
                        }
                    }
                }
                // With no below-threshold pixel in the box, the spiral result stands.
                if (cnt2 > 0)
                {
                    maxPoint.adt = row_t / cnt2;
                    maxPoint.adu = col_t / cnt2;
                }
            }
            center.fz(maxPoint);
        }

        /// <summary>
        /// Writes the image position for grid coordinate a into b and returns b, so a caller's b is
        /// overwritten, and a null b becomes a new I01. c matters only on the version-1 path.
        /// </summary>
        internal I01 agk(I01 a, I01 b, I01 c)
        {
            if (b == null)
            {
                b = new I01(0, 0);
            }
            if (version == 1)
            {
                return Map_Finders(a, b, c);
            }
            return Map_Grid(a, b);
        }

        /// <summary>
        /// Picks the cell whose lower axis values lie below a, then interpolates bilinearly between
        /// its four corners, extrapolating when fractions fall outside 0–1. Below version 7 the
        /// cell is always [0][0].
        /// </summary>
        private I01 Map_Grid(I01 a, I01 b)
        {
            int x = 0;
            int y = 0;
            if (version >= 7)
            {
                int[] coordinates = D03.tg(version);
                // Searching down from Length-2 never picks the last index, so x+1 stays within
                // coordinates. With axis values 6, 22, 38, a.axm = 30 gives x = 1. A value of 6 or
                // less matches nothing and leaves x at 0.
                for (int i4 = coordinates.Length - 2; i4 >= 0; i4--)
                {
                    if (a.axm > coordinates[i4])
                    {
                        x = i4;
                        break;
                    }
                }
                for (int i3 = coordinates.Length - 2; i3 >= 0; i3--)
                {
                    if (a.axn > coordinates[i3])
                    {
                        y = i3;
                        break;
                    }
                }
            }
            A08 pointLT = grid[y][x];
            A08 pointRT = grid[y][x + 1];
            A08 pointLB = grid[y + 1][x];
            A08 pointRB = grid[y + 1][x + 1];
            // dRow is the fraction along the first coordinate from LT to RT, and dCol the fraction
            // along the second from LT to LB. For example, LT at 22 and RT at 38 with a.axm = 30
            // gives dRow 0.5.
            double dRow = (a.axm - pointLT.fz().axm) / (double)(pointRT.fz().axm - pointLT.fz().axm);
            double dCol = (a.axn - pointLT.fz().axn) / (double)(pointLB.fz().axn - pointLT.fz().axn);
            double aaa = (pointLT.brs().adt * (1 - dRow) + pointRT.brs().adt * dRow) * (1 - dCol) + (pointLB.brs().adt * (1 - dRow) + pointRB.brs().adt * dRow) * dCol;
            double bbb = (pointLT.brs().adu * (1 - dCol) + pointLB.brs().adu * dCol) * (1 - dRow) + (pointRT.brs().adu * (1 - dCol) + pointRB.brs().adu * dCol) * dRow;
            // The casts truncate toward zero.
            b.axm = (int)aaa;
            b.axn = (int)bbb;
            return b;
        }

        /// <summary>
        /// A linear map from the finder positions: grid value 3 lands on finder1, and each dmodul
        /// grid units along an axis adds one finder-to-finder vector. bstd chooses which vector the
        /// first coordinate follows, according to whether finder2 lies more along adt or along adu
        /// from finder1.
        /// </summary>
        private I01 Map_Finders(I01 a, I01 b, I01 c)
        {
            double difx = finder2.kv().adt - finder1.kv().adt;
            double dify = finder2.kv().adu - finder1.kv().adu;
            bool bstd = Math.Abs(difx) > Math.Abs(dify);
            // For version 1, dmodul is 14. With bstd true, a = (17,3) gives x = finder1.adt +
            // difx1 and y = finder1.adu + difx2, which is exactly finder2.
            double dmodul = version * 4 + 10;
            double x = finder1.kv().adt;
            double y = finder1.kv().adu;
            double difx1 = 0, dify1 = 0;
            if (bstd)
            {
                difx1 = finder2.kv().adt - finder1.kv().adt;
                double difx2 = finder2.kv().adu - finder1.kv().adu;
                double dify2 = finder3.kv().adt - finder1.kv().adt;
                dify1 = finder3.kv().adu - finder1.kv().adu;

                x += ((a.axm - 3) * difx1 + (a.axn - 3) * dify2) / dmodul;
                y += ((a.axn - 3) * dify1 + (a.axm - 3) * difx2) / dmodul;
            }
            else
            {
                difx1 = finder3.kv().adt - finder1.kv().adt;
                double difx2 = finder3.kv().adu - finder1.kv().adu;
                double dify2 = finder2.kv().adt - finder1.kv().adt;
                dify1 = finder2.kv().adu - finder1.kv().adu;

                x += ((a.axn - 3) * difx1 + (a.axm - 3) * dify2) / dmodul;
                y += ((a.axm - 3) * dify1 + (a.axn - 3) * difx2) / dmodul;
            }
            // c adds a correction that grows with the distance from grid value 3, scaled by difx1
            // or dify1 and divided by 2·dmodul·radj (radj is 21 for version 1).
            if (c != null)
            {
                double radj = version * 4 + 17;
                x += (c.axm * difx1 * (a.axm - 3)) / (dmodul * radj * 2);
                y += (c.axn * dify1 * (a.axn - 3)) / (dmodul * radj * 2);
            }
            b.axm = (int)x;
            b.axn = (int)y;
            return b;
        }
	}
}
