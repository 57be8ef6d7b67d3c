namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    using System.Collections.Generic;

    /// <summary>
    /// QR code layout of one version. An instance lists the data modules in reading order
    /// (tg(I01)): two columns at a time from the bottom right, up and down in turn, past column 6,
    /// skipping finder, separator, format, timing, alignment and version modules. The static
    /// members give the rows and columns of the alignment patterns (tg(int)) and the reference
    /// cells G00 maps (tf, tg(int, int, int)).
    /// </summary>
    internal class D03
    {
        private List<I01> modules;
        private int next;

        internal D03(int version)
        {
            int size = 17 + version * 4;
            bool[][] function = new bool[size][];
            for (int y = 0; y < size; y++)
            {
                function[y] = new bool[size];
            }
            // Finder patterns with their separators and the format information beside them.
            Mark(function, 0, 0, 9, 9);
            Mark(function, size - 8, 0, 8, 9);
            Mark(function, 0, size - 8, 9, 8);
            // Timing patterns.
            Mark(function, 6, 0, 1, size);
            Mark(function, 0, 6, size, 1);
            int[] centres = tg(version);
            int last = centres.Length - 1;
            for (int i = 0; i <= last; i++)
            {
                for (int j = 0; j <= last; j++)
                {
                    if ((i == 0 && j == 0) || (i == 0 && j == last) || (i == last && j == 0))
                    {
                        continue;
                    }
                    Mark(function, centres[i] - 2, centres[j] - 2, 5, 5);
                }
            }
            if (version >= 7)
            {
                Mark(function, size - 11, 0, 3, 6);
                Mark(function, 0, size - 11, 6, 3);
            }
            modules = new List<I01>();
            for (int right = size - 1; right >= 1; right -= 2)
            {
                if (right == 6)
                {
                    right = 5;
                }
                bool upward = ((right + 1) & 2) == 0;
                for (int step = 0; step < size; step++)
                {
                    int y = upward ? size - 1 - step : step;
                    for (int k = 0; k < 2; k++)
                    {
                        int x = right - k;
                        if (!function[y][x])
                        {
                            modules.Add(new I01(x, y));
                        }
                    }
                }
            }
            next = 0;
        }

        private static void Mark(bool[][] function, int left, int top, int width, int height)
        {
            for (int y = top; y < top + height; y++)
            {
                for (int x = left; x < left + width; x++)
                {
                    function[y][x] = true;
                }
            }
        }

        /// <summary>
        /// The data module after the given one; the first when it is null, null after the last.
        /// </summary>
        internal I01 tg(I01 previous)
        {
            if (previous == null)
            {
                next = 0;
            }
            if (next >= modules.Count)
            {
                return null;
            }
            return modules[next++];
        }

        /// <summary>
        /// Number of reference cells along each side.
        /// </summary>
        internal static int tf(int version)
        {
            return tg(version).Length;
        }

        /// <summary>
        /// Module position of reference cell (x, y): the finder centres at three corners, the
        /// alignment pattern centres elsewhere.
        /// </summary>
        internal static I01 tg(int version, int x, int y)
        {
            int[] centres = tg(version);
            int last = centres.Length - 1;
            int size = 17 + version * 4;
            if ((x == 0 || x == last) && (y == 0 || y == last) && !(x == last && y == last))
            {
                return new I01(x == 0 ? 3 : size - 4, y == 0 ? 3 : size - 4);
            }
            return new I01(centres[x], centres[y]);
        }

        /// <summary>
        /// Rows (and columns) of the alignment pattern centres; none at version 1.
        /// </summary>
        internal static int[] tg(int version)
        {
            if (version == 1)
            {
                return new int[0];
            }
            int count = version / 7 + 2;
            int step = version == 32 ? 26 : (version * 4 + count * 2 + 1) / (count * 2 - 2) * 2;
            int[] centres = new int[count];
            centres[0] = 6;
            for (int i = count - 1, position = version * 4 + 10; i > 0; i--, position -= step)
            {
                centres[i] = position;
            }
            return centres;
        }
    }
}
