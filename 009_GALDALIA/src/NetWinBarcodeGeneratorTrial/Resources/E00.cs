/*
 * The constructor configures inherited trial-message settings: trial flag on, frequency 2, a fixed
 * text in bold 15-point Arial, royal blue, at position 0.
 */
using System.Drawing;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	internal class E00 : F03
	{
		public E00()
		{
			isTrial(aer: true);
			displayFrequency(2);
			messageContent("GALDALIA.Trial");
			messageFontStyle(new Font("Arial", 15f, FontStyle.Bold));
			messageColor(Color.RoyalBlue);
			messagePosition(0);
		}
	}
}
