/*
 * Builds the two-dimensional part of a composite symbol and joins it with a linear part.
 * translate2D picks the smallest version whose bit capacity holds the btw data for the column
 * count the linear type requires. It converts those bits to base-928 codewords and lays them into
 * a codeword matrix with error codewords. Each row is drawn as row-address patterns around
 * codewords taken from one of three clusters. The linear part comes from the encoder that bty
 * returns for LinearType, and F08 merges both matrices; a failure at any step yields null.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  internal class F05 : F02
  {
    public const int VERSION_2X05 = 0;

    public const int VERSION_2X06 = 1;

    public const int VERSION_2X07 = 2;

    public const int VERSION_2X08 = 3;

    public const int VERSION_2X09 = 4;

    public const int VERSION_2X10 = 5;

    public const int VERSION_2X12 = 6;

    public const int VERSION_3X04 = 7;

    public const int VERSION_3X05 = 8;

    public const int VERSION_3X06 = 9;

    public const int VERSION_3X07 = 10;

    public const int VERSION_3X08 = 11;

    public const int VERSION_4X03 = 12;

    public const int VERSION_4X04 = 13;

    public const int VERSION_4X05 = 14;

    public const int VERSION_4X06 = 15;

    public const int VERSION_4X07 = 16;

    public const int VERSION_MAX = 17;

    /// <summary>
    /// Indexed by version constant; each entry is {columns, rows}, so VERSION_3X04 has 3 columns
    /// and 4 rows.
    /// </summary>
    private static int[][] Dimensions = new[]
    {
      new[]
      {
        2,
        5
      },
      new[]
      {
        2,
        6
      },
      new[]
      {
        2,
        7
      },
      new[]
      {
        2,
        8
      },
      new[]
      {
        2,
        9
      },
      new[]
      {
        2,
        10
      },
      new[]
      {
        2,
        12
      },
      new[]
      {
        3,
        4
      },
      new[]
      {
        3,
        5
      },
      new[]
      {
        3,
        6
      },
      new[]
      {
        3,
        7
      },
      new[]
      {
        3,
        8
      },
      new[]
      {
        4,
        3
      },
      new[]
      {
        4,
        4
      },
      new[]
      {
        4,
        5
      },
      new[]
      {
        4,
        6
      },
      new[]
      {
        4,
        7
      }
    };

    /// <summary>
    /// Bit capacity per version, tried in order until F00.boo succeeds.
    /// </summary>
    private static int[] DataBitCapacities = new int[]
    {
      59,
      78,
      88,
      108,
      118,
      138,
      167,
      78,
      98,
      118,
      138,
      167,
      78,
      108,
      138,
      167,
      197
    };

    /// <summary>
    /// Row-address start values per version, counted from one into 52 cyclic patterns. The center
    /// table is read only for versions with at least three columns.
    /// </summary>
    private static int[] LeftRowAddressStart = new int[]
    {
      39,
      1,
      32,
      8,
      14,
      43,
      20,
      11,
      1,
      5,
      15,
      21,
      40,
      43,
      46,
      34,
      29
    };

    private static int[] RightRowAddressStart = new int[]
    {
      19,
      33,
      12,
      40,
      46,
      23,
      52,
      23,
      13,
      17,
      27,
      33,
      52,
      3,
      6,
      46,
      41
    };

    private static int[] CenterRowAddressStart = new int[]
    {
      0,
      0,
      0,
      0,
      0,
      0,
      0,
      43,
      33,
      37,
      47,
      1,
      20,
      23,
      26,
      14,
      9
    };

    private static int[] SideRowAddressPatterns = C04.ENCODE_RAP_LR;

    private static int[] CenterRowAddressPatterns = C04.ENCODE_RAP_C;

    public F05()
    {
      this.bcp = 201;
      this.bcx = false;
      this.bdf = Native.A00.bcn;
      this.bdg = Native.A00.bcn;
      this.bdh = Native.A00.bcm;
      this.bdi = Native.A00.bcn;
      this.bdj = 0;
      this.bdk = 0;
    }

    public override sealed int[] appendCheckSum(int[] codewordSeq)
    {
      // Delegates the check sum to the linear encoder for LinearType; without one, the sequence is
      // returned unchanged.
      var linear = bty(this.LinearType);
      if (linear == null)
      {
        return codewordSeq;
      }
      return linear.appendCheckSum(codewordSeq);
    }

    public Native.E04[][] translate2D(int[] codewordSeq)
    {
      // The composite rows are built before the linear rows, and an empty result from either part
      // aborts the whole symbol.
      var composite = EncodeCompositeComponent(this.btw);
      if (composite == null || composite.Length <= 0 || composite[0].Length <= 0)
      {
        return null;
      }
      var linear = EncodeLinearComponent(this.LinearType, codewordSeq);
      if (linear == null || linear.Length <= 0 || linear[0].Length <= 0)
      {
        return null;
      }
      return CombineComponents(composite, linear);
    }

    private Native.E04[][] EncodeCompositeComponent(int[] data)
    {
      byte[] bits = null;
      // Stays 17 unless a candidate fits; if none fits, the method returns null before this value
      // is used.
      var version = 17;
      var columnSetting = btx(this.LinearType);
      if (columnSetting == 0)
      {
        return null;
      }
      var firstVersion = 0;
      var lastVersion = 6;
      // Column setting 3 uses versions 7–11 and 4 uses 12–16; any other nonzero setting uses
      // versions 0–6.
      if (columnSetting == 3)
      {
        firstVersion = 7;
        lastVersion = 11;
      }
      else if (columnSetting == 4)
      {
        firstVersion = 12;
        lastVersion = 16;
      }
      int candidate;
      // Versions are tried from the smallest capacity up, so the first one that holds the data
      // wins.
      for (candidate = firstVersion; candidate <= lastVersion; candidate++)
      {
        bits = F00.boo(data, DataBitCapacities[candidate]);
        if (bits != null)
        {
          version = candidate;
          break;
        }
      }
      if (bits == null)
      {
        return null;
      }
      var codewordSeq = F06.base928RadixConversion(bits);
      var columnCount = Dimensions[version][0];
      var rowCount = Dimensions[version][1];
      var codewordMatrix = F06.generateCodewordMatrix(codewordSeq, rowCount, columnCount, version);
      if (codewordMatrix == null)
      {
        return null;
      }
      var barCount = GetRowBarCount(columnCount);
      if (barCount == -1)
      {
        return null;
      }
      var rows = new Native.E04[rowCount][];
      int row;
      for (row = 0; row < rowCount; row++)
      {
        // Each row is prefilled with fresh elements, because AppendBars writes into existing
        // elements.
        rows[row] = new Native.E04[barCount];
        for (var i = 0; i < barCount; i++)
        {
          rows[row][i] = new Native.E04();
        }
      }
      var position = 0;
      for (var i = 0; i < codewordMatrix.Length; i++)
      {
        // Row addresses advance by one per row and wrap after 52; for example, a start of 39 gives
        // addresses 38, 39, 40… for rows 0, 1, 2…
        var leftAddress = (LeftRowAddressStart[version] - 1 + i) % 52;
        // Three-column versions draw no left address pattern, but leftAddress still picks the
        // codeword cluster below.
        if (columnCount != 3)
        {
          var leftPattern = ToElementWidths(SideRowAddressPatterns[leftAddress]);
          position = AppendBars(rows[i], position, leftPattern, false);
        }
        var rowCodewords = codewordMatrix[i];
        var codewordCount = rowCodewords.Length;
        for (var j = 0; j < codewordCount; j++)
        {
          // The center address pattern goes before the second-last codeword only when a row has
          // three or more codewords; in two-column rows, j = 0 fails the j != 0 test.
          if (j == (codewordCount - 2) && j != 0)
          {
            var centerAddress = (CenterRowAddressStart[version] - 1 + i) % 52;
            var centerPattern = ToElementWidths(CenterRowAddressPatterns[centerAddress]);
            position = AppendBars(rows[i], position, centerPattern, false);
          }
          var codeword = codewordMatrix[i][j];
          // The cluster follows the left row address modulo 3: remainders 0, 1 and 2 select tables
          // 0, 3 and 6 of C03.EncodeChar.
          if (leftAddress % 3 == 0)
          {
            position = AppendBars(rows[i], position, ToElementWidths(C03.EncodeChar(0, codeword)), false);
          }
          else if (leftAddress % 3 == 1)
          {
            position = AppendBars(rows[i], position, ToElementWidths(C03.EncodeChar(3, codeword)), false);
          }
          else
          {
            position = AppendBars(rows[i], position, ToElementWidths(C03.EncodeChar(6, codeword)), false);
          }
        }
        var rightAddress = (RightRowAddressStart[version] - 1 + i) % 52;
        var rightPattern = ToElementWidths(SideRowAddressPatterns[rightAddress]);
        position = AppendBars(rows[i], position, rightPattern, false);
        // A single one-module element closes the row.
        position = AppendBars(rows[i], position, new[]
        {
          1
        }, true);
        // Each row has its own array, so writing restarts at index 0.
        position = 0;
      }
      return rows;
    }

    private Native.E04[][] EncodeLinearComponent(int linearType, int[] codewords)
    {
      var linear = bty(linearType);
      if (linear == null)
      {
        return null;
      }
      return linear.encodeCodewordsToBarMatrix(codewords);
    }

    private Native.E04[][] CombineComponents(Native.E04[][] composite, Native.E04[][] linear)
    {
      var combiner = new F08(this.LinearType, 0);
      return combiner.cda(composite, linear);
    }

    /// <summary>
    /// Counts assume six widths per address pattern, eight per codeword and one closing element.
    /// Two columns give 6 + 16 + 6 + 1 = 29, three give 24 + 6 + 6 + 1 = 37, and four give 6 + 6 +
    /// 32 + 6 + 1 = 51.
    /// </summary>
    private int GetRowBarCount(int columnCount)
    {
      if (columnCount == 2)
      {
        return 29;
      }
      if (columnCount == 3)
      {
        return 37;
      }
      if (columnCount == 4)
      {
        return 51;
      }
      return -1;
    }

    private int[] ToElementWidths(int pattern)
    {
      var widths = new int[6];
      var rest = pattern;
      for (var i = 0; i < 6; i++)
      {
        // Reads the six lowest decimal digits, most significant first, as element widths; 123456
        // gives {1, 2, 3, 4, 5, 6}, and shorter values get leading zero widths.
        widths[5 - i] = rest % 10;
        rest /= 10;
      }
      return widths;
    }

    private int[] ToElementWidths(long pattern)
    {
      var widths = new int[8];
      var rest = pattern;
      for (var i = 0; i < 8; i++)
      {
        // Same as the int overload, but reads eight decimal digits from a long.
        widths[8 - i - 1] = (int) (rest % 10);
        rest /= 10;
      }
      return widths;
    }

    private int AppendBars(Native.E04[] bars, int start, int[] widths, bool isLast)
    {
      var position = start;
      for (var i = 0; i < widths.Length; i++)
      {
        // Widths alternate between type 0 and type 1 elements, so the first width of each pattern
        // is a type 0 element.
        if (i % 2 == 0)
        {
          bars[position].setType(0);
        }
        else
        {
          bars[position].setType(1);
        }
        bars[position].setModuleWidth(widths[i]);
        // Every element gets a height of 1 / CCXtoYRatio of a module.
        bars[position].setModuleHeight(1f / this.CCXtoYRatio);
        bars[position].setInterval(false);
        position++;
      }
      return position;
    }
  }
}
