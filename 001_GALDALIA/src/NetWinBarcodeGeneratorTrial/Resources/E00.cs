using System.Drawing;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources 
{
	/// <summary> 
	/// BarCodeWriterWinForm 
	/// Class of trial mode text info
	/// add the trial feature to the code
	/// </summary>
	internal class E00 : F03
	{
		public E00() : base()
		{
			isTrial(true);
			displayFrequency(2);
			messageContent("GALDALIA.Trial");
			messageFontStyle(new Font("Arial",15.0f,FontStyle.Bold));
			messageColor(Color.RoyalBlue);
			messagePosition(0);
		}
	}
}
