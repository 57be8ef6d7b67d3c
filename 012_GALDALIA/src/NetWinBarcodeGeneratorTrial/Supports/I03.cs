/*
 * Turns a parsed GS1 element string (D00) into the bit sequence for a composite symbol's data and
 * splits it into 12-bit data characters. The constructor first picks one of fourteen encoding
 * methods from the AIs and contents of the elements. parseData then writes a linkage bit, a method
 * prefix and the method's fixed fields into dataSeq. Any remaining data goes through iso, which
 * switches between numeric, alphanumeric and full ISO character states and pads the stream to a
 * 12-bit boundary. checkLastChar then sets flag bits that depend on the final character count, so
 * it must run after that padding. Callers read the result through isValid and getDataCharacters.
 */
using System;
using System.Collections;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    /// <summary> RSS Composite Symbol Data
    /// </summary>

    internal class I03
    {
        /// <summary> Constructor
        /// </summary>
        public I03(GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D00 gs1Msg, bool linkageFlag)
        {
            // gs1Message must be set before getAssociatedMode, which reads it, and dataSeq must
            // exist before parseData appends to it. With MODE_ERROR, parseData adds nothing and
            // numDataChars stays 0.
            gs1Message = gs1Msg;
            assocMode = getAssociatedMode();
            dataSeq = new ArrayList();
            numDataChars = 0;
            parseData(linkageFlag);
        }

        /// <summary> Is valid?
        /// </summary>
        /// <returns> true: valid
        /// </returns>
        public bool isValid()
        {
            // Rejects the message when no method fits, or when the bit stream comes to fewer than
            // 3 or more than 21 twelve-bit characters. For example, the 84 bits written by methods
            // 7 to 14 give 7 characters and pass.
            if (assocMode == MODE_ERROR)
                return false;
            if ((numDataChars < 3) || (numDataChars > 21))
                return false;
            return true;
        }

        /// <summary> Get data characters
        /// </summary>
        /// <returns> Array of data characters
        /// </returns>
        public int[] getDataCharacters()
        {
            // Packs dataSeq twelve bits at a time, most significant bit first, into values 0 to
            // 4095; positions past the end of dataSeq count as 0. For example, bits 000000010101
            // give 21.
            int[] dataChar = new int[numDataChars];
            for (int i = 0; i < numDataChars; i++)
            {
                dataChar[i] = 0;
                for (int j = 0; j < 12; j++)
                {
                    dataChar[i] *= 2;
                    if ((i * 12 + j) < dataSeq.Count)
                    {
                        byte bit = (byte) dataSeq[i * 12 + j];
                        if (bit != 0)
                            dataChar[i]++;
                    }
                }
            }
            return dataChar;
        }

        /// <summary> Error
        /// </summary>
        protected static int MODE_ERROR = 0;

        /// <summary> Mode 1
        /// </summary>
        protected static int MODE_1 = 1;
        protected static int MODE_2 = 2;
        protected static int MODE_3 = 3;
        protected static int MODE_4 = 4;
        protected static int MODE_5 = 5;
        protected static int MODE_6 = 6;
        protected static int MODE_7 = 7;
        protected static int MODE_8 = 8;
        protected static int MODE_9 = 9;
        protected static int MODE_10 = 10;
        protected static int MODE_11 = 11;
        protected static int MODE_12 = 12;
        protected static int MODE_13 = 13;
        protected static int MODE_14 = 14;
        /// <summary>
        /// NUM, ALPHA and ISO are the three encoding states that iso moves between; they are
        /// separate from the MODE_ values and are compared only inside iso.
        /// </summary>
        private static int NUM = 1;
        private static int ALPHA = 2;
        private static int ISO = 3;

        /// <summary> Get associated composite mode
        /// </summary>
        /// <returns> Composite mode 1 to 14(MODE_1 to MODE_14) or 0(MODE_ERROR)
        /// </returns>
        private int getAssociatedMode()
        {
            // An absent or empty message gives MODE_ERROR, which makes parseData a no-op and
            // isValid false.
            if (gs1Message == null || gs1Message.getElementNum() == 0)
            {
                return MODE_ERROR;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element = gs1Message.getElementAtIndex(0);

            // Any first AI other than 01 goes to method 2, which encodes every element through iso
            // without a GTIN field.
            if (element.getAIStr().Equals("01"))
            {
                // The order of checks sets priority. An (01) starting with '9' plus (3103) with a
                // weight up to 32767 takes method 3 before isMode_1_2 could map the same pair to
                // method 7. Likewise, (3202) or (3203) in range takes method 4 before method 8.
                if (isMode_3())
                {
                    return MODE_3;
                }
                else if (isMode_4())
                {
                    return MODE_4;
                }
                else
                {
                    // isMode_1_2 returns MODE_7 to MODE_14 or MODE_ERROR, so any nonzero result is
                    // final.
                    int mode_1_2 = isMode_1_2();
                    if (mode_1_2 != MODE_ERROR)
                    {
                        return mode_1_2;
                    }
                    else
                    {
                        if (isMode_5())
                        {
                            return MODE_5;
                        }
                        else if (isMode_6())
                        {
                            return MODE_6;
                        }
                        else
                        {
                            // Method 1 is the fallback for any (01) first element that matched
                            // nothing above, including one whose data does not start with '9',
                            // because it also writes the first GTIN digit in 4 bits.
                            return MODE_1;
                        }
                    }
                }
            }
            else
            {
                return MODE_2;
            }
        }

        /// <summary> Parse data
        /// </summary>

        private void  parseData(bool linkageFlag)
        {
            // Leaves dataSeq empty, so numDataChars stays 0.
            if (assocMode == MODE_ERROR)
            {
                return ;
            }

            // The linkage bit is always at position 0; the flag-bit indexes passed to
            // checkLastChar count it.
            dataSeq.Add(linkageFlag?(byte)1:(byte)0);

            // Mode 1
            if (assocMode == MODE_1)
            {
                mode_1();
            }
			
            // Mode 2
            else if (assocMode == MODE_2)
            {
                mode_2();
            }
			
            // Mode 3
            else if (assocMode == MODE_3)
            {
                mode_3();
            }
			
            // Mode 4
            else if (assocMode == MODE_4)
            {
                mode_4();
            }
			
            // Mode 5
            else if (assocMode == MODE_5)
            {
                mode_5();
            }
			
            // Mode 6
            else if (assocMode == MODE_6)
            {
                mode_6();
            }
			
            // Mode 7
            else if (assocMode == MODE_7)
            {
                // Methods 7 to 14 share one layout and differ only in the seven-bit prefix passed
                // here.
                mode_7("0111000");
            }
			
            // Mode 8
            else if (assocMode == MODE_8)
            {
                mode_7("0111001");
            }
			
            // Mode 9
            else if (assocMode == MODE_9)
            {
                mode_7("0111010");
            }
			
            // Mode 10
            else if (assocMode == MODE_10)
            {
                mode_7("0111011");
            }
			
            // Mode 11
            else if (assocMode == MODE_11)
            {
                mode_7("0111100");
            }
			
            // Mode 12
            else if (assocMode == MODE_12)
            {
                mode_7("0111101");
            }
			
            // Mode 13
            else if (assocMode == MODE_13)
            {
                mode_7("0111110");
            }
			
            // Mode 14
            else if (assocMode == MODE_14)
            {
                mode_7("0111111");
            }
			
            // Rounds up to whole 12-bit characters: 60 bits give 5 and 61 give 6. Once iso has
            // padded, the count is already a multiple of 12.
            numDataChars = dataSeq.Count / 12;
            if ((dataSeq.Count % 12) != 0)
                numDataChars++;
        }

        /// <summary> Mode 1
        /// </summary>
        private void  mode_1()
        {
            // Layout: linkage bit at 0, prefix '1' at 1, two flag bits at 2 and 3 (later set by
            // checkLastChar(2)), then 4 bits for the first GTIN digit and 40 bits for the next
            // twelve. That makes 48 bits before any further elements.
            bitStream("1");
			
            bitStream(0, 2);
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element = gs1Message.getElementAtIndex(0);
            gtin(element.getDataContent());
			
            if (gs1Message.getElementNum() > 1)
            {
                // Elements from index 1 on go to iso as a list of character codes. A null result
                // ends the method before checkLastChar, leaving both flag bits 0.
                ArrayList compData = gs1Message.parseElementsToDataSeq(1);
                if (compData == null)
                {
                    return ;
                }
                iso(compData);
            }
            // Runs after iso has padded to a 12-bit boundary, so the count it divides is exact.
            checkLastChar(2);
        }

        /// <summary> Mode 2
        /// </summary>
        private void  mode_2()
        {
            // Prefix '00' occupies positions 1 and 2, so the two flag bits sit at 3 and 4,
            // matching checkLastChar(3).
            bitStream("00");

            bitStream(0, 2);
			
            if (gs1Message.getElementNum() > 0)
            {
                // All elements, from index 0, go to iso, since this method has no fixed GTIN
                // field.
                ArrayList compData = gs1Message.parseElementsToDataSeq(0);
                if (compData == null)
                {
                    return ;
                }
                iso(compData);
            }
            checkLastChar(3);
        }

        /// <summary> Is Mode 3?
        /// </summary>
        /// <returns> true: Mode 3
        /// </returns>
        private bool isMode_3()
        {
            // Method 3 needs exactly two elements: (01) starting with '9', and (3103) whose value
            // fits the 15-bit field that mode_3 writes, that is at most 32767.
            if (gs1Message.getElementNum() != 2)
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            if (!(element1.getAIStr().Equals("01")))
            {
                return false;
            }
            if (element1.getDataContent()[0] != '9')
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            if (!(element2.getAIStr().Equals("3103")))
            {
                return false;
            }
            // A non-numeric or too-large value makes Int32.Parse throw, and the exception is
            // treated as no match.
            try
            {
                int weight = System.Int32.Parse(element2.getDataContent());
                if (weight > 32767)
                    return false;
            }
            catch (System.Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary> Mode 3
        /// </summary>
        private void  mode_3()
        {
            // Layout: linkage bit, prefix 0100, 40 GTIN bits and 15 weight bits, 60 bits in all or
            // exactly 5 characters, so no padding or flag bits follow.
            bitStream("0100");
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            gtinWODP9(element1.getDataContent());
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            int weight = 0;
            // isMode_3 has already checked that this value parses and is at most 32767.
            try
            {
                weight = System.Int32.Parse(element2.getDataContent());
            }
            catch (System.Exception) { }
            // For example, (3103)001250 is written as 1250 in 15 bits.
            bitStream((int) weight, 15);
        }

        /// <summary> Is mode 4?
        /// </summary>
        /// <returns> true: mode 4
        /// </returns>
        private bool isMode_4()
        {
            // Accepts (3202) up to 9999 or (3203) up to 22767. Because mode_4 adds 10000 to a
            // (3203) value, the largest result, 32767, still fits in 15 bits.
            if (gs1Message.getElementNum() != 2)
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            if (!(element1.getAIStr().Equals("01")))
            {
                return false;
            }
            if (element1.getDataContent()[0] != '9')
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            try
            {
                int weight;
                int weight2;
                if (element2.getAIStr().Equals("3202"))
                {
                    weight = System.Int32.Parse(element2.getDataContent());
                    if (weight > 9999)
                        return false;
                }
                else if (element2.getAIStr().Equals("3203"))
                {
                    weight2 = System.Int32.Parse(element2.getDataContent());
                    if (weight2 > 22767)
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception)
            {
                return false;
            }
			
            return true;
        }

        /// <summary> Mode 4
        /// </summary>
        private void  mode_4()
        {
            // Same 60-bit layout as method 3, with prefix 0101.
            bitStream("0101");
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            gtinWODP9(element1.getDataContent());
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            int weight = 0;
            try
            {
                // The 10000 offset keeps (3203) values apart from (3202) ones: (3202)000500 is
                // written as 500 and (3203)000500 as 10500.
                weight = System.Int32.Parse(element2.getDataContent());
                if (element2.getAIStr().Equals("3203"))
                {
                    weight += 10000;
                }
            }
            catch (System.Exception) { }

            bitStream((int) weight, 15);
        }

        /// <summary> Is mode 5?
        /// </summary>
        /// <returns> true: mode 5
        /// </returns>
        private bool isMode_5()
        {
            // Method 5 takes (01) starting with '9' followed by (3920) to (3923); further elements
            // are allowed and go through iso.
            if (gs1Message.getElementNum() < 2)
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            if (!(element1.getAIStr().Equals("01")))
            {
                return false;
            }
            if (element1.getDataContent()[0] != '9')
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            if (element2.getAIStr().Equals("3920") || 
                element2.getAIStr().Equals("3921") || 
                element2.getAIStr().Equals("3922") || 
                element2.getAIStr().Equals("3923"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary> Mode 5
        /// </summary>
        private void  mode_5()
        {
            // Prefix 01100 fills positions 1 to 5, so the flag bits are at 6 and 7, which is why
            // checkLastChar gets 6.
            bitStream("01100");

            bitStream(0, 2);

            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            gtinWODP9(element1.getDataContent());
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            // Subtracting 48 turns the fourth AI character into its digit; modulo 4 it is 0 to 3
            // for (3920) to (3923) and is written in 2 bits.
            int prefix = element2.getAIStr()[3] - 48;
            bitStream(prefix % 4, 2);
			
            System.Collections.ArrayList compData = new System.Collections.ArrayList();
            System.String price = element2.getDataContent();
            // The price digits enter iso as character codes ahead of any later elements, so iso
            // can pack them as numeric pairs.
            for (int i = 0; i < price.Length; i++)
            {
                compData.Add((int) price[i]);
            }
			
            if (gs1Message.getElementNum() > 2)
            {
                // A null result here is skipped and only the price is encoded, unlike mode_1 and
                // mode_2, which return early.
                System.Collections.ArrayList tmpData = gs1Message.parseElementsToDataSeq(2);
                if (tmpData != null)
                {
                    for (int i = 0; i < tmpData.Count; i++)
                    {
                        compData.Add(tmpData[i]);
                    }
                }
            }
            iso(compData);
            checkLastChar(6);
        }

        /// <summary> Is mode 6?
        /// </summary>
        /// <returns> true: mode 6
        /// </returns>
        private bool isMode_6()
        {
            // Matches like isMode_5, but for (3930) to (3933).
            if (gs1Message.getElementNum() < 2)
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            if (!(element1.getAIStr().Equals("01")))
            {
                return false;
            }
            if (element1.getDataContent()[0] != '9')
            {
                return false;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            if (element2.getAIStr().Equals("3930") || 
                element2.getAIStr().Equals("3931") || 
                element2.getAIStr().Equals("3932") || 
                element2.getAIStr().Equals("3933"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary> Mode 6
        /// </summary>
        private void  mode_6()
        {
            bitStream("01101");

            bitStream(0, 2);

            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            gtinWODP9(element1.getDataContent());
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            // Same two-bit AI digit as in mode_5.
            int prefix = element2.getAIStr()[3] - 48;
            bitStream(prefix % 4, 2);
			
            String price = element2.getDataContent();
            // The first three data characters are read as one decimal number from 0 to 999 and
            // written in 10 bits; for example, "978..." gives 978. Only the characters after them
            // go to iso.
            int fourty_to_thirty_nine = ((int) price[0] - 48) * 100 + ((int) price[1] - 48) * 10 + ((int) price[2] - 48);
            bitStream(fourty_to_thirty_nine, 10);
			
            System.Collections.ArrayList compData = new System.Collections.ArrayList();
            for (int i = 3; i < price.Length; i++)
            {
                compData.Add((int) price[i]);
            }

            if (gs1Message.getElementNum() > 2)
            {
                System.Collections.ArrayList tmpData = gs1Message.parseElementsToDataSeq(2);
                if (tmpData != null)
                {
                    for (int i = 0; i < tmpData.Count; i++)
                    {
                        compData.Add(tmpData[i]);
                    }
                }
            }
            iso(compData);
            checkLastChar(6);
        }

        /// <summary> Number of Elements must be between 2 and 3.
        /// The first element must be AI (01) whose data starts with '9'.
        /// The second element must be AI 3100 - 3109 or AI 3200 - 3209.
        /// If there is a third element, it must be AI 11, 13, 15 or 17.
        /// </summary>
        /// <returns> Associated composite mode 7,8,9,10,11,12,13,14 or 0(ERROR)
        /// </returns>
        private int isMode_1_2()
        {
            // Allows two or three elements only. A second AI outside 3100–3109 and 3200–3209, or a
            // third AI other than 11, 13, 15 or 17, falls through to MODE_ERROR, so the caller
            // goes on to try methods 5, 6 and then 1.
            if (gs1Message.getElementNum() < 2)
            {
                return MODE_ERROR;
            }
            if (gs1Message.getElementNum() > 3)
            {
                return MODE_ERROR;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            if (!(element1.getAIStr().Equals("01")))
            {
                return MODE_ERROR;
            }
            if (element1.getDataContent()[0] != '9')
            {
                return MODE_ERROR;
            }
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            int weightValue;
            // A weight above 99999 would not fit the five-digit part of the 20-bit field built in
            // mode_7; a value that does not parse is not rejected by this check.
            if (System.Int32.TryParse(element2.getDataContent(), out weightValue) && weightValue > 99999)
            {
                return MODE_ERROR;
            }
            // 3100 - 3109 (Mode 7, 9, 11 or 13)
            if (element2.getAIStr().Equals("3100") || 
                element2.getAIStr().Equals("3101") || 
                element2.getAIStr().Equals("3102") || 
                element2.getAIStr().Equals("3103") || 
                element2.getAIStr().Equals("3104") || 
                element2.getAIStr().Equals("3105") || 
                element2.getAIStr().Equals("3106") || 
                element2.getAIStr().Equals("3107") || 
                element2.getAIStr().Equals("3108") || 
                element2.getAIStr().Equals("3109")
                )
            {
                // With only two elements, mode_7 later writes the default value into the date
                // field.
                if (gs1Message.getElementNum() != 3)
                {
                    return MODE_7;
                }
				
                GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element3 = gs1Message.getElementAtIndex(2);
                if (element3.getAIStr().Equals("11"))
                {
                    return MODE_7;
                }
                else if (element3.getAIStr().Equals("13"))
                {
                    return MODE_9;
                }
                else if (element3.getAIStr().Equals("15"))
                {
                    return MODE_11;
                }
                else if (element3.getAIStr().Equals("17"))
                {
                    return MODE_13;
                }
            }
			
            // 3200 - 3209 (Mode 8, 10, 12 or 14)
            else if (element2.getAIStr().Equals("3200") || 
                element2.getAIStr().Equals("3201") || 
                element2.getAIStr().Equals("3202") || 
                element2.getAIStr().Equals("3203") || 
                element2.getAIStr().Equals("3204") || 
                element2.getAIStr().Equals("3205") || 
                element2.getAIStr().Equals("3206") || 
                element2.getAIStr().Equals("3207") || 
                element2.getAIStr().Equals("3208") || 
                element2.getAIStr().Equals("3209"))
            {
                if (gs1Message.getElementNum() != 3)
                {
                    return MODE_8;
                }
				
                GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element3 = gs1Message.getElementAtIndex(2);
                if (element3.getAIStr().Equals("11"))
                {
                    return MODE_8;
                }
                else if (element3.getAIStr().Equals("13"))
                {
                    return MODE_10;
                }
                else if (element3.getAIStr().Equals("15"))
                {
                    return MODE_12;
                }
                else if (element3.getAIStr().Equals("17"))
                {
                    return MODE_14;
                }
            }
            return MODE_ERROR;
        }

        /// <summary> Mode 7 - 14
        /// </summary>
        private void  mode_7(System.String mode_bits)
        {
            // Layout: linkage bit, seven-bit prefix, 40 GTIN bits, 20 bits of AI digit and weight,
            // and 16 date bits. That is 84 bits, or exactly 7 characters.
            bitStream(mode_bits);
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element1 = gs1Message.getElementAtIndex(0);
            gtinWODP9(element1.getDataContent());
			
            GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D02 element2 = gs1Message.getElementAtIndex(1);
            int dateWeight = 0;
            try
            {
                // Combines the fourth AI digit times 100000 with the weight modulo 100000. For
                // example, (3103)001250 gives 3*100000 + 1250 = 301250, which is below 2^20.
                int prefix = element2.getAIStr()[3] - 48;
                dateWeight += prefix * 100000;
                dateWeight += (System.Int32.Parse(element2.getDataContent())) % 100000; // last 5 digits
            }
            catch (System.Exception) { }
            bitStream((int) dateWeight, 20);

            // Used when there is no third element. It equals 100*384, one more than the largest
            // value a two-digit date can give: 99*384 + 11*32 + 31 = 38399.
            int mode78BitField = 38400;
            if (gs1Message.getElementNum() == 3)
            {
                System.String yymmdd = gs1Message.getElementAtIndex(2).getDataContent();
                // Reads the third element's data as YYMMDD digits; for example, 050315 gives 5*384
                // + (3-1)*32 + 15 = 1999.
                int yy = (int) (yymmdd[0] - 48) * 10 + ((int) yymmdd[1] - 48);
                int mm = (int) (yymmdd[2] - 48) * 10 + ((int) yymmdd[3] - 48);
                int dd = (int) (yymmdd[4] - 48) * 10 + ((int) yymmdd[5] - 48);
                mode78BitField = yy * 384 + ((int) (mm - 1)) * 32 + dd;
            }
            bitStream((int) mode78BitField, 16);
        }

        /// <summary> Convert String to bit stream
        /// </summary>
        private void  bitStream(System.String str)
        {
            // Any character other than '0' is written as a 1 bit.
            for (int i = 0; i < str.Length; i++)
            {
                byte bit;
                if (str[i] == '0')
                    bit = (byte) 0;
                else
                    bit = (byte) 1;
                dataSeq.Add(bit);
            }
        }

        /// <summary> Conver number to bit stream
        /// </summary>
        private void  bitStream(int number, int n)
        {
            // Writes the low n bits of number, most significant first, and drops higher bits: 5
            // with n=4 gives 0101, and 20 with n=4 gives 0100.
            byte[] bit = new byte[n];
            for (int i = 0; i < n; i++)
            {
                bit[n - 1 - i] = (byte) (number % 2);
                number /= 2;
            }
            for (int i = 0; i < n; i++)
            {
                dataSeq.Add(bit[i]);
            }
        }

        /// <summary> Convert GTIN-14 to bit stream
        /// </summary>
        private void  gtin(System.String gtinStr)
        {
            // Writes the first GTIN digit in 4 bits ('0' is 48), then the rest via gtinWODP9.
            bitStream(gtinStr[0] - 48, 4);
            gtinWODP9(gtinStr);
        }

        /// <summary> Convert GTIN-13 (without leading 9) to bit stream
        /// </summary>
        private void  gtinWODP9(System.String gtinStr)
        {
            // Reads digits at indexes 1 to 12 in four groups of three, each a value from 0 to 999
            // in 10 bits, 40 bits in total; digits 0 and 13 are not written here. For example,
            // "09501101530003" gives 950, 110, 153 and 0.
            for (int i = 1; i < 12; i += 3)
            {
                int fourty = ((int) gtinStr[i] - 48) * 100 + ((int) gtinStr[i + 1] - 48) * 10 + ((int) gtinStr[i + 2] - 48);
                bitStream(fourty, 10);
            }
        }
		
        /// <summary> Set flag bits depending on the number of data characters
        /// </summary>
        private void  checkLastChar(int index)
        {
            // index is the position of the first of two 0 bits written earlier by the caller. The
            // first becomes 1 when the character count is even, and the second when the count
            // exceeds 13. For example, 96 bits give 8 characters, so only the bit at index is set.
            int n = dataSeq.Count / 12;
            if ((n % 2) == 0)
            {
                // RemoveAt followed by Insert at the same index replaces the bit without shifting
                // the rest.
                dataSeq.RemoveAt(index);
                dataSeq.Insert(index, (byte) 1);
            }
            if (n > 13)
            {
                dataSeq.RemoveAt(index + 1);
                dataSeq.Insert(index + 1, (byte) 1);
            }
        }

        /// <summary> General field data
        /// </summary>
        private void  iso(System.Collections.ArrayList isoChar)
        {
            // Starts in the numeric state and writes numeric pairs, alphanumeric characters or
            // full ISO characters, adding latch codes whenever the lookahead rules change state.
            // After the loop it pads dataSeq up to the next multiple of 12.
            int encMode = NUM;
            bool nonNumFlag = false;
            int lastChar = 0;
            int i = 0;
			
            while (i < isoChar.Count)
            {
                // Check Numeric
                if (encMode == NUM)
                {
                    if (i < (isoChar.Count - 1))
                    {
                        int char1 = (int) isoChar[i];
                        int char2 = (int) isoChar[i + 1];
                        // Two digits or FNC placeholders become one 7-bit value, 11*a + b + 8,
                        // where a placeholder counts as 10. For example, "12" gives 21, and '1'
                        // followed by the placeholder gives 29.
                        if (isISONUM(char1) && isISONUM(char2))
                        {
                            int mode1 = (char1 == GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D00.FNC_PLACEHOLDER_CHAR?10:char1 - 48);
                            int mode2 = (char2 == GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D00.FNC_PLACEHOLDER_CHAR?10:char2 - 48);
                            bitStream(11 * mode1 + mode2 + 8, 7);
                            i += 2;
                        }
                        else
                        {
                            // i does not advance here, so the same character is examined again in
                            // the new state.
                            encMode = ALPHA;
                            bitStream(0, 4); // Latch to Alphabet
                        }
                    }
                    else
                    {
                        // Last character
                        int char1 = (int) isoChar[i];
                        // A lone final character is tested with isISO_NUM, which excludes the
                        // placeholder, so a final placeholder latches to alphanumeric.
                        if (!isISO_NUM(char1))
                        {
                            encMode = ALPHA;
                            bitStream(0, 4); // Latch to Alphabet
                        }
                        else
                        {
                            // A final single digit is held back and written after the loop, where
                            // its size depends on the room left in the last character.
                            nonNumFlag = true;
                            lastChar = char1 - 48;
                            break;
                        }
                    }
                }
					
                // Check ISO Alphabet
                else if (encMode == ALPHA)
                {
                    int isoAlpha = (int) isoChar[i];
                    // The placeholder is written as the 5-bit value 15 in both the alphanumeric
                    // and ISO states.
                    if (isoAlpha == GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D00.FNC_PLACEHOLDER_CHAR)
                    {
                        bitStream(15, 5);
                        i += 1;
                    }
                    else if (!isISO_ALPHA(isoAlpha))
                    {
                        // The 5-bit value 4 latches to ISO; i is unchanged, so the character is
                        // written in the new state.
                        encMode = ISO;
                        bitStream(4, 5);
                    }
                    else if (((i + 5) < isoChar.Count) && isISO_NUM(isoChar, i, 6))
                    {
                        // Returns to numeric when at least six digits follow, or when exactly four
                        // or five characters remain and all are digits; the latch is three 0 bits.
                        encMode = NUM;
                        bitStream(0, 3);
                    }
                    else if (((i + 3) == (isoChar.Count - 1)) && isISO_NUM(isoChar, i, 4))
                    {
                        encMode = NUM;
                        bitStream(0, 3);
                    }
                    else if (((i + 4) == (isoChar.Count - 1)) && isISO_NUM(isoChar, i, 5))
                    {
                        encMode = NUM ;
                        bitStream(0, 3);
                    }
                    else
                    {
                        // Digits take 5 bits, and letters and * , - . / take 6; see isoChar_Char5.
                        isoChar_Char5(isoAlpha);
                        i += 1;
                    }
                }
				
                // ISO
                else if (encMode == ISO)
                {
                    int isoChr = (int) isoChar[i];
                    if (isoChr == GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D00.FNC_PLACEHOLDER_CHAR)
                    {
                        bitStream(15, 5);
                        i += 1;
                    }
                    else
                    {
                        // Check only Numeric
                        if (((i + 9) < isoChar.Count))
                        {
                            // With ten or more characters left: switch to numeric if the next four
                            // are digits and the next ten are all in the alphanumeric set; switch
                            // to alphanumeric if only the second test holds; otherwise write one
                            // ISO character.
                            if (isISO_NUM(isoChar, i, 4) && isISO_ALPHA(isoChar, i, 10))
                            {
                                encMode = NUM;
                                bitStream(0, 3);
                            }
                            else if (isISO_ALPHA(isoChar, i, 10))
                            {
                                encMode = ALPHA;
                                bitStream(4, 5);
                            }
                            // General ISO
                            else
                            {
                                isoChar_Char7(isoChr);
                                i += 1;
                            }
                        }
						
                        // Last character
                        else
                        {
                            // Fewer than ten characters remain, and a latch is considered only
                            // when all of them are in the alphanumeric set. It goes to numeric if
                            // at least four remain and the first four are digits, or to
                            // alphanumeric if at least five remain.
                            int lastIndex = isoChar.Count - i;
                            if (isISO_ALPHA(isoChar, i, lastIndex))
                            {
                                if ((i + 3) < isoChar.Count)
                                {
                                    if (isISO_NUM(isoChar, i, 4))
                                    {
                                        encMode = NUM;
                                        bitStream(0, 3);
                                    }
                                    else if (((i + 4) < isoChar.Count) && (isISO_ALPHA(isoChar, i, lastIndex)))
                                    {
                                        encMode = ALPHA;
                                        bitStream(4, 5);
                                    }
                                    else
                                    {
                                        isoChar_Char7(isoChr);
                                        i += 1;
                                    }
                                }
                                else
                                {
                                    isoChar_Char7(isoChr);
                                    i += 1;
                                }
                            }
                            else
                            {
                                isoChar_Char7(isoChr);
                                i += 1;
                            }
                        }
                    }
                }
            } // while
			
            // nn is the number of 12-bit characters needed so far, rounded up.
            int nn = dataSeq.Count / 12;
            if ((dataSeq.Count % 12) != 0)
                nn++;
            int remainLastChunk;
			
            if (nonNumFlag)
            {
                // If fewer than 4 bits would be left in the last character, another character is
                // added for the held digit. For example, 46 bits give nn 4 and room 2, so nn
                // becomes 5 and the room becomes 14.
                remainLastChunk = nn * 12 - dataSeq.Count;
                if (remainLastChunk < 4)
                {
                    nn++;
                }
                remainLastChunk = nn * 12 - dataSeq.Count;
                // With 7 or more bits free, the digit is paired with the placeholder value 10 as a
                // 7-bit numeric pair, so 7 gives 7*11 + 10 + 8 = 95. Otherwise it takes 4 bits as
                // digit + 1, so 7 gives 8.
                if (remainLastChunk >= 7)
                {
                    bitStream(lastChar * 11 + 10 + 8, 7);
                }
                else
                {
                    bitStream(lastChar + 1, 4);
                }
            }
			
            // rem is the number of padding bits still needed to reach nn*12.
            int rem = (nn * 12) - (dataSeq.Count);
            if (rem > 0)
            {
                if (encMode == NUM)
                {
                    // In the numeric state, fewer than 4 spare bits are filled with zeros;
                    // otherwise 4 zero bits latch to alphanumeric. In the rem < 4 case the
                    // following subtraction leaves rem negative, so nothing more is written.
                    if (rem < 4)
                    {
                        bitStream(0, rem);
                        rem = 0;
                    }
                    else
                    {
                        bitStream(0, 4); // Latch to Alphabet
                    }
                    rem -= 4;
                }
                if (rem > 0)
                {
                    // The rest repeats the 5-bit pattern 00100 and ends with its leading 4, 3, 2
                    // or 1 bits (0010, 001, 00 or 0). For example, 13 bits give 00100 00100 001.
                    int five_to_seven_bits_block = rem / 5;
                    int zero_to_four_bits_block = rem % 5;
                    for (int j = 0; j < five_to_seven_bits_block; j++)
                    {
                        bitStream(4, 5); // Latch to ISO
                    }
                    switch (zero_to_four_bits_block)
                    {
						
                        case 4:
                            bitStream(2, 4);
                            break;
						
                        case 3:
                            bitStream(1, 3);
                            break;
						
                        case 2:
                            bitStream(0, 2);
                            break;
						
                        case 1:
                            bitStream(0, 1);
                            break;
						
                        default: 
                            break;
						
                    }
                }
            }
        }

        /// <summary> Check if the character is ISO NUMERIC or not.
        /// </summary>
        /// <returns> true: ISO NUMERIC
        /// </returns>
        private bool isISONUM(int c)
        {
            // Accepts digits and the FNC placeholder; used only for the numeric-pair test.
            if (c >= '0' && c <= '9')
                return true;
            if (c == GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D00.FNC_PLACEHOLDER_CHAR)
                return true;
            return false;
        }

        /// <summary> Check if the character is ISO NUMERIC or not.
        /// </summary>
        /// <returns> true: ISO NUMERIC
        /// </returns>
        private bool isISO_NUM(int c)
        {
            // Digits only, without the placeholder.
            if (c >= '0' && c <= '9')
                return true;
            return false;
        }

        /// <summary> Check if the character is ISO NUMERIC or not.
        /// </summary>
        /// <returns> true: ISO NUMERIC
        /// </returns>
        private bool isISO_NUM(System.Collections.ArrayList v, int start, int counter)
        {
            // Checks counter items from start. Every caller shown bounds start + counter by the
            // list length first, because an index past the end throws.
            for (int i = 0; i < counter; i++)
            {
                int c = (int) v[start + i];
                if (!isISO_NUM(c))
                    return false;
            }
            return true;
        }

        /// <summary> Check if the character is ISO ALPHA or not.
        /// </summary>
        /// <returns> true: ISO ALPHA
        /// </returns>
        private bool isISO_ALPHA(int c)
        {
            // The alphanumeric set is digits, capital letters and * , - . /.
            if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z'))
                return true;
            switch (c)
            {
				
                case '*': 
				
                case ',': 
				
                case '-': 
				
                case '.': 
				
                case '/': 
                    return true;
				
            }
            return false;
        }

        /// <summary> Check if the character is ISO ALPHA or not.
        /// </summary>
        /// <returns> true: ISO ALPHA
        /// </returns>
        private bool isISO_ALPHA(System.Collections.ArrayList v, int start, int counter)
        {
            for (int i = 0; i < counter; i++)
            {
                int c = (int) v[start + i];
                if (!isISO_ALPHA(c))
                    return false;
            }
            return true;
        }

        private void  isoChar_Char5(int ch)
        {
            // Digits take 5 bits as code minus 43, so '0' is 5 and '9' is 14. Capitals take 6
            // bits, 'A' as 32 through 'Z' as 57, and * , - . / take 58 to 62. Any other character
            // writes nothing.
            if (ch >= '0' && ch <= '9')
            {
                bitStream(ch - 43, 5); // NUM
            }
            else if (ch >= 'A' && ch <= 'Z')
            {
                bitStream(ch - (int) 'A' + 32, 6); // ALPHA
            }
            else if (ch == '*')
            {
                bitStream(58, 6); // ALPHA
            }
            else if (ch == ',')
            {
                bitStream(59, 6); // ALPHA
            }
            else if (ch == '-')
            {
                bitStream(60, 6); // ALPHA
            }
            else if (ch == '.')
            {
                bitStream(61, 6); // ALPHA
            }
            else if (ch == '/')
            {
                bitStream(62, 6); // ALPHA
            }
        }

        private void  isoChar_Char7(int ch)
        {
            // Digits again take 5 bits. 'A' to 'Z' become 64 to 89 and 'a' to 'z' become 90 to
            // 115, in 7 bits. Punctuation takes 8 bits from 232 to 252, where '%' to '/' map to
            // 234 to 244 via code + 197. Characters not listed write nothing.
            if (ch >= '0' && ch <= '9')
            {
                bitStream(ch - 43, 5);
            }
            else if (ch >= 'A' && ch <= 'Z')
            {
                bitStream(ch - (int) 'A' + 64, 7);
            }
            else if (ch >= 'a' && ch <= 'z')
            {
                bitStream(ch - (int) 'a' + 90, 7);
            }
			
            else if (ch == '!')
            {
                bitStream(232, 8);
            }
            else if (ch == '"')
            {
                bitStream(233, 8);
            }
            else if (ch >= '%' && ch <= '/')
            {
                bitStream(ch + 197, 8);
            }
            else if (ch == ':')
            {
                bitStream(245, 8);
            }
            else if (ch == ';')
            {
                bitStream(246, 8);
            }
            else if (ch == '<')
            {
                bitStream(247, 8);
            }
            else if (ch == '=')
            {
                bitStream(248, 8);
            }
            else if (ch == '>')
            {
                bitStream(249, 8);
            }
            else if (ch == '?')
            {
                bitStream(250, 8);
            }
            else if (ch == '_')
            {
                bitStream(251, 8);
            }
            else if (ch == ' ')
            {
                bitStream(252, 8);
            }
        }

        /// <summary> DataSeq bit stream data
        /// </summary>
        private ArrayList dataSeq;
        /// <summary>
        /// Set once by parseData to the rounded-up character count; stays 0 when no method applies.
        /// </summary>
        private int numDataChars;
        private GALDALIA.NetWinBarcodeGeneratorTrial.Resources.D00 gs1Message;
        /// <summary>
        /// MODE_ERROR or MODE_1 to MODE_14; fixed in the constructor and read by parseData and
        /// isValid.
        /// </summary>
        private int assocMode;
    }
}
