namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary>
	/// Summary description for D04.
	/// </summary>
	internal class D04
	{
		public D04()
		{
		}
	}
}
