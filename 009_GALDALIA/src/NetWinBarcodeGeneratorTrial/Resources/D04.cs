/*
 * An empty internal class whose only member is a parameterless constructor.
 */
using System.Drawing.Imaging;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class D04
	{
		public D04()
		{
		}
	}
}
