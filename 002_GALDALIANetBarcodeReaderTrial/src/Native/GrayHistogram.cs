namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Grey-level histogram of the sampled pixels (adx). The scanners count into adx until e()
    /// closes it; e() then takes the threshold that best splits the levels into dark and light
    /// (Otsu's). That one threshold serves (B()) only when the two classes lie far apart and hold
    /// most of the spread of the levels; in a photo, uneven lighting and noise spread the light
    /// class, and the scanners then try the thresholds of aee() in turn.
    /// </summary>
    internal class GrayHistogram
    {
        internal int[] adx;
        private bool done;
        private bool usable;
        private int threshold;
        private int darkLevel;
        private int lightLevel;

        internal GrayHistogram()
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
            double squares = 0;
            for (int i = 0; i < 256; i++)
            {
                total += adx[i];
                sum += (long)i * adx[i];
                squares += (double)i * i * adx[i];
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
                    darkLevel = (int)darkMean;
                    lightLevel = (int)lightMean;
                }
                else if (between == best)
                {
                    last = t;
                }
            }
            double spread = squares * total - (double)sum * sum;
            usable = best > 0 && contrast >= 40 && best >= spread * 0.8;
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
        /// quarter, half and three quarters of the way from the mean dark to the mean light level.
        /// </summary>
        internal int[] aee()
        {
            if (lightLevel == 0)
            {
                return new int[0];
            }
            int range = lightLevel - darkLevel;
            return new int[] { darkLevel + range / 4, darkLevel + range / 2, darkLevel + range * 3 / 4 };
        }
    }
}
