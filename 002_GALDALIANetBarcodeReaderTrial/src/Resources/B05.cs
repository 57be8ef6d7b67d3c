using System;
using System.Runtime.InteropServices;

namespace GALDALIA.NetBarcodeReaderTrial.Resources
{
    /// <summary>
    /// State of one JBIG encoding (A03.jt / A03.ju, used by the writer A011): the encoder state of
    /// the JBIG library and the pinned image it reads from while it writes to Output.
    /// </summary>
    internal class B05
    {
        internal IntPtr State;
        internal GCHandle Bits;
        internal GCHandle Planes;
        internal A03.DataOut Callback;
        internal Supports.B01 Output;
    }
}
