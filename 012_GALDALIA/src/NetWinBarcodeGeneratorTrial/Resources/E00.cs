/*
 * Sets the inherited F03 options for trial output: the trial flag on, a display frequency of 2,
 * and a fixed message drawn in bold 15-point Arial, royal blue, at the bottom right.
 */
using System.Drawing;
using System.Drawing.Imaging;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
	/// <summary>
	/// Summary description for E00.
	/// </summary>
	internal class E00 : F03
	{
		public E00()
		{
			this.isTrial(true);
			this.displayFrequency(2);
			this.messageContent("GALDALIA.Trial");
			this.messageFontStyle(new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold));
			this.messageColor(System.Drawing.Color.RoyalBlue);
			this.messagePosition(MessagePosition.BottomRight);
		}
	}
}
