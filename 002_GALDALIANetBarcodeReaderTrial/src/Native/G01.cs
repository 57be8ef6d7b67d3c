namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    /// <summary>
    /// Scan options K00 hands to A011.gk: one flag per symbology (aeg Code 128, aeh Code 39,
    /// aei Code 39 extended, aej UPC-A, aek UPC-E, ael EAN-13, aem EAN-8, aen Interleaved 2 of 5,
    /// aeo All, aep PDF417, a Code 93, A Patch, b Postnet, B Planet, c RM4SCC, C AusPost,
    /// d OneCode, D DataMatrix, e QR), the refinement passes E and f, F (check digit) and
    /// g (Code 39 partial search); aeq scan angle, aer line step, aes wanted and aet most
    /// results, aeu threshold.
    /// </summary>
    internal class G01
    {
        internal bool aeg;
        internal bool aeh;
        internal bool aei;
        internal bool aej;
        internal bool aek;
        internal bool ael;
        internal bool aem;
        internal bool aen;
        internal bool aeo;
        internal bool aep;
        internal bool a;
        internal bool A;
        internal bool b;
        internal bool B;
        internal bool c;
        internal bool C;
        internal bool d;
        internal bool D;
        internal bool e;
        internal bool E;
        internal bool f;
        internal bool F;
        internal bool g;
        internal int aeq = 90;
        internal int aer = 5;
        internal int aes = 1;
        internal int aet = int.MaxValue;
        internal int aeu = 128;
    }
}
