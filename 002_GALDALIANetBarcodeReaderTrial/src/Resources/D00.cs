/*
 * Holds six numeric fields; B00.bsi passes a default instance when saving.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
	internal class D00
	{
		internal int ka;
		internal int kb;
		internal short kc;
		internal int kd;
		internal int ke;
		internal int kf;
		internal D00()
		{
		}
	}
}
