/*
 * Keeps one lazily created shared B03, holding a 4000-byte buffer and three links, and a static
 * int table in B02.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class B03
	{
		private static B03 instance = null;
		internal byte[] aix;
		internal int aiy;
		internal B03 aiz;
		internal B03 aja;
		internal B03 ajb;

		/// <summary>
		/// Clears the shared instance and returns null in every case.
		/// </summary>
		internal static B03 ajc()
		{
			if (instance != null)
			{
				instance = null;
			} 
			return instance;
		}

		/// <summary>
		/// Creates the shared instance on first call and returns the same object until ajc clears
		/// it.
		/// </summary>
		internal static B03 ajd()
		{
			if (instance == null)
			{
				instance = new B03();
			}
			return instance;
		}

		internal B03()
		{
			aix = new byte[4000];
			aiy = 0;
			aiz = null;
			aja = null;
			// ajb points to the object itself, and the new buffer is zero-filled.
			ajb = this;			
		}	
	}

	internal class B02
	{
		internal B02()
		{
		}

		internal static int[] aje = new int[] {
													 1, 2, 3, 4, 5, 6, 7, 8, 9,10, 
													 11,12,13,13,15,16,17,18,19,20, 
													 21,22,23,24,25,26,27,28,29,30, 
													 31,32,33,34,35, 9, 37,38,39,40, 
													 41,42,43,44,45,46,47,48,49,50,
													 51,52,53,54,55,56,57,58,59,60, 
													 61,62,63,32,65,66,67,68,69,70,
													 71,72,73,74,75,76,77,78,79,48, 
													 81,82,83,84,85,86,87,71,89,90,
													 91,92,93,94,86,96,97,98,99,100, 
													 93,102,103,104,99,106,107,103,109,107, 111,109, 111
												 };

	}
}
