/*
 * Turns a sequence of character values into Code 128 symbol values: a start code, an optional
 * FNC1, then the data values with any set switches or shifts between sets A, B and C. No check
 * value or stop value is added here. GenerateCodeBlock picks the starting set with DetectStartCode
 * and then walks the input with a current-set state. The small predicates look ahead for digit
 * runs, control characters and lowercase characters, and ToCodeValue maps each character under the
 * set in force.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class F04
    {
        /// <summary>
        /// CODE A
        /// </summary>
        private const  int CodeA = 1;

        /// <summary>
        /// CODE B
        /// </summary>
        private const  int CodeB = 2;

        /// <summary>
        /// CODE C
        /// </summary>
        private const  int CodeC = 3;

        /// <summary>
        /// Generate code Block
        /// </summary>
        /// <param name="gs1">
        /// true : Add FNC1 (GS1-128)
        /// </param>
        internal static int[] GenerateCodeBlock(int[] pattern, bool gs1) {
            // Output is gathered in a fixed 2000-entry buffer and copied into an array of exact
            // length at the end.
            int[] codeBlock = new int[2000];

            int c = 0;

            // CODE A / B / C
            int type = 2;

            // Start Code
            int startCode = 0;

            int i = 0;

            startCode = DetectStartCode(pattern);

            if (startCode == 103) {
                type = CodeA;
            } else if (startCode == 104) {
                type = 2;
            } else {
                type = 3;
            }
            codeBlock[c++] = startCode;

            // GS1-128
            if (gs1) {
                // With gs1 set, FNC1 (102) comes straight after the start code.
                codeBlock[c++] = 102;
            }

            while (i < pattern.Length) {
                if (type == 3) {
                    // Check End
                    int d = CountDigits(pattern, i);
                    // In set C the digit run is consumed two digits per value; for "12345" this
                    // gives 12 and 34, and the odd 5 is left for the next set.
                    for (int j = 0; j < d / 2; j++) {
                        codeBlock[c++] = ToCodeValue(3, pattern[i], pattern[i + 1]);
						
                        i += 2;
                    }
					
                    // Check Type of Rest
                    if ((d & 1) == 0) {
                        // After an even run, the next value decides the exit: FNC1 is written
                        // inside set C, a control character followed by a lowercase one switches
                        // to A, and anything else switches to B. A switch consumes no input, so
                        // the next pass encodes that value under the new set.
                        if (IsFnc1(pattern, i)) {
                            codeBlock[c++] = 102; // FNC1
                            i++;
                            type = 3;
                        } else if (i + 2 < pattern.Length
                                && IsControl(pattern[i]) && IsLowercase(pattern[i + 1])) {
                            codeBlock[c++] = 101; // CODE A
                            type = 1;
                        } else {
                            codeBlock[c++] = 100; // CODE B
                            type = 2;
                        }
                    } else {
                        // With one digit left over, the look-ahead starts one place later because
                        // pattern[i] is that digit; for "12345" this writes 100, and the 5 then
                        // becomes 21 in set B.
                        if (i + 3 < pattern.Length
                                && IsControl(pattern[i + 1])
                                && IsLowercase(pattern[i + 2])) {
                            codeBlock[c++] = 101; // CODE A
                            type = 1;
                        } else {
                            codeBlock[c++] = 100; // CODE B
                            type = 2;
                        }
                    }

                } else if (type == 1) {
                    // (Code A->Double Length Code or CODE B or Shift Mode)
                    if (IsDigit(pattern[i])) {
                        // Four digits ahead make set C worth entering. An odd run first spends one
                        // digit in the current set so that C starts on an even count: "12345" in
                        // set A writes '1' as 17, then 99.
                        if (i + 3 < pattern.Length && AreDigits(pattern, i, 4)) {
                            int count = CountDigits(pattern, i);
                            if (count % 2 == 1) {
                                codeBlock[c++] = ToCodeValue(1, pattern[i++], 0);
                            }
                            codeBlock[c++] = 99;
                            type = 3;
                        } else {
                            codeBlock[c++] = ToCodeValue(1, pattern[i++], 0);
                        }
                    } else if (IsLowercase(pattern[i])) {
                        // A single lowercase character is shifted into set B when another control
                        // character comes before the next lowercase one, so set A stays in force;
                        // otherwise the set changes to B.
                        if (i + 2 < pattern.Length && HasControlBeforeLowercase(pattern, i + 1)) {
                            codeBlock[c++] = 98; // SHIFT (Code B)
                            codeBlock[c++] = ToCodeValue(2, pattern[i++], 0);
                        } else {
                            codeBlock[c++] = 100; // CODE B
                            type = 2;
                        }
                    } else {
                        codeBlock[c++] = ToCodeValue(1, pattern[i++], 0);
                    }

                } else if (type == 2) {
                    // (Code B->Double Length Code (C) or CODE A or Code B)
                    if (IsDigit(pattern[i])) {
                        if (i + 3 < pattern.Length && AreDigits(pattern, i, 4)) {
                            int count = CountDigits(pattern, i);
                            if (count % 2 == 1) {
                                codeBlock[c++] = ToCodeValue(2, pattern[i++], 0);
                            }
                            codeBlock[c++] = 99;
                            type = 3;
                        } else {
                            codeBlock[c++] = ToCodeValue(2, pattern[i++], 0);
                        }
                    } else if (IsControl(pattern[i])) {
                        // A control character in set B is shifted into set A on its own when no
                        // further control character comes before the next lowercase one; otherwise
                        // the set changes to A and the character is encoded on the next pass.
                        if (i + 2 < pattern.Length && !HasControlBeforeLowercase(pattern, i + 1)) {
                            codeBlock[c++] = 98;// SHIFT (Code A)
                            codeBlock[c++] = ToCodeValue(1, pattern[i++], 0);
                        } else {
                            codeBlock[c++] = 101;// CODE A
                            type = 1;
                        }
                    } else {
                        codeBlock[c++] = ToCodeValue(2, pattern[i++], 0);
                    }
                }
            }
			
            // A set switch written after the input ran out, such as the 100 that follows a final
            // even digit run, carries no data and is dropped.
            if (codeBlock[(c - 1)] == 101
                    || codeBlock[(c - 1)] == 100
                    || codeBlock[(c - 1)] == 99) {
                c--;
            }
			
            int[] ret = new int[c];
            System.Array
                .Copy(codeBlock, 0, ret, 0, c);
			
            return ret;
        }
		
        private static bool IsFnc1(int[] codeBlock, int i) {
            if (i >= codeBlock.Length) {
                return false;
            }

            if (codeBlock[i] != 1704224) {// 1704224=FNC1
                return false;
            }

            return true;
        }
		
        /// <summary>
        /// Check control Code B mode?
        /// </summary>
        /// <param name="pattern">
        /// Parameter
        /// </param>
        /// <param name="i">
        /// Offset
        /// </param>
        private static bool HasControlBeforeLowercase(int[] pattern, int i) {
            // Scans forward from i and reports whichever class comes first: true for a control
            // character, false for a lowercase one or for the end of input.
            for (int j = i; j < pattern.Length; j++) {
                if (IsLowercase(pattern[j])) {
                    return false;
                } else if (IsControl(pattern[j])) {
                    return true;
                }
            }
            return false;
        }
		
        /// <summary>
        /// Count numbers
        /// </summary>
        private static int CountDigits(int[] src, int start) {
            int count = 0;
            // Counts the unbroken digit run from start; the count is zero when src[start] is not a
            // digit or start is past the end.
            for (int i = start; i < src.Length; i++) {
                if (!IsDigit(src[i])) {
                    break;
                }
                count++;
            }
            return count;
        }
		
        private static bool AreDigits(int[] src, int start, int maxRange) {
            int length = src.Length;
            for (int i = start; i < start + maxRange;
            // Border
            i++) {
                // Positions past the end are not checked, so fewer than maxRange remaining values
                // can still return true; callers test i + 3 < Length first.
                if (i >= length) {
                    break;
                }

                if (!IsDigit(src[i])) {
                    return false;
                }
            }
            return true;
        }

        private static bool IsDigit(int a) {
            return a >= '0' && a <= '9'; // '0'-'9'
        }
		
        /// <summary>
        /// 0-31
        /// </summary>
        private static bool IsControl(int a) {
            // Any value up to 31 counts, including negative ones.
            return a <= 31;
        }
		
        /// <summary>
        /// 96-127
        /// </summary>
        private static bool IsLowercase(int a) {
            return a >= 96 && a <= 127;
        }
		
        private static int ToCodeValue(int mode, int a, int b) {
            // GS1-128
            if (a == 1704224) {
                return 102;
            }
            switch (mode) {
                case 1: // CODE A
                    // Set A lowers printable values by 32 and raises control values by 64: 'A'
                    // (65) becomes 33 and value 0 becomes 64.
                    if (a >= 32) {
                        return a - 32;
                    } else {
                        return a + 64;
                    }
                case 2: // CODE B
                    // 'a' (97) becomes 65.
                    return a - 32;
                case 3: // CODE C
                    // b is read only here; '1' and '2' give 12.
                    return (a - 48) * 10 + (b - 48);
                default:
                    return -1;
            }
        }
		
        /// <summary>
        /// Detect Mode
        /// </summary>
        private static int DetectStartCode(int[] src) {
            // Exactly two digits, or at least four leading digits, start in C (105); a control
            // character followed by a lowercase one starts in A (103); anything else starts in B
            // (104), so "123" starts in B.
            if (src.Length == 2 && IsDigit(src[0]) && IsDigit(src[1])) {
                return 105; // CODE C START
            }

            if (src.Length >= 4 && AreDigits(src, 0, 4)) {
                return 105; // CODE C START
            }

            if (src.Length >= 2 && IsControl(src[0]) && IsLowercase(src[1])) {
                return 103; // CODE A START
            }

            return 104; // CODE B START
        }
    }
}
