/*
 * Encoding helpers for a barcode generator: A16 accepts only an input of fixed length with a
 * function character at a set position, D13 tests values against a 45-character alphanumeric set
 * and packs them into a bit buffer, D12 builds a square map of fixed modules and data bit
 * positions, F04 turns input characters into codewords while switching among three code sets, and
 * A03 holds per-symbology options. D12 keeps its matrix and sizes in static fields that
 * GetBytePosMatrix sets first and its private helpers then read. F04 picks a start code up front,
 * then latches or shifts between sets as the next characters demand.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native {

    using System;
    using GALDALIA.EvbeVexGeneratorTrial.Supports;
    using System.Collections.Generic;

    /// <summary>
    /// Data validator
    /// </summary>
    internal class A16 : A03 {
        /// <summary>
        /// Sets the capacity to 12 data codewords and marks the length as fixed.
        /// </summary>
        public A16() {
            maxDataCodewords = 12;
            fixedLength = true;
        }

        /// <summary>
        /// Passes the input and the function-character value to A01.filterFunctionCharacter, then
        /// accepts only a filtered result of exactly HEADER_LEN + 1 + TRAILER_LEN values whose slot
        /// at HEADER_LEN holds that value. Example: 18 values with the value at index 12 return a
        /// new 18-element copy; 17 values, or 18 with anything else at index 12, return null.
        /// </summary>
        public sealed override int[] validate(int[] srcValSeq) {
            // Filter function character(s)
            srcValSeq = Supports.A01.filterFunctionCharacter(srcValSeq, 2752514);

            // Extract data between header and trailer
            int[] valueSeq = null;
            // 12 + 1 + 5 = 18; index HEADER_LEN is the slot right after the 12 header values.
            if (srcValSeq.Length == HEADER_LEN + 1 + TRAILER_LEN && srcValSeq[HEADER_LEN] == 2752514) {
                valueSeq = new int[HEADER_LEN + 1 + TRAILER_LEN];
                // A fresh array is filled, so the result is a separate array from the filtered
                // input.
                System.Array.Copy(srcValSeq, 0, valueSeq, 0, valueSeq.Length);
            }

            // null signals rejection, so callers must test for it before use.
            return valueSeq;
        }

        /// <summary>
        /// Builds a string from the codewords with F07.convertToString and returns whatever
        /// checkTranslate gives for it.
        /// </summary>
        public C04[] translate(int[] codewordSeq, int index) {
            return checkTranslate(F07.convertToString(codewordSeq));
        }

        /// <summary>
        /// Together these put the function character at index 12 of an 18-value input.
        /// </summary>
        private static int HEADER_LEN = 12, TRAILER_LEN = 5;
    }
}

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    using GALDALIA.EvbeVexGeneratorTrial.Supports;
    using System.Collections.Generic;

    /// <summary>
    /// Alphanumeric-mode helpers: in2D decides whether values fit the set, and convert maps each
    /// value to its DEFAULT_CHARS index and packs pairs into 11 bits.
    /// </summary>
    internal class D13
    {
        /// <summary>
        /// A character's value is its index here, 0 to 44; the largest pair value 44 * 45 + 44 =
        /// 2024 still fits in 11 bits (2047), and a single value fits in 6 bits (63).
        /// </summary>
        internal static char[] DEFAULT_CHARS = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', ' ', '$', '%', '*', '+', '-', '.', '/', ':' };

        /// <summary>
        /// Test whether every value of the array is encodable in alphanumeric mode
        /// </summary>
        /// <param name="a">array of values</param>
        /// <returns>if all of array are encodable</returns>
        internal static bool in2D(int[] a)
        {
            // Stops at the first value that fails; an empty array returns true.
            for (int i = 0; i < a.Length; i++)
            {
                if (!in2D(a[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// 0-9     0-9
        /// A-Z     10-35
        /// space   36
        /// $       37
        /// %       38
        /// *       39
        /// +       40
        /// -       41
        /// .       42
        /// /       43
        /// :       44
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static bool in2D(int value)
        {
            // Both ends are inclusive, so every code from CODE_FNC1 to CODE_SEPARATOR counts as
            // encodable.
            if ((value >= CODE_FNC1) && (value <= CODE_SEPARATOR)) return true;
            // Codes UPC_1 through UPC_6 are accepted as a second inclusive block.
            if ((value >= UPC_1) && (value <= UPC_6)) return true;
            if ((value >= '0') && (value <= '9')) return true;
            if ((value >= 'A') && (value <= 'Z')) return true;
            switch (value)
            {
                case ' ': // space
                case '$':
                case '%':
                case '*':
                case '+':
                case '-':
                case '.':
                case '/':
                case ':':
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Encode data in alphanumeric mode: two characters in 11 bits, a remaining single character in 6 bits
        /// </summary>
        /// <param name="srcStream">source datastream</param>
        /// <param name="offset">offset where reading starts</param>
        /// <param name="dataLen">length to read</param>
        /// <param name="bufStream">buffer stream to be filled</param>
        public static void convert(int[] srcStream, int offset, int dataLen, D11 bufStream, bool gs1Enable)
        {
            // Builds the full list of indices first, because pairing needs the total count to know
            // whether a single value is left over.
            List<int> valueSeq = new List<int>();
            int valueSeqCount = 0;
            for (int i = 0; i < dataLen; i++)
            {
                // Any function character in the inclusive range becomes the index of '%', which is
                // 38.
                if ((srcStream[offset + i] >= CODE_FNC1) && (srcStream[offset + i] <= CODE_SEPARATOR))
                {
                    valueSeq.Add(in2DIndexOf('%'));
                    valueSeqCount++;
                }
                else if (srcStream[offset + i] < 0xFF)
                {
                    // Only values below 0xFF reach this cast; larger values outside the function
                    // range add nothing to the list.
                    char c = (char)srcStream[offset + i];
                    valueSeq.Add(in2DIndexOf(c));
                    valueSeqCount++;

                    // With gs1Enable a literal '%' is written as two '%' indices, while a function
                    // character gives one, so the two stay apart in the output.
                    if (gs1Enable && (c == '%'))
                    {
                        valueSeq.Add(in2DIndexOf('%'));
                        valueSeqCount++;
                    }
                }
            }

            // Encode data codeword
            for (int i = 0; i < (valueSeqCount / 2); i++)
            {
                // Each pair packs as first * 45 + second into 11 bits; for "A1", A is 10 and 1 is
                // 1, giving 10 * 45 + 1 = 451.
                bufStream.assign(valueSeq[i * 2] * 45 + valueSeq[i * 2 + 1], 11);
            }
            // For "ABC" the loop writes AB as 10 * 45 + 11 = 461 in 11 bits, and C (index 12)
            // remains for this 6-bit write, 17 bits in all.
            if ((valueSeqCount % 2) == 1)
            {
                bufStream.assign(valueSeq[valueSeqCount - 1], 6);
            }
        }

        /// <summary>
        /// Linear search through DEFAULT_CHARS; returns -1 for a character not in the set.
        /// </summary>
        private static int in2DIndexOf(char a)
        {
            for (int i = 0; i < DEFAULT_CHARS.Length; i++)
            {
                if (a == DEFAULT_CHARS[i])
                {
                    return i;
                }
            }
            return -1;
        }
        #region Predefined constants
        //
        // Function characters
        //
        private const int CODE_FNC1 = 1704194;
        private const int CODE_SEPARATOR = 1704199;
        // Encodable GS1 characters
        private const int UPC_1 = 1704210;
        private const int UPC_6 = 1704215;
        #endregion
    }
}

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    using System;

    /// <summary>
    /// Builds a square matrix in which fixed modules hold 0 or 1, each data module holds codeword
    /// number * 10 + bit number, and modules past the last data codeword hold 9.
    /// </summary>
    internal class D12
    {
        /// <summary>
        /// These statics are shared by every helper below; GetBytePosMatrix sets them before any
        /// helper runs, and each call replaces the previous matrix.
        /// </summary>
        static int ver;
        static int[][] bytePosMatrix;
        /// <summary>
        /// Both sizes come from the same D06.zh entry, so the matrix is square, which setBlock and
        /// setPos rely on when they mirror a write across the diagonal.
        /// </summary>
        static int matrixSize, wMax;

        /// <summary>
        /// Fills every cell with -1, writes the fixed patterns, then walks the free cells in a
        /// zigzag numbering data bits. The walk only claims cells still at -1, so the fixed
        /// patterns must come first. A stored 23 means codeword 2, bit 3; codewords start at 1, so
        /// data values are at least 11 and never clash with the fixed 0 and 1 or the filler 9.
        /// </summary>
        public static int[][] GetBytePosMatrix(int nVer, int maskPattern, int nSize)
        {
            // make version information into mask pattern array
            ver = nVer;
            matrixSize = D06.zh[ver];
            wMax = D06.zh[ver];

            bytePosMatrix = new int[matrixSize][];
            for (int i = 0; i < matrixSize; i++)
            {
                bytePosMatrix[i] = new int[wMax];
                for (int j = 0; j < wMax; j++)
                {
                    // Mark as uninitialized
                    bytePosMatrix[i][j] = -1;
                }
            }

            // The format index is nVer * 4 + maskPattern into the 32-entry FORMAT_INFO table, for
            // example nVer 3 with mask 2 gives 14; indices of 32 or more fall outside the table.
            writeFormatInformation(nVer * 4 + maskPattern);
            injectTiming();
            injectL();
            // Runs after injectL, so the 7 by 7 block over rows and columns 0 to 6 overwrites the
            // alternating row 0 and column 0 in that corner.
            injectAlignmentPattern(3, 3);

            // starting position
            int ii = 8, jj = 1;
            // Find unused modules and inject ascending order bytes
            for (int i = 0; i < wMax - 2; i += 2)
            {
                // Columns are taken in pairs from the right while i stays below wMax - 2; for an
                // odd size such as 11 the pairs cover columns 10 down to 1, leaving column 0 to
                // the alternating pattern.
                for (int ri = 0; ri < matrixSize; ri++)
                {
                    // Direction alternates per pair: when i is a multiple of 4 the rows run bottom
                    // to top, otherwise top to bottom.
                    int r = ((i % 4) == 0) ? matrixSize - ri - 1 : ri;
                    int jz = wMax - i - 1;
                    // Within each row the right column of the pair is tried before the left one.
                    for (int l = 0; l < 2; l++)
                    {
                        if (bytePosMatrix[r][jz] == -1)
                        {
                            // ii counts 8 down to 1 inside a codeword, so the first free cell gets
                            // 18 and the next 17; once jj passes nSize every further free cell
                            // gets 9.
                            bytePosMatrix[r][jz] = (jj <= nSize) ? jj * 10 + ii : 9;
                            ii--;
                            if (ii == 0)
                            {
                                ii = 8;
                                // For these version and codeword pairs the next codeword gets only
                                // 4 bits: with nVer 0, once codeword 2 finishes, codeword 3 takes
                                // 34 to 31 and codeword 4 starts at 48.
                                if ((nVer == 0) && (jj == 2)) ii = 4;
                                if ((nVer == 3) && (jj == 10)) ii = 4;
                                if ((nVer == 4) && (jj == 8)) ii = 4;
                                jj++;
                            }
                        }
                        jz--;
                    }
                }
            }

            return bytePosMatrix;
        }

        /// <summary>
        /// Writes val along row `row` and along column `row`, from colStart up to but not including
        /// colEnd.
        /// </summary>
        private static void setBlock(int row, int colStart, int colEnd, int val)
        {
            for (int i = colStart; i < colEnd; i++)
            {
                bytePosMatrix[row][i] = val;
                bytePosMatrix[i][row] = val;
            }
        }

        private static void setPos(int row1, int col1, int val)
        {
            bytePosMatrix[row1][col1] = val;
            bytePosMatrix[col1][row1] = val;
        }

        /// <summary>
        /// Spreads the 15-bit format word: bits 0 to 7 go down column 8 in rows 1 to 8, and bits 8
        /// to 14 go along row 8 from column 7 back to column 1, so bit 8 lands in column 7 and bit
        /// 14 in column 1.
        /// </summary>
        private static void writeFormatInformation(int val)
        {
            int i;
            for (i = 0; i < 8; i++)
                bytePosMatrix[i + 1][8] = (FORMAT_INFO[val] >> i) & 1;
            for (i = 8; i < 15; i++)
                bytePosMatrix[8][15 - i] = (FORMAT_INFO[val] >> i) & 1;
        }

        private static void injectTiming()
        {
            // Sets row 7 and column 7 over indices 0 to 7 to 0.
            setBlock(7, 0, 8, 0); //lLeft of timing
        }

        /// <summary>
        /// Row 0 and column 0 alternate across the whole width, with even indices 1 and odd indices
        /// 0, so cell (0,0) is 1.
        /// </summary>
        private static void injectL()
        {
            for (int i = 0; i < matrixSize; i++)
            {
                bytePosMatrix[0][i] = (i % 2) != 0 ? 0 : 1;
                bytePosMatrix[i][0] = (i % 2) != 0 ? 0 : 1;
            }
        }

        /// <summary>
        /// Fills the 7 by 7 block centred on (i, j): cells whose larger row or column distance from
        /// the centre is exactly 2 become 0 and the rest 1, giving an outer ring of 1, a ring of 0
        /// and a 3 by 3 core of 1.
        /// </summary>
        private static void injectAlignmentPattern(int i, int j)
        {
            int l;
            int k = j - 3;
            int i1 = i - 3;
            for (l = i1; l <= i + 3; l++)
            {
                int j1 = l - i;
                for (int l1 = k; l1 <= j + 3; l1++)
                {
                    int i2 = l1 - j;
                    bytePosMatrix[l][l1] = ((j1 == 2 || j1 == -2) && (i2 <= 2 && i2 >= -2) || (i2 == 2 || i2 == -2) && (j1 <= 2 && j1 >= -2)) ? 0 : 1;
                }
            }
        }

        /// <summary>
        /// Same layout on a 5 by 5 block centred on (x, y): cells at larger distance 1 are 0,
        /// giving a ring of 1, a ring of 0 and a single 1 at the centre.
        /// </summary>
        private static void injectSmall(int x, int y)
        {
            int l;
            int k = y - 2;
            int i1 = x - 2;
            for (l = i1; l <= x + 2; l++)
            {
                int j1 = l - x;
                for (int l1 = k; l1 <= y + 2; l1++)
                {
                    int i2 = l1 - y;
                    bytePosMatrix[l][l1] = ((j1 == 1 || j1 == -1) && (i2 <= 1 && i2 >= -1) || (i2 == 1 || i2 == -1) && (j1 <= 1 && j1 >= -1)) ? 0 : 1;
                }
            }
        }

        #region Predefined variables
        /// <summary>
        /// 32 format words of 15 bits, indexed by nVer * 4 + maskPattern; writeFormatInformation
        /// places bit 0 first.
        /// </summary>
        static int[] FORMAT_INFO = {
    0x5412,    // 01010100 00010010
    0x5125,
    0x5e7c,
    0x5b4b,
    0x45f9,
    0x40ce,
    0x4f97,
    0x4aa0,
    0x77c4,
    0x72f3,
    0x7daa,
    0x789d,
    0x662f,
    0x6318,
    0x6c41,
    0x6976,
    0x1689,
    0x13be,
    0x1ce7,
    0x19d0,
    0x0762,
    0x0255,
    0x0d0c,
    0x083b,
    0x355f,
    0x3068,
    0x3f31,
    0x3a06,
    0x24b4,
    0x2183,
    0x2eda,
    0x2bed,
    };
        #endregion
    }

    /// <summary>
    /// Code set selection and codeword encoding
    /// </summary>
    internal class F04
    {
        /// <summary>
        /// AB goes with START_A and CODE_A, C with START_B and CODE_B, and TEX with START_C and
        /// CODE_C; the same value picks the branch of encodeTex.
        /// </summary>
        private const int AB = 1;   // Code set A: upper case and control characters
        private const int C = 2;    // Code set B: upper and lower case
        private const int TEX = 3;  // Code set C: digit pairs

        /// <summary>
        /// SHIFT makes only the following character use the other of AB and C, while CODE_A, CODE_B
        /// and CODE_C change the set until the next latch.
        /// </summary>
        private const int SHIFT = 98;
        private const int CODE_C = 99;
        private const int CODE_B = 100;
        private const int CODE_A = 101;
        private const int FNC1 = 102;
        private const int START_A = 103;
        private const int START_B = 104;
        private const int START_C = 105;
        private const int FNC1_INPUT = 1704224;

        /// <summary>
        /// Writes the start code, an FNC1 when isFNC1 is set, then walks the input once emitting
        /// data codewords, latches and shifts; a trailing latch is dropped and the result trimmed.
        /// Example: "1234" gives START_C, 12, 34, and the CODE_B written after the digits is
        /// removed, leaving 105, 12, 34.
        /// </summary>
        internal static int[] algoEx(int[] codewordSeqIn, bool isFNC1)
        {
            int[] codewords = new int[2000];
            int codewordsCount = 0;
            int dataMode = C, i = 0;
            int c = selectMinimalMode(codewordSeqIn);
            if (c == START_A) dataMode = AB;
            else if (c == START_B) dataMode = C;
            else dataMode = TEX;
            codewords[codewordsCount++] = c;	// First character for mode header
            if (isFNC1) codewords[codewordsCount++] = FNC1;
            while (i < codewordSeqIn.Length)
            {
                // TEX mode first
                if (dataMode == TEX)
                {
                    // Pairs up the digit run from i; an odd run leaves its last digit unconsumed
                    // at i for the set chosen below, so "12345" writes 12 and 34 and leaves 5.
                    int numLen = getDigitCount(codewordSeqIn, i);
                    for (int j = 0; j < numLen / 2; j++)
                    {
                        codewords[codewordsCount++] = encodeTex(3, codewordSeqIn[i], codewordSeqIn[i + 1]);
                        i = i + 2;
                    }
                    // if remainder is 1, unlatch the mode
                    if ((numLen % 2) == 0)
                    {
                        // An even run, including a run of zero, ends on a non-digit or the end of
                        // input; an FNC1_INPUT here becomes FNC1 with TEX kept.
                        if (isTwoUniqueDigits(codewordSeqIn, i))
                        {
                            codewords[codewordsCount++] = FNC1;
                            ++i;
                            dataMode = TEX;
                        }
                        else if ((i + 2) < codewordSeqIn.Length && isAscii(codewordSeqIn[i]) && isExtAscii(codewordSeqIn[i + 1]))
                        {
                            // A control character followed by a lower case one latches AB;
                            // anything else, including the end of input, latches C.
                            codewords[codewordsCount++] = CODE_A;
                            dataMode = AB;
                        }
                        else
                        {
                            codewords[codewordsCount++] = CODE_B;
                            dataMode = C;
                        }
                    }
                    else
                    {
                        // With an odd run the leftover digit sits at i, so the same test looks one
                        // place further, at i + 1 and i + 2.
                        if ((i + 3) < codewordSeqIn.Length && isAscii(codewordSeqIn[i + 1]) && isExtAscii(codewordSeqIn[i + 2]))
                        {
                            codewords[codewordsCount++] = CODE_A;
                            dataMode = AB;
                        }
                        else
                        {
                            codewords[codewordsCount++] = CODE_B;
                            dataMode = C;
                        }
                    }
                }
                else if (dataMode == AB)
                {
                    if (isDigit(codewordSeqIn[i]))	// Digit
                    {
                        // Four or more digits ahead latch TEX; an odd run first spends one digit
                        // here so TEX gets an even count. For "12345" in AB, '1' is written as 49
                        // - 32 = 17, then CODE_C, then 23 and 45.
                        if (((i + 3) < codewordSeqIn.Length) && nextIsDigitLength(codewordSeqIn, i, 4))
                        {
                            int numLen = getDigitCount(codewordSeqIn, i);
                            if ((numLen % 2) == 1)
                            {
                                codewords[codewordsCount++] = encodeTex(1, codewordSeqIn[i++], 0);
                            }
                            codewords[codewordsCount++] = CODE_C;
                            dataMode = TEX;
                        }
                        else
                        {
                            codewords[codewordsCount++] = encodeTex(1, codewordSeqIn[i++], 0);
                        }
                    }
                    else if (isExtAscii(codewordSeqIn[i]))	// Lower case
                    {
                        // A lower case character is shifted into C only when at least two
                        // characters follow and a control character comes before the next lower
                        // case one; otherwise C is latched and this character is left for the C
                        // branch on the next pass.
                        if (((i + 2) < codewordSeqIn.Length) && isCToLower(codewordSeqIn, i + 1))
                        {
                            codewords[codewordsCount++] = SHIFT;
                            codewords[codewordsCount++] = encodeTex(2, codewordSeqIn[i++], 0);
                        }
                        else
                        {
                            codewords[codewordsCount++] = CODE_B;
                            dataMode = C;
                        }
                    }
                    else
                    {
                        // AB moves control characters up by 64 and others down by 32: carriage
                        // return 13 gives 77, 'A' 65 gives 33.
                        codewords[codewordsCount++] = encodeTex(1, codewordSeqIn[i++], 0);
                    }
                }
                else if (dataMode == C)	// Dedicated default mode
                {
                    if (isDigit(codewordSeqIn[i]))	// Digit
                    {
                        // Same digit rule as in AB; single digits get the same value under either
                        // mapping, '1' giving 17.
                        if (((i + 3) < codewordSeqIn.Length) && nextIsDigitLength(codewordSeqIn, i, 4))
                        {
                            int numLen = getDigitCount(codewordSeqIn, i);
                            if ((numLen % 2) == 1)
                            {
                                codewords[codewordsCount++] = encodeTex(2, codewordSeqIn[i++], 0);
                            }
                            codewords[codewordsCount++] = CODE_C;
                            dataMode = TEX;
                        }
                        else
                        {
                            codewords[codewordsCount++] = encodeTex(2, codewordSeqIn[i++], 0);
                        }
                    }
                    else if (isAscii(codewordSeqIn[i]))	// Control character
                    {
                        // The control character is shifted into AB when at least two characters
                        // follow and no control character comes before the next lower case one,
                        // which includes neither appearing; otherwise AB is latched and the
                        // character is left for the next pass.
                        if (((i + 2) < codewordSeqIn.Length) && !isCToLower(codewordSeqIn, i + 1))
                        {
                            codewords[codewordsCount++] = SHIFT;
                            codewords[codewordsCount++] = encodeTex(1, codewordSeqIn[i++], 0);
                        }
                        else
                        {
                            codewords[codewordsCount++] = CODE_A;
                            dataMode = AB;
                        }
                    }
                    else
                    {
                        // C subtracts 32 from everything else, so 'a' 97 gives 65 and space 32
                        // gives 0.
                        codewords[codewordsCount++] = encodeTex(2, codewordSeqIn[i++], 0);
                    }
                }
            }
            // A latch as the last codeword carries no data and is removed; the start code is
            // always written first, so the index is never negative.
            if ((codewords[codewordsCount - 1] == CODE_A) || 
                (codewords[codewordsCount - 1] == CODE_B) || 
                (codewords[codewordsCount - 1] == CODE_C))
                codewordsCount--;
            int[] codewordSeqOut = new int[codewordsCount];
            System.Array.Copy(codewords, 0, codewordSeqOut, 0, codewordsCount);
            return codewordSeqOut;
        }

        private static bool isTwoUniqueDigits(int[] values, int idx)
        {
            if ((idx < values.Length) && (values[idx] == FNC1_INPUT))
                return true;
            return false;
        }

        /// <summary>
        /// Test whether a control character comes before the next lower case character
        /// </summary>
        /// <param name="values"></param>
        /// <param name="idx"></param>
        /// <returns></returns>
        private static bool isCToLower(int[] values, int idx)
        {
            for (int i = idx; i < values.Length; i++)
            {
                if (isExtAscii(values[i])) return false; 
                else if (isAscii(values[i])) return true;
            }
            return false;
        }
        /// <summary>
        /// Encode a character in the given code set
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="char1"></param>
        /// <param name="char2"></param>
        /// <returns></returns>
        private static int encodeTex(int mode, int char1, int char2)
        {
            // FNC1_INPUT becomes FNC1 whatever the mode. TEX reads both values as digits, so '4'
            // and '7' give 4 * 10 + 7 = 47; char2 is read only in TEX, and an unknown mode returns
            // -1.
            if (char1 == FNC1_INPUT) return FNC1;
            switch (mode)
            {
                case AB:
                    if (char1 < 32) return char1 + 64;
                    else return char1 - 32;
                case C:
                    return char1 - 32;
                case TEX:
                    return (char1 - 48) * 10 + (char2 - 48);
            }
            return -1;
        }

        internal static int selectMinimalMode(int[] refDataStream)
        {
            // Start C if 2 digits only or at least 4 digits at beginning
            if (refDataStream.Length == 2 && isDigit(refDataStream[0]) && isDigit(refDataStream[1]))
                return START_C;
            else if (refDataStream.Length >= 4 && nextIsDigitLength(refDataStream, 0, 4)) // At least NNNN is there
                return START_C;

            // Start A for a leading control character followed by lower case
            if (refDataStream.Length >= 2 && isAscii(refDataStream[0]) && isExtAscii(refDataStream[1]))
                return START_A;
            return START_B;
        }

        private static bool nextIsDigitLength(int[] values, int start, int length)
        {
            // Stops early at the end of the array and still returns true, so a short tail of
            // digits passes; callers check the length before relying on it.
            int refLength = values.Length;
            for (int i = start; i < start + length; i++)
            {
                if (i >= refLength) break;
                if (!isDigit(values[i])) return false;
            }
            return true;
        }

        private static int getDigitCount(int[] values, int start)
        {
            // Length of the unbroken digit run from start; 0 when that value is not a digit or
            // start is past the end.
            int count = 0;
            for (int i = start; i < values.Length; i++)
            {
                if (!isDigit(values[i])) break;
                ++count;
            }
            return count;
        }

        private static bool isDigit(int c)
        {
            return c >= '0' && c <= '9';
        }

        private static bool isAscii(int c)
        {
            // Control characters 0 to 31; negative values also pass.
            return c <= 31;
        }

        private static bool isExtAscii(int c)
        {
            // 96 to 127: backquote, lower case letters, the four marks after them and DEL.
            return c >= 96 && c <= 127;
        }
    }
}
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    /// <summary>
    /// Barcode type property class
    /// </summary>
    internal class A03
    {
        bool tilde;
        bool fnc1In1stPos;
        bool fnc1In2ndPos;
        /// <summary>
        /// isSupplementary treats only values above 0 as present.
        /// </summary>
        int supplementaryLen;
        
        /// <summary>
        /// Sets the same values the fields would hold by default: false for each flag and 0 for the
        /// length.
        /// </summary>
        public A03()
        {
            tilde = false;
            fnc1In1stPos = false;
            fnc1In2ndPos = false;
            supplementaryLen = 0;
        }

        /// <summary>
        /// @return the tilde
        /// </summary>
        public bool IsTilde()
        {
            return tilde;
        }

        /// <summary>
        /// @param tilde the tilde to set
        /// </summary>
        public void setTilde(bool tilde)
        {
            this.tilde = tilde;
        }

        /// <summary>
        /// @return fnc1In1stPos
        /// </summary>
        public bool isFNC1In1stPos()
        {
            return fnc1In1stPos;
        }

        /// <summary>
        /// @param fnc1In1stPos the fnc1In1stPos to set
        /// </summary>
        public void setFNC1In1stPos(bool fnc1In1stPos)
        {
            this.fnc1In1stPos = fnc1In1stPos;
        }

        /// <summary>
        /// @return fnc1In2ndPos
        /// </summary>
        public bool isFNC1In2ndPos()
        {
            return fnc1In2ndPos;
        }

        /// <summary>
        /// @param fnc1In2ndPos the fnc1In2ndPos to set
        /// </summary>
        public void setFNC1In2ndPos(bool fnc1In2ndPos)
        {
            this.fnc1In2ndPos = fnc1In2ndPos;
        }

        /// <summary>
        /// test the supplement presence in selected symbology
        /// </summary>
        /// <returns>true if greater than zero</returns>
        public bool isSupplementary()
        {
            // A length of 2 or 5 returns true; 0 or any negative value returns false.
            return supplementaryLen > 0;
        }

        /// <summary>
        /// Get supplement length : ean-8/ean-13 2/5 digits
        /// </summary>
        /// <returns>value</returns>
        public int getSupplementaryLen()
        {
            return supplementaryLen;
        }

        /// <summary>
        /// set supplement length
        /// </summary>
        /// <param name="supplementaryLen">value to set supplement length</param>
        public void setSupplementaryLen(int supplementaryLen)
        {
            // Stores any int without a range check.
            this.supplementaryLen = supplementaryLen;
        }
    }
}
