/*
 * Completes a codeword sequence for a symbol. addPadCharacter fills the sequence up to a requested
 * size with one fixed pad value followed by position-dependent pads. addErrorCodewords computes
 * error codewords with the Resources.A00 encoder, either over a single block or over interleaved
 * blocks. With interleaving, the blocks are merged slot by slot into one output.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  internal class E07
  {
    internal static int xq = 1558;

    internal static int xr = 129;

    internal static int xs = 230;

    internal static int xt = 231;

    internal static int xu = 232;

    internal static int xv = 233;

    internal static int xw = 234;

    internal static int xx = 235;

    internal static int xy = 236;

    internal static int a = 237;

    internal static int A = 238;

    internal static int b = 239;

    internal static int B = 240;

    internal static int c = 241;

    public int[] addPadCharacter(int[] codewords, int size)
    {
      // Copies the codewords into an array of the requested size and pads the rest; the first pad
      // is always 129.
      var result = new int[size];
      for (var i = 0; i < codewords.Length; i++)
      {
        result[i] = codewords[i];
      }
      for (var j = codewords.Length; j < size; j++)
      {
        if (j == codewords.Length)
        {
          result[j] = 129;
        }
        else
        {
          // Later pads depend on their one-based position j + 1. With three codewords and size 5,
          // j = 4 gives 149 × 5 % 253 + 1 = 240; since 129 + 240 exceeds 254, the pad is 240 − 125
          // = 115.
          var offset = 149 * (j + 1) % 253 + 1;
          result[j] = ((129 + offset <= 254) ? (129 + offset) : (offset - 125));
        }
      }
      return result;
    }

    public int[] addErrorCodewords(int[] codewords, int errLen, int blockNum)
    {
      var encoder = new Resources.A00();
      var result = new int[codewords.Length + errLen];
      if (blockNum == 1)
      {
        // The buffer holds one slot beyond the data and error codewords; only the first data +
        // errLen entries are copied out.
        var buffer = new int[codewords.Length + errLen + 1];
        System.Array.Copy(codewords, 0, buffer, 0, codewords.Length);
        encoder.process(buffer, codewords.Length, errLen, 256, 301);
        System.Array.Copy(buffer, 0, result, 0, result.Length);
      }
      else if (blockNum == 10)
      {
        // The ten-block layout is fixed. Blocks 0–7 take 156 data codewords and blocks 8–9 take
        // 155, each with 62 error codewords, so it fits exactly 8 × 156 + 2 × 155 = 1558 data and
        // 620 error codewords.
        var blocks = new int[10][];
        for (var k = 0; k < 10; k++)
        {
          blocks[k] = new int[219];
        }
        for (var m = 0; m < codewords.Length; m++)
        {
          // Codeword m lands in block m % 10 at slot m / 10, which spreads consecutive codewords
          // across the blocks.
          blocks[m % blockNum][m / blockNum] = codewords[m];
        }
        var block = 0;
        while (block < blockNum)
        {
          if (block < 8)
          {
            encoder.process(blocks[block], 156, 62, 256, 301);
          }
          else
          {
            encoder.process(blocks[block], 155, 62, 256, 301);
          }
          block++;
        }
        var n = 0;
        var position = 0;
        while (position < 218)
        {
          for (var l = 0; l < blockNum; l++)
          {
            // Blocks 8 and 9 hold only 217 filled slots, so they are skipped at the last position,
            // giving 8 × 218 + 2 × 217 = 2178 output codewords.
            if (l < 8 || position != 217)
            {
              result[n++] = blocks[l][position];
            }
          }
          position++;
        }
      }
      else
      {
        // Assumes the data and error lengths divide evenly by blockNum. For example, 6 data and 4
        // error codewords in two blocks give three data and two error codewords per block.
        var dataPerBlock = codewords.Length / blockNum;
        var errorPerBlock = errLen / blockNum;
        var blocks = new int[blockNum][];
        int index;
        for (index = 0; index < blockNum; index++)
        {
          blocks[index] = new int[dataPerBlock + errorPerBlock + 1];
        }
        for (index = 0; index < codewords.Length; index++)
        {
          blocks[index % blockNum][index / blockNum] = codewords[index];
        }
        for (index = 0; index < blockNum; index++)
        {
          encoder.process(blocks[index], dataPerBlock, errorPerBlock, 256, 301);
        }
        var n = 0;
        // Output is read slot by slot across the blocks, so the first codeword of every block
        // comes before any second codeword.
        for (var j = 0; j < dataPerBlock + errorPerBlock; j++)
        {
          for (var i = 0; i < blockNum; i++)
          {
            result[n++] = blocks[i][j];
          }
        }
      }
      return result;
    }
  }
}
