using System.Collections;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports {
    /*
     * Auxiliary
     * */
    class A02 {
        ArrayList acntrainer = null;
        public A02() {
            acntrainer = new ArrayList();
        }
        public void reset() {
            acntrainer.Clear();
        }
        public void addCtrlItem(int type,int value,int pos) {
            A00 item = new A00(type, value, pos);
            acntrainer.Add(item);
        }
        public A00 getCtrlItem(int codeVal) {
            for (int i = 0; i < acntrainer.Count; i++) {
                A00 item = (A00)acntrainer[i];
                if (item.getType() == codeVal) {
                    return item;
                }
            }
            return null;
        }
        public A00 getECICtrlItem(int pos) {// (2753024 == codeVal)
            for (int i = 0; i < acntrainer.Count; i++) {
                A00 item = (A00)acntrainer[i];
                if (item.getType() == 2753024 && item.getPos() == pos) {
                    return item;
                }
            }
            return null;
        }
        public A00 getFNC1CtrlItem() {
            for (int i = 0; i < acntrainer.Count; i++) {
                A00 item = (A00)acntrainer[i];
                if ((item.getType() == 2753538) || (item.getType() == 2753537) || (item.getType() == 2753536)) {
                    return item;
                }
            }
            return null;
        }
        public A00 getMacroCtrlItem() {// (2756608 == codeVal)
            for (int i = 0; i < acntrainer.Count; i++) {
                A00 item = (A00)acntrainer[i];
                if (item.getType() == 2756608) {
                    return item;
                }
            }
            return null;
        }
        public A00 getFileIdCtrlItem() {// (2756609 == codeVal)
            for (int i = 0; i < acntrainer.Count; i++) {
                A00 item = (A00)acntrainer[i];
                if (item.getType() == 2756609) {
                    return item;
                }
            }
            return null;
        }
    }
}
