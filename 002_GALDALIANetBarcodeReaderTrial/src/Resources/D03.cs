/*
 * Holds two short fields and one byte field, with no behavior.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    internal class D03
    {
        internal short aco;
        internal short acp;
        internal byte acq;
    }
}
