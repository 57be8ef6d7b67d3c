/*
 * Converts a bit string to base-928 digits and arranges those codewords, together with mod-929
 * error codewords, into a row-by-column matrix. base928RadixConversion fills a shared table of
 * powers of two in base 928 while holding a lock on it. It converts each 69-bit chunk separately
 * by summing the powers of its set bits. generateCodewordMatrix then computes the error codewords
 * for the chosen version and fills the matrix from the bottom-right corner backwards.
 */
using System;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  internal class F06
  {
    private static int Modulus = 929;

    /// <summary>
    /// Row i holds 2^i as seven base-928 digits, most significant first; 69 rows cover a full
    /// chunk.
    /// </summary>
    private static int[][] PowerTable = new int[69][];

    /// <summary>
    /// Error codeword count per version, in the same order as the version constants of F05.
    /// </summary>
    private static int[] ErrorCodewordCounts = new int[]
    {
      4,
      4,
      5,
      5,
      6,
      6,
      7,
      4,
      5,
      6,
      7,
      7,
      4,
      5,
      6,
      7,
      8
    };

    public static int[] base928RadixConversion(byte[] bStr)
    {
      // The table is rebuilt on every call, and the lock keeps one caller from rebuilding it while
      // another conversion reads it.
      lock (PowerTable)
      {
        InitializePowerTable();
        // Each 69-bit chunk takes a seven-digit slot, with spare room for a partial final chunk.
        var digits = new int[(bStr.Length / 69 + 2) * 7];
        var count = ConvertToBase928(bStr, digits, bStr.Length);
        var result = new int[count];
        System.Array.Copy(digits, 0, result, 0, count);
        return result;
      }
    }

    private static void InitializePowerTable()
    {
      int row;
      for (row = 0; row < PowerTable.Length; row++)
      {
        PowerTable[row] = new int[7];
      }
      var power = new int[7]
      {
        0,
        0,
        0,
        0,
        0,
        0,
        1
      };

      var j = 0;
      while (j < 7)
      {
        PowerTable[0][j] = power[j];
        j++;
      }
      for (var i = 1; i < 69; i++)
      {
        int digit;
        var carry = 0;
        for (digit = 6; digit >= 1; digit--)
        {
          // Doubles the previous power digit by digit from the least significant end, carrying the
          // quotient by 928 into the next digit; the top digit is not reduced. For example, 2^10 =
          // 1024 becomes the digits 1 and 96.
          carry = 2 * power[digit] + carry / 928;
          power[digit] = carry % 928;
          PowerTable[i][digit] = power[digit];
        }
        power[0] = 2 * power[0] + carry / 928;
        PowerTable[i][0] = power[0];
      }
    }

    private static int ConvertToBase928(byte[] bits, int[] output, int length)
    {
      var outputOffset = 0;
      var i = 0;
      var bitOffset = 0;
      int digitCount;
      int total = digitCount = 0;
      while (bitOffset < length)
      {
        // Every chunk is 69 bits except possibly the last. Bits are read as 0/1 bytes, with the
        // last bit of the chunk treated as least significant.
        int chunkLength = Math.Min(length - bitOffset, 69);
        // A chunk of n bits yields n / 10 + 1 digits: 69 bits give 7 digits and 20 bits give 3.
        total += digitCount = chunkLength / 10 + 1;
        for (i = 0; i < digitCount; i++)
        {
          output[outputOffset + i] = 0;
        }
        int k;
        for (i = 0; i < chunkLength; i++)
        {
          if (bits[bitOffset + chunkLength - i - 1] == 1)
          {
            for (k = 0; k < digitCount; k++)
            {
              // Only the low digitCount digits of each power are added; for these chunk sizes the
              // higher digits of every needed power are zero.
              output[outputOffset + k] += PowerTable[i][k + 7 - digitCount];
            }
          }
        }
        // Carries run upward from the least significant digit; sums of at most 69 digits below 928
        // stay well within int range.
        for (i = digitCount - 1; i > 0; i--)
        {
          output[outputOffset + i - 1] += output[outputOffset + i] / 928;
          output[outputOffset + i] %= 928;
        }
        // The output offset steps by 7 even though the final chunk may use fewer digits, so full
        // chunks stay packed and the returned count covers them all.
        bitOffset += 69;
        outputOffset += 7;
      }
      return total;
    }

    public static int[][] generateCodewordMatrix(int[] codewordSeq, int nRow, int nCol, int ver)
    {
      var reversed = new int[codewordSeq.Length];
      var index = 0;
      while (index < codewordSeq.Length)
      {
        // Codewords are reversed so that error calculation and matrix filling can start from the
        // last data codeword.
        reversed[index] = codewordSeq[codewordSeq.Length - 1 - index];
        index++;
      }
      var errorCodewords = ComputeErrorCodewords(reversed, ver);
      var errorIndex = 0;
      var dataIndex = 0;
      var matrix = new int[nRow][];
      for (var i = 0; i < nRow; i++)
      {
        matrix[i] = new int[nCol];
      }
      var j = 0;
      while (j < nRow)
      {
        var k = 0;
        while (k < nCol)
        {
          // The first cells filled are the last cells of the matrix, and they take the error
          // codewords; the data follows backwards. Reading the matrix forwards therefore gives the
          // data in original order, then the error codewords in reverse order, with any unused
          // leading cells left at 0.
          if (errorIndex < ErrorCodewordCounts[ver])
          {
            matrix[nRow - 1 - j][nCol - 1 - k] = errorCodewords[errorIndex++];
          }
          else if (dataIndex < reversed.Length)
          {
            matrix[nRow - 1 - j][nCol - 1 - k] = reversed[dataIndex++];
          }
          k++;
        }
        j++;
      }
      return matrix;
    }

    private static int[] ComputeErrorCodewords(int[] data, int version)
    {
      var count = ErrorCodewordCounts[version];
      int[] coefficients = null;
      int index;

      // Uses the first entry of C06.ERROR_COEFFICIENT whose length equals the needed count; if
      // none matches, the result is null.
      for (index = 0; index < C06.ERROR_COEFFICIENT.Length; index++)
      {
        if (count == C06.ERROR_COEFFICIENT[index].Length)
        {
          coefficients = C06.ERROR_COEFFICIENT[index];
          break;
        }
      }
      if (coefficients == null)
      {
        return null;
      }
      var remainder = new int[count];
      var i = 0;
      while (i < remainder.Length)
      {
        remainder[i] = 0;
        i++;
      }
      for (var j = 0; j < data.Length; j++)
      {
        // Polynomial division modulo 929. data[data.Length - 1 - j] walks the reversed array from
        // its end, which is the original codeword order, and each step shifts the remainder up by
        // one position.
        var factor = (data[data.Length - 1 - j] + remainder[count - 1]) % Modulus;
        var k = 0;
        while (k < remainder.Length - 1)
        {
          var term = Modulus - factor * coefficients[remainder.Length - 1 - k] % Modulus;
          remainder[remainder.Length - 1 - k] = (remainder[remainder.Length - 2 - k] + term) % Modulus;
          k++;
        }
        remainder[0] = (Modulus - factor * coefficients[0] % Modulus) % Modulus;
      }
      // Nonzero remainder values are negated modulo 929 (r becomes 929 − r); zeros stay 0.
      for (var j = 0; j < remainder.Length; j++)
      {
        if (remainder[j] != 0)
        {
          remainder[j] = Modulus - remainder[j];
        }
      }
      return remainder;
    }
  }
}
