/*
 * Encodes a string of 20, 25, 29 or 31 digits as 65 bars of four kinds. translate turns ASCII
 * digits into values, and getGm1Host packs them into one big integer. getGm1Results splits that
 * integer into ten mixed-radix values and maps each to a 13-bit codeword from tables the
 * constructor builds. It then flips codewords by an 11-bit check from calculateSequence and
 * scatters the 130 codeword bits over the bars through g_DigitBitSequence. The tables are static
 * but are filled in the constructor, so an instance must exist before encoding.
 */
using System;
using EvbeVexGeneratorTrial.Native;
using EvbeVexGeneratorTrial.Supports;

namespace EvbeVexGeneratorTrial.Resources
{
    class NumericPdf417Symbology : ControlItem
    {
        /// <summary>
        /// Rebuilds both static tables on each construction; the same values are written every
        /// time.
        /// </summary>
        public NumericPdf417Symbology()
        {
            SymbologyCode = 36;
            HeightDim = 7.4f;
            XDim = 1.24f;
            trackerHeight = 0.333333f;
            ascenderHeight = 0.666666f;
            descenderHeight = 0.666666f;
            QuietZoneLeftType = ControlItem.TYPE_FIXED;
            QuietZoneRightType = ControlItem.TYPE_NONE;
            QuietZoneTopType = ControlItem.TYPE_NONE;
            QuietZoneBottomType = ControlItem.TYPE_NONE;
            textAlignment = 2;
            textPosition = 0;
            buildCodewordTable(g_codeword1, 2, g_count2);
            buildCodewordTable(g_codeword2, 5, g_count4);
        }

