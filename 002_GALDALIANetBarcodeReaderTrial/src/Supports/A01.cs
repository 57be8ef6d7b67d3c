/*
 * Holds a module type byte and a 16-bit length as plain internal fields.
 */
using System;

namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    class A01
    {
        internal byte moduleType;
        internal Int16 length;
    }
}
