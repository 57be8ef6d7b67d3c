/*
 * Prefixes a data run with its length in one or two bytes and randomizes every output byte by its
 * one-based position. Element 0 of the result holds the byte count, and the bytes follow.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
  internal class E06
  {
    internal static int[] bwc(int[] data, int offset, int length, int position)
    {
      var result = new int[length * 2 + 3];
      var index = 0;
      if (length < 250)
      {
        result[++index] = Randomize(length, position + 1);
      }
      else if (length < 1556)
      {
        // Lengths from 250 to 1555 use two length bytes; for example, 300 gives 300 / 250 + 249 =
        // 250 and 300 % 250 = 50.
        result[++index] = Randomize(length / 250 + 249, position + 1);
        result[++index] = Randomize(length % 250, position + 2);
      }
      var headerLength = length < 250 ? 1 : 2;
      for (var i = 0; i < length; i++)
      {
        result[++index] = Randomize(data[offset + i], position + headerLength + i + 1);
      }
      result[0] = index;
      return result;
    }

    private static int Randomize(int codeword, int position)
    {
      // The multiplication binds before % and +, so codeword 10 at position 1 becomes 10 + 149 + 1
      // = 160. Results above 255 wrap by subtracting 256.
      int value = codeword + 149 * position % 255 + 1;
      if (value > 255)
      {
        return value - 256;
      }
      return value;
    }
  }
}
