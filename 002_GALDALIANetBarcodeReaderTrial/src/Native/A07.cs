namespace GALDALIA.NetBarcodeReaderTrial.Native {
	internal class A07 : A06 {
		internal int fr;
		internal int fs;
		internal int ft;
		internal int fu;
		internal int f521 { get { return fr; } set { fr = value; } }
		internal int f2Crf { get { return fs; } set { fs = value; } }
		internal int f2Del { get { return ft; } set { ft = value; } }
		internal int f2BMB { get { return fu; } set { fu = value; } }
		internal int mi { get { return fr; } set { fr = value; } }
		internal int mj { get { return fs; } set { fs = value; } }
		internal int mk { get { return ft; } set { ft = value; } }
		internal int ml { get { return fu; } set { fu = value; } }
		
		/// <summary> Class constructor. </summary>
		public A07() {
			fr = 0;
			fs = 0;
			ft = 0;
			fu = 0;
		}
		
		/// <summary> Shortened constructor. </summary>
		public A07(int xPos, int yPos, int width, int height) {
			fr = xPos;
			fs = yPos;
			ft = width;
			fu = height;
		}
		
		/// <summary> Returns a bounding box that bounds both boxes regardless of overlap.
		/// 
		/// </summary>
		/// <param name="box">Input box.
		/// </param>
		/// <returns> Union of two boxes (see description).
		/// </returns>
		internal A07 fv(A07 box) {
			var left = fr < box.fr ? fr : box.fr;
			var right = fr + ft > box.fr + box.ft ? fr + ft : box.fr + box.ft;
			var top = fs < box.fs ? fs : box.fs;
			var bottom = fs + fu > box.fs + box.fu ? fs + fu : box.fs + box.fu;
			return new A07(left, top, right - left, bottom - top);
		}

        /// <summary> Determines whether two boxes touch or overlap. </summary>
        internal bool brq(A07 box)
        {
            return (box.fr > fr + ft || fr > box.fr + box.ft || box.fs > fs + fu || fs > box.fs + box.fu) ? (false) : (true);
        }
		
		/// <summary> Returns the intersection of two boxes.
		/// 
		/// </summary>
		/// <param name="box">Input box.
		/// </param>
		/// <returns> Intersection of two boxes, which could be a box with width and height of zero if no intersection.
		/// </returns>
		internal A07 fw(A07 box) {
			var left = fr > box.fr ? fr : box.fr;
			var right = fr + ft < box.fr + box.ft ? fr + ft : box.fr + box.ft;
			var top = fs > box.fs ? fs : box.fs;
			var bottom = fs + fu < box.fs + box.fu ? fs + fu : box.fs + box.fu;
			if (left < right && top < bottom)
				return new A07(left, top, right - left, bottom - top);
			return new A07(0, 0, 0, 0);
		}
		
		/// <summary> Determines if pt is in box.
		/// 
		/// </summary>
		/// <param name="pt">Input point.
		/// </param>
		/// <returns> True if pt is in box.
		/// </returns>
		internal bool fv(A08 pt) {
			return fv((pt.fz()).axm, (pt.fz()).axn);
		}
		
		/// <summary> Determines if a point is in box.
		/// 
		/// </summary>
		/// <param name="x">X coordinate.
		/// </param>
		/// <param name="y">Y coordinate.
		/// </param>
		/// <returns> True if the point is in box.
		/// </returns>
		internal bool fv(int x, int y) {
            return (x >= fr && x <= fr + ft && y >= fs && y <= fs + fu) ? (true) : (false);
		}
		
		/// <summary> Determines if two boxes are equal.
		/// 
		/// </summary>
		/// <param name="box">Input box.
		/// </param>
		/// <returns> True if both boxes have the same position and size.
		/// </returns>
		internal bool brr(A07 box) {
			if (fr != box.fr)
				return false;
			if (fs != box.fs)
				return false;
			if (ft != box.ft)
				return false;
			if (fu != box.fu)
				return false;
			return true;
		}
		
		/// <summary> Returns a string description of the box.
		/// 
		/// </summary>
		/// <returns> Box information.
		/// </returns>
		internal string fv() {
            return "[x=" + fr + ",y=" + fs + ",w=" + ft + ",h=" + fu + "]";
		}
	}
}
