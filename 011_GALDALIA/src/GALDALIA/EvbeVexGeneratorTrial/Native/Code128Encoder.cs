/*
 * Turns a sequence of character values into Code 128 symbol values, switching among code sets A, B
 * and C as it goes. A start code chosen from the first few values fixes the initial set. A single
 * pass then advances nPosProcessed while curCodeSet tracks the active set. Each step either emits
 * data values for the current set or emits a latch (99, 100, 101) or shift (98) value and changes
 * the set. Look-ahead helpers count digits and compare where control and lower-case characters
 * appear. A latch left as the last value is dropped before the result is trimmed to its length.
 */
using System;


namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class Code128Encoder
    {
        #region "Surface(Constants)"
        /// <summary>
        /// Internal tags for the active code set, kept apart from the Code 128 start and latch
        /// values.
        /// </summary>
        private const int CODE_A = 1;
        private const int CODE_B = 2;
        private const int CODE_C = 3;
        #endregion

        #region "Surface(Find Code Set)"
        // Encode the input values to Code 128 code values, switching code sets as needed
        internal static int[] Encode(int[] mergedValSeq, bool isTilde)
        {
            // Fixed-size working buffer; only the first nPos entries are copied to the result.
            int[] tmpResult = new int[2000];
            int nPos = 0;
            int curCodeSet = CODE_B;
            int nPosProcessed = 0;
            // The start code fixes the first set: 103 gives A, 104 gives B and anything else (105)
            // gives C.
            int startCode = findStartCode(mergedValSeq);

            if (startCode == 103)
            {
                curCodeSet = CODE_A;
            }
            else if (startCode == 104)
            {
                curCodeSet = CODE_B;
            }
            else
            {
                curCodeSet = CODE_C;
            }
            tmpResult[nPos++] = startCode;

            // With isTilde the value 102 is emitted directly after the start code, before any
            // data.
            if (isTilde)
            {
                tmpResult[nPos++] = 102;
            }

            while (nPosProcessed < mergedValSeq.Length)
            {
                if (curCodeSet == CODE_C)
                {
                    // Set C sends digits in pairs. "12345" yields 12 and 34, and the odd '5' then
                    // forces a change to set A or B.
                    int count = countDigits(mergedValSeq, nPosProcessed);

                    for (int i = 0; i < count / 2; i++)
                    {
                        tmpResult[nPos++] = findCodeValue(CODE_C, mergedValSeq[nPosProcessed], mergedValSeq[nPosProcessed + 1]);
                        nPosProcessed += 2;
                    }

                    // After an even run, a 1704224 value at the current position is sent as 102
                    // and set C stays active. Otherwise the next two values choose between a latch
                    // to A (101) and a latch to B (100).
                    if (count % 2 == 0)
                    {
                        if (isFnc1At(mergedValSeq, nPosProcessed))
                        {
                            tmpResult[nPos++] = 102;
                            nPosProcessed++;
                            curCodeSet = CODE_C;
                        }
                        else if ((nPosProcessed + 2 < mergedValSeq.Length) && isControlChar(mergedValSeq[nPosProcessed]) && isLowerChar(mergedValSeq[nPosProcessed + 1]))
                        {
                            tmpResult[nPos++] = 101;
                            curCodeSet = CODE_A;
                        }
                        else
                        {
                            tmpResult[nPos++] = 100;
                            curCodeSet = CODE_B;
                        }
                    }
                    else if ((nPosProcessed + 3 < mergedValSeq.Length) && isControlChar(mergedValSeq[nPosProcessed + 1]) && isLowerChar(mergedValSeq[nPosProcessed + 2]))
                    {
                        // With an odd run the leftover digit still has to be sent outside set C,
                        // so the look-ahead skips it. It tests the two values after that digit for
                        // a control character followed by a lower-case one.
                        tmpResult[nPos++] = 101;
                        curCodeSet = CODE_A;
                    }
                    else
                    {
                        tmpResult[nPos++] = 100;
                        curCodeSet = CODE_B;
                    }
                }
                else if (curCodeSet == CODE_A)
                {
                    if (isNumber(mergedValSeq[nPosProcessed]))
                    {
                        // Same rule as in set B: a switch to C happens only when the next four
                        // values are all digits.
                        if (nPosProcessed + 3 < mergedValSeq.Length && areNumbers(mergedValSeq, nPosProcessed, 4))
                        {
                            int digits = countDigits(mergedValSeq, nPosProcessed);
                            if (digits % 2 == 1)
                            {
                                tmpResult[nPos++] = findCodeValue(CODE_A, mergedValSeq[nPosProcessed++], 0);
                            }
                            tmpResult[nPos++] = 99;
                            curCodeSet = CODE_C;
                        }
                        else
                        {
                            tmpResult[nPos++] = findCodeValue(CODE_A, mergedValSeq[nPosProcessed++], 0);
                        }
                    }
                    else if (isLowerChar(mergedValSeq[nPosProcessed]))
                    {
                        // In set A, a lower-case value is shifted (98) and sent from set B for one
                        // value, keeping A, when a control character appears before any further
                        // lower-case value. Otherwise, or with fewer than three values left, set B
                        // is latched.
                        if (nPosProcessed + 2 < mergedValSeq.Length && isControlBeforeLower(mergedValSeq, nPosProcessed + 1))
                        {
                            tmpResult[nPos++] = 98;
                            tmpResult[nPos++] = findCodeValue(CODE_B, mergedValSeq[nPosProcessed++], 0);
                        }
                        else
                        {
                            tmpResult[nPos++] = 100;
                            curCodeSet = CODE_B;
                        }
                    }
                    else
                    {
                        tmpResult[nPos++] = findCodeValue(CODE_A, mergedValSeq[nPosProcessed++], 0);
                    }
                }
                else if (curCodeSet == CODE_B)
                {
                    if (isNumber(mergedValSeq[nPosProcessed]))
                    {
                        // For an odd digit run, one digit is sent in the current set first so that
                        // set C receives an even count. "X12345" gives 104, 56, 17, 99, 23, 45.
                        if (nPosProcessed + 3 < mergedValSeq.Length && areNumbers(mergedValSeq, nPosProcessed, 4))
                        {
                            int digits = countDigits(mergedValSeq, nPosProcessed);
                            if (digits % 2 == 1)
                            {
                                tmpResult[nPos++] = findCodeValue(CODE_B, mergedValSeq[nPosProcessed++], 0);
                            }
                            tmpResult[nPos++] = 99;
                            curCodeSet = CODE_C;
                        }
                        else
                        {
                            tmpResult[nPos++] = findCodeValue(CODE_B, mergedValSeq[nPosProcessed++], 0);
                        }
                    }
                    else if (isControlChar(mergedValSeq[nPosProcessed]))
                    {
                        // Mirror of the set A rule: a control value is shifted into A for one
                        // value unless another control value comes before any lower-case one. In
                        // that case, or with fewer than three values left, set A is latched (101).
                        if (nPosProcessed + 2 < mergedValSeq.Length && !isControlBeforeLower(mergedValSeq, nPosProcessed + 1))
                        {
                            tmpResult[nPos++] = 98;
                            tmpResult[nPos++] = findCodeValue(CODE_A, mergedValSeq[nPosProcessed++], 0);
                        }
                        else
                        {
                            tmpResult[nPos++] = 101;
                            curCodeSet = CODE_A;
                        }
                    }
                    else
                    {
                        tmpResult[nPos++] = findCodeValue(CODE_B, mergedValSeq[nPosProcessed++], 0);
                    }
                }
            }

            // A latch as the final value switches to a set that carries no data, so it is removed.
            // "1234" ends as 105, 12, 34 rather than with 100.
            if (tmpResult[nPos-1]==101 || tmpResult[nPos-1]==100 || tmpResult[nPos-1]==99)
            {
                nPos--;
            }
            int[] result = new int[nPos];
            Array.Copy(tmpResult, 0, result, 0, nPos);

            return result;
        }

        private static bool isFnc1At(int[] mergedValSeq, int nCurPos)
        {
            // True only when nCurPos lies inside the array and holds 1704224, the same value
            // findCodeValue turns into 102.
            if (nCurPos < mergedValSeq.Length && mergedValSeq[nCurPos] == 1704224)
            {
                return true;
            }
            return false;
        }

        // true: a control character comes before any lower case character
        private static bool isControlBeforeLower(int[] mergedValSeq, int nCurPos)
        {
            // Scans from nCurPos to the end and returns at the first control or lower-case value.
            // Reaching the end without finding either gives false.
            for (int i = nCurPos; i < mergedValSeq.Length; i++)
            {
                if (isLowerChar(mergedValSeq[i]))
                {
                    return false;
                }
                if (isControlChar(mergedValSeq[i]))
                {
                    return true;
                }
            }
            return false;
        }

        private static int countDigits(int[] mergedValSeq, int nCurPos)
        {
            // Counts the run of ASCII digits starting at nCurPos; the count is 0 when that value
            // is not a digit or nCurPos is at the end.
            int nCount = 0;
            for (int i = nCurPos; i < mergedValSeq.Length; i++)
            {
                if (!isNumber(mergedValSeq[i]))
                {
                    break;
                }
                nCount++;
            }
            return nCount;
        }

        // true: the next values up to the given count are all digits
        private static bool areNumbers(int[] mergedValSeq, int nCurPos, int count)
        {
            int len = mergedValSeq.Length;
            // Positions past the end are not checked, so a short tail of digits still returns
            // true. Both callers in Encode test the length before relying on a full count of four.
            for (int i = nCurPos; i < nCurPos + count; i++)
            {
                if (i >= len) break;
                if (!isNumber(mergedValSeq[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool isNumber(int ch)
        {
            // Only '0' to '9', that is 48 to 57.
            return ch >= 48 && ch <= 57;
        }

        private static bool isControlChar(int ch)
        {
            // Any value up to 31, the control characters that only set A holds; negative values
            // also pass.
            return (ch <= 31);
        }

        private static bool isLowerChar(int ch)
        {
            // 96 to 127, the characters that only set B holds.
            return ch >= 96 && ch <= 127;
        }

        private static int findCodeValue(int curCodeSet, int high, int low)
        {
            // The 1704224 value maps to 102 before the code set is considered.
            if (high == 1704224)
            {
                return 102;
            }
            int nCom = curCodeSet;
            switch (nCom)
            {
                case CODE_A:
                    // In set A, printable characters move down by 32 ('A' 65 gives 33) and control
                    // characters move up by 64 (13 gives 77).
                    if (high >= 0x20)
                        return (high - 0x20);
                    return (high + 0x40);

                case CODE_B:
                    // In set B every character moves down by 32, so 'a' 97 gives 65.
                    return (high - 0x20);

                case CODE_C:
                    // In set C two digit characters form one value, so '4' and '7' give 47.
                    return (((high - 0x30) * 10) + (low - 0x30));

                default:
                    return (-1);
            }
        }
        #endregion

        #region "Surface(Start Code)"

        private static int findStartCode(int[] srcValSeq)
        {
            // Exactly two digits, or at least four leading digits, start in set C (105); "123"
            // falls through to set B (104).
            if ((srcValSeq.Length == 2) && isNumber(srcValSeq[0]) && isNumber(srcValSeq[1]))
            {
                return 105;
            }
            if (srcValSeq.Length >= 4 && areNumbers(srcValSeq, 0, 4))
            {
                return 105;
            }
            // A leading control character followed by a lower-case value starts in set A (103);
            // everything else starts in set B (104).
            if (srcValSeq.Length > 1 && isControlChar(srcValSeq[0]) && isLowerChar(srcValSeq[1]))
            {
                return 103;
            }
            return 104;
        }

        #endregion
    }
}
