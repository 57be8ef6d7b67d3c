namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Pattern an edge line (EdgeLine) may carry: the segment it spans. EdgeLine.Matches pairs two lines
    /// only when their patterns meet; EdgeLine.Extend moves the pattern's segment out from the line.
    /// </summary>
    internal class A010
    {
        private E05 segment;

        /// <summary>
        /// Whether the two patterns' segments touch or overlap.
        /// </summary>
        internal bool ip(A010 other)
        {
            if (segment == null || other.segment == null)
            {
                return true;
            }
            return segment.aaf().brq(other.segment.aaf());
        }

        /// <summary>
        /// Takes the given segment, moved by (dx, dy), as the pattern's segment.
        /// </summary>
        internal void ip(E05 source, int dx, int dy)
        {
            segment = new E05(source.aai().adt, source.aai().adu, source.aak().adt, source.aak().adu);
            segment.aag(dx, dy);
        }
    }
}
