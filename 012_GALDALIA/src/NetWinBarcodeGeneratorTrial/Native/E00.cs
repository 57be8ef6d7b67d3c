namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	/// <summary>
	/// A rectangle of the drawn barcode panel: position and size in pixels.
	/// </summary>
	internal class E00
	{
		public int x;
		public int y;
		public int width;
		public int height;

		public E00(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
