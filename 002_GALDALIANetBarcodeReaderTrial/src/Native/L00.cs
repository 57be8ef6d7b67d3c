/*内部で使うクラス*/

namespace  GALDALIA.NetBarcodeReaderTrial.Native
{

    /// <summary>
    /// Plain holder of one byte and two ints, with no behaviour.
    /// </summary>
    class L00
    {
        internal byte gu;
        internal int gv;
        internal int gw;
    }

}
