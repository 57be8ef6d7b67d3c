namespace GALDALIA.EvbeVexGeneratorTrial
{
    namespace Supports
    {
        class C04
        {
            public const int TYPE_BAR = 0;
            public const int TYPE_SPACE = 1;
            public const int TYPE_INVALID = -1;

            public const int TYPEEX_NONE = 0;
            public const int TYPEEX_FULL = 1;
            public const int TYPEEX_TRACKER = 2;
            public const int TYPEEX_ASCENDER = 3;
            public const int TYPEEX_DESCENDER = 4;

            private int m_type;
            private int m_typeEx;
            private float m_moduleWidth;
            private float m_heightRatio;
            private bool m_Interval;
            private float m_moduleHeight;

            public C04()
            {
                m_type = TYPE_BAR;
                m_typeEx = TYPEEX_NONE;
                m_moduleWidth = 1.0f;
                m_heightRatio = 1.0f;
                m_Interval = false;
                m_moduleHeight = 0;
            }

            public void setAscender(float ratio) {
                m_typeEx = TYPEEX_ASCENDER;
                m_heightRatio = ratio;
            }

            public void setDescender(float ratio) {
                m_typeEx = TYPEEX_DESCENDER;
                m_heightRatio = ratio;
            }

            public void setTracker(float ratio) {
                m_typeEx = TYPEEX_TRACKER;
                m_heightRatio = ratio;
            }

            public int getType() {
                return m_type;
            }

            public void setType(int type) {
                m_type = type;
            }

            public int getTypeEx() {
                return m_typeEx;
            }

            public void setTypeEx(int typeEx) {
                m_typeEx = typeEx;
            }

            public float getModuleWidth() {
	            return m_moduleWidth;
            }

            public float getHeightRatio() {
	            return m_heightRatio;
            }

            public void setHeightRatio(float heightRatio) {
                m_heightRatio = heightRatio;
            }

            public void setModuleWidth(float moduleWidth) {
	            m_moduleWidth = moduleWidth;
            }

            public bool isInterval() {
	            return m_Interval;
            }

            public void setInterval(bool interval) {
	            m_Interval = interval;
            }

            public float getModuleHeight() {
                return m_moduleHeight;
            }

            public void setModuleHeight(float moduleHeight) {
                m_moduleHeight = moduleHeight;
            }
        }
    }
}
