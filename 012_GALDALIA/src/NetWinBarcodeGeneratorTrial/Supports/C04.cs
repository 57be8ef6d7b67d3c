using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  /// <summary>
  /// MicroPDF417 (type 104).
  /// </summary>
  internal class C04 : Native.A00
  {
    /// <summary>
    /// The compaction mode: 0 auto, 1 text, 2 byte, 3 numeric.
    /// </summary>
    public int dataMode;

    /// <summary>
    /// The version, an index into MICROPDF417_SIZE (0 = 1x11 ... 33 = 4x44).
    /// </summary>
    public int version;

    public C04()
    {
      this.bcp = 104;
      this.bcx = false;
      this.bdf = bco;
      this.bdg = BC_TYPE_FORCE_ON;
      this.bdh = bcm;
      this.bdi = bcm;

      this.dataMode = 0;
      this.version = 0;
    }

    protected override bool validate(int aCharVal)
    {
      return aCharVal >= 0 && aCharVal <= 255;
    }

    public override int[] validate(int[] srcValSeq)
    {
      return srcValSeq;
    }

    /// <summary>
    /// The method is used for converting the message into data codewords, the Macro PDF417 control block included.
    /// </summary>
    /// <param name="userInput">The bar code message.</param>
    /// <returns>The data codewords, or null when the version is out of range or too small for them.</returns>
    public override int[] convertCodeword(Native.C01 userInput)
    {
      if (this.version < 0 || this.version >= MICROPDF417_SIZE.Length)
      {
        return null;
      }
      var codewords = C03.getDataCodewords(this.dataMode, userInput);
      if (codewords.Length > MICROPDF417_SIZE[this.version][0] * MICROPDF417_SIZE[this.version][1] - C06.NUM_ERR_CODE[this.version])
      {
        return null;
      }
      return codewords;
    }

    /// <summary>
    /// The error correction codewords are added with the codeword matrix (F09) in translate2D.
    /// </summary>
    public override int[] appendCheckSum(int[] codewordSeq)
    {
      return codewordSeq;
    }

    public override E04[] translate(int[] codewordSeq)
    {
      return null;
    }

    public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
    {
      return null;
    }

    public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
    {
      return null;
    }

    /// <summary>
    /// The method is used for translating the codeword matrix into rows of row address patterns, codewords and the stop bar.
    /// </summary>
    /// <param name="codewordSeq">The data codewords.</param>
    /// <returns>The bar/space rows.</returns>
    public E04[][] translate2D(int[] codewordSeq)
    {
      var columnCount = MICROPDF417_SIZE[this.version][0];
      var rowCount = MICROPDF417_SIZE[this.version][1];
      var codewordMatrix = F09.generateCodewordMatrix(codewordSeq, rowCount, columnCount, this.version);
      var barCount = 6 + columnCount * 8 + (columnCount >= 3 ? 6 : 0) + 6 + 1;
      var rows = new E04[rowCount][];
      for (var i = 0; i < rowCount; i++)
      {
        rows[i] = new E04[barCount];
        var leftAddress = (RAP_LEFT[this.version] - 1 + i) % 52;
        var position = AppendBars(rows[i], 0, ENCODE_RAP_LR[leftAddress], 6);
        for (var j = 0; j < columnCount; j++)
        {
          if (j == columnCount - 2 && j != 0)
          {
            position = AppendBars(rows[i], position, ENCODE_RAP_C[(RAP_CENTER[this.version] - 1 + i) % 52], 6);
          }
          position = AppendBars(rows[i], position, C03.EncodeChar(leftAddress % 3 * 3, codewordMatrix[i][j]), 8);
        }
        position = AppendBars(rows[i], position, ENCODE_RAP_LR[(RAP_RIGHT[this.version] - 1 + i) % 52], 6);
        AppendBars(rows[i], position, 1, 1);
      }
      return rows;
    }

    private static int AppendBars(E04[] bars, int start, long pattern, int count)
    {
      for (var i = count - 1; i >= 0; i--)
      {
        bars[start + i] = new E04();
        bars[start + i].setType(i % 2 == 0 ? E04.TYPE_BAR : E04.TYPE_SPACE);
        bars[start + i].setModuleWidth(pattern % 10);
        pattern /= 10;
      }
      return start + count;
    }

    /// <summary>
    /// Columns and rows of the MicroPDF417 versions.
    /// </summary>
    internal static int[][] MICROPDF417_SIZE = {
      new[] { 1, 11 }, new[] { 1, 14 }, new[] { 1, 17 }, new[] { 1, 20 }, new[] { 1, 24 }, new[] { 1, 28 },
      new[] { 2, 8 }, new[] { 2, 11 }, new[] { 2, 14 }, new[] { 2, 17 }, new[] { 2, 20 }, new[] { 2, 23 }, new[] { 2, 26 },
      new[] { 3, 6 }, new[] { 3, 8 }, new[] { 3, 10 }, new[] { 3, 12 }, new[] { 3, 15 }, new[] { 3, 20 }, new[] { 3, 26 },
      new[] { 3, 32 }, new[] { 3, 38 }, new[] { 3, 44 },
      new[] { 4, 4 }, new[] { 4, 6 }, new[] { 4, 8 }, new[] { 4, 10 }, new[] { 4, 12 }, new[] { 4, 15 }, new[] { 4, 20 },
      new[] { 4, 26 }, new[] { 4, 32 }, new[] { 4, 38 }, new[] { 4, 44 } };

    /// <summary>
    /// Row address pattern of the first row (1 to 52), left, centre (3 and 4 columns) and right.
    /// </summary>
    internal static int[] RAP_LEFT = { 1, 8, 36, 19, 9, 25, 1, 1, 8, 36, 19, 9, 27, 1, 7, 15, 25, 37, 1, 1, 21, 15, 1,
      47, 1, 7, 15, 25, 37, 1, 1, 21, 15, 1 };

    internal static int[] RAP_CENTER = { 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 7, 15, 25, 37, 17, 9, 29, 31, 25,
      19, 1, 7, 15, 25, 37, 17, 9, 29, 31, 25 };

    internal static int[] RAP_RIGHT = { 9, 8, 36, 19, 17, 33, 1, 9, 8, 36, 19, 17, 35, 1, 7, 15, 25, 37, 33, 17, 37, 47, 49,
      43, 1, 7, 15, 25, 37, 33, 17, 37, 47, 49 };

    internal static int[] ENCODE_RAP_LR = new int[]
    {
      221311,
      311311,
      312211,
      222211,
      213211,
      214111,
      223111,
      313111,
      322111,
      412111,
      421111,
      331111,
      241111,
      232111,
      231211,
      321211,
      411211,
      411121,
      411112,
      321112,
      312112,
      311212,
      311221,
      311131,
      311122,
      311113,
      221113,
      221122,
      221131,
      221221,
      222121,
      312121,
      321121,
      231121,
      231112,
      222112,
      213112,
      212212,
      212221,
      212131,
      212122,
      212113,
      211213,
      211123,
      211132,
      211141,
      211231,
      211222,
      211312,
      211321,
      211411,
      212311
    };

    internal static int[] ENCODE_RAP_C = new int[]
    {
      112231,
      121231,
      122131,
      131131,
      131221,
      132121,
      141121,
      141211,
      142111,
      133111,
      132211,
      131311,
      122311,
      123211,
      124111,
      115111,
      114211,
      114121,
      123121,
      123112,
      122212,
      122221,
      121321,
      121411,
      112411,
      113311,
      113221,
      113212,
      113122,
      122122,
      131122,
      131113,
      122113,
      113113,
      112213,
      112222,
      112312,
      112321,
      111421,
      111331,
      111322,
      111232,
      111223,
      111133,
      111124,
      111214,
      112114,
      121114,
      121123,
      121132,
      112132,
      112141
    };
  }
}
