/*
 * Holds four edge widths on an E01 built with black, all starting at zero. expand scales them by
 * separate horizontal and vertical factors, and toDebugString reports them along with the
 * inherited width, height and color.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

#region Using directives

#endregion

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
	internal class E07 : E01 {

		//-----------------------------//
		// Variables For Public
		//-----------------------------//

		public int
			leftWidth,
			rightWidth,
			topWidth,
			bottomWidth;

		//-----------------------------//
		// Constructor For Public
		//-----------------------------//

		public E07() : base(System.Drawing.Color.Black) {
			this.leftWidth = 0;
			this.rightWidth = 0;
			this.topWidth = 0;
			this.bottomWidth = 0;
		}

		//-----------------------------//
		// Method For Public
		//-----------------------------//

		public void expand(int multiplierX, int multiplierY) {
			// Left and right use the X factor, top and bottom the Y factor; a leftWidth of 2 with
			// multiplierX 3 becomes 6.
			this.leftWidth *= multiplierX;
			this.rightWidth *= multiplierX;
			this.topWidth *= multiplierY;
			this.bottomWidth *= multiplierY;
		}

		//―――――――――――――――――――――――//

		/**
		 * The debug Displays Class.
		 */
		protected string toDebugString() {
			return "[Bearer Bar]: W=" + this.width + "; H=" + this.height + "; Color=" + (this.color.ToString()) + "; L=" + this.leftWidth + "; R=" + this.rightWidth + "; T=" + this.topWidth + "; B=" + this.bottomWidth;
		}
	} //End of Class

}//End of Package
