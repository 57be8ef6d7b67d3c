namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    /// <summary>
    /// Data Matrix C40 (hs), Text (afb) and X12 (dbi) encodation: three values in two codewords,
    /// ended by the unlatch codeword 254 and, where values are left over, ASCII.
    /// result[0] holds the codeword count.
    /// </summary>
    internal class B10
    {
        private const int UNLATCH = 254;
        private const int CUR_MAP_FNC1 = 1704224;

        internal static int[] hs(int[] data, int offset, int length, Native.C02 ctrlFuncMgr)
        {
            return encodeTriplets(data, offset, length, ctrlFuncMgr, false);
        }

        internal static int[] afb(int[] data, int offset, int length, Native.C02 ctrlFuncMgr)
        {
            return encodeTriplets(data, offset, length, ctrlFuncMgr, true);
        }

        internal static int[] dbi(int[] data, int offset, int length)
        {
            int[] values = new int[length];
            int count = 0;
            while (count < length && getX12Value(data[offset + count]) >= 0)
            {
                values[count] = getX12Value(data[offset + count]);
                count++;
            }
            int packed = count - count % 3;
            return pack(values, packed, data, offset + packed, length - packed, new Native.C02());
        }

        private static int[] encodeTriplets(int[] data, int offset, int length, Native.C02 ctrlFuncMgr, bool text)
        {
            int[] values = new int[length * 4];
            int[] ends = new int[length];
            int count = 0;
            for (int i = 0; i < length; i++)
            {
                int value = data[offset + i];
                if (value == CUR_MAP_FNC1)
                {
                    values[count++] = 1;
                    values[count++] = 27;
                }
                else
                {
                    if (value > 127 && value < 256)
                    {
                        values[count++] = 1;
                        values[count++] = 30;
                        value -= 128;
                    }
                    count = addValue(values, count, value, text);
                }
                ends[i] = count;
            }

            if (count % 3 == 2)
            {
                values[count++] = 0;
                return pack(values, count, data, offset + length, 0, ctrlFuncMgr);
            }
            int chars = length;
            while (count % 3 != 0)
            {
                chars--;
                count = chars > 0 ? ends[chars - 1] : 0;
            }
            return pack(values, count, data, offset + chars, length - chars, ctrlFuncMgr);
        }

        private static int addValue(int[] values, int count, int value, bool text)
        {
            int upper = text ? 'a' : 'A';
            int lower = text ? 'A' : 'a';
            if (value == ' ')
            {
                values[count++] = 3;
            }
            else if (value >= '0' && value <= '9')
            {
                values[count++] = value - '0' + 4;
            }
            else if (value >= upper && value < upper + 26)
            {
                values[count++] = value - upper + 14;
            }
            else if (value >= 0 && value < 32)
            {
                values[count++] = 0;
                values[count++] = value;
            }
            else if (value >= 33 && value <= 47)
            {
                values[count++] = 1;
                values[count++] = value - 33;
            }
            else if (value >= 58 && value <= 64)
            {
                values[count++] = 1;
                values[count++] = value - 58 + 15;
            }
            else if (value >= 91 && value <= 95)
            {
                values[count++] = 1;
                values[count++] = value - 91 + 22;
            }
            else if (value >= lower && value < lower + 26)
            {
                values[count++] = 2;
                values[count++] = value - lower + 1;
            }
            else if (value == 96)
            {
                values[count++] = 2;
                values[count++] = 0;
            }
            else if (value >= 123 && value <= 127)
            {
                values[count++] = 2;
                values[count++] = value - 123 + 27;
            }
            return count;
        }

        private static int getX12Value(int value)
        {
            if (value == 13)
            {
                return 0;
            }
            if (value == '*')
            {
                return 1;
            }
            if (value == '>')
            {
                return 2;
            }
            if (value == ' ')
            {
                return 3;
            }
            if (value >= '0' && value <= '9')
            {
                return value - '0' + 4;
            }
            if (value >= 'A' && value <= 'Z')
            {
                return value - 'A' + 14;
            }
            return -1;
        }

        /// <summary>
        /// Packs the values three by three, unlatches and appends the rest of the data in ASCII.
        /// </summary>
        private static int[] pack(int[] values, int count, int[] data, int restOffset, int restLength, Native.C02 ctrlFuncMgr)
        {
            int[] rest = Supports.Encodation.E04.convert(data, restOffset, restLength, ctrlFuncMgr);
            int[] result = new int[count / 3 * 2 + rest[0] + 2];
            int index = 0;
            for (int i = 0; i + 2 < count; i += 3)
            {
                int packed = 1600 * values[i] + 40 * values[i + 1] + values[i + 2] + 1;
                result[++index] = packed / 256;
                result[++index] = packed % 256;
            }
            result[++index] = UNLATCH;
            System.Array.Copy(rest, 1, result, index + 1, rest[0]);
            result[0] = index + rest[0];
            return result;
        }
    }
}
