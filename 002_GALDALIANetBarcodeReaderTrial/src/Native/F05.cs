namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Grey-level histogram of the sampled pixels (adx). The scanners count into adx until e()
    /// closes it; e() then takes the threshold that best splits the levels into dark and light.
    /// </summary>
    internal class F05
    {
        internal int[] adx;
        private bool done;
        private bool usable;
        private int threshold;
        private int darkest;
        private int lightest;

        internal F05()
        {
            adx = new int[256];
            done = false;
            usable = false;
            threshold = 128;
        }

        /// <summary>
        /// Whether the histogram is closed (e() has run).
        /// </summary>
        internal bool b()
        {
            return done;
        }

        /// <summary>
        /// Whether the histogram holds a dark and a light class far enough apart to threshold on.
        /// </summary>
        internal bool B()
        {
            return usable;
        }

        /// <summary>
        /// Closes the histogram and computes the threshold between the dark and the light class.
        /// </summary>
        internal void e()
        {
            done = true;
            long total = 0;
            long sum = 0;
            darkest = -1;
            for (int i = 0; i < 256; i++)
            {
                total += adx[i];
                sum += (long)i * adx[i];
                if (adx[i] > 0)
                {
                    if (darkest < 0)
                    {
                        darkest = i;
                    }
                    lightest = i;
                }
            }
            long darkCount = 0;
            long darkSum = 0;
            double best = -1;
            int first = 0;
            int last = 0;
            double contrast = 0;
            for (int t = 0; t < 255; t++)
            {
                darkCount += adx[t];
                darkSum += (long)t * adx[t];
                long lightCount = total - darkCount;
                if (darkCount == 0 || lightCount == 0)
                {
                    continue;
                }
                double darkMean = darkSum / (double)darkCount;
                double lightMean = (sum - darkSum) / (double)lightCount;
                double between = (double)darkCount * lightCount * (lightMean - darkMean) * (lightMean - darkMean);
                if (between > best)
                {
                    best = between;
                    first = t;
                    last = t;
                    contrast = lightMean - darkMean;
                }
                else if (between == best)
                {
                    last = t;
                }
            }
            usable = best > 0 && contrast >= 40;
            threshold = usable ? (first + last) / 2 + 1 : 128;
        }

        /// <summary>
        /// The threshold the histogram gives; the given one while the histogram is not usable.
        /// </summary>
        internal int aed(int value)
        {
            return usable ? threshold : value;
        }

        /// <summary>
        /// Thresholds to try one after another when no single threshold splits the levels: a
        /// quarter, half and three quarters of the way from the darkest to the lightest level.
        /// </summary>
        internal int[] aee()
        {
            if (darkest < 0)
            {
                return new int[0];
            }
            int range = lightest - darkest;
            return new int[] { darkest + range / 4, darkest + range / 2, darkest + range * 3 / 4 };
        }
    }
}
