namespace GALDALIA.NetBarcodeReaderTrial.Native {
	internal class A08 {
		private I01 imagePoint;
		private F06 nativePoint;
		
		public A08(I01 pt) {
			imagePoint = new I01(pt.axm, pt.axn);
			nativePoint = new F06(pt.axm, pt.axn);
		}
		
		public A08(int x, int y) {
			imagePoint = new I01(x, y);
			nativePoint = new F06(x, y);
		}
		
		internal void fz(F06 point) {
			nativePoint = point;
		}
		
		/// <summary> Returns the point in integer form.
		/// 
		/// </summary>
		/// <returns> Point in integer form.
		/// </returns>
		internal I01 fz() {
			return imagePoint;
		}
		
		/// <summary> Returns the point in floating-point form.
		/// 
		/// </summary>
		/// <returns> Point in floating-point form.
		/// </returns>
		internal F06 brs() {
			return nativePoint;
		}
	}
}
