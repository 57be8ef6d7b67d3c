/*
 * Decodes a symbology whose characters are nine elements, each narrow or wide with exactly three
 * wide, separated by a one-element gap, working from lists of element widths. ck() slides a
 * nine-element window over a scan line and reports characters that border a wide element through
 * cj(), as leading or trailing candidates. e2PVZ() decodes a complete run whose length AonGa()
 * accepts and passes the collected character values to cj(). ReadSymbol() turns nine raw widths
 * into a 1/2 pattern and looks it up in patternTable. fvNS5() maps values to text and, in extended
 * mode, expands two-character shift pairs.
 */
using System;
using System.Collections;

namespace GALDALIA.NetBarcodeReaderTrial.Native
{
    internal class C00: A01
    {
        #region Private Constants
        /// <summary>
        /// Index of the asterisk entry in patterns.
        /// </summary>
        private const int StartStopCode = 39;

        /// <summary>
        /// Each entry spells one character's nine widths as decimal digits, 1 for narrow and 2 for
        /// wide, in scan order. The array index is the value ReadSymbol returns and fvNS5 turns
        /// into text.
        /// </summary>
        private int[] patterns = 
          {                    
            111221211, //0
            211211112, //1 
            112211112, //2
            212211111, //3
            111221112, //4
            211221111, //5
            112221111, //6
            111211212, //7
            211211211, //8
            112211211, //9
            211112112, //A
            112112112, //B
            212112111, //C
            111122112, //D
            211122111, //E
            112122111, //F
            111112212, //G
            211112211, //H
            112112211, //I
            111122211, //J
            211111122, //K
            112111122, //L
            212111121, //M
            111121122, //N
            211121121, //O
            112121121, //P
            111111222, //Q
            211111221, //R
            112111221, //S
            111121221, //T
            221111112, //U
            122111112, //V
            222111111, //W
            121121112, //X
            221121111, //Y
            122121111, //Z
            121111212, //minus
            221111211, //dot
            122111211, //space
            121121211, //asterisk
            121212111, //dollar
            121211121, //slash
            121112121, //plus
            111212121  //percent
        };
        #endregion Private Constants

        #region Private Fields
        /// <summary>
        /// Reverse lookup filled by InitTable, mapping an encoded pattern to its index.
        /// </summary>
        private Hashtable patternTable;
        /// <summary>
        /// Character values of the run being decoded by e2PVZ; cleared once the first character
        /// reads successfully.
        /// </summary>
        private ArrayList symbols;
        private bool checkSumEnabled;
        private bool extendedMode;
        #endregion Private Fields

        #region Public Methods
        public C00(
            bool checkSumFlag,
			bool code39Ex)
        {
            InitTable();
            symbols= new ArrayList();
            checkSumEnabled= checkSumFlag;
            extendedMode = code39Ex;
            ch= 1;
        }
        #endregion Public Methods

        #region Private Methods
        private void InitTable()
        {
            patternTable= new Hashtable();
            
            for (int i=0; i< patterns.Length; i++)
            {
                patternTable[patterns[i]] = i;
            }
        }
        #endregion Private Methods

        #region Internal Methods
        /// <summary>
        /// Accepts only runs of more than 20 elements whose length is 9 per character plus one gap
        /// between characters, that is 10n-1, and returns n. For example, 49 elements give 5
        /// characters, while 48 or 19 give -1.
        /// </summary>
        internal override int AonGa(int count)
        {
            //first and last symbol always be * and * barcode starts and ends
            //with *
            if (count > 20)
            {
                var result = count/10 + 1;
                    
                if (count % 10 == 9)
                    return result;
            }

            return -1;
        }

        internal override bool K5h61Z()
        {
            return checkSumEnabled;
        }

        internal override double Ye4Gy()
        {
            return 0;
        }

        internal override double cl()
        {
            return 0;
        }

