/*
 * Holds two jagged short arrays and has no behavior.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    internal class C02
    {
        internal short[][] aug;
        internal short[][] auh;
    }

}
