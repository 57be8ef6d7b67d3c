/*
 * Plain holder of arrays, integers and a C02 reference, with an empty constructor and no logic;
 * callers fill the fields directly.
 */
using GALDALIA.NetBarcodeReaderTrial.Native;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    internal class A02
    {
        internal int[] gn;

        internal int go;

        internal int gp;

        internal short[] gq;

        internal byte[] gr;

        internal int gs;

        internal C02 gt;

        internal A02()
        {
        }
    }
}
