namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class F02
    {
        /// <summary>
        /// Checks if array1 is equal to array2.
        /// </summary>
        internal static bool aan(byte[] a, byte[] b)
        {
            if (a.Length != b.Length)
                return false;

            for (int i = 0; i < a.Length; i++)
            {
                if (a[i] != b[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if the first n bytes of array1 are equal to those of array2.
        /// </summary>
        internal static bool aan(byte[] a, byte[] b, int n)
        {
            // make sure the first array is big enough to hold the data
            if (a.Length < n)
                return false;

            // make sure the second array is big enough to hold the data
            if (b.Length < n)
                return false;

            for (int i = 0; i < n; i++)
            {
                if (a[i] != b[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Set the first values of the array to some specific number.
        /// </summary>
        internal static void aao(byte[] a, int b, int c)
        {
            for (int i = 0; i < c; i++)
                a[i] = (byte)b;
        }

        /// <summary>
        /// convert a byte array to a char array
        /// </summary>
        internal static char[] aan(byte[] data)
        {
            char[] result = new char[data.Length];

            for (int i = 0; i < data.Length; i++)
                result[i] = (char)data[i];

            return result;
        }

        /// <summary>
        /// Returns a copy of the byte array.
        /// </summary>
        internal static byte[] bsz(byte[] data)
        {
            byte[] result = new byte[data.Length];

            for (int i = 0; i < data.Length; i++)
                result[i] = (byte)(data[i] & 0xff);

            return result;
        }

        /// <summary>
        /// Converts a string to a byte array using the low byte of each character.
        /// </summary>
        internal static byte[] aao(string data)
        {
            byte[] result = new byte[data.Length];

            for (int i = 0; i < data.Length; i++)
                result[i] = (byte)(data[i] & 0xff);

            return result;
        }

        /// <summary>
        /// Converts the integer from Intel to Motorola order.
        /// </summary>
        internal static short aan(short value)
        {
            return (short)(((value >> 8) & 0xff) | (value << 8));
        }

        /// <summary>
        /// Converts the integer array from Intel to Motorola order.
        /// </summary>
        internal static void aan(short[] values)
        {
            for (int i = 0; i < values.Length; i++)
                values[i] = aan(values[i]);
        }

        /// <summary>
        /// Converts the first n integers of the array from Intel to Motorola order.
        /// </summary>
        internal static void aan(short[] values, int n)
        {
            for (int i = 0; i < n; i++)
                values[i] = aan(values[i]);
        }

        /// <summary>
        /// Converts the integer from Intel to Motorola order.
        /// </summary>
        internal static int aap(int value)
        {
            int res = ((value >> 24) & 0xff);
            res |= ((value & 0xff0000) >> 8);
            res |= ((value & 0xff00) << 8);
            res |= (int)((value << 24) & 0xffffffff);

            return res;
        }
    }
}
