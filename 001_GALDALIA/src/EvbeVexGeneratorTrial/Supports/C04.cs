namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	internal class C04
	{
		//Type
		public const int TYPE_BAR = 0;
		public const int TYPE_SPACE = 1;
		public const int TYPE_INVALID = -1;

		public const int TYPEEX_NONE = 0;
		public const int TYPEEX_FULL = 1;
		public const int TYPEEX_TRACKER = 2;
		public const int TYPEEX_ASCENDER = 3;
		public const int TYPEEX_DESCENDER = 4;		

		//Parameters
		private int barType;
		private int barTypeEx;
		private float barModuleWidth;
		private float barHeightRatio;
		private bool barInterval;
		private float barModuleHeight;
	    
		//Constructor
		public C04()
		{
			barType = TYPE_BAR;
			barTypeEx = TYPEEX_NONE;
			barModuleWidth = 1;
			barHeightRatio = 1;
			barInterval = false;
			barModuleHeight = 0;
		}
        
		public void setAscender(float ratio)
		{
			barTypeEx = TYPEEX_ASCENDER;
			barHeightRatio = ratio;
		}
        
		public void setDescender(float ratio)
		{
			barTypeEx = TYPEEX_DESCENDER;
			barHeightRatio = ratio;
		}
		
		public void setTracker(float ratio)
		{
			barTypeEx = TYPEEX_TRACKER;
			barHeightRatio = ratio;
		}
		
		public int getType()
		{
			return barType;
		}

		public void setType(int type)
		{
			barType = type;
		}
		   
		public int getTypeEx()
		{
			return barTypeEx;
		}
        
		public void setTypeEx(int typeEx)
		{
			barTypeEx = typeEx;
		}

		public float getModuleWidth()
		{
			return barModuleWidth;
		}
        
		public float getHeightRatio()
		{
			return barHeightRatio;
		}
		public void setHeightRatio(float heightRatio)
		{
			barHeightRatio = heightRatio;
		}

		public void setModuleWidth(float moduleWidth)
		{
			barModuleWidth = moduleWidth;
		}
        
		
        
		public bool isInterval()
		{
			return barInterval;
		}
        
		public void setInterval(bool interval)
		{
			barInterval = interval;
		}
		
		public float getModuleHeight()
		{
			return barModuleHeight;
		}
        
		public void setModuleHeight(float moduleHeight)
		{
			barModuleHeight = moduleHeight;
		}
	}
}
