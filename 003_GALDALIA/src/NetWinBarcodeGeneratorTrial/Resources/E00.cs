using System.Drawing;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary>
	/// This class defines the sample trial stamp image.
	/// </summary>
	internal class E00:F03
	{
		public E00()
		{
			isTrial(true);
			displayFrequency(2);
			messageContent("GALDALIA.Trial");
			messageFontStyle(new Font("Arial", 15, System.Drawing.FontStyle.Bold));
			messageColor(System.Drawing.Color.RoyalBlue);
			messagePosition(0);
		}
	}
}
