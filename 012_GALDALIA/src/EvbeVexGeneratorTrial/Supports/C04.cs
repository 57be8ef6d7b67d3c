namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
	internal class C04
	{
        public const int TYPE_BAR = 0;
        public const int TYPE_SPACE = 1;
        public const int TYPE_INVALID = -1;

        public const int TYPEEX_NONE = 0;
        public const int TYPEEX_FULL = 1;
        public const int TYPEEX_TRACKER = 2;
        public const int TYPEEX_ASCENDER = 3;
        public const int TYPEEX_DESCENDER = 4;

        private int barType;
        private int barTypeEx;
        private float barWidth;
        private float barHeightRatio;
        private bool barInterval;
        private float barHeight;

        public C04()
        {
            barType = TYPE_BAR;
            barTypeEx = TYPEEX_NONE;
            barWidth = 1.0f;
            barHeightRatio = 1.0f;
            barInterval = false;
            barHeight = 0.0f;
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
            return barWidth;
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
            barWidth = moduleWidth;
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
			return barHeight;
        }

        public void setModuleHeight(float moduleHeight)
        {
			barHeight = moduleHeight;
        }
	}
}
