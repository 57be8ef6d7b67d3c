/*
 * Maps each character code to a six-bit value and appends the value 31 after the data. It packs
 * every four six-bit values into three bytes, with a shorter tail for a final partial group.
 * Element 0 of the result holds the number of bytes written, and the bytes follow from element 1.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports.Encodation
{
  internal class E05
  {
    internal static int[] dce(int[] data, int offset, int count)
    {
      var values = new int[count * 4];
      int valueCount = 0;

      for (var j = 0; j < count; j++)
      {
        var character = data[offset + j];
        values[valueCount++] = ToEdifactValue(character);
      }
      values[valueCount++] = 31;
      var total = valueCount;
      var result = new int[total + 10];
      var index = 0;
      int group = 0;
      while (group < total / 4)
      {
        // Four six-bit values form 24 bits, split into three bytes. For example, "A1B" maps to 1,
        // 49, 2 and then 31, which packs to 463007 and yields bytes 7, 16 and 159.
        var packed = (values[group * 4] << 18) + (values[group * 4 + 1] << 12) +
                     (values[group * 4 + 2] << 6) + values[group * 4 + 3];
        result[++index] = packed >> 16 & 255;
        result[++index] = packed >> 8 & 255;
        result[++index] = (packed & 255);
        group++;
      }
      var remainder = total % 4;
      var start = 4 * (total / 4);
      // A leftover of one, two or three values is left-aligned in one, two or three bytes, with
      // the unused low bits set to zero.
      if (remainder == 1)
      {
        var packed = values[start] << 2;
        result[++index] = (packed & 255);
      }
      else if (remainder == 2)
      {
        var packed = (values[start] << 10) + (values[start + 1] << 4);
        result[++index] = packed >> 8 & 255;
        result[++index] = (packed & 255);
      }
      else if (remainder == 3)
      {
        var packed = (values[start] << 18) + (values[start + 1] << 12) + (values[start + 2] << 6);
        result[++index] = packed >> 16 & 255;
        result[++index] = packed >> 8 & 255;
        result[++index] = (packed & 255);
      }
      result[0] = index;
      return result;
    }

    /// <summary>
    /// Codes 64–94 drop by 64 to 0–30, and codes 32–63 keep their value; every other code becomes
    /// 0.
    /// </summary>
    private static int ToEdifactValue(int character)
    {
      if (character >= 64 && character <= 94)
      {
        return character - 64;
      }
      if (character >= 32 && character <= 63)
      {
        return character;
      }
      return 0;
    }
  }
}
