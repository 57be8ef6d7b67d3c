/*
 * Keeps a validity flag, set true at construction next to an empty integer list; rb reports that
 * flag.
 */
using System.Collections.Generic;

namespace GALDALIA.NetBarcodeReaderTrial.Native {
    class D00 {
        private bool valid;
        private List<int> values;

        internal D00()
        {
            valid = true;

            values = new List<int>();
        }


        internal bool rb()
        {
            return valid;
        }
    }
    
}
