/*
 * Decodes an 8-digit symbol from 43 element widths, laid out as: a 7-element group of three guard
 * elements plus the first digit, three 4-element digits, a 5-element center, three more 4-element
 * digits, and a 7-element group of the last digit plus three guards. Matching goes through lp() in
 * the base class, which scales widths to module counts and looks them up in lo. InitTable gives
 * each group kind its own value range in lo, so the min/max passed to lp selects the kind wanted.
 * ck() finds edge groups on a scan line, e2PVZ() decodes a full run, and fvNS5() verifies the
 * weighted check digit before producing text.
 */
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class C01: B06
    { 
        #region Private Constants
   
        //L-type (odd parity)
        private int[] lPatterns =  
            {
              3211, //0 3211
              2221, //1 2221
              2122, //2 2122
              1411, //3 1411
              1132, //4 1132
              1231, //5 1231
              1114, //6 1114
              1312, //7 1312
              1213, //8 1213
              3112  //9 3112
            };

        //G-type (even parity)
        private int[] gPatterns = 
            {
                1113211, //0 1113211
                1112221, //1 1112221
                1112122, //2 1112122
                1111411, //3 1111411
                1111132, //4 1111132
                1111231, //5 1111231
                1111114, //6 1111114
                1111312, //7 1111312
                1111213, //8 1111213
                1113112  //9 1113112
            };

        //R-type
        private int[] rPatterns =
            {
                    3211111, //0 3211111
                    2221111, //1 2221111
                    2122111, //2 2122111
                    1411111, //3 1411111
                    1132111, //4 1132111
                    1231111, //5 1231111
                    1114111, //6 1114111
                    1312111, //7 1312111
                    1213111, //8 1213111
                    3112111  //9 3112111
            };

        private const bool TraceEnabled = false;
        /// <summary>
        /// Five-element key of the all-narrow center group.
        /// </summary>
        private const int CenterGuard = 11111;
        #endregion Private Constants

        #region Private Fields
        /// <summary>
        /// Digit values collected by e2PVZ, left to right.
        /// </summary>
        private ArrayList symbols;
        #endregion Private Fields
        
        #region Public Methods
        public C01 ()
        {
            InitTable();
            symbols= new ArrayList();
            ch= 5;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// The families have 4, 7 and 7 digits. Guard-then-digit keys and digit-then-guard keys
        /// never coincide because no 4-digit pattern ends in 111, so every key is unique and each
        /// value range (0..9, 10..19, 20..29, 30) names one family.
        /// </summary>
        private void InitTable()
        {
            lo = new Hashtable();

            for (int i = 0; i < 10; i++)
                lo[lPatterns[i]] = i;

            for (int i = 0; i < 10; i++)
                lo[gPatterns[i]] = i + 10;

            for (int i = 0; i < 10; i++)
                lo[rPatterns[i]] = i + 20;

            lo[CenterGuard] = 30;
        }
        #endregion Private Methods

        #region Internal Methods
        /// <summary>
        /// 7 + 3×4 + 5 + 3×4 + 7 = 43 elements make up 8 digits; any other length is rejected.
        /// </summary>
        internal override int AonGa(int count)
        {
            if (count == 43)
                return 8;
            return -1;
        }

        internal override bool K5h61Z()
        {
            return true; // reliable check sum
        }

        internal override double Ye4Gy()
        {
            return 6.7;
        }

        internal override double cl()
        {
            return 6.7;
        }

        internal override int ck(
            int lineIndex, 
            int columnIndex, 
            int elemCount,             
            int[] startData, 
            int flipFlag, 
            int orientation)
        {
            int[]widths=startData;
            int i;	
            int dataStart = widths[0] == 0 ? 3 : 1;
            // Width of the first 7-element window, kept current by the loop step, which moves two
            // elements at a time.
            int sidesQuiteWidthSum = widths[dataStart];
            for ( i = 1; i < 7; i++)
                sidesQuiteWidthSum += widths[dataStart + i];
           
            int qWidth = 32767;
            int widthFactor = 1;
            for (
                ; 
                dataStart + 7 <= elemCount; 
                sidesQuiteWidthSum -= 
                    (widths[dataStart] + widths[dataStart + 1]),
                dataStart += 2,
                sidesQuiteWidthSum += 
                    (widths[dataStart + 5] + widths[dataStart + 6]))
            {
                // 70% of the window width. For a 10-module edge group this is 7 modules, so a
                // neighbouring quiet zone must be wider and a data element narrower.
                var candidate = (sidesQuiteWidthSum*7)/10;
                int prevWidth = widths[dataStart - 1];
                int nextWidth = widths[dataStart + 7];
                
                // Leading side: with widthFactor 1, the element before must be wider than
                // candidate, or the window starts the line.
                bool preCheck = 
                    dataStart == 1  //first symbol has no prev symbols
                    || candidate < prevWidth*widthFactor;
                
                bool postCheck = 
                    nextWidth < candidate; //next symbol narrower than candidate
                
                // Scale 10 is the module count of guard plus digit, and range 10..19 accepts only
                // guard-then-digit keys.
                if (preCheck && postCheck)
                {
                    //L-type pattern reading
                    int mapIndex = lp(
                        widths, //image data
                        dataStart, //start column/row
                        7, //element counts
                        10, 10, 19, //scale and value range
                        false //int key
                        );
                    
                    if (mapIndex < 0) 
                        continue;

                    cj(
                        lineIndex,
                        columnIndex,
                        widths, //image data
                        dataStart, //start column/row
                        7, //element counts
                        flipFlag, //flip flag
                        mapIndex, //symbol value
                        true,
                        orientation
                    );
                    
                    // Tracks the narrowest matching window sum, which is returned; 32767 means
                    // nothing matched.
                    if (sidesQuiteWidthSum >= qWidth)
                        continue;

                    qWidth = sidesQuiteWidthSum;
                    continue;
                }

                // Trailing side: narrow element before, and either the window starts at elemCount
                // - 8 or the next element is wider than candidate; lp then uses range 20..29 for
                // digit-then-guard keys.
                if (prevWidth < candidate 
                    && (dataStart == elemCount - 8 
                        || candidate < nextWidth * widthFactor))
                {
                    //U-type pattern reading
                    int mapIndex = lp(
                        widths, //image data
                        dataStart, //start column/row
                        7, //element counts
                        10, 20, 29, //scale and value range
                        false //int key
                        );
                    
                    if (mapIndex >= 0)
                    {
                        // false marks a trailing group.
                        cj(
                            lineIndex,
                            columnIndex,
                            widths, //image data
                            dataStart, //start column/row
                            7, //element counts
                            flipFlag, //flip flag
                            mapIndex, //symbol value
                            false,
                            orientation
                        );

                        if (sidesQuiteWidthSum < qWidth)
                            qWidth = sidesQuiteWidthSum;
                    }
                }
            }

            return qWidth;
        }

        internal override void e2PVZ( 
            int elemCount,
            int[] widths, 
            EdgeLine image, 
            EdgeLine flipImage)
        {
            int mapIndex= lp(widths, 0, 7, 10, 10, 19, false);
            
            // The leading group must decode to 10..19, and the digit is that value minus 10.
            if( mapIndex < 10 || mapIndex >= 20)
                return;
            
            symbols.Clear();           
            symbols.Add(mapIndex - 10);

            // Elements consumed so far; each group advances it by its element count.
            int startIndex = 7;
            
            int mode = 1;
            
            // middle part 
            while (true)
            {
                // Modes 1..3 read left digits, 4 reads the center, 5..7 read right digits, and 8
                // leaves the loop. Digits use scale 7, a digit's module count, and both halves
                // share the 4-element keys in 0..9.
                if (mode > 0 && mode < 4)
                {
                    // get L-patter for left part
                    mapIndex 
                        = lp(widths, startIndex, 4, 7, 0, 9, false);
              
                    if (mapIndex < 0 || mapIndex >= 10)
                        return;
              
                    symbols.Add(mapIndex);
                    
                    startIndex += 4;
                    mode++;
                }
                else if (mode == 4)
                {
                    // search center marker by comparing widths 
                    mapIndex 
                        = lp(widths, startIndex, 5, 5, 30, 30, false);
              
                    // is this center marker correct ? 
                    if (mapIndex != 30)
                        return;
              
                    // The center, read with scale 5 and range 30..30, spans 5 elements. After the
                    // right digits, startIndex is 36, so the last group covers elements 36..42.
                    startIndex += 5;
                    mode = 5;
                }
                else if (mode > 4 && mode < 8)
                {
                    // get R-pattern for right part 
                    mapIndex 
                        = lp(widths, startIndex, 4, 7, 0, 9, false);
                    if (mapIndex < 0 || mapIndex >= 10)
                        return;
              
                    symbols.Add(mapIndex);
                    startIndex += 4;
                    mode++;
                }
                else
                    break;
            }
            
            // end marker of barcode
            mapIndex= lp(widths, startIndex, 7, 10, 20, 29, false);
            
            // lp returns -1 or a value in 20..29, so this test means the trailing group matched;
            // only then are the 8 digits reported.
            if (mapIndex >= 20)	
            {
                symbols.Add(mapIndex - 20);
                cj(symbols, image, flipImage);          
            }
        }

        /// <summary>
        /// digits holds raw values 0..9 as chars, hence the % 10. Weights run 3,1,3,1 leftward from
        /// the second-to-last digit, the last digit is added with weight 1, and the total must end
        /// in 0. Example: 9,6,3,8,5,0,7,4 gives 3×(7+5+3+9) = 72, plus 0+8+6 = 14, plus 4, for 90,
        /// which is valid.
        /// </summary>
        private bool IsValidChecksum(string digits)
        {
            //weigth 3-1-3-1-...
            //right to left
            int check = 0;
            for (int i = digits.Length - 2; i >= 0; i-=2)
                check += digits[i] % 10 * 3;
            for (int i = digits.Length - 3; i >= 0; i-=2)
                check += digits[i] % 10;
            check += digits[digits.Length - 1];
            return (check % 10) == 0;
        }

        internal override string fvNS5(string data)
        {
            if (!IsValidChecksum(data))
                return null;

            // Adding '0' turns each value 0..9 into its ASCII digit.
            string s = "";
            for (int i=0; i<data.Length; i++)
                s += (char)(data[i]+(int)'0');
            return s;
        }
        #endregion Internal Methods
   }
}
