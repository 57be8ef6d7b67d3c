/*
 * C02 keeps an ordered ArrayList of C00 items built from (type, value, pos) and answers lookups by
 * scanning from the front, returning the first match or null. addCtrlItem appends without removing
 * earlier items, so a later item that matches the same search is never returned. reset empties the
 * list.
 */
using System.Collections;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native {
    /*
     * Auxiliary
     * */
    class C02 {
        ArrayList acntrainer = null;
        public C02() {
            acntrainer = new ArrayList();
        }
        public void reset() {
            acntrainer.Clear();
        }
        public void addCtrlItem(int type,int value,int pos) {
            C00 item = new C00(type, value, pos);
            acntrainer.Add(item);
        }
        /// <summary>
        /// Returns the first item whose type equals codeVal.
        /// </summary>
        public C00 getCtrlItem(int codeVal) {
            for (int i = 0; i < acntrainer.Count; i++) {
                C00 item = (C00)acntrainer[i];
                if (item.getType() == codeVal) {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Matches type 2753024 and the given pos together.
        /// </summary>
        public C00 getECICtrlItem(int pos) {// (2753024 == codeVal)
            for (int i = 0; i < acntrainer.Count; i++) {
                C00 item = (C00)acntrainer[i];
                if (item.getType() == 2753024 && item.getPos() == pos) {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first item of type 2753536, 2753537 or 2753538, in insertion order.
        /// </summary>
        public C00 getFNC1CtrlItem() {
            for (int i = 0; i < acntrainer.Count; i++) {
                C00 item = (C00)acntrainer[i];
                if ((item.getType() == 2753538) || (item.getType() == 2753537) || (item.getType() == 2753536)) {
                    return item;
                }
            }
            return null;
        }
        public C00 getMacroCtrlItem() {// (2756608 == codeVal)
            for (int i = 0; i < acntrainer.Count; i++) {
                C00 item = (C00)acntrainer[i];
                if (item.getType() == 2756608) {
                    return item;
                }
            }
            return null;
        }
        public C00 getFileIdCtrlItem() {// (2756609 == codeVal)
            for (int i = 0; i < acntrainer.Count; i++) {
                C00 item = (C00)acntrainer[i];
                if (item.getType() == 2756609) {
                    return item;
                }
            }
            return null;
        }
    }
}
