/*
 * Fits a straight edge line through runs of pixels, tests whether two such lines may form a pair,
 * and extends a fitted line's end points by sampling the image. The first constructor adds a run
 * through AddRun, which keeps running sums of each run's anchor point and width. arg(A07, bool)
 * decides whether a further run continues the line and is followed by AddRun. d() then fits slope
 * and intercept by least squares, dropping outliers until the line is tight, and sets the segment.
 * The image overload of arh and the pairing test arg(EdgeLine, int, int) read that fitted slope,
 * intercept, width and segment. Vertical lines (direction 90 or 270) give x as a function of y;
 * all other directions give y as a function of x.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native {
         internal class EdgeLine {
                  /// <summary>
                  /// Read-only view of extended.
                  /// </summary>
                  internal bool aqi { get { return extended; } }
                  /// <summary>
                  /// True once the segment has been extended or was built already extended; the
                  /// image overload of arh then returns at once.
                  /// </summary>
                  internal bool extended;
                  private int index;
                  /// <summary>
                  /// Picks which side of each run is the anchor point, together with direction.
                  /// AddRun, d() and arg(A07, bool) must agree on this choice.
                  /// </summary>
                  private bool reversed;
                  /// <summary>
                  /// The code tests the values 90, 180, 270 and 360. 90 and 270 count as vertical:
                  /// the fit gives x from y and the running coordinate is y.
                  /// </summary>
                  private int direction;
                  /// <summary>
                  /// Threshold passed to image sampling in arh and compared between lines in the
                  /// pairing test.
                  /// </summary>
                  private int threshold;
                  /// <summary>
                  /// Fitted slope, written by d(). For vertical lines it is dx/dy; otherwise dy/dx.
                  /// </summary>
                  private double slope;
                  private double intercept;
                  /// <summary>
                  /// Expected gap to a partner line, in units of width. Zero turns off the distance
                  /// check in arg(EdgeLine, int, int).
                  /// </summary>
                  private double distanceRatio;
                  /// <summary>
                  /// Expected number of widths in a profile sample. CheckProfile accepts counts
                  /// within two of it and averages the first segmentCount-3 widths.
                  /// </summary>
                  private int segmentCount;
                  /// <summary>
                  /// Fixed width once j() or the copying constructor sets it. -1 means GetWidth
                  /// returns the running average widthSum / runs.Count.
                  /// </summary>
                  private int width;
                  /// <summary>
                  /// Sum of the run widths along the line's cross axis (ft for vertical lines, fu
                  /// otherwise). It is kept in step with runs by AddRun and d().
                  /// </summary>
                  private int widthSum;
                  /// <summary>
                  /// Least-squares sums over the anchor points of the runs in runs. d() subtracts a
                  /// removed run's terms so the sums always match the current list.
                  /// </summary>
                  private double sumX;
                  private double sumY;
                  private double sumXY;
                  private double sumXX;
                  private double sumYY;
                  /// <summary>
                  /// Set by the first call to d(). Later calls return true at once without
                  /// refitting.
                  /// </summary>
                  private bool fitted;
                  /// <summary>
                  /// Runs that make up the line, in the order added. The last entry is the
                  /// reference for arg(A07, bool), ari and duplicate checks.
                  /// </summary>
                  private System.Collections.ArrayList runs;
                  /// <summary>
                  /// Cache for btn(), filled on its first call.
                  /// </summary>
                  private A07 bounds;
                  /// <summary>
                  /// End points of the line. d() derives them from the fit; the image overload of
                  /// arh may move them outward.
                  /// </summary>
                  private E05 segment;
                  /// <summary>
                  /// scoreSum and scoreCount give the integer mean returned by GetAverageScore.
                  /// </summary>
                  private int scoreSum;
                  private int scoreCount;
                  /// <summary>
                  /// When set, the image overload of arh hands extension to this object instead of
                  /// scanning width profiles.
                  /// </summary>
                  private A010 pattern;
                  /// <summary>
                  /// Created lazily by arg(EdgeLine). Null until the first line is linked, and set
                  /// back to null by c().
                  /// </summary>
                  private System.Collections.ArrayList linked;
                  /// <summary>
                  /// Starts a line from one run. widthSum, the sums and width = -1 must be set
                  /// before AddRun so that the first run is counted and GetWidth averages.
                  /// </summary>
                  internal EdgeLine(int direction, int index, A07 run, bool reversed, double distanceRatio, int segmentCount, int threshold) {
                           extended = false;
                           this.index = index;
                           this.reversed = reversed;
                           this.direction = direction;
                           this.threshold = threshold;
                           this.distanceRatio = distanceRatio;
                           this.segmentCount = segmentCount;
                           widthSum = 0;
                           ResetSums();
                           fitted = false;
                           runs = new System.Collections.ArrayList();
                           // -1 makes GetWidth return the running average until j() fixes it.
                           width = -1;
                           // direction and reversed are already set, so AddRun picks the right
                           // anchor side for this first run.
                           AddRun(run);
                           scoreSum = 0;
                           scoreCount = 0;
                           linked = null;
                  }
                  /// <summary>
                  /// Builds a line shifted from source by a fixed number of source widths, with the
                  /// same direction and endpoints offset by (dx, dy). runs stays null here.
                  /// </summary>
                  internal EdgeLine(int mode, EdgeLine source) {
                           reversed = false;
                           direction = source.direction;
                           ResetSums();
                           scoreSum = 0;
                           scoreCount = 0;
                           linked = null;
                           // Mode 2 shifts by 20/11 of the width; every other mode shifts by
                           // 47/11.
                           int modules = mode == 2 ? 20 : 47;
                           // The product and division are integer arithmetic before the result
                           // becomes double. For example, width 5 in mode 2 gives 100 / 11 = 9,
                           // not 9.09. The stored width field is read here, not GetWidth.
                           double distance = source.width * modules / 11;
                           double dx = 0d;
                           double dy = 0d;
                           // The shift is split between dx and dy in proportion to the slope, so
                           // |dx| + |dy| equals distance. For example, distance 9 and slope 0.5 in
                           // case 90 give dx = 6 and dy = 3, negated to -3 because the slope is
                           // positive. With slope 0 the whole shift lies along one axis: +x for
                           // 90, +y for 180, -x for 270 and -y for 360.
                           switch (direction) {
                                    case 90:
                                             dx = distance / (1d + System.Math.Abs(source.slope));
                                             dy = distance - dx;
                                             if (source.slope > 0d) {
                                                      dy = -dy;
                                             }
                                             break;
                                    case 180:
                                             dy = distance / (1d + System.Math.Abs(source.slope));
                                             dx = distance - dy;
                                             if (source.slope > 0d) {
                                                      dx = -dx;
                                             }
                                             break;
                                    case 270:
                                             dx = distance / (1d + System.Math.Abs(source.slope));
                                             dy = distance - dx;
                                             dx = -dx;
                                             if (source.slope < 0d) {
                                                      dy = -dy;
                                             }
                                             break;
                                    case 360:
                                             dy = distance / (1d + System.Math.Abs(source.slope));
                                             dx = distance - dy;
                                             dy = -dy;
                                             if (source.slope < 0d) {
                                                      dx = -dx;
                                             }
                                             break;
                           }
                           // Both end points move by the same offset, so the new segment is
                           // parallel to the source segment.
                           segment = new E05(source.segment.aaj() + dx, source.segment.aag() + dy, source.segment.aal() + dx, source.segment.aam() + dy);
                           fitted = false;
                  }
                  /// <summary>
                  /// Builds an already extended line over the given segment and copies source's
                  /// current width as a fixed width. Because extended is true, the image overload
                  /// of arh does nothing for this line.
                  /// </summary>
                  internal EdgeLine(EdgeLine source, E05 segment, int threshold) {
                           extended = true;
                           reversed = false;
                           this.threshold = threshold;
                           ResetSums();
                           fitted = false;
                           this.segment = segment;
                           scoreSum = 0;
                           scoreCount = 0;
                           linked = null;
                           // Fixing width here means GetWidth no longer averages runs for this
                           // line.
                           width = source.GetWidth();
                  }
                  /// <summary>
                  /// Builds a line from a segment alone. direction stays 0, so the code treats it
                  /// as non-vertical, and GetWidth returns 0 while runs is empty.
                  /// </summary>
                  internal EdgeLine(E05 segment, int threshold) {
                           this.threshold = threshold;
                           ResetSums();
                           runs = new System.Collections.ArrayList();
                           scoreSum = 0;
                           scoreCount = 0;
                           linked = null;
                           this.segment = segment;
                  }
                  /// <summary>
                  /// Empties the run list and drops the linked list entirely. After this,
                  /// arg(EdgeLine) creates a new list.
                  /// </summary>
                  internal void c() {
                           runs.Clear();
                           if (linked != null) {
                                    linked.Clear();
                                    linked = null;
                           }
                  }
                  /// <summary>
                  /// Empties the linked list but keeps the list object.
                  /// </summary>
                  internal void i() {
                           if (linked != null) {
                                    linked.Clear();
                           }
                  }
                  /// <summary>
                  /// Tests whether run continues this line. runs must not be empty, because the
                  /// last run is read unconditionally. Strict mode narrows the tolerance from half
                  /// to one sixth of the width; with integer division, width 12 gives 2 instead of
                  /// 6.
                  /// </summary>
                  internal bool arg(A07 run, bool strict) {
                           bool vertical = (direction == 90 || direction == 270);
                           A07 last = (A07) runs[runs.Count - 1];
                           int tolerance = GetWidth() / (strict ? 6 : 2);
                           // First check: the run must sit next to the last run along the running
                           // axis (fs for vertical lines, fr otherwise).
                           if (vertical) {
                                    if (System.Math.Abs(run.fs - last.fs) > tolerance) {
                                             return false;
                                    }
                           } else if (System.Math.Abs(run.fr - last.fr) > tolerance) {
                                    return false;
                           }
                           // With one run the least-squares denominators are zero, so the fit
                           // cannot predict anything yet. The run is compared directly with the
                           // last run instead.
                           if (runs.Count == 1) {
                                    if (strict) {
                                             if (vertical) {
                                                      return (System.Math.Abs(run.fr - last.fr) < tolerance && System.Math.Abs(run.ft - last.ft) < tolerance);
                                             } else return (System.Math.Abs(run.fs - last.fs) < tolerance && System.Math.Abs(run.fu - last.fu) < tolerance);
                                    }
                                    // In loose mode the run's span [fr, fr+ft-1] (or the fs/fu
                                    // span for horizontal lines) must overlap the last run's span.
                                    if (vertical) {
                                             return ((last.fr <= run.fr + run.ft - 1) && !(run.fr > last.fr + last.ft - 1));
                                    }
                                    return ((last.fs <= run.fs + run.fu - 1) && !(run.fs > last.fs + last.fu - 1));
                           }
                           // With two or more runs the line predicts the cross coordinate from the
                           // current sums, not from the stored fitted values. The run's near or
                           // far side is then compared with the prediction.
                           if (vertical) {
                                    double expectedX = ComputeSlope(vertical) * run.fs + ComputeIntercept(vertical);
                                    // This picks the same anchor side as AddRun. For these
                                    // direction and reversed combinations it is fr; for the others
                                    // it is fr+ft-1.
                                    if (reversed && direction == 90 || !reversed && direction == 270) {
                                             return System.Math.Abs(run.fr - expectedX) < tolerance;
                                    } else return (System.Math.Abs(run.fr + run.ft - 1 - expectedX) < tolerance);
                           }
                           // This is the horizontal counterpart: the prediction is compared with
                           // fs or fs+fu-1, matching AddRun's choice of y.
                           double expectedY = ComputeSlope(vertical) * run.fr + ComputeIntercept(vertical);
                           if (reversed && direction == 180 || !reversed && direction == 360) {
                                    return (System.Math.Abs(run.fs - expectedY) < tolerance);
                           }
                           return System.Math.Abs(run.fs + run.fu - 1 - expectedY) < tolerance;
                  }
                  /// <summary>
                  /// Decides whether other can be this line's partner. Each check returns false on
                  /// failure: same direction, threshold rules by colorMode, this line lying before
                  /// other along the direction, width ratio, slope, expected gap and pattern match.
                  /// Then either a crossing test (other symbologies) or a centre-gap test
                  /// (symbologies 13 and 14) decides the result.
                  /// </summary>
                  internal bool arg(EdgeLine other, int colorMode, int symbology) {
                           if (direction != other.GetDirection()) {
                                    return false;
                           }
                           // colorMode 1 requires equal thresholds other than 128; colorMode 2
                           // requires different thresholds. Other modes skip this check.
                           int otherThreshold = other.GetThreshold();
                           if (colorMode == 1) {
                                    if (threshold != otherThreshold || threshold == 128) {
                                             return false;
                                    }
                           } else if (colorMode == 2 && threshold == otherThreshold) {
                                    return false;
                           }
                           // The centres are the midpoints of each segment's start and end, using
                           // adt and adu as x and y.
                           double centerX = (GetStart().adt + GetEnd().adt) / 2d;
                           double centerY = (GetStart().adu + GetEnd().adu) / 2d;
                           double otherCenterX = (other.GetStart().adt + other.GetEnd().adt) / 2d;
                           double otherCenterY = (other.GetStart().adu + other.GetEnd().adu) / 2d;
                           // This line's centre must come strictly before other's centre in the
                           // line's direction. For 90 that means a smaller x, for 180 a smaller y,
                           // for 270 a larger x and for 360 a larger y.
                           switch (direction) {
                                    case 90:
                                             if (centerX >= otherCenterX)
                                                      return false;
                                             break;
                                    case 180:
                                             if (centerY >= otherCenterY)
                                                      return false;
                                             break;
                                    case 270:
                                             if (centerX <= otherCenterX)
                                                      return false;
                                             break;
                                    case 360:
                                             if (centerY <= otherCenterY)
                                                      return false;
                                             break;
                           }
                           bool vertical = direction == 90 || direction == 270;
                           bool paired = symbology == 13 || symbology == 14;
                           // Symbologies 13 and 14 use a tight width band. With other width 10,
                           // paired lines accept widths 8 to 11; all others accept 6 to 20.
                           int otherWidth = other.GetWidth();
                           int maxWidth = !paired ? otherWidth * 2 : otherWidth * 11 / 10;
                           int minWidth = !paired ? (otherWidth * 2 / 3) : (otherWidth * 8 / 10);
                           if (GetWidth() < minWidth || GetWidth() > maxWidth)
                                    return false;
                           // Only unpaired symbologies reject slopes that differ by more than 0.3.
                           if (!paired && System.Math.Abs(GetSlope() - other.GetSlope()) > 0.3)
                                    return false;
                           double distance,
                           deviation;
                           // When both lines carry a ratio, the gap between them is measured at
                           // this line's start coordinate. It may differ from each line's width ×
                           // ratio by at most four of that line's widths. For example, width 5 and
                           // ratio 10 expect 50, so a gap from 30 to 70 passes.
                           if (distanceRatio != 0d && other.distanceRatio != 0d) {
                                    if (vertical) {
                                             distance = System.Math.Abs(GetSlope() * GetStart().adu + GetIntercept() - (other.GetSlope() * GetStart().adu + other.GetIntercept()));
                                    } else {
                                             distance = System.Math.Abs(GetSlope() * GetStart().adt + GetIntercept() - (other.GetSlope() * GetStart().adt + other.GetIntercept()));
                                    }
                                    deviation = System.Math.Abs(distance - GetWidth() * distanceRatio);
                                    if (deviation > GetWidth() * 4d)
                                             return false;
                                    deviation = System.Math.Abs(distance - other.GetWidth() * other.distanceRatio);
                                    if (deviation > other.GetWidth() * 4d)
                                             return false;
                           }
                           A010 ownPattern,
                           otherPattern;
                           // The pattern check runs only when both lines have a pattern; ip on
                           // this line's pattern then decides.
                           if (GetPattern() != null && other.GetPattern() != null) {
                                    ownPattern = GetPattern();
                                    otherPattern = other.GetPattern();
                                    if (ownPattern == null || otherPattern == null) {
                                             return false;
                                    }
                                    if (!ownPattern.ip(otherPattern))
                                             return false;
                           }
                           double ownSlope,
                           otherSlope,
                           otherIntercept,
                           crossX,
                           crossY,
                           length,
                           startDistance,
                           endDistance,
                           tolerance;
                           // Unpaired case: the normal to this line through its centre is
                           // intersected with other's line. The formula solves y - cy = -s1(x -
                           // cx) together with other's x = s2*y + b2 for vertical lines, and with
                           // the axes swapped otherwise.
                           if (!paired) {
                                    ownSlope = GetSlope();
                                    otherSlope = other.GetSlope();
                                    otherIntercept = other.GetIntercept();
                                    if (vertical) {
                                             crossY = (ownSlope * centerX + centerY - ownSlope * otherIntercept) / (1d + ownSlope * otherSlope);
                                             crossX = otherSlope * crossY + otherIntercept;
                                    } else {
                                             crossX = (ownSlope * centerY + centerX - ownSlope * otherIntercept) / (1d + ownSlope * otherSlope);
                                             crossY = otherSlope * crossX + otherIntercept;
                                    }
                                    // length is adv between other's two end points; the crossing
                                    // is then compared to each end point with adv.
                                    length = other.GetStart().adv(other.GetEnd());
                                    startDistance = other.GetStart().adv(crossX, crossY);
                                    endDistance = other.GetEnd().adv(crossX, crossY);
                                    // The crossing is accepted when its adv from both of other's
                                    // end points is below length, or when either value is within
                                    // this line's width of length.
                                    if (startDistance < length && endDistance < length) {
                                             return true;
                                    }
                                    tolerance = GetWidth();
                                    return (System.Math.Abs(startDistance - length) < tolerance || System.Math.Abs(endDistance - length) < tolerance);
                           }
                           // Paired case: the lines must be at least 65 apart along the cross
                           // axis. This also keeps the drift ratio's divisor from being zero.
                           if (vertical) {
                                    // The drift ratio limits how far the centres move along the
                                    // line per unit of gap; 0.175 is the maximum.
                                    if (System.Math.Abs(otherCenterX - centerX) < 65d)
                                             return false;
                                    if (System.Math.Abs((otherCenterY - centerY) / (otherCenterX - centerX)) > 0.175)
                                             return false;
                           } else {
                                    if (System.Math.Abs(otherCenterY - centerY) < 65d)
                                             return false;
                                    if (System.Math.Abs((otherCenterX - centerX) / (otherCenterY - centerY)) > 0.175)
                                             return false;
                           }
                           // The gap is truncated to an integer and then measured in average
                           // widths.
                           int gap = (int) System.Math.Abs(vertical ? otherCenterX - centerX : otherCenterY - centerY);
                           int averageWidth = (GetWidth() + other.GetWidth()) / 2;
                           // With average width 8, symbology 13 accepts gaps of 48 to 72 or 88 to
                           // 144, and symbology 14 accepts gaps of 96 to 160.
                           if (symbology == 13) {
                                    return gap >= averageWidth * 6 && gap <= averageWidth * 9 || (gap >= averageWidth * 11 && !(gap > averageWidth * 18));
                           }
                           if (symbology == 14) {
                                    return (gap >= averageWidth * 12 && !(gap > averageWidth * 20));
                           }
                           return false;
                  }
                  /// <summary>
                  /// Tests whether two lines describe the same edge. That is the case when both are
                  /// the same object, when both end points match within a quarter width on each
                  /// axis, or when the smallest of the four segment.aaf values (each segment
                  /// against the other's end points) is below that tolerance.
                  /// </summary>
                  internal bool arh(EdgeLine other) {
                           if ((object) this == (object) other) {
                                    return true;
                           }
                           // The tolerance uses the stored width field, which is set by j() or the
                           // copying constructor, not the running average.
                           double tolerance = width / 4d;
                           if (System.Math.Abs(segment.aai().adt - other.segment.aai().adt) < tolerance && System.Math.Abs(segment.aai().adu - other.segment.aai().adu) < tolerance && System.Math.Abs(segment.aak().adt - other.segment.aak().adt) < tolerance && System.Math.Abs(segment.aak().adu - other.segment.aak().adu) < tolerance) {
                                    return true;
                           }
                           double toOtherStart = segment.aaf(other.segment.aai());
                           double toOtherEnd = segment.aaf(other.segment.aak());
                           double fromOtherToStart = other.segment.aaf(segment.aai());
                           double fromOtherToEnd = other.segment.aaf(segment.aak());
                           return System.Math.Min(System.Math.Min(toOtherStart, toOtherEnd), System.Math.Min(fromOtherToStart, fromOtherToEnd)) < tolerance;
                  }
                  /// <summary>
                  /// Tells whether position lies within one width of the last run's running
                  /// coordinate (fs for vertical lines, fr otherwise). Returns false when there are
                  /// no runs.
                  /// </summary>
                  internal bool ari(int position) {
                           if (runs.Count == 0) {
                                    return false;
                           }
                           A07 last = (A07) runs[runs.Count - 1];
                           int coordinate = direction == 90 || direction == 270 ? last.fs : last.fr;
                           return System.Math.Abs(coordinate - position) < GetWidth();
                  }
                  /// <summary>
                  /// Fits the line and sets slope, intercept and segment. Each pass fits all runs,
                  /// finds the run farthest from the line and stops when that distance is at most a
                  /// quarter width. Otherwise it removes that run and fits again. Returns false if
                  /// fewer than three runs remain.
                  /// </summary>
                  internal bool d() {
                           if (fitted) {
                                    return true;
                           }
                           // The flag is set before the fit runs, so a later call returns true
                           // even when this call returns false.
                           fitted = true;
                           bool vertical = (direction == 90 || direction == 270);
                           int minX,
                           maxX,
                           minY,
                           maxY;
                           while (true) {
                                    // Three runs are the minimum the fit accepts. Removal can
                                    // bring the count below this and end the loop with false.
                                    if (runs.Count < 3) {
                                             return false;
                                    }
                                    slope = ComputeSlope(vertical);
                                    intercept = ComputeIntercept(vertical);
                                    // Only the running-axis extremes are used (minY/maxY for
                                    // vertical lines, minX/maxX otherwise). The start values 32767
                                    // and -1 are replaced by the first run.
                                    minX = 32767;
                                    maxX = -1;
                                    minY = 32767;
                                    maxY = -1;
                                    double residual = 0d;
                                    double maxResidual = 0d;
                                    int worstIndex = -1;
                                    int worstX = -1;
                                    int worstY = -1;
                                    int worstWidth = -1;
                                    for (int i = 0; i < runs.Count; i++) {
                                             A07 run = (A07) runs[i];
                                             // The anchor point is rebuilt exactly as AddRun built
                                             // it, so the residuals refer to the same points the
                                             // sums hold.
                                             int runWidth = (vertical ? run.ft : run.fu);
                                             int x = run.fr;
                                             int y = run.fs;
                                             if (reversed) {
                                                      if (direction == 270) {
                                                               x += runWidth - 1;
                                                      } else if (direction == 360) {
                                                               y += runWidth - 1;
                                                      }
                                             } else if (direction == 90) {
                                                      x += runWidth - 1;
                                             } else if (direction == 180) {
                                                      y += runWidth - 1;
                                             }
                                             // The residual is measured along the cross axis: x
                                             // minus the predicted x for vertical lines, y minus
                                             // the predicted y otherwise.
                                             if (vertical) {
                                                      if (y < minY) {
                                                               minY = y;
                                                      }
                                                      if (y > maxY) {
                                                               maxY = y;
                                                      }
                                                      residual = x - slope * y - intercept;
                                             } else {
                                                      if (x < minX) {
                                                               minX = x;
                                                      }
                                                      if (x > maxX) {
                                                               maxX = x;
                                                      }
                                                      residual = y - slope * x - intercept;
                                             }
                                             // Only a strictly larger residual replaces the worst
                                             // run. If all residuals are zero, worstIndex stays
                                             // -1, but the loop breaks before it is used.
                                             if (System.Math.Abs(residual) > maxResidual) {
                                                      maxResidual = System.Math.Abs(residual);
                                                      worstIndex = i;
                                                      worstX = x;
                                                      worstY = y;
                                                      worstWidth = runWidth;
                                             }
                                    }
                                    // With width 8 the limit is 2.0, so a run 3.5 pixels off is
                                    // removed and the fit is repeated. GetWidth may shrink between
                                    // passes while the width is still averaged.
                                    if (maxResidual <= GetWidth() / 4d) {
                                             break;
                                    }
                                    // Removing the run and subtracting its point and width keeps
                                    // the sums consistent with runs for the next pass.
                                    runs.RemoveAt(worstIndex);
                                    sumX -= worstX;
                                    sumY -= worstY;
                                    sumXY -= (double) worstX * worstY;
                                    sumXX -= (double) worstX * worstX;
                                    sumYY -= (double) worstY * worstY;
                                    widthSum -= worstWidth;
                           }
                           // The segment runs along the fitted line from the smallest to the
                           // largest running coordinate of the runs that remain.
                           if (vertical) {
                                    segment = new E05(slope * minY + intercept, minY, slope * maxY + intercept, maxY);
                           } else {
                                    segment = new E05(minX, slope * minX + intercept, maxX, slope * maxX + intercept);
                           }
                           return true;
                  }
                  /// <summary>
                  /// Extends the fitted segment past its end points along the fitted line. It uses
                  /// the pattern object when one is set; otherwise it samples width profiles across
                  /// the line and continues outward while profiles keep matching. slope, intercept,
                  /// width and segment must already hold fitted values, and segmentCount must be at
                  /// least 3 for the averages array.
                  /// </summary>
                  internal void arh(A011 image, int[] widths) {
                           if (extended) {
                                    return;
                           }
                           bool vertical = (direction == 90 || direction == 270);
                           // cos and sin belong to the line's angle, and scaled is the width
                           // projected by cos. With slope 0 and width 10, a vertical line gets
                           // offsets (10, 0) and a horizontal one (0, 10).
                           double norm = System.Math.Sqrt(slope * slope + 1d);
                           double cos = 1d / norm;
                           double sin = slope / norm;
                           double scaled = width * cos;
                           int offsetX = (int) (vertical ? scaled * cos : scaled * sin);
                           int offsetY = (int) (vertical ? scaled * sin : scaled * cos);
                           // Offsets are negated by direction and reversed so that the sampled
                           // span sits on the chosen side of the line.
                           if (reversed) {
                                    if (direction == 90 || direction == 360) {
                                             offsetY = -offsetY;
                                    } else if (direction == 180 || direction == 270) {
                                             offsetX = -offsetX;
                                    }
                           } else if (direction == 90 || direction == 360) {
                                    offsetX = -offsetX;
                           } else if (direction == 180 || direction == 270) {
                                    offsetY = -offsetY;
                           }
                           // With a pattern, a non-reversed line doubles its offsets before
                           // delegating, and the negated offsets are passed to ip.
                           A010 currentPattern = GetPattern();
                           if (currentPattern != null) {
                                    if (!reversed) {
                                             offsetX *= 2;
                                             offsetY *= 2;
                                    }
                                    currentPattern.ip(segment, -offsetX, -offsetY);
                           } else {
                                    // First pass: each position from start to end is sampled
                                    // across the line. Profiles that pass CheckProfile are
                                    // counted, and their first segmentCount-3 widths are summed
                                    // into averages.
                                    int matched = 0;
                                    // The array has segmentCount-3 entries, so segmentCount must
                                    // be at least 3 here.
                                    double[] averages = new double[segmentCount - 3];
                                    int i;
                                    for (i = 0; i < segmentCount - 3; i++) {
                                             averages[i] = 0d;
                                    }
                                    // minWidth is width × cos², truncated. With slope 0 and width
                                    // 10 it is 10.
                                    int minWidth = (int) (scaled * cos);
                                    int start = (int) (vertical ? segment.aai().adu : segment.aai().adt);
                                    int end = (int) (vertical ? segment.aak().adu : segment.aak().adt);
                                    int position,
                                    sampleX,
                                    sampleY,
                                    sampleCount;
                                    // Positions run along the running axis: y for vertical lines
                                    // and x otherwise. The other coordinate comes from the fitted
                                    // line.
                                    for (position = start; position <= end; position++) {
                                             sampleX = (int) (vertical ? slope * position + intercept : position);
                                             sampleY = (int) (vertical ? position : slope * position + intercept);
                                             sampleCount = image.gk(sampleX - offsetX, sampleY - offsetY, sampleX + offsetX, sampleY + offsetY, widths, threshold, threshold);
                                             if (CheckProfile(-1, averages, sampleCount, widths, minWidth))
                                                      matched++;
                                    }
                                    int j;
                                    // The sums become mean widths per slot. When nothing matched,
                                    // averages stay zero and matched stays 0, so the later
                                    // CheckProfile calls skip the width comparison.
                                    if (matched > 0) {
                                             for (j = 0; j < segmentCount - 3; j++)
                                                      averages[j] /= matched;
                                    }
                                    // Backward scan from start. lastMatch is the latest matching
                                    // position and confirmed is the one before it. A match becomes
                                    // confirmed only when its neighbour also matched.
                                    int confirmed = start + 2;
                                    int lastMatch = start + 1;
                                    int current = start;
                                    int edgeX,
                                    edgeY,
                                    edgeCount,
                                    gap;
                                    // Trace: consecutive matches down to s-3, misses at s-4 and
                                    // s-5, then a match at s-6. At that point confirmed is s-3 and
                                    // lastMatch is s-6. A miss at s-7 gives a gap of 4, while a
                                    // match at s-7 confirms s-6. The scan stops once a gap exceeds
                                    // minWidth/2.
                                    while (true) {
                                             edgeX = (int) (vertical ? slope * current + intercept : current);
                                             edgeY = (int) (vertical ? current : slope * current + intercept);
                                             edgeCount = image.gk(edgeX - offsetX, edgeY - offsetY, edgeX + offsetX, edgeY + offsetY, widths, threshold, threshold);
                                             if (CheckProfile(matched, averages, edgeCount, widths, minWidth)) {
                                                      // A match extends the confirmed run when it sits
                                                      // next to the previous match, or when the previous
                                                      // match was itself adjacent to confirmed.
                                                      if (current == lastMatch - 1 || lastMatch == confirmed - 1) {
                                                               confirmed = lastMatch;
                                                      }
                                                      lastMatch = current;
                                             } else {
                                                      // The gap is measured from lastMatch if it is
                                                      // adjacent to confirmed, and otherwise from
                                                      // confirmed. An isolated match therefore does not
                                                      // reset the gap.
                                                      gap = (lastMatch == confirmed - 1 ? lastMatch - current : confirmed - current);
                                                      if (gap > minWidth / 2)
                                                               break;
                                             }
                                             current--;
                                    }
                                    // An isolated last match is not taken; the edge falls back to
                                    // the last confirmed position.
                                    int edge = (lastMatch == confirmed - 1 ? lastMatch : confirmed);
                                    // The start moves only outward. The x value goes to aaf and
                                    // the y value to aah, with the other coordinate taken from the
                                    // fitted line.
                                    if (edge < start) {
                                             if (vertical) {
                                                      segment.aaf(slope * edge + intercept);
                                                      segment.aah((double) edge);
                                             } else {
                                                      segment.aaf((double) edge);
                                                      segment.aah(slope * edge + intercept);
                                             }
                                    }
                                    // The forward scan from end mirrors the backward scan with the
                                    // comparisons reversed. A moved end point is written with aai
                                    // for x and aak for y.
                                    confirmed = end - 2;
                                    lastMatch = end - 1;
                                    current = end;
                                    while (true) {
                                             int scanX = (int) (vertical ? slope * current + intercept : current);
                                             int scanY = (int) (vertical ? current : slope * current + intercept);
                                             int scanCount = image.gk(scanX - offsetX, scanY - offsetY, scanX + offsetX, scanY + offsetY, widths, threshold, threshold);
                                             if (CheckProfile(matched, averages, scanCount, widths, minWidth)) {
                                                      if (current == lastMatch + 1 || lastMatch == confirmed + 1) {
                                                               confirmed = lastMatch;
                                                      }
                                                      lastMatch = current;
                                             } else {
                                                      int distance = (lastMatch == confirmed + 1 ? current - lastMatch : current - confirmed);
                                                      if (distance > minWidth / 2)
                                                               break;
                                             }
                                             current++;
                                    }
                                    edge = (lastMatch == confirmed + 1 ? lastMatch : confirmed);
                                    if (edge > end) {
                                             if (vertical) {
                                                      segment.aai(slope * edge + intercept);
                                                      segment.aak((double) edge);
                                             } else {
                                                      segment.aak(slope * edge + intercept);
                                                      segment.aai((double) edge);
                                             }
                                    }
                           }
                           // Set on every path, including the pattern path, so the segment is
                           // extended at most once.
                           extended = true;
                  }
                  /// <summary>
                  /// Checks one sampled width profile. Leading widths are summed until they reach
                  /// three quarters of minWidth; the width where this happens must have an odd
                  /// index and be at least minWidth/2. Between segmentCount-2 and segmentCount+2
                  /// widths must follow it. Mode -1 adds them into averages, a positive mode
                  /// requires each of the first segmentCount-3 to be within a factor of 2 of its
                  /// average, and mode 0 only runs the structural checks.
                  /// </summary>
                  private bool CheckProfile(int mode, double[] averages, int count, int[] widths, int minWidth) {
                           int sum = 0;
                           int i = 0;
                           // With minWidth 10 the target is 30 / 4 = 7 in integer arithmetic.
                           for (; i < count; i++) {
                                    sum += widths[i];
                                    if (sum >= minWidth * 3 / 4)
                                             break;
                           }
                           // The target was never reached within count widths.
                           if (i == count)
                                    return false;
                           if (i % 2 == 0)
                                    return false;
                           if (widths[i] < minWidth / 2)
                                    return false;
                           int first = i + 1;
                           int remaining = count - first;
                           // With segmentCount 10, between 8 and 12 widths must follow the leading
                           // one.
                           if (remaining < segmentCount - 2 || remaining > segmentCount + 2) {
                                    return false;
                           }
                           // The slots start right after the leading width, so averages[0] pairs
                           // with widths[first].
                           if (mode == -1) {
                                    for (int j = first; j < first + segmentCount - 3; j++) {
                                             averages[j - first] += widths[j];
                                    }
                           } else if (mode > 0) {
                                    // A width below half or above double its average rejects the
                                    // profile.
                                    for (int j = 0; j < segmentCount - 3; j++) {
                                             if (widths[j + first] * 2d < averages[j] || widths[j + first] > averages[j] * 2d) {
                                                      return false;
                                             }
                                    }
                           }
                           return true;
                  }
                  /// <summary>
                  /// Short-named accessors that forward to the named getters.
                  /// </summary>
                  internal int f() { return GetThreshold(); }
                  internal int GetThreshold() {
                           return threshold;
                  }
                  internal int btj() { return GetDirection(); }
                  internal int GetDirection() {
                           return direction;
                  }
                  /// <summary>
                  /// Index given to the first constructor; the other constructors leave it 0.
                  /// </summary>
                  internal int n() {
                           return index;
                  }
                  /// <summary>
                  /// Start and end read the current segment, so they change after d() or an
                  /// extension.
                  /// </summary>
                  internal F06 arj() { return GetStart(); }
                  internal F06 GetStart() {
                           return segment.aai();
                  }
                  internal F06 ari() { return GetEnd(); }
                  internal F06 GetEnd() {
                           return segment.aak();
                  }
                  internal double arg() { return GetSlope(); }
                  internal double GetSlope() {
                           return slope;
                  }
                  /// <summary>
                  /// Zeroes the least-squares sums; each constructor calls it before any point is
                  /// added.
                  /// </summary>
                  private void ResetSums() {
                           sumX = 0d;
                           sumY = 0d;
                           sumXY = 0d;
                           sumXX = 0d;
                           sumYY = 0d;
                  }
                  /// <summary>
                  /// Adds one anchor point's terms to the least-squares sums.
                  /// </summary>
                  private void AddPoint(double x, double y) {
                           sumX += x;
                           sumY += y;
                           sumXY += x * y;
                           sumXX += x * x;
                           sumYY += y * y;
                  }
                  /// <summary>
                  /// Least-squares slope from the sums: x on y for vertical lines, y on x
                  /// otherwise. For example, points (2,0), (3,1) and (4,2) on a vertical line give
                  /// (3·11 − 9·3)/(3·5 − 9) = 1. With a single run the denominator is zero.
                  /// </summary>
                  internal double ComputeSlope(bool vertical) {
                           double count = (double) runs.Count;
                           if (vertical) {
                                    return (count * sumXY - sumX * sumY) / (count * sumYY - sumY * sumY);
                           }
                           return (count * sumXY - sumX * sumY) / (count * sumXX - sumX * sumX);
                  }
                  internal double arh() { return GetIntercept(); }
                  internal double GetIntercept() {
                           return intercept;
                  }
                  /// <summary>
                  /// Least-squares intercept from the same sums. For the points above it is (5·9 −
                  /// 11·3)/6 = 2, so x = y + 2.
                  /// </summary>
                  internal double ComputeIntercept(bool vertical) {
                           double count = (double) runs.Count;
                           if (vertical) {
                                    return (sumYY * sumX - sumXY * sumY) / (count * sumYY - sumY * sumY);
                           }
                           return (sumXX * sumY - sumXY * sumX) / (count * sumXX - sumX * sumX);
                  }
                  internal int N() { return GetWidth(); }
                  /// <summary>
                  /// Returns 0 with no runs, the integer average widthSum / runs.Count while width
                  /// is -1, and otherwise the fixed width. For example, widths 5, 6 and 6 average
                  /// to 17 / 3 = 5.
                  /// </summary>
                  internal int GetWidth() {
                           if (runs.Count == 0) {
                                    return 0;
                           }
                           if (width == -1) {
                                    return widthSum / runs.Count;
                           } else return width;
                  }
                  /// <summary>
                  /// Freezes the current average, so later run changes no longer alter GetWidth.
                  /// </summary>
                  internal void j() {
                           width = GetWidth();
                  }
                  /// <summary>
                  /// Integer mean of the added scores, or 0 when none were added. Scores 7 and 8
                  /// give 7.
                  /// </summary>
                  internal int GetAverageScore() {
                           if (scoreCount == 0) {
                                    return 0;
                           }
                           return scoreSum / scoreCount;
                  }
                  internal void AddScore(int score) {
                           scoreSum += score;
                           scoreCount++;
                  }
                  /// <summary>
                  /// Returns the live run list, not a copy, so changes by the caller bypass the
                  /// sums.
                  /// </summary>
                  internal System.Collections.ArrayList btl() {
                           return runs;
                  }
                  internal void arh(A07 run) { AddRun(run); }
                  /// <summary>
                  /// Adds a run and its anchor point to the sums.
                  /// </summary>
                  internal void AddRun(A07 run) {
                           // A run with the same fr and fs as the last run is ignored, so repeated
                           // calls do not double-count it.
                           if (runs.Count > 0) {
                                    A07 last = (A07) runs[runs.Count - 1];
                                    if (last.fr == run.fr && last.fs == run.fs) {
                                             return;
                                    }
                           }
                           // The width is measured across the line: ft for vertical lines, fu for
                           // horizontal ones.
                           widthSum += (direction == 90 || direction == 270 ? run.ft : run.fu);
                           int x = run.fr;
                           int y = run.fs;
                           // The anchor is the run's far side for 90 and 180 when not reversed,
                           // and for 270 and 360 when reversed. Otherwise it is fr, fs. d() and
                           // arg(A07, bool) rely on the same choice.
                           if ((direction == 90 && !reversed) || (direction == 270 && reversed)) {
                                    x += run.ft - 1;
                           } else if ((direction == 180 && !reversed) || (direction == 360 && reversed)) {
                                    y += run.fu - 1;
                           }
                           AddPoint((double) x, (double) y);
                           runs.Add(run);
                  }
                  /// <summary>
                  /// Combines all runs with fv, starting from the first run. The result is computed
                  /// on the first call only and is not refreshed when runs later change.
                  /// </summary>
                  internal A07 btn() {
                           if (bounds == null) {
                                    bounds = (A07) runs[0];
                                    for (int i = 0; i < runs.Count; i++) {
                                             bounds = bounds.fv((A07) runs[i]);
                                    }
                           }
                           return bounds;
                  }
                  /// <summary>
                  /// Returns whatever aaf gives for the current segment.
                  /// </summary>
                  internal A07 btk() {
                           return segment.aaf();
                  }
                  /// <summary>
                  /// Returns null until a line has been linked.
                  /// </summary>
                  internal System.Collections.ArrayList ark() {
                           return linked;
                  }
                  /// <summary>
                  /// Creates the list on first use. The same line may be added more than once.
                  /// </summary>
                  internal void arg(EdgeLine line) {
                           if (linked == null) {
                                    linked = new System.Collections.ArrayList();
                           }
                           linked.Add(line);
                  }
                  /// <summary>
                  /// A null pattern makes arh scan profiles and lets arg(EdgeLine, int, int) skip
                  /// the pattern check.
                  /// </summary>
                  internal A010 GetPattern() {
                           return pattern;
                  }
                  internal void SetPattern(A010 value) {
                           pattern = value;
                  }
         }
}