        /// <summary>
        /// Lists every 13-bit value with exactly bitCount set bits. A value whose bit reversal is
        /// larger is stored at the front together with that reversal; palindromes fill the table
        /// from the back. There are 1287 values with five set bits and 78 with two, which matches
        /// g_count4 and g_count2.
        /// </summary>
        private void buildCodewordTable(int[] table, int bitCount, int tableSize)
        {
            int front = 0;
            int back = tableSize - 1;
            for (int value = 0; value < 8192; value++)
            {
                // Stops once the front half is full, so the palindromes placed at the back are not
                // overwritten.
                if (front >= tableSize)
                {
                    return;
                }
                int ones = 0;
                for (int i = 0; i < 13; i++)
                {
                    if ((value & 1 << i) > 0)
                    {
                        ones++;
                    }
                }
                if (ones == bitCount)
                {
                    int reversed = 0;
                    for (int k = 0; k < 13; k++)
                    {
                        reversed |= (value >> k & 1) << 12 - k;
                    }
                    // A reversal smaller than the value was already stored as the partner of an
                    // earlier, smaller value, so it is skipped here.
                    if (reversed > value)
                    {
                        table[front++] = value;
                        table[front++] = reversed;
                    }
                    else if (reversed == value)
                    {
                        table[back--] = value;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts only the ASCII digits '0' to '9'.
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            return aCharVal >= 48 && aCharVal <= 57;
        }

        public override int[] validate(int[] srcValSeq)
        {
            int[] tmpValSeq = CodewordFilter.filterFunctionCharacter(srcValSeq);

            int[] returnMsgSeq = null;
            // The only lengths allowed are 20, 25, 29 and 31. getGm1Host depends on this to pick
            // its offset, and convertToHRI depends on it to slice at least 20 characters.
            if (tmpValSeq.Length == 20 || tmpValSeq.Length == 25 || tmpValSeq.Length == 29 || tmpValSeq.Length == 31)
            {
                returnMsgSeq = new int[tmpValSeq.Length];
                System.Array.Copy(tmpValSeq, 0, returnMsgSeq, 0, tmpValSeq.Length);
            }
            return returnMsgSeq;
        }
        public override int[] convertCodeword(CodewordFilter userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            return codewordSeq;
        }
        public override EncodedSegment[] translate(int[] codewordSeq)
        {
            int[] valSeq = new int[codewordSeq.Length];
            for (int i = 0; i < codewordSeq.Length; ++i)
            {
                // Subtracting 48 turns an ASCII digit into its value, so '7' becomes 7.
                valSeq[i] = codewordSeq[i] - 48;
            }
            return getGm1Results(valSeq);
        }
        public override EncodedSegment[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        private EncodedSegment[] getGm1Results(int[] valInt)
        {
            int n = valInt.Length;

            BigNumber hostInt = getGm1Host(valInt);

            // data[0] holds the low byte of word 1, and data[1..12] hold the high and low bytes of
            // words 2 to 7. Word 2 fills indexes 1 and 2, and word 7 fills 11 and 12.
            int[] data = new int[13];
            data[0] = hostInt.getInt(1) & 255;
            for (int i = 2; i < 8; i++)
            {
                data[(i * 2 - 3)] = ((hostInt.getInt(i) & 65280) >> 8);
                data[(i * 2 - 2)] = (hostInt.getInt(i) & 255);
            }

            int data8bitsCount = calculateSequence(data);

            // Mixed-radix split: value[9] is the host modulo 636, and value[8] down to value[1]
            // each take the remainder modulo 1365 after dividing off the lower parts. value[0]
            // takes what remains, modulo 1365.
            int[] value = new int[10];
            value[9] = BigNumber.mod(hostInt, 636);
            hostInt = BigNumber.div(hostInt, 636);
            for (int j = 8; j > 0; j--)
            {
                value[j] = BigNumber.mod(hostInt, 1365);
                hostInt = BigNumber.div(hostInt, 1365);
            }
            value[0] = BigNumber.mod(hostInt, 1365);
            // Doubling makes value[9] even, in the range 0 to 1270. Bit 10 of the check adds 659
            // to value[0].
            value[9] = value[9] * 2;
            value[0] = ((data8bitsCount & 1024) != 0 ? value[0] + 659 : value[0]);

            int[] code4Square = new int[10];
            for (int k = 0; k < 10; k++)
            {
                // Values below 1287 select a five-bit codeword. Larger values index the two-bit
                // table from 0, so 1290 selects g_codeword1[3].
                if (value[k] < g_count4)
                {
                    code4Square[k] = g_codeword2[value[k]];
                }
                else
                {
                    code4Square[k] = g_codeword1[(value[k] - g_count4)];
                }
            }
            // Bits 0 to 9 of the 11-bit check each invert the matching codeword's 13 bits, which
            // is the XOR with 8191.
            for (int k = 0; k < 10; k++)
            {
                if ((data8bitsCount >> k & 1) != 0)
                {
                    code4Square[k] ^= 8191;
                }

            }
            EncodedSegment[] codeWordVals = new EncodedSegment[g_GM1BarSpaceCount];
            for (int k = 0; k < g_GM1BarSpaceCount; k++)
            {
                codeWordVals[k] = new EncodedSegment();
                // Each entry names two codewords as letter codes, where 65 maps to index 0 and 74
                // to index 9, and a bit position in each. The 65 bars times 2 bits cover all 10
                // codewords times 13 bits.
                int digit0bit = code4Square[g_DigitBitSequence[k][0] - 65] >> g_DigitBitSequence[k][1] & 1;
                int digit1bit = code4Square[g_DigitBitSequence[k][2] - 65] >> g_DigitBitSequence[k][3] & 1;
                // The two bits give 0 to 3: 0 makes a tracker, 1 a descender, 2 an ascender and 3
                // a full bar. Only the last bar, k = 64, is passed start = true.
                switch (digit0bit + digit1bit * 2)
                {
                    case 0:
                        setGm1CodeStatus(codeWordVals, k, E_SB, k >= g_GM1BarSpaceCount - 1);
                        break;
                    case 1:

                        setGm1CodeStatus(codeWordVals, k, E_T, k >= g_GM1BarSpaceCount - 1);

                        break;
                    case 2:

                        setGm1CodeStatus(codeWordVals, k, E_B, k >= g_GM1BarSpaceCount - 1);

                        break;
                    case 3:

                        setGm1CodeStatus(codeWordVals, k, E_TB, k >= g_GM1BarSpaceCount - 1);

                        break;
                }
            }
            return codeWordVals;
        }

        private BigNumber getGm1Host(int[] intArray)
        {
            int m = intArray.Length;
            // Because validate allows only lengths 20, 25, 29 and 31, n is 0, 5, 9 or 11 and one
            // of the cases below applies.
            int n = m - 20;

            BigNumber hostInt = new BigNumber();
            switch (n)
            {
                case 0:
                    hostInt = new BigNumber("0");
                    break;
                case 5:
                    hostInt = new BigNumber("1");
                    break;
                case 9:
                    hostInt = new BigNumber("100001");
                    break;
                case 11:
                    hostInt = new BigNumber("1000100001");
                    break;
                default:
                    break;

            }
            // The digits beyond the first 20 are read as one decimal number and added to the
            // length offset. Example: 25 digits ending in 12345 give 1 + 12345 = 12346.
            if (n > 0)
            {
                BigNumber N = new BigNumber((long)intArray[20]);
                for (int i = 21; i < m; i++)
                {
                    N = BigNumber.mul(N, new BigNumber(10));
                    N = BigNumber.add(N, new BigNumber((long)intArray[i]));
                }
                hostInt = BigNumber.add(hostInt, N);
            }

            hostInt = BigNumber.mul(hostInt, new BigNumber(10));
            hostInt = BigNumber.add(hostInt, new BigNumber((long)intArray[0]));
            // The second digit is merged with a multiplier of 5 instead of 10. The remaining 18
            // digits are then appended in base 10.
            hostInt = BigNumber.mul(hostInt, new BigNumber(5));
            hostInt = BigNumber.add(hostInt, new BigNumber((long)intArray[1]));
            for (int j = 2; j < 20; j++)
            {
                hostInt = BigNumber.mul(hostInt, new BigNumber(10));
                hostInt = BigNumber.add(hostInt, new BigNumber((long)intArray[j]));
            }
            return hostInt;
        }

        /// <summary>
        /// Runs an 11-bit shift register that starts at 2047 and uses the feedback value 3893 over
        /// 102 bits. These are the low 6 bits of data[0] and all 8 bits of data[1..12], each taken
        /// from the highest bit first.
        /// </summary>
        private int calculateSequence(int[] data)
        {
            int G4 = 3893;
            int rBit = 2047;
            for (int j = 0; j < 13; j++)
            {
                int start = j == 0 ? 2 : 0;
                // Shifting by 5 lines data[0]'s bit 5 up with the test bit 1024. Shifting by 3
                // lines up bit 7 of every other byte.
                int k = j == 0 ? 5 : 3;
                int gG = data[j] << k;
                for (int i = start; i < 8; i++)
                {
                    if (((rBit ^ gG) & 1024) != 0)
                    {
                        rBit = rBit << 1 ^ G4;
                    }
                    else
                    {
                        rBit <<= 1;
                    }
                    // Masking keeps the register at 11 bits, so the result is always between 0 and
                    // 2047.
                    rBit &= 2047;
                    gG <<= 1;
                }
            }
            return rBit;
        }

        /// <summary>
        /// Sets a single segment's shape from code2. Only a full bar uses setTypeEx; the other
        /// three kinds set one height field. The returned next index is not used by getGm1Results.
        /// </summary>
        private int setGm1CodeStatus(EncodedSegment[] codeWordVals, int idx, int code2, bool start)
        {
            int j = idx;
            codeWordVals[j].setType(0);
            if (code2 == E_TB)
            {
                codeWordVals[j].setTypeEx(1);
            }
            else if (code2 == E_B)
            {
                codeWordVals[j].setAscender(ascenderHeight);
            }
            else if (code2 == E_T)
            {
                codeWordVals[j].setDescender(descenderHeight);
            }
            else
            {
                codeWordVals[j].setTracker(trackerHeight);
            }
            codeWordVals[j].setModuleWidth(Module_Width);
            // The final bar, with start = true, gets no interval after it; every other bar does.
            codeWordVals[j].setInterval(!start);

            ++j;
            return j;
        }

        public override TextLine[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            TextLine[] sRet = new TextLine[1];
            sRet[0] = new TextLine();
            String strTmp = CodewordConverter.convertToString(msgSeqVal);

            // Groups the digits 2, 3 and 15 with spaces and appends any digits past the 20th as a
            // fourth group, e.g. "12 345 678901234567890 12345".
            sRet[0].textStr = strTmp.Substring(0, 2)+" ";
            sRet[0].textStr += strTmp.Substring(2, 3) + " ";
            sRet[0].textStr += strTmp.Substring(5, 15);

            if(strTmp.Length>20)
            {
                sRet[0].textStr += " "+strTmp.Substring(20);
            }
            sRet[0].distanceY = textDistanceY;
            return sRet;

        }

        /// <summary>
        /// Bar kinds compared in setGm1CodeStatus; only their distinctness matters there.
        /// </summary>
        private static int E_SB = 1;
        private static int E_B = 2;
        private static int E_T = 3;
        private static int E_TB = 4;

        private static int Module_Width = 1;
        private static int g_GM1BarSpaceCount = 65;

        private static int g_count1 = 31;
        private static int g_count2 = 78;
        /// <summary>
        /// g_codeword1 holds the 78 two-bit codewords and g_codeword2 the 1287 five-bit codewords,
        /// both filled by buildCodewordTable.
        /// </summary>
        private static int[] g_codeword1 = new int[g_count2];
        private static int g_count4 = 1287;
        private static int[] g_codeword2 = new int[g_count4];
        private static int[][] g_DigitBitSequence = new int[][] {
            new int[]{72,2,69,3}, new int[]{66,10,65,0}, new int[]{74,12,67,8}, new int[]{70,5,71,11}, 
            new int[]{73,9,68,1}, new int[]{65,1,70,12}, new int[]{67,5,66,8}, new int[]{69,4,74,11}, 
            new int[]{71,3,73,10}, new int[]{68,9,72,6}, new int[]{70,11,66,4}, new int[]{73,5,67,12}, 
            new int[]{74,10,65,2}, new int[]{72,1,71,7}, new int[]{68,6,69,9}, new int[]{65,3,73,6}, 
            new int[]{71,4,67,7}, new int[]{66,1,74,9}, new int[]{72,10,70,2}, new int[]{69,0,68,8}, 
            new int[]{71,2,65,4}, new int[]{73,11,66,0}, new int[]{74,8,68,12}, new int[]{67,6,72,7}, 
            new int[]{70,1,69,10}, new int[]{66,12,71,9}, new int[]{72,3,73,0}, new int[]{70,8,74,7}, 
            new int[]{69,6,67,10}, new int[]{68,4,65,5}, new int[]{73,4,70,7}, new int[]{72,11,66,9}, 
            new int[]{71,0,74,6}, new int[]{65,6,69,8}, new int[]{67,1,68,2}, new int[]{70,9,73,12}, 
            new int[]{69,11,71,1}, new int[]{74,5,72,4}, new int[]{68,3,66,2}, new int[]{65,7,67,0}, 
            new int[]{66,3,69,1}, new int[]{71,10,68,5}, new int[]{73,7,74,4}, new int[]{67,11,70,6}, 
            new int[]{65,8,72,12}, new int[]{69,2,73,1}, new int[]{70,10,68,0}, new int[]{74,3,65,9}, 
            new int[]{71,5,67,4}, new int[]{72,8,66,7}, new int[]{70,0,69,5}, new int[]{67,3,65,10}, 
            new int[]{71,12,74,2}, new int[]{68,11,66,6}, new int[]{73,8,72,9}, new int[]{70,4,65,11}, 
            new int[]{66,5,67,2}, new int[]{74,1,69,12}, new int[]{73,3,71,6}, new int[]{72,0,68,7}, 
            new int[]{69,7,72,5}, new int[]{65,12,66,11}, new int[]{67,9,74,0}, new int[]{71,8,70,3}, 
            new int[]{68,10,73,2}
        };
    }
}
