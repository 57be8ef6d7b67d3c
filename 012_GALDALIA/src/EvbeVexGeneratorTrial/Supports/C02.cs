/*
 * Element on a white background with four side widths, all starting at zero; expand multiplies the
 * leading and trailing widths by one factor and the top and bottom widths by another.
 */
using System.Drawing;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class C02 : C01
    {
        public int leadingWidth, trailingWidth;
        public int topWidth, bottomWidth;

        public C02()
            : base(Color.White)
        {
            leadingWidth = 0;
            trailingWidth = 0;
            topWidth = 0;
            bottomWidth = 0;
        }

        public void expand(int multiplierX, int multiplierY)
        {
            leadingWidth *= multiplierX;
            trailingWidth *= multiplierX;
            topWidth *= multiplierY;
            bottomWidth *= multiplierY;
        }
    }
}