        internal override int ck(
            int lineIndex, 
            int columnIndex, 
            int elemCount ,             
            int[] startData, 
            int flipFlag, 
            int orientation)
        {
            int[]widths=startData;
            int  i;

            int dataStart = (widths[0] == 0) ? 3 : 1;
            // Width of the first nine-element window. The loop step keeps it current by dropping
            // two elements and adding two, so windows always start at the same parity as
            // dataStart.
            int sidesQuiteWidthSum = widths[dataStart];
           
            for (i = 1; i < 9; i++)
                sidesQuiteWidthSum += widths[dataStart + i];
           
            // Smallest window sum among reported candidates; if nothing is reported, the method
            // returns this initial 32767.
            int qWidth = 32767;
            const int wideFactor = 2; 
            const int narrowDivisor = 3;
            // The step also runs after continue, so every pass moves two elements. The body reads
            // widths[dataStart + 9], one element past the window, so widths must have an entry
            // there for the last window.
            for (
                ; 
                dataStart + 9 <= elemCount; 
                sidesQuiteWidthSum -= ( widths[dataStart]+widths[dataStart+1]),
                dataStart += 2,
                sidesQuiteWidthSum += (widths[dataStart + 7] + widths[dataStart + 8]))
            {
                // A third of the window width. With 12 modules per character (six 1s and three
                // 2s), this is about 4 modules, so a neighbour narrower than it is treated as
                // data.
                var candidate = sidesQuiteWidthSum/narrowDivisor;
                // Leading-side test: the element before the window must be more than half the
                // window width, or the window starts the line.
                var preCheck = 
                    dataStart == 1 //first symbol has no prev symbols
                    || sidesQuiteWidthSum < widths[dataStart-1]*wideFactor;

                // The element after the window must also be narrower than candidate, meaning data
                // follows the character.
                if( preCheck && widths[dataStart + 9] < candidate ) //narrower next symbol than candidate
                {
                    //pattern reading
                    int mapIndex = ReadSymbol(
                        widths,
                        dataStart,
                        true
                        ); 

                    if (mapIndex == -1) 
                        continue;

                    // true marks a leading candidate; lenient reading allows a tie for the widest
                    // odd element.
                    cj(
                        lineIndex,
                        columnIndex,
                        widths, //image data
                        dataStart,
                        9, //element counts 
                        flipFlag, //flip flag
                        mapIndex, //symbol value
                        true,
                        orientation
                    );
                        
                    if (sidesQuiteWidthSum >= qWidth)
                        continue;
                   
                    qWidth = sidesQuiteWidthSum;
                    continue;
                }

                // Trailing-side test, mirroring the leading one: a narrow element before the
                // window, and either the window starts at elemCount - 10 or the following element
                // is more than half the window width.
                if (widths[dataStart - 1] < candidate 
                     && (dataStart == elemCount - 10 
                           || sidesQuiteWidthSum < widths[dataStart + 9] * wideFactor))
                {
                    //pattern reading
                    int mapIndex = ReadSymbol( widths,  dataStart, true );
                    if (mapIndex != -1)
                    {	
                        // false marks a trailing candidate.
                        cj(
                            lineIndex,
                            columnIndex,
                            widths, //image data
                            dataStart, //start column/row
                            9, //element counts 
                            flipFlag,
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
            int elemCount, //elem count
            int[] widths, //image data
            EdgeLine image,
            EdgeLine flipImage)
        {
            // Expected character count from the length rule in AonGa.
            int digit = AonGa(elemCount); //digit count

            int sum = 0;
            
            int i;
            
            for (i = 0; i < elemCount; i++)
                sum += widths[i];
            
            // Average width per character, including its share of the gaps. Five 12-module
            // characters with four 1-module gaps sum to 64, giving 12.
            var charBar = sum / digit; //avg width
            
            int j,k;
            //test all element widths
            for (i = 0; i < digit; i++)
            {
                j = 0;
                for (k = 0; k < 9; k++)
                    j += widths[10*i+k];
            
                // Rejects the run if any character's nine-element width differs from that average
                // by more than a fifth; with an average of 12 only 10..14 passes.
                if (Math.Abs(j - charBar) > charBar/5)
                    return;
            }

            // Every character here is read strictly, so a tie for the widest odd element fails.
            j = ReadSymbol(widths, 0, false);
            if (j == -1)
                return;
            
            symbols.Clear();
            symbols.Add(j);

            const int symbolStep = 10; //nine elements plus inter-character gap
 
            // Reads the middle characters in steps of 10 while more than nine elements remain
            // after k. For 49 elements that is k = 10, 20 and 30, leaving k = 40 for the final
            // read.
            for (k = symbolStep;elemCount - k > 9;k += symbolStep)
            {
                j = ReadSymbol(widths, k, false);

                if ((j < 0 || j > 43) && j != 65535) 
                    return;
 
                symbols.Add(j);
            }

            // k now indexes the start of the last character.
            j = ReadSymbol(widths, k, false);

            if (j != -1)
            {
                symbols.Add(j);
                
                // The run is reported only if the last character ends exactly at elemCount, so
                // extra trailing elements drop the whole result.
                if (elemCount - k == 9)
                    cj(symbols, image, flipImage);
            }
        }

        /// <summary>
        /// Normalizes nine widths from start into a pattern of 1s and 2s and returns its index in
        /// patterns, or -1. Widths are rejected first if one element exceeds 4/9 of the total or
        /// falls below 1/36 of it. The odd-indexed elements then decide between two shapes: one
        /// wide odd element plus two wide even ones, or three wide odd elements with all even ones
        /// narrow. lenient lets a tie for the widest odd element pass by keeping the first.
        /// </summary>
        private int ReadSymbol(int[] source, int start, bool lenient)
        {
            int[]widths=new int[9];
			
            int sum = 0;
            int i;			
            int minWidth = 32767;
            int maxWidth = -1;

            for (i = 0; i < 9; i++)
            {
                widths[i] = source[start + i];
                sum += source[start + i];
                
                if (widths[i] < minWidth) 
                    minWidth = widths[i];
                
                if (widths[i] > maxWidth) 
                    maxWidth = widths[i];
            }

            if( maxWidth > (sum * 4) / 9 || minWidth < (sum / 9 / 4) )
                return -1;

            // Narrowest odd element; strict comparison keeps the first one on ties.
            int minIndex= int.MaxValue;
            int minW = -1;

            for (i = 1; i < 9; i += 2)
            {
                if (widths[i] < minIndex)
                {
                    minIndex = widths[i];
                    minW = i;
                }
            }
			
            //check if there exists wide bar in space elements
            int j;
            // Stops at the first odd element, other than the narrowest, that is not wider than
            // every even element. If such an element exists (j < 9), the one-wide-odd shape is
            // used; if j reaches 9, all three other odd elements exceed every even one.
            for (j=1; j < 9; j += 2)
            {
                if (j != minW )
                {
                    for (i = 0; i < 9 && widths[i] < widths[j]; i += 2)
                    {
						
                    }
                    if (i < 9)
                        break;
                }
            }

            if (j < 9)  
            {
                //check if there exists only one wide bar in space elements
                int mIndex = -1;
                int mW = -1;
                bool flag = false;

                // Widest odd element; flag ends false when a later element ties the current
                // maximum and nothing larger follows.
                for (i = 1; i < 9; i += 2)
                {
                    if (widths[i] > mIndex)
                    {
                        mIndex = widths[i];
                        mW = i;            
                        flag = true;
                    }
                    else if (widths[i] == mIndex)
                        flag = false;
                }
                
                if (!flag && !lenient)
                    return -1;
                
                int bIndex = -1;
                int bW = -1;

                // Widest even element, first on ties. It is blanked to -1 so the next pass finds
                // the second widest, which must be unique.
                for (i = 0; i < 9; i += 2)
                {
                    if (widths[i] > bIndex)
                    {
                        bIndex= widths[i];
                        bW = i;
                    }
                }

                widths[bW] = -1;
                int wdIndex = -1;
                int wdW = -1;

                flag = false;

                for (i = 0; i < 9; i += 2)
                {
                    if (widths[i] > wdIndex)
                    {
                        wdIndex= widths[i];
                        wdW = i;
                        flag = true;
                    }
                    else if (widths[i] == wdIndex)
                        flag = false;
                }

                if (!flag)
                    return -1;

                //reset elements pattern
                for (i = 0; i < 9; i++)
                  widths[i] = 1;
                
                // Example: 1,1,1,2,2,1,2,1,1 picks odd index 3 and even indices 4 and 6,
                // rebuilding 111221211, which is index 0.
                widths[bW] = 2;
                widths[wdW] = 2;
                widths[mW] = 2;
            }
            else
            {
                //reset elements pattern
                for (i = 0; i < 9; i += 2)
                  widths[i] = 1;

                // Three-wide-odd shape: only the narrowest odd element stays narrow, and a second
                // odd element equal to it makes the read ambiguous.
                for (i = 1; i < 9; i += 2)
                {
                    if ( i == minW ) 
                        widths[i] = 1;
                    else
                    {
                        if (widths[i] == minIndex) 
                            return -1;

                        widths[i] = 2;
                    }
                }   
            }

            // Digits are packed most significant first, matching how patterns is written.
            int encoded=0;
            int ii;
            for (ii = 0; ii < 9; ii++) 
                encoded = encoded*10 + widths[ii];

            if (patternTable.Contains(encoded))
                return (int)patternTable[encoded];
            
            return -1;
        }

        /// <summary>
        /// data holds character values 0..43 as chars, not text, and each maps by its index in
        /// patterns, so 10 becomes 'A' and 39 becomes '*'. Values above 43 add nothing.
        /// </summary>
        internal override string fvNS5(string data)
        {
            string s="";
            for (int i=0; i<data.Length; i++)
            {
                int j= data[i];

                if( j < 10)      
                    s += (char)('0' + j);       
                
                else if (j< 36)       
                    s += (char)('A'+j-10);      
                
                else if (j== 36 )
                    s += "-";
                
                else if (j== 37 )
                    s += ".";
                
                else if (j== 38 )
                    s += " ";
                
                else if (j== 39)
                    s += "*";
                
                else if ( j== 40 )
                    s += "$";
                
                else if ( j== 41 )
                    s += "/";
                
                else if ( j== 42 )
                    s += "+";
                
                else if ( j== 43 )
                    s += "%";
            }
            if (!extendedMode)
                return s;
            
            // A null from DecodeExtended means the text is not valid in extended mode.
            return DecodeExtended(s);
        }

        /// <summary>
        /// Expands shift pairs: $, %, / or + followed by one character becomes a single character.
        /// For example, $A gives char 1, /A gives '!', +A gives 'a' and %U gives char 0. An
        /// unshifted character outside A-Z, 0-9, space, '-' and '.' (including '*') returns null,
        /// and a shift character at the very end is dropped.
        /// </summary>
        private string DecodeExtended(string text)
        {
            string s="";
            bool f = false;

            char c=' ';
            for (int i=0; i<text.Length; i++)
            {
                char j = text[i];
                if (!f)
                {
                    if ((j=='$')||(j=='%')||(j=='+')||(j=='/'))
                    {
                        f=true;
                        c=j;
                    }
                    else
                    {
                        if ((j>='A')&&(j<='Z')||(j>='0')&&(j<='9')||(j==' ')
                            ||(j=='-')||(j=='.'))
                        {
                            s+=j;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
                else
                {
                    if (c=='$')
                    {
                        s+=(char)(j-64);
                    }
                    else if (c=='%')
                    {
                        // Each % range maps to a block: A-E to 27..31, F-J to 59..63, K-O to
                        // 91..95, P-T to 123..127, and X-Z all to 127. Any other character after %
                        // adds nothing.
                        if ((j>='A')&&(j<='E'))
                            s+=(char)(j-38);
                        else if ((j>='F')&&(j<='J'))
                            s+=(char)(j-11);
                        else if ((j>='K')&&(j<='O'))
                            s+=(char)(j+16);
                        else if ((j>='P')&&(j<='T'))
                            s+=(char)(j+43);
                        else if (j=='U')
                            s+=(char)0;
                        else if (j=='V')
                            s+=(char)64;
                        else if (j=='W')
                            s+=(char)96;
                        else if ((j>='X')&&(j<='Z'))
                            s+=(char)127;
                    }else if (c=='/')
                    {
                        s+=(char)(j-32);
                    }
                    else if (c=='+')
                    {
                        s+=(char)(j+32);
                    }
                    else 
                        return null;
                    // Shift state ends after one character, so each shift covers only the next
                    // character.
                    f=false;
                }
            }
            return s;
        }
        #endregion Internal Methods
    }
}
