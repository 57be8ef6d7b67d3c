/*
 * Empty internal class with only a parameterless constructor; holds no state.
 */
using System.Windows.Forms;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native; 

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class D04
	{
		public D04()
		{
		}
	}
}
