/*
 * Encodes text as Code 39 bars and a matching human-readable line. Only characters from a 43-entry
 * set are accepted, and their values are stored as character codes. getCharacterValue maps a code
 * to its position, and that one index drives both the modulo-43 checksum in appendCheckSum and the
 * pattern chosen in translate. translate fills a preallocated E04 array through addObjSeq, putting
 * the start pattern first, then one nine-element pattern per character, then the stop pattern.
 * convertToHRI builds a single E05 text line, optionally with the check character and surrounding
 * asterisks.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
    class B00 : A00
    {
        /// <summary>
        /// Widths are in modules, so a wide element is exactly twice a narrow one; bars and spaces
        /// share the same values and differ only by their position in a pattern.
        /// </summary>
        private static readonly int narrowBar = 1;
        private static readonly int wideBar = 2;
        private static readonly int narrowSpace = 1;
        private static readonly int wideSpace = 2;
        /// <summary>
        /// Every row of characterPatterns, startCharacter and stopCharacter has this many entries,
        /// which getNumOfOBjsForSymbol relies on when sizing the output array.
        /// </summary>
        private static readonly int elementsPerCharacter=9;/*the number of elements in each character.*/
       
        /*the character set for the encoding of Code 39.*/
        private static readonly char[] characterSet = new char[]{
	       '0', '1', '2', '3', '4', 
	       '5', '6', '7', '8', '9', 
	       'A', 'B', 'C', 'D', 'E', 
	       'F', 'G', 'H', 'I', 'J',
	       'K', 'L', 'M', 'N', 'O', 
	       'P', 'Q', 'R', 'S', 'T', 
	       'U', 'V', 'W', 'X', 'Y',  
	       'Z', '-', '.', ' ','$',
	       '/', '+', '%'};
        /// <summary>
        /// Start and stop hold the same nine widths, so the symbol is framed by one pattern at both
        /// ends.
        /// </summary>
        private static readonly int[] startCharacter = new int[]{narrowBar, wideSpace, narrowBar, narrowSpace, wideBar, narrowSpace, wideBar, narrowSpace,narrowBar};/* the start character. */
        private static readonly int[] stopCharacter = new int[]{narrowBar, wideSpace, narrowBar, narrowSpace, wideBar, narrowSpace, wideBar, narrowSpace, narrowBar};/* the stop character. */
        /// <summary>
        /// Rows are in the same order as characterSet, so the position returned by
        /// getCharacterValue selects the pattern; each row alternates bar, space, bar, starting and
        /// ending with a bar.
        /// </summary>
        private static readonly int[][] characterPatterns = new int[][] {
            new int[]{narrowBar, narrowSpace, narrowBar, wideSpace, wideBar, narrowSpace, wideBar, narrowSpace, narrowBar}/*"0"*/,
            new int[]{wideBar, narrowSpace, narrowBar, wideSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar}/*"1"*/,
            new int[]{narrowBar, narrowSpace, wideBar, wideSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar}/*"2"*/,
            new int[]{wideBar, narrowSpace, wideBar, wideSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, narrowBar}/*"3"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, wideSpace, wideBar, narrowSpace, narrowBar, narrowSpace, wideBar}/*"4"*/,
            new int[]{wideBar, narrowSpace, narrowBar, wideSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar}/*"5"*/,
            new int[]{narrowBar, narrowSpace, wideBar, wideSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar}/*"6"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, wideSpace, narrowBar, narrowSpace, wideBar, narrowSpace, wideBar}/*"7"*/,
            new int[]{wideBar, narrowSpace, narrowBar, wideSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar}/*"8"*/,
            new int[]{narrowBar, narrowSpace, wideBar, wideSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar}/*"9"*/,
            new int[]{wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, wideSpace, narrowBar, narrowSpace, wideBar}/*"A"*/,
            new int[]{narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, wideSpace, narrowBar, narrowSpace, wideBar}/*"B"*/,
            new int[]{wideBar, narrowSpace, wideBar, narrowSpace, narrowBar, wideSpace, narrowBar, narrowSpace, narrowBar}/*"C"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, wideSpace, narrowBar, narrowSpace, wideBar}/*"D"*/,
            new int[]{wideBar, narrowSpace, narrowBar, narrowSpace, wideBar, wideSpace, narrowBar, narrowSpace, narrowBar}/*"E"*/,
            new int[]{narrowBar, narrowSpace, wideBar, narrowSpace, wideBar, wideSpace, narrowBar, narrowSpace, narrowBar}/*"F"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, narrowSpace, narrowBar, wideSpace, wideBar, narrowSpace, wideBar}/*"G"*/,
            new int[]{wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, wideSpace, wideBar, narrowSpace, narrowBar}/*"H"*/,
            new int[]{narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, wideSpace, wideBar, narrowSpace, narrowBar}/*"I"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, wideSpace, wideBar, narrowSpace, narrowBar}/*"J"*/,
            new int[]{wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, narrowBar, wideSpace, wideBar}/*"K"*/,
            new int[]{narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, wideSpace, wideBar}/*"L"*/,
            new int[]{wideBar, narrowSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, wideSpace, narrowBar}/*"M"*/
            ,new int[]{narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, wideSpace, wideBar}/*"N"*/,
            new int[]{wideBar, narrowSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, wideSpace, narrowBar}/*"O"*/,
            new int[]{narrowBar, narrowSpace, wideBar, narrowSpace, wideBar, narrowSpace, narrowBar, wideSpace, narrowBar}/*"P"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, wideSpace, wideBar}/*"Q"*/,
            new int[]{wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, wideSpace, narrowBar}/*"R"*/,
            new int[]{narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, narrowSpace, wideBar, wideSpace, narrowBar}/*"S"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, narrowSpace, wideBar, wideSpace, narrowBar}/*"T"*/,
            new int[]{wideBar, wideSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar}/*"U"*/,
            new int[]{narrowBar, wideSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar}/*"V"*/,
            new int[]{wideBar, wideSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, narrowBar}/*"W"*/,
            new int[]{narrowBar, wideSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, narrowSpace, wideBar}/*"X"*/,
            new int[]{wideBar, wideSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar}/*"Y"*/,
            new int[]{narrowBar, wideSpace, wideBar, narrowSpace, wideBar, narrowSpace, narrowBar, narrowSpace, narrowBar}/*"Z"*/,
            new int[]{narrowBar, wideSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, narrowSpace, wideBar}/*"-"*/,
            new int[]{wideBar, wideSpace, narrowBar, narrowSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar}/*"."*/,
            new int[]{narrowBar, wideSpace, wideBar, narrowSpace, narrowBar, narrowSpace, wideBar, narrowSpace, narrowBar}/*" "*/,
            new int[]{narrowBar, wideSpace, narrowBar, wideSpace, narrowBar, wideSpace, narrowBar, narrowSpace, narrowBar}/*"$"*/,
            new int[]{narrowBar, wideSpace, narrowBar, wideSpace, narrowBar, narrowSpace, narrowBar, wideSpace, narrowBar}/*"/"*/,
            new int[]{narrowBar, wideSpace, narrowBar, narrowSpace, narrowBar, wideSpace, narrowBar, wideSpace, narrowBar}/*"+"*/,
            new int[]{narrowBar, narrowSpace, narrowBar, wideSpace, narrowBar, wideSpace, narrowBar, wideSpace, narrowBar}/*"%"*/
        };
        public B00()
        {
            // Fixes the inherited settings for this symbology; bdf, bdg, bdh and bdi all take the
            // value A00.bcn.
            bcp = 3;
            bcr = 3f;
            bdf = A00.bcn;
            bdg = A00.bcn;
            bdh = A00.bcn;
            bdi = A00.bcn;
            bdj = 2;
            bdk = 0;
        }
        /// <summary>
        /// The three branches together accept the same 43 characters as characterSet: ten digits,
        /// 26 uppercase letters and seven symbols; lowercase letters and any other value return
        /// false.
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            if (aCharVal >= (int)'0' && aCharVal <= (int)'9')
            {
                return true;
            }
            else if (aCharVal >= (int)'A' && aCharVal <= (int)'Z')
            {
                return true;
            }
            else if (aCharVal == (int)'-'
            || aCharVal == (int)'.'
            || aCharVal == (int)' '
            || aCharVal == (int)'$'
            || aCharVal == (int)'/'
            || aCharVal == (int)'+'
            || aCharVal == (int)'%')
            {
                return true;
            }
            return false;
        }
        public override int[] validate(int[] srcValSeq)
        {
           return C01.filterFunctionCharacter(srcValSeq);
        }
        public override int[] convertCodeword(C01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            // The checksum is the sum of each character's position in characterSet, reduced modulo
            // 43; for example, "AB" gives 10 + 11 = 21.
            int length = codewordSeq.Length;
            int sumOfValues = 0;
            for (int i = 0; i < length; i++)
            {
                sumOfValues += getCharacterValue(codewordSeq[i]);
            }
            // The result is a new array one longer than the input, and the input array itself is
            // left unchanged.
            int[] result = new int[codewordSeq.Length + 1];
            Array.Copy(codewordSeq, 0, result, 0, codewordSeq.Length);
            // The appended value is the character at that position, not the position itself, so
            // the sequence keeps holding character codes; in the "AB" example, position 21 appends
            // 'L'.
            result[codewordSeq.Length] = characterSet[sumOfValues % 43];
            return result;
        }
        public override E04[] translate(int[] codewordSeq)
        {
            // The array size assumes every codeword gets a full pattern; for a three-character
            // sequence this is 9 + 9 + 3 × 9 = 45 elements, all created before any are filled.
            E04[] array = new E04[getNumOfOBjsForSymbol(codewordSeq)];
            for (int i = 0; i < array.Length; i++ )
            {
                array[i] = new E04();
            }
            int objIndex = 0;
            // Each addObjSeq call returns the next free index, so the start pattern, the character
            // patterns and the stop pattern are written back to back in that order.
            objIndex = addObjSeq(array, objIndex, startCharacter, false);
            for (int i = 0; i < codewordSeq.Length; i++)
            {
                int index = getCharacterValue(codewordSeq[i]);
                if (index < 43)
                    objIndex = addObjSeq(array, objIndex, characterPatterns[index], false);
				//we do not consider the unknown character introduced by programmers.
            }
            // Passing true keeps the interval flag off on the stop pattern's last element; the
            // returned index is not needed because nothing follows.
            addObjSeq(array, objIndex, stopCharacter, true);
            return array;
        }
        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            // This encoder builds its bars as a single row through translate, so it returns no
            // matrix.
            return null;
        }
        /// <summary>
        /// A linear search that compares the integer value against each char's code, returning a
        /// position from 0 to 42.
        /// </summary>
        private int getCharacterValue(int aCharVal)
        {
            for (int i = 0; i < characterSet.Length; i++)
            {
                if (aCharVal == characterSet[i])
                {
                    return i;
                }
            }
            return -1;/*-1 means that the input is an invalid character.*/
        }

        /// <summary>
        /// Empty input still yields 18 elements, for the start and stop patterns alone.
        /// </summary>
        private int getNumOfOBjsForSymbol(int[] codewordSeq)
        {
            int result = startCharacter.Length + stopCharacter.Length;
            result += codewordSeq.Length * elementsPerCharacter;//elementsPerCharacter is the number of elements in each character.
            return result;
        }

        private int addObjSeq(E04[] array, int startIndex, int[] objSeq, bool isLast)
        {
            int resultIndex = startIndex;
            for (int i = 0; i < objSeq.Length; i++)
            {
                // Type comes from position parity, type 0 at even positions and type 1 at odd
                // ones, so because every pattern starts with a bar, bars get type 0 and spaces
                // type 1.
                if (i % 2 == 0)
                {
                    array[resultIndex].setType(0);
                }
                else
                {
                    array[resultIndex].setType(1);
                }
                // The stored 1 or 2 becomes the element's module width directly.
                array[resultIndex].setModuleWidth(objSeq[i]);
                // Only the final element of a pattern can get the interval flag, and only when the
                // pattern is not the stop pattern, so each character ends with one flagged
                // element.
                array[resultIndex].setInterval(i == objSeq.Length - 1 && !isLast);
                resultIndex++;
            }
            return resultIndex;
        }
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            E05[] result = new E05[1];
            int[] convertingValSeq = null;
            // The check character is added only when the caller asks for it and bdc is also set;
            // otherwise the text shows exactly the given values.
            if (hasChecksum && bdc)
            {
                convertingValSeq = appendCheckSum(msgSeqVal);
            }
            else
            {
                convertingValSeq = msgSeqVal;
            }
            result[0] = new E05();
            // When bde is set, the text is wrapped in asterisks, for example "AB" becomes "*AB*".
            if (bde)
            {
                result[0].textStr = '*' + Native.F00.convertToString(convertingValSeq) + '*';
            }
            else
            {
                result[0].textStr = Native.F00.convertToString(convertingValSeq);
            }
            // The line's vertical distance is taken unchanged from bdd.
            result[0].distanceY = bdd;
            return result;
        }
    }
}
