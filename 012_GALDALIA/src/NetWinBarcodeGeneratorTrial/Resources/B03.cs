/*
 * Encodes ASCII digits as one row of bar elements: a three-element start guard, five elements per
 * digit, and a three-element end guard. Each element's module width is a pattern value of 1 or 2,
 * and every digit pattern holds exactly two 2s and three 1s. The validate overloads accept only
 * digits and strip function characters. convertCodeword takes the valid message values,
 * appendCheckSum returns them unchanged, translate builds the elements, and convertToHRI supplies
 * the plain digit string as the text.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    /// <summary>
    /// Summary description for B03.
    /// </summary>
    internal class B03 : A00
    {
        /// <summary>
        /// Sets the inherited type code to BCMax, turns off add-on, item layout and check digit,
        /// and sets MIN_MSG_VAL_SEQ_LEN to 2.
        /// </summary>
        public B03()
        {
            barCodeType = BCMax;
            addonType = BCNone;
            itemLayoutType = BCNone;
            checkDigitType = BCNone;
            MIN_MSG_VAL_SEQ_LEN = 2;
            quiteW = 3f;
            //bitmap specification
            spaceY = 2;
            defaultTextMargin = 0;
        }

        /// <summary>
        /// used to check single ascii val
        /// schars : 1 2 3 4 5 6 7 8 9 0
        /// </summary>
        /// <param name="aCharVal"></param>
        /// <returns></returns>
        protected override bool validate(int aCharVal)
        {
            // Accepts only ASCII '0' to '9' (0x30 to 0x39); any other value is rejected.
            return  (aCharVal >= 0x30 && aCharVal <= 0x39 );
        }
        /// <summary>
        /// filter the function character
        /// </summary>
        /// <param name="srcValSeq"></param>
        /// <returns></returns>
        public sealed override int[] validate(int[] srcValSeq)
        {
            // Sealed, so subclasses cannot change it. It only strips function characters through
            // C01.
            return C01.filterFunctionCharacter(srcValSeq);
        }
        public override int[] convertCodeword(C01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            // Returns the same array, so codewords reach translate with no check digit.
            return codewordSeq;
        }
    
        public override E04[] translate(int[] codewordSeq)
        {
            // Sized by calBarCodeWordSeqLength from the full codeword count. Every slot gets a
            // fresh E04 before appendPattern writes into it.
            E04[] barCodeWordSeq = new E04[calBarCodeWordSeqLength(codewordSeq)];
            int iItem;
            //---------------------------------------
            // Create BarCodeWord Sequence
            //---------------------------------------
            for(iItem = 0; iItem<barCodeWordSeq.Length; iItem++)
            {
                barCodeWordSeq[iItem] = new E04();
            }
            
            int ind = 0;
            ind = appendPattern(barCodeWordSeq, ind, START_GUARD_PATTERN, false);
            for(int i=0; i<codewordSeq.Length;i++)
            {
                // Turns ASCII into an index into PATTERNS; for example, '7' (0x37) gives 7. A
                // value outside 0 to 9 is skipped and appends nothing.
                int ch = codewordSeq[i]- 0x30;
                if(ch >= 0 && ch <= 9)
                {
                    ind = appendPattern(barCodeWordSeq, ind, PATTERNS[ch], false);
                }
            }
            // Passing true leaves the very last element without an interval. The returned index is
            // dropped because nothing follows.
            appendPattern(barCodeWordSeq, ind, END_GUARD_PATTERN, true);
            return barCodeWordSeq;
        }
        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }
        static int NUM_MODULES_PER_CODEWORD = 5;
        /// <summary>
        /// Counts elements, not modules: 3 plus 3 plus 5 per codeword, so "12" needs 16 elements.
        /// </summary>
        private int calBarCodeWordSeqLength(int[] codewordSeq)
        {
            int length = START_GUARD_PATTERN.Length + END_GUARD_PATTERN.Length;
            length += (codewordSeq.Length * NUM_MODULES_PER_CODEWORD);
            return length;
        }
        /// <summary>
        /// These values reach setModuleWidth as widths, so a BLACK entry is one unit wide and a
        /// WHITE entry two.
        /// </summary>
        static int BLACK = 1;
        static int WHITE = 2;
        static int[] START_GUARD_PATTERN = {WHITE,WHITE,BLACK};
        static char[] VALID_CHARS = {'0','1','2','3','4','5','6','7','8','9'};
        static int[] END_GUARD_PATTERN = { WHITE, BLACK, WHITE };
        static int[][] PATTERNS = {
        new int[] {BLACK,BLACK,WHITE,WHITE,BLACK}, // 0
        new int[] {WHITE,BLACK,BLACK,BLACK,WHITE}, // 1
        new int[] {BLACK,WHITE,BLACK,BLACK,WHITE}, // 2
        new int[] {WHITE,WHITE,BLACK,BLACK,BLACK}, // 3
        new int[] {BLACK,BLACK,WHITE,BLACK,WHITE}, // 4
        new int[] {WHITE,BLACK,WHITE,BLACK,BLACK}, // 5
        new int[] {BLACK,WHITE,WHITE,BLACK,BLACK}, // 6
        new int[] {BLACK,BLACK,BLACK,WHITE,WHITE}, // 7
        new int[] {WHITE,BLACK,BLACK,WHITE,BLACK}, // 8
        new int[] {BLACK,WHITE,BLACK,WHITE,BLACK}  // 9
        };
        /// <summary>
        /// Writes one element per pattern value starting at startIndex, each with type 0 and the
        /// value as module width, and returns the next free index. Every element gets an interval
        /// except the last one of a pattern passed with isLast true.
        /// </summary>
        private int appendPattern(E04[] barCodeWordSeq, int startIndex, int[] pattern, bool isLast)
        {
            int ind = startIndex;
            for(int i=0; i<pattern.Length; i++)
            {
                barCodeWordSeq[ind].setType(0);
                barCodeWordSeq[ind].setModuleWidth(pattern[i]);
                barCodeWordSeq[ind].setInterval(i<pattern.Length-1 || !isLast );
                ind++;
            }
            return ind;
        }
        /// <summary>
        /// Human readable text of the message values.
        /// </summary>
        /// <param name="msgSeqVal"></param>
        /// <param name="hasChecksum"></param>
        /// <returns></returns>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            // One text item holds the whole message string, and hasChecksum is not consulted.
            E05[] texts = new E05[1];
            texts[0] = new E05();
            texts[0].textStr = F00.convertToString(msgSeqVal);
            texts[0].distanceY = defaultDistanceY;
            return texts;
        }
    }//of B03
}
