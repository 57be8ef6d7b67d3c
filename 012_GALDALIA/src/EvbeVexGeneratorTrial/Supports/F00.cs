/*
 * Encodes a linear barcode whose characters are the digits, the symbols - $ : / . + and the start
 * and stop letters A to D. Each character is drawn as seven alternating bar and space elements of
 * width 1 or 2. translate wraps the codeword sequence between the start and stop characters set
 * through setStartChar and setStopChar. It looks each character up in indexToCharTable to find its
 * row in LinearPatterns and writes the elements into C04 objects. No check character is added, and
 * the human-readable text keeps only characters that validate(int) accepts.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    using GALDALIA.EvbeVexGeneratorTrial.Native;
    internal class F00 : A00
    {
        /// <summary>
        /// Element widths set in the static constructor: W and N are 1 while w and n are 2, so
        /// lowercase entries in the pattern tables mark wide elements.
        /// </summary>
        private static int W;
        private static int N;
        private static int w;
        private static int n;
        /// <summary>
        /// Elements per character, used by getBarSeqLen.
        /// </summary>
        private static int X;
        /// <summary>
        /// Position in this table is the row index into LinearPatterns.
        /// </summary>
        private static char[] indexToCharTable;
        private static int[] patternCenter;
        private static int[] patternEndRight;
        private static int[][] LinearPatterns;

        private char startChar;
        private char stopChar;
        /// <summary>
        /// Start and stop both default to 'A' until setStartChar or setStopChar changes them.
        /// </summary>
        public F00()
        {
            moduleCheckValue = 0;
            hasECIMultiModeEncoding = A00.EnableMode;
            hasEncodingInformingCharacter = A00.EcbMode;
            hasCheckDigit = A00.EcbMode;
            hasECIEncoding = A00.EcbMode;
            uclVersion = 2;
            customizedVersion = 0;
            startChar = 'A';
            stopChar = 'A';
        }

        /// <summary>
        /// Accepts the ASCII codes of '0' to '9', '-', '$', ':', '/', '.' and '+'. The letters A to
        /// D are rejected, so filterValidChars drops them from the human-readable text.
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            if ((aCharVal >= 48) && (aCharVal <= 57))
                return true;
            if (aCharVal == 45)
                return true;
            if (aCharVal == 36)
                return true;
            if (aCharVal == 58)
                return true;
            if (aCharVal == 47)
                return true;
            if (aCharVal == 46)
                return true;
            if (aCharVal == 43)
                return true;
            return false;

        }
        public sealed override int[] validate(int[] srcValSeq)
        {
            return A01.filterFunctionCharacter(srcValSeq);
        }

        public override int[] convertCodeword(A01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// Returns the input unchanged, because this symbology adds no check character here.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }
        public sealed override C04[] translate(int[] codewordSeq)
        {
            // Room for the message plus start and stop, seven elements each; "123" needs (3+2)*7 =
            // 35.
            C04[] barsInCharType = new C04[getBarSeqLen(codewordSeq)];
            int i;
            for (i = 0; i < barsInCharType.Length; i++)
            {
                barsInCharType[i] = new C04();
            }
            int beginindex = 0;
            beginindex = translateCharToCodewordSeq(barsInCharType, beginindex, LinearPatterns[codewordIndexCharacterPair(startChar)], false);

            int chLen = codewordSeq.Length;
            for (int i2 = 0; i2 < chLen; i2++)
            {
                int _value = codewordIndexCharacterPair(codewordSeq[i2]);
                if (_value >= 20)
                {
                    continue;
                }
                beginindex = translateCharToCodewordSeq(barsInCharType, beginindex, LinearPatterns[_value], false);
            }
            // The stop character is written with bRightGuard true, so its last element gets no
            // interval flag.
            translateCharToCodewordSeq(barsInCharType, beginindex, LinearPatterns[codewordIndexCharacterPair(stopChar)], true);
            return barsInCharType;
        }

        /// <summary>
        /// Returns null because this symbology has no stacked bar matrix.
        /// </summary>
        public override C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        /// <summary>
        /// Linear search that returns the table position, or -1 when the value matches no
        /// character.
        /// </summary>
        private int codewordIndexCharacterPair(int arrayIndexIdx)
        {
            for (int i = 0; i < indexToCharTable.Length; i++)
            {
                if (arrayIndexIdx == indexToCharTable[i])
                    return i;
            }
            return -1;
        }

        private int getBarSeqLen(int[] translatedSeqness)
        {
            int result = 0;
            result += (translatedSeqness.Length + 2) * X;
            return result;
        }


        /// <summary>
        /// Types alternate 0, 1 from the first element. The last element of every character gets
        /// the interval flag, except when bRightGuard marks the closing character. Returns the
        /// index after the last element written.
        /// </summary>
        private int translateCharToCodewordSeq(C04[] arrayPatternGroup, int currIndex, int[] charCodewordSeq, bool bRightGuard)
        {
            int beginindex = currIndex;
            for (int i = 0; i < charCodewordSeq.Length; i++)
            {
                if ((i % 2) == 0)
                {
                    arrayPatternGroup[beginindex].setType(0);
                }
                else
                {
                    arrayPatternGroup[beginindex].setType(1);
                }
                arrayPatternGroup[beginindex].setModuleWidth(charCodewordSeq[i]);
                arrayPatternGroup[beginindex].setInterval(((i == charCodewordSeq.Length - 1) && !bRightGuard));
                beginindex++;
            }
            return beginindex;
        }

        /// <summary>
        /// Returns a single text entry built only from characters validate(int) accepts, placed at
        /// the standard human-readable distance.
        /// </summary>
        public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            C05[] theHRItext = new C05[1];
            theHRItext[0] = new C05();
            theHRItext[0].textStr = F07.convertToString(filterValidChars(msgSeqVal));
            theHRItext[0].distanceY = distanceYStndHumanReadble;

            return theHRItext;
        }

        /// <summary>
        /// Counts first and then copies in order, so the result is exactly sized; empty input gives
        /// an empty array.
        /// </summary>
        private int[] filterValidChars(int[] srcValSeq)
        {
            int validCount = 0;

            for (int i = 0; i < srcValSeq.Length; i++)
            {
                if (validate(srcValSeq[i]))
                {
                    validCount++;
                }
            }

            int[] result = new int[validCount];
            validCount = 0;
            for (int i = 0; i < srcValSeq.Length; i++)
            {
                if (validate(srcValSeq[i]))
                {
                    result[validCount++] = srcValSeq[i];
                }
            }

            return result;
        }


        /// <summary>
        /// Any character outside 'A' to 'D', including lowercase letters, falls back to 'A';
        /// passing 'E' stores 'A'.
        /// </summary>
        public void setStartChar(char startChar)
        {
            if ((startChar >= 'A') && (startChar <= 'D'))
            {
                this.startChar = startChar;
            }

            else
            {
                this.startChar = 'A';
            }
        }
        /// <summary>
        /// Same rule as setStartChar: anything outside 'A' to 'D' becomes 'A'.
        /// </summary>
        public void setStopChar(char stopChar)
        {
            if ((stopChar >= 'A') && (stopChar <= 'D'))
            {
                this.stopChar = stopChar;
            }

            else
            {
                this.stopChar = 'A';
            }
        }
        /// <summary>
        /// Fills the static width constants and pattern tables once, before first use of the class.
        /// </summary>
        static F00()
        {
            W = 1;
            N = 1;
            w = 2;
            n = 2;
            X = 7;
            indexToCharTable = new char[]
            {
                '0', '1', '2', '3', '4', '5', '6', '7', '8', '9',
                '-', '$', ':', '/', '.', '+', 'A', 'B', 'C', 'D'
            };

            patternCenter = new int[] { W, N, w, n, W, n, W };

            patternEndRight = new int[] { W, N, w, n, W, n, W };

            // Each pattern starts with a bar and alternates with spaces; '0' gives widths
            // 1,1,1,1,1,2,2.
            LinearPatterns = new int[][]
            {
                new int[]{W, N, W, N, W, n, w}, // 0
                new int[]{W, N, W, N, w, n, W}, // 1
                new int[]{W, N, W, n, W, N, w}, // 2
                new int[]{w, n, W, N, W, N, W},                                             // 3
                new int[]{W, N, w, N, W, n, W},                                             // 4
                new int[]{w, N, W, N, W, n, W},                                             // 5
                new int[]{W, n, W, N, W, N, w},                                             // 6
                new int[]{W, n, W, N, w, N, W},                                             // 7
                new int[]{W, n, w, N, W, N, W},                                             // 8
                new int[]{w, N, W, n, W, N, W},                                             // 9
                new int[]{W, N, W, n, w, N, W},                                             // -
                new int[]{W, N, w, n, W, N, W},                                             // $
                new int[]{w, N, W, N, w, N, w},                                             // :
                new int[]{w, N, w, N, W, N, w},                                             // /
                new int[]{w, N, w, N, w, N, W},                                             // .
                new int[]{W, N, w, N, w, N, w},                                             // +

                new int[]{W, N, w, n, W, n, W}, // A

                new int[]{W, n, W, n, W, N, w}, // B

                new int[]{W, N, W, n, W, n, w}, // C

                new int[]{W, N, W, n, w, n, W}  // D

            };
        }
    }

}
