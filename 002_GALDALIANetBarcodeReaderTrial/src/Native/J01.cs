/*
 * Holds constant values and five parallel tables of ten entries, all read through the same index 0
 * to 9.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class J01
	{	
		# region Constant
		
		internal const int du = 0;
		internal const int dv = 1;
		internal const int dw = 2;

		internal const int dx = 32;
		internal const int dy = 8;
		internal const int dz = 258;
		internal const int ea = 3;

		internal const int eb = 15;

		/// <summary>
		/// ed is ec - 1 (0x7fff), so x &amp; ed equals x % ec for non-negative x; A and b repeat
		/// the same pair.
		/// </summary>
		internal const int ec = 0x00008000;
		internal const int ed = 0x00007fff;

		/// <summary>
		/// Math.Min(65535, 65531) makes f equal to 65531.
		/// </summary>
		internal static int f = (Math.Min(65535, (65536 - 5)));

		internal static int[] ee = new int[]{0, 4, 4, 4, 4, 8, 8, 8, 32, 32};
		internal static int[] ef = new int[]{0, 4, 5, 6, 4, 16, 16, 32, 128, 258};
		internal static int[] eg = new int[]{0, 8, 16, 32, 16, 32, 128, 128, 258, 258};
		internal static int[] eh = new int[]{0, 4, 8, 32, 16, 32, 128, 256, 1024, 4096};
		internal static int[] ei = new int[]{0, 1, 1, 1, 1, 2, 2, 2, 2, 2};
		
		internal const bool dt = false;

		internal const int a = 15;
		internal const int A = 0x00008000;
		internal const int b = 0x00007fff;
		internal const int B = 5;
		internal const int c = 262;
		/// <summary>
		/// C is b - c + 1, that is 32767 - 262 + 1.
		/// </summary>
		internal const int C = 32506;  // 32767-262+1
		internal const int d = 1 << 16;
		
		internal const int D = 0;
		internal const int e = 1;
		internal const int E = 2;
		
		#endregion
		public J01()
		{}
	}
}
