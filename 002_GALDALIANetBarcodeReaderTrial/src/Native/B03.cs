/*
 * Pairs a start and a stop EdgeLine into one mark with a center point. kw(B03, B03) tests whether
 * this mark is the corner of a right isosceles triangle formed with two other marks, and if so
 * returns an orientation sign. kw(B03, ArrayList) checks whether other marks lie on both sides of
 * the segment to a second mark. The used flag is set by b() and read by ku().
 */
using System;
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class B03
	{
		private EdgeLine startMark;
		private EdgeLine stopMark;
		private F06 center;
		private bool used;
		public B03(EdgeLine start, EdgeLine stop)
		{
			A07 startBounds = start.btn();
			A07 stopBounds = stop.btn();
			A07 bounds = startBounds.fw(stopBounds);
			// Center is fr + ft/2 and fs + fu/2 of the union from fw; for example, fr 10 and ft 20
			// give 20.
			center = new F06(bounds.fr + bounds.ft / 2.0, bounds.fs + bounds.fu / 2.0);
			used = false;
			startMark = start;
			stopMark = stop;
		}
		internal void b()
		{
			used = true;
		}
		internal bool ku()
		{
			return used;
		}
		internal F06 kv()
		{
			return center;
		}
		internal EdgeLine kw()
		{
			return startMark;
		}
		internal EdgeLine bsl()
		{
			return stopMark;
		}
		internal int kw(B03 first, B03 second)
		{
			// The tolerance is the average of both marks' N() values. For example, N values of 4
			// and 6 give 5, so distances of 30 and 33 match, and the diagonal must then fall
			// within 5 of 42.
			double tolerance = (startMark.N() + stopMark.N()) / 2.0;
			double distanceFirst = center.adv(first.center);
			double distanceSecond = center.adv(second.center);
			if (Math.Abs(distanceFirst - distanceSecond) < tolerance)
			{
				double diagonal = second.center.adv(first.center);
				if (Math.Abs(diagonal - 1.4 * distanceFirst) < tolerance)
				{
					double dx1 = first.center.adt - center.adt;
					double dy1 = first.center.adu - center.adu;
					double dx2 = second.center.adt - center.adt;
					double dy2 = second.center.adu - center.adu;
					// For example, first at (+30, 0) and second at (0, +30) from this center give
					// dx1*dy2 = 900 > 0, so the result is 1. A result of 0 means no corner was
					// found.
					if (Math.Abs(dx1) > Math.Abs(dy1))
					{
						if (!(dx1 * dy2 > 0.0))
						{
							return -1;
						}
						return 1;
					}
					if (!(dy1 * dx2 > 0.0))
					{
						return 1;
					}
					return -1;
				}
			}
			return 0;
		}
		internal bool kw(B03 other, ArrayList candidates)
		{
			// With three or fewer candidates, true is returned without any checks.
			if (candidates.Count <= 3)
			{
				return true;
			}
			// Two-thirds of the vector from other to this, turned 90 degrees, builds one
			// quadrilateral on each side of the segment. For example, this at (0,0) and other at
			// (30,0) give sideA from (0,0) to (30,-20) and sideB from (0,0) to (30,20).
			double offsetX = (center.adt - other.center.adt) * 2.0 / 3.0;
			double offsetY = (center.adu - other.center.adu) * 2.0 / 3.0;
			int[] xs = new int[4];
			int[] ys = new int[4];
			xs[0] = (int)center.adt;
			ys[0] = (int)center.adu;
			xs[1] = (int)other.center.adt;
			ys[1] = (int)other.center.adu;
			xs[2] = (int)(other.center.adt - offsetY);
			ys[2] = (int)(other.center.adu + offsetX);
			xs[3] = (int)(center.adt - offsetY);
			ys[3] = (int)(center.adu + offsetX);
			G04 sideA = new G04(xs, ys, 4);
			xs = new int[4];
			ys = new int[4];
			xs[0] = (int)center.adt;
			ys[0] = (int)center.adu;
			xs[1] = (int)other.center.adt;
			ys[1] = (int)other.center.adu;
			xs[2] = (int)(other.center.adt + offsetY);
			ys[2] = (int)(other.center.adu - offsetX);
			xs[3] = (int)(center.adt + offsetY);
			ys[3] = (int)(center.adu - offsetX);
			G04 sideB = new G04(xs, ys, 4);
			bool foundA = false;
			bool foundB = false;
			// Every candidate must be a B03. The method returns false as soon as candidates other
			// than this and other have been found inside both regions.
			for (int i = 0; i < candidates.Count; i++)
			{
				B03 candidate = (B03)candidates[i];
				if (!candidate.Equals(this) && !candidate.Equals(other))
				{
					if (!foundA && sideA.aog(candidate.center))
					{
						foundA = true;
					}
					if (!foundB && sideB.aog(candidate.center))
					{
						foundB = true;
					}
					if (foundA && foundB)
					{
						return false;
					}
				}
			}
			return true;
		}
	}
}
