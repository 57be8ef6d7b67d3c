/*
 * Code 128 symbology choices: plain Code128 or a fixed code set A, B or C.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Code128
{
	public enum LinearType
	{
		Code128,
		Code128SetA,
		Code128SetB,
		Code128SetC
	}
}
