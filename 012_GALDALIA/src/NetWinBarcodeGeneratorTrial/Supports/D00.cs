namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  /// <summary>
  /// RM4SCC (Royal Mail 4-state customer code), type 39: 0-9 and A-Z, four bars a character. A
  /// character is a pair of values 1-6, the upper one carried by two ascenders and the lower one by
  /// two descenders (bar weights 4, 2, 1, 0 from the left); the check character takes the sums of
  /// both mod 6 (0 counts as 6). An ascender starts the symbol and a full bar stops it.
  /// </summary>
  internal class D00 : Native.A00
  {
    private const int Tracker = 0;
    private const int Ascender = 1;
    private const int Descender = 2;
    private const int FullBar = Ascender | Descender;
    private static int BarsPerChar = 4;
    private static string CharSet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    // the two bars of a character that carry the value 1..6
    private static int[][] ValueBars =
    {
      new[] { 2, 3 }, new[] { 1, 3 }, new[] { 1, 2 }, new[] { 0, 3 }, new[] { 0, 2 }, new[] { 0, 1 }
    };

    public D00()
    {
      this.bcp = 39;
      this.bdf = Native.A00.bco;
      this.bdg = Native.A00.bcn;
      this.bdh = Native.A00.bcn;
      this.bdi = Native.A00.bcn;
      this.bdj = 2;
      this.bdk = 0;
    }

    protected override bool validate(int aCharVal)
    {
      return aCharVal >= '0' && aCharVal <= '9' || aCharVal >= 'A' && aCharVal <= 'Z';
    }

    public override int[] validate(int[] srcValSeq)
    {
      return Native.C01.filterFunctionCharacter(srcValSeq);
    }

    public override int[] convertCodeword(Native.C01 userInput)
    {
      return userInput.getValidMsgValSeq(true);
    }

    public override sealed int[] appendCheckSum(int[] codewordSeq)
    {
      var upper = 0;
      var lower = 0;
      foreach (var c in codewordSeq)
      {
        var value = CharSet.IndexOf((char)c);
        upper += value / 6 + 1;
        lower += value % 6 + 1;
      }
      upper = (upper + 5) % 6;
      lower = (lower + 5) % 6;
      var result = new int[codewordSeq.Length + 1];
      System.Array.Copy(codewordSeq, 0, result, 0, codewordSeq.Length);
      result[codewordSeq.Length] = CharSet[upper * 6 + lower];
      return result;
    }

    public override Native.E04[] translate(int[] codewordSeq)
    {
      var bars = new Native.E04[codewordSeq.Length * BarsPerChar + 2];
      var position = AppendBar(bars, 0, Ascender, false);
      foreach (var c in codewordSeq)
      {
        var value = CharSet.IndexOf((char)c);
        for (var i = 0; i < BarsPerChar; i++)
        {
          var state = Tracker;
          if (System.Array.IndexOf(ValueBars[value / 6], i) >= 0)
          {
            state |= Ascender;
          }
          if (System.Array.IndexOf(ValueBars[value % 6], i) >= 0)
          {
            state |= Descender;
          }
          position = AppendBar(bars, position, state, false);
        }
      }
      AppendBar(bars, position, FullBar, true);
      return bars;
    }

    public override Native.E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
    {
      return null;
    }

    private static int AppendBar(Native.E04[] bars, int position, int state, bool isLast)
    {
      bars[position] = new Native.E04();
      bars[position].setType(0);
      if (state == FullBar)
      {
        bars[position].setTypeEx(1);
      }
      else if (state == Ascender)
      {
        bars[position].setAscender(0.666666f);
      }
      else if (state == Descender)
      {
        bars[position].setDescender(0.666666f);
      }
      else
      {
        bars[position].setTracker(0.333333f);
      }
      bars[position].setModuleWidth(1);
      bars[position].setInterval(!isLast);
      return position + 1;
    }

    public override Native.E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
    {
      var hri = new Native.E05[1];
      hri[0] = new Native.E05();
      hri[0].textStr = Native.F00.convertToString(hasChecksum && this.bdc ? appendCheckSum(msgSeqVal) : msgSeqVal);
      hri[0].distanceY = this.bdd;
      return hri;
    }
  }
}
