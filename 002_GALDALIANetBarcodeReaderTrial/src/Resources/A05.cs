/*
 * Holds four integer fields, jw through jz, and has no behavior.
 */
using GALDALIA.NetBarcodeReaderTrial.Supports;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class A05
	{
		internal int jw;
		internal int jx;
		internal int jy;
		internal int jz;
		internal A05()
		{
		}
	}
}
