/*
 * Holds three integers for a buffered glyph: its type, its value and its position. Getters and
 * setters apply no checks.
 */
namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    /// <summary>
    /// In case of buffered glyph, glyph item type, value, position are needed to print buffered glyph
    /// </summary>
    internal class C00 {
        private const int INITIAL_TYPE_VALUE = 0;
        private const int INITIAL_VALUE = 999999;

        private int type;
        private int value;
        private int pos;

        /// <summary>
        /// Type starts at INITIAL_TYPE_VALUE (0), and value and position start at 0.
        /// </summary>
        public C00() {
            this.type = INITIAL_TYPE_VALUE;
            this.value = 0;
            this.pos = 0;
        }

        /// <summary>
        /// Stores the three arguments exactly as given.
        /// </summary>
        public C00(int type, int value, int pos) {
            this.type = type;
            this.value = value;
            this.pos = pos;
        }

        public int getType() {
            return type;
        }

        public void setType(int type) {
            this.type = type;
        }

        public int getValue() {
            return value;
        }

        public void setValue(int value) {
            this.value = value;
        }

        public int getPos() {
            return pos;
        }

        public void setPos(int pos) {
            this.pos = pos;
        }
    }
}
