/*
 * Abstract element with a fill color that defaults to white; the parameterless and color
 * constructors pass zeros for all four base values.
 */
using System.Drawing;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal abstract class C01 : C00
    {
        public Color color = Color.White;

        public C01()
            : base(0, 0, 0, 0)
        {}

        public C01(Color color)
            : base(0, 0, 0, 0)
        {
            this.color = color;
        }
        
        public C01(int x, int y, int width, int height)
            : base(x, y, width, height)
        {}
    }
}
