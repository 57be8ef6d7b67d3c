/*
 * An empty class with only a parameterless constructor and no state.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    class D04
    {
        public D04() { }
    }
}
