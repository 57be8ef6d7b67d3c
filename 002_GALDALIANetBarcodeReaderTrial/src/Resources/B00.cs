/*
 * Holds named constants, mostly short, plus four instance fields and an empty constructor, with
 * nothing in the class reading them. Values repeat across groups (aif, aim, ahk and ahw are all
 * 1), so a constant identifies a value only within its own group. Const values are compiled into
 * each place that uses them.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class B00
	{
		internal B00()
		{
		}

        /// <summary>
        /// agx is the only int in this leading group.
        /// </summary>
        internal const int agx = 12;
		/// <summary>
		/// This run climbs from 0xFE to 0x14C with gaps, such as 0x103 to 0x106. Names differing
		/// only by case, like a and A, are distinct members in C#.
		/// </summary>
		internal const short agy = 0xFE;
		internal const short agz = 0xFF;
		internal const short aha = 0x100;
		internal const short ahb = 0x101;
		internal const short ahc = 0x102;
		internal const short ahd = 0x103;
		internal const short ahe = 0x106;
		internal const short ahf = 0x107;
		internal const short ahg = 0x108;
		internal const short ahh = 0x109;
		internal const short a = 0x10A;
		internal const short A = 0x10D;
		internal const short b = 0x10E;
		internal const short B = 0x10F;
		internal const short c = 0x110;
		internal const short C = 0x111;
		internal const short d = 0x112;
		internal const short D = 0x115;
		internal const short e = 0x116;
		internal const short E = 0x117;
		internal const short f = 0x118;
		internal const short F = 0x119;
		internal const short g = 0x11A;
		internal const short G = 0x11B;
		internal const short h = 0x11C;
		internal const short H = 0x11D;
		internal const short i = 0x11E;
		internal const short I = 0x11F;
		internal const short j = 0x120;
		internal const short J = 0x121;
		internal const short k = 0x122;
		internal const short K = 0x123;
		internal const short l = 0x124;
		internal const short L = 0x125;
		internal const short m = 0x128;
		internal const short M = 0x129;
		internal const short n = 0x12D;
		internal const short N = 0x131;
		internal const short o = 0x132;
		internal const short O = 0x13B;
		internal const short p = 0x13C;
		internal const short P = 0x13D;
		internal const short q = 0x13E;
		internal const short Q = 0x13F;
		internal const short r = 0x140;
		internal const short R = 0x141;
		internal const short s = 0x142;
		internal const short S = 0x143;
		internal const short t = 0x144;
		internal const short T = 0x145;
		internal const short u = 0x14C;

		/// <summary>
		/// The second run goes from 0x200 to 0x214, also with gaps.
		/// </summary>
		internal const short U = 0x200;
		internal const short v = 0x201;
		internal const short V = 0x202;	
		internal const short w = 0x203;
		internal const short W = 0x205;
		internal const short x = 0x206;
		internal const short X = 0x207;
		internal const short y = 0x208;
		internal const short Y = 0x209;
		internal const short z = 0x211;
		internal const short Z = 0x212;
		internal const short ahi = 0x213;
		internal const short ahj = 0x214;
		
		/// <summary>
		/// ahk..ahv run 1 to 12 and ahw..aib run 1 to 6, so the two sets overlap.
		/// </summary>
		internal const short ahk = 0x001;
		internal const short ahl = 0x002;
		internal const short ahm = 0x003;
		internal const short ahn = 0x004;
		internal const short aho = 0x005;
		internal const short ahp = 0x006;
		internal const short ahq = 0x007;
		internal const short ahr = 0x008;
		internal const short ahs = 0x009;
		internal const short aht = 0x00A;
		internal const short ahu = 0x00B;
		internal const short ahv = 0x00C;

		internal const short ahw = 0x001;
		internal const short ahx = 0x002;
		internal const short ahy = 0x003;
		internal const short ahz = 0x004;
		internal const short aia = 0x005;
		internal const short aib = 0x006;

		internal const short aic = 0x2d;

		/// <summary>
		/// This is an int because 0x8005 exceeds short.MaxValue (0x7FFF).
		/// </summary>
		internal const int aid = 0x00008005;

		/// <summary>
		/// aie..aik run 0 to 6 and ail is 8, so no member here equals 7.
		/// </summary>
		internal const int aie = 0;
		internal const int aif = 1;
        internal const int aig = 2;
		internal const int aih = 3;
		internal const int aii = 4;
		internal const int aij = 5;
		internal const int aik = 6;
		internal const int ail = 8;

		internal const short aim = 1;
		internal const short ain = 2;
		
		internal const short aio = 0x01;
		internal const short aip = 0x02;
		
		internal const short aiq = 1;
		internal const short air = 2;

		/// <summary>
		/// Unlike the constants, these fields belong to each instance and start at 0.
		/// </summary>
		internal short ais;
		internal short ait;
		
		internal int aiu;
		internal int aiv;					
	}
}
