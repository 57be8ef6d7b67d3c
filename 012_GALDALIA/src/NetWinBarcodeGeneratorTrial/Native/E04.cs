/*
 * Mutable description of one barcode module: bar or space, an extended subtype, a relative width,
 * a height ratio, an interval flag and an explicit height. E03 wraps each one returned by
 * translate or translate2D in an E06 as its abstractBar, so these values drive how the symbol is
 * drawn.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Enums;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
	internal class E04
	{
		public const int TYPE_BAR = 0;
		public const int TYPE_SPACE = 1;
		public const int TYPE_INVALID = -1;

		public const int TYPEEX_NONE = 0;
		public const int TYPEEX_FULL = 1;
		public const int TYPEEX_TRACKER = 2;
		public const int TYPEEX_ASCENDER = 3;
		public const int TYPEEX_DESCENDER = 4;

		// type of the module: Bar(0) or Space(1)
		private int barType;
		// the subtype of the bar/space
		private int barTypeEx;

		// Use 1:1 as the default values to be compatible with the barcode symbol without width property.
		private float moduleWidth;
		/// <summary>
		/// setAscender, setDescender and setTracker each write this ratio together with the
		/// matching subtype, so the pair always changes as one.
		/// </summary>
		private float heightRatio;

		private bool interval;
		private float moduleHeight;

		public E04()
			: base()
		{
			this.barType = TYPE_BAR;
			this.barTypeEx = TYPEEX_NONE;
			this.moduleWidth = 1f;
			this.heightRatio = 1f;
			this.interval = false;
			// Starts at zero, and no method here derives it from heightRatio or moduleWidth, so a
			// caller must set it with setModuleHeight.
			this.moduleHeight = 0f;
		}

		public void setAscender(float ratio)
		{
			this.barTypeEx = TYPEEX_ASCENDER;
			this.heightRatio = ratio;
		}

		public void setDescender(float ratio)
		{
			this.barTypeEx = TYPEEX_DESCENDER;
			this.heightRatio = ratio;
		}

		public void setTracker(float ratio)
		{
			this.barTypeEx = TYPEEX_TRACKER;
			this.heightRatio = ratio;
		}

		public int getType()
		{
			return this.barType;
		}

		public void setType( int type )
		{
			this.barType = type;
		}

		public int getTypeEx()
		{
			return this.barTypeEx;
		}

		/// <summary>
		/// Unlike the three named setters, this overwrites only the subtype and leaves heightRatio
		/// as it was. For example, after setAscender(0.5f) followed by setTypeEx(TYPEEX_FULL), the
		/// ratio stays at 0.5.
		/// </summary>
		public void setTypeEx(int typeEx)
		{
			this.barTypeEx = typeEx;
		}

		public float getModuleWidth()
		{ 
			return this.moduleWidth;
		}

		public float getHeightRatio()
		{
			return this.heightRatio;
		}

		public void setHeightRatio(float heightRatio)
		{
			this.heightRatio = heightRatio;
		}

		public void setModuleWidth(float moduleWidth)
		{ 
			this.moduleWidth = moduleWidth;
		}

		public bool isInterval()
		{
			return this.interval;
		}

		public void setInterval(bool interval)
		{
			this.interval = interval;
		}

		public float getModuleHeight()
		{
			return this.moduleHeight;
		}

		public void setModuleHeight(float moduleHeight)
		{
			this.moduleHeight = moduleHeight;
		}
	} // End of Class E04
} // End of Namespace
