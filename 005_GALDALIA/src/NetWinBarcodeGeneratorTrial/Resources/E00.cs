/*
 * Sets up the base F03 with trial mode on, a fixed message, display frequency 2, 15pt bold Arial,
 * royal blue and position 0.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

using System.Drawing;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    class E00 : F03
    {
        public E00()
            : base()
        {
            isTrial(true);
            displayFrequency(2);
            messageContent("GALDALIA.Trial");
            messageFontStyle(new Font("Arial", 15f, FontStyle.Bold)); 
            messageColor(Color.RoyalBlue);
            messagePosition(0);
        }
    }
}
