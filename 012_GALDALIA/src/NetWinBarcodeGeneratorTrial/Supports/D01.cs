/*
 * Encodes a run of decimal digits as equal-width tall and short bars. validate admits 11 or 13
 * digit characters, and appendCheckSum adds a mod-10 check digit. translate frames the five-bar
 * pattern of each digit between one tall start bar and one tall stop bar. convertToHRI produces
 * the matching text line with the check digit included.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  internal class D01 : Native.A00
  {
    private static int ShortBar = 1;
    private static int TallBar = 2;
    private static int BarWidth = 1;
    private static int BarsPerDigit = 5;

    private static int[] StartBars = new int[1] { TallBar };
    private static int[] StopBars = new int[1] { TallBar };

    /// <summary>
    /// Indexed by digit value 0–9; every pattern holds exactly three tall and two short bars.
    /// </summary>
    private static int[][] DigitPatterns =
    {
      new[]
      {
        ShortBar,
        ShortBar,
        TallBar,
        TallBar,
        TallBar
      },
      new[]
      {
        TallBar,
        TallBar,
        TallBar,
        ShortBar,
        ShortBar
      },
      new[]
      {
        TallBar,
        TallBar,
        ShortBar,
        TallBar,
        ShortBar
      },
      new[]
      {
        TallBar,
        TallBar,
        ShortBar,
        ShortBar,
        TallBar
      },
      new[]
      {
        TallBar,
        ShortBar,
        TallBar,
        TallBar,
        ShortBar
      },
      new[]
      {
        TallBar,
        ShortBar,
        TallBar,
        ShortBar,
        TallBar
      },
      new[]
      {
        TallBar,
        ShortBar,
        ShortBar,
        TallBar,
        TallBar
      },
      new[]
      {
        ShortBar,
        TallBar,
        TallBar,
        TallBar,
        ShortBar
      },
      new[]
      {
        ShortBar,
        TallBar,
        TallBar,
        ShortBar,
        TallBar
      },
      new[]
      {
        ShortBar,
        TallBar,
        ShortBar,
        TallBar,
        TallBar
      }
    };

    public D01()
    {
      this.bcp = 37;
      this.bcs = 1.24f;
      this.bcu = 0.4f;
      this.bdf = Native.A00.bco;
      this.bdg = Native.A00.bcn;
      this.bdh = Native.A00.bcn;
      this.bdi = Native.A00.bcn;
      this.bdj = 2;
      this.bdk = 0;
    }

    protected override bool validate(int aCharVal)
    {
      // Accepts only the character codes '0' (48) through '9' (57).
      return aCharVal >= 48 && aCharVal <= 57;
    }

    public override sealed int[] validate(int[] srcValSeq)
    {
      srcValSeq = Native.C01.filterFunctionCharacter(srcValSeq);
      int[] result = null;
      // Lengths other than 11 or 13 after filtering give null.
      if (srcValSeq.Length == 11 || srcValSeq.Length == 13)
      {
        result = new int[srcValSeq.Length];
        System.Array.Copy(srcValSeq, 0, result, 0, srcValSeq.Length);
      }
      return result;
    }

    public override int[] convertCodeword(Native.C01 userInput)
    {
      return userInput.getValidMsgValSeq(true);
    }

    public override sealed int[] appendCheckSum(int[] codewordSeq)
    {
      var length = codewordSeq.Length;
      var sum = 0;
      for (var i = 0; i < length; i++)
      {
        // Character codes become digit values by subtracting 48; for example "12345678901" sums to
        // 46.
        sum += codewordSeq[i] - 48;
      }
      var result = new int[codewordSeq.Length + 1];
      System.Array.Copy(codewordSeq, 0, result, 0, codewordSeq.Length);
      // The check digit brings the total to a multiple of ten: 46 % 10 = 6 gives (10 − 6) % 10 =
      // 4, stored as '4'. A sum already divisible by ten gives 0 rather than 10.
      result[codewordSeq.Length] = (10 - sum % 10) % 10 + 48;
      return result;
    }

    public override Native.E04[] translate(int[] codewordSeq)
    {
      // Sized as five bars per codeword plus one start and one stop bar, so 12 digits give 62
      // bars. Every slot gets a fresh element before any pattern is written, because AppendBars
      // only modifies existing elements.
      var bars = new Native.E04[GetBarCount(codewordSeq)];
      var j = 0;
      while (j < bars.Length)
      {
        bars[j] = new Native.E04();
        j++;
      }
      var position = 0;
      position = AppendBars(bars, position, StartBars, false);
      for (var i = 0; i < codewordSeq.Length; i++)
      {
        var digit = codewordSeq[i] - 48;
        if (digit >= 0 && digit <= 9)
        {
          position = AppendBars(bars, position, DigitPatterns[digit], false);
        }
      }
      // The stop bar is written with isLast set, so the final element gets no trailing interval.
      AppendBars(bars, position, StopBars, true);
      return bars;
    }

    public override Native.E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
    {
      return null;
    }

    private int GetBarCount(int[] codewords)
    {
      return codewords.Length * BarsPerDigit + StartBars.Length + StopBars.Length;
    }

    /// <summary>
    /// Writes one pattern starting at start and returns the next free index, so successive calls
    /// chain from left to right.
    /// </summary>
    private int AppendBars(Native.E04[] bars, int start, int[] pattern, bool isLast)
    {
      var position = start;
      for (var i = 0; i < pattern.Length; i++)
      {
        bars[position].setType(0);
        // Tall bars are marked through setTypeEx. Short bars instead get the descender taken from
        // bcu, which the constructor sets.
        if (pattern[i] == TallBar)
        {
          bars[position].setTypeEx(1);
        }
        else
        {
          bars[position].setDescender(this.bcu);
        }
        bars[position].setModuleWidth(BarWidth);
        // Every element gets an interval after it, except the final element of a pattern written
        // with isLast.
        bars[position].setInterval(i < pattern.Length - 1 || !isLast);
        position++;
      }
      return position;
    }

    public override Native.E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
    {
      var values = appendCheckSum(msgSeqVal);
      var hri = new Native.E05[1];
      hri[0] = new Native.E05();
      // The text shows the message followed by its computed check digit and is placed at the
      // distance held in bdd.
      hri[0].textStr = Native.F00.convertToString(values);
      hri[0].distanceY = this.bdd;
      return hri;
    }
  }
}
