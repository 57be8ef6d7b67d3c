/*
 * Holds a header, a color table and a byte array as settable properties with no checks. The
 * constructor starts all three as null, so callers must expect null until each is set.
 */
namespace GALDALIA.NetBarcodeReaderTrial.Supports
{
    internal class D05
    {
        private D01 header;

        /// <summary>
        /// Array of D04 entries; no length is fixed here.
        /// </summary>
        private D04[] colorTable;

        private byte[] data;

        internal D01 Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
            }
        }

        internal D04[] ColorTable
        {
            get
            {
                return colorTable;
            }
            set
            {
                colorTable = value;
            }
        }

        internal byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        internal D05()
        {
            header = null;
            colorTable = null;
            data = null;
        }
    }
}
