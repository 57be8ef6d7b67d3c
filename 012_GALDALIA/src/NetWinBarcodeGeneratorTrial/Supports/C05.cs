namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary>
    /// PDF417 mode latch and function codewords.
    /// </summary>
    internal class C05
    {
        /// <summary>Latch to text compaction.</summary>
        internal static int ceg = 900;

        /// <summary>Latch to byte compaction.</summary>
        internal static int ceh = 901;

        /// <summary>Latch to byte compaction, byte count a multiple of 6.</summary>
        internal static int cei = 924;

        /// <summary>Latch to numeric compaction.</summary>
        internal static int cej = 902;

        /// <summary>Shift to byte compaction for one byte.</summary>
        internal static int cek = 913;

        /// <summary>Reader initialisation.</summary>
        internal static int cel = 921;

        /// <summary>Macro PDF417 terminator.</summary>
        internal static int a = 922;

        /// <summary>Begin of the Macro PDF417 control block.</summary>
        internal static int b = 928;
    }
}
