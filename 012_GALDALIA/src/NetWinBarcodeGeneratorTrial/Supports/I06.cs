namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// Lays the element widths of a RSS-14 symbol (I01: data characters and finder patterns, 42 elements in
    /// the order of the linear symbol) out as module rows of the stacked forms, 50 modules a row.
    /// </summary>
    internal class I06
    {
        private const int RowModules = 50;
        private const int HalfElements = 21;
        private const int GuardModules = 4;

        /// <summary>
        /// Stacked omnidirectional: row 0 holds the left half (guard, character 1, left finder, character 2,
        /// guard), row 4 the right half (guard, character 4, right finder, character 3, guard), rows 1-3 the
        /// separator. A value of 1 is a dark module.
        /// </summary>
        public static void transformElementToModuleOmni(int[][] modules, int[] elementWidths)
        {
            int topFinder = layoutRow(modules[0], elementWidths, 0, 0);
            int bottomFinder = layoutRow(modules[4], elementWidths, HalfElements, 1);

            complementRow(modules[1], modules[0], topFinder, elementWidths, 8);
            complementRow(modules[3], modules[4], bottomFinder, elementWidths, HalfElements + 8);

            // The middle separator row alternates light and dark modules, four light modules at each end.
            for (int i = GuardModules; i < RowModules - GuardModules; i++)
            {
                modules[2][i] = (i % 2 == 1) ? 1 : 0;
            }
        }

        /// <summary>
        /// Stacked: row 0 holds the left half and row 2 the right half, as in the omnidirectional form; row 1 is
        /// the separator, light in the four modules at each end, dark where the modules above and below are
        /// both light, and where they differ the opposite of the separator module before it.
        /// </summary>
        public static void transformElementToModule(int[][] modules, int[] elementWidths)
        {
            layoutRow(modules[0], elementWidths, 0, 0);
            layoutRow(modules[2], elementWidths, HalfElements, 1);
            for (int i = GuardModules; i < RowModules - GuardModules; i++)
            {
                modules[1][i] = modules[0][i] == modules[2][i] ? 1 - modules[0][i] : 1 - modules[1][i - 1];
            }
        }

        /// <summary>
        /// Writes a guard module pair, the 21 elements from the given one, and a guard pair; the first
        /// module's colour is given. Returns the first module of the finder pattern (the 9th element).
        /// </summary>
        private static int layoutRow(int[] row, int[] widths, int first, int startColour)
        {
            int pos = 0;
            int colour = startColour;
            int finderStart = 0;
            row[pos++] = colour;
            colour = 1 - colour;
            row[pos++] = colour;
            colour = 1 - colour;
            for (int e = 0; e < HalfElements; e++)
            {
                if (e == 8)
                {
                    finderStart = pos;
                }
                for (int m = 0; m < widths[first + e] && pos < row.Length; m++)
                {
                    row[pos++] = colour;
                }
                colour = 1 - colour;
            }
            while (pos < row.Length)
            {
                row[pos++] = colour;
                colour = 1 - colour;
            }
            return finderStart;
        }

        /// <summary>
        /// A separator row next to a symbol row: the complement of that row, light in the four modules at
        /// each end; over the finder pattern a run of light modules gives alternating dark and light modules.
        /// </summary>
        private static void complementRow(int[] separator, int[] row, int finderStart, int[] widths, int finderElement)
        {
            int finderEnd = finderStart;
            for (int e = 0; e < 5; e++)
            {
                finderEnd += widths[finderElement + e];
            }
            for (int i = GuardModules; i < RowModules - GuardModules; i++)
            {
                separator[i] = 1 - row[i];
            }
            int previous = 0;
            for (int i = finderStart; i < finderEnd; i++)
            {
                if (row[i] == 0)
                {
                    separator[i] = (previous == 1) ? 0 : 1;
                }
                else
                {
                    separator[i] = 0;
                }
                previous = separator[i];
            }
        }
    }
}
