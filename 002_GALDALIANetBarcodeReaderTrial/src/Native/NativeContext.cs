/*
 * Empty class with no state, holding only a parameterless constructor.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Native
{
	internal class NativeContext
	{
		internal NativeContext()
		{
		}
	}
}
