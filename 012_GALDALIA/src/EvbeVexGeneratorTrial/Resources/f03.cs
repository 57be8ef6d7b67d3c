/*
 * Builds a binary data stream for an ISO 24724 symbol from a parsed list of GS1 elements, then
 * splits it into 12-bit data characters. The constructor picks one encoding method from the first
 * element's AI and the elements after it. encodeFrame then appends a linkage bit, a method header
 * and the payload to dbTable, storing one byte per bit. Compressed methods pack GTIN digits,
 * weights and measures into fixed-width binary fields, while free data goes through
 * parseAndEncodeAI, which switches between numeric, alphanumeric and a wider ISO character mode
 * and pads to a whole segment. processPadBits then sets header flag bits from the final size, and
 * encodeFrame records the segment count that isValid checks and getDataCharacters uses.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    /// <summary>
    /// Instances are single-use: all encoding happens inside the constructor, and the public
    /// methods only read the resulting bit list and segment count.
    /// </summary>
    class F03
    {
        /// <summary>
        /// The assignment order matters: getEncodingType reads gs1Elements and encodeFrame appends
        /// to dbTable, so both must be set first. A null or empty element list leaves dbTable empty
        /// and segments at 0, which isValid rejects.
        /// </summary>
        public F03(GALDALIA.EvbeVexGeneratorTrial.Supports.F01 gs1Msg, bool linkageFlag)
        {
            this.gs1Elements = gs1Msg;
            this.encodingType = getEncodingType();
            this.dbTable = new System.Collections.ArrayList();
            this.segments = 0;
            encodeFrame(linkageFlag);
        }

        /// <summary>
        /// Accepts only a supported encoding whose stream spans 3 to 21 segments. For example, the
        /// 60-bit coupon stream gives 5 segments and passes, while an unsupported message keeps 0
        /// segments and fails.
        /// </summary>
        public bool isValid()
        {
            if (encodingType == ISO_24724_NOT_SUPPORT)
                return false;
            if (segments < 3 || segments > 21)
                return false;
            return true;
        }

        /// <summary>
        /// Packs each run of 12 bits into one int, most significant bit first. Positions past the
        /// end of dbTable shift in a zero, so an 86-bit stream yields 8 values and the last holds
        /// bits 84–85 followed by ten zeros. Any non-zero byte counts as a 1.
        /// </summary>
        public int[] getDataCharacters()
        {
            int[] results = new int[segments];
            for (int i = 0; i < segments; i++)
            {
                results[i] = 0;
                for (int j = 0; j < 12; j++)
                {
                    results[i] <<= 1;
                    if ((i * 12 + j) >= dbTable.Count)
                        continue;
                    byte tmp = (byte)dbTable[i * 12 + j];
                    if (tmp == 0)
                        continue;
                    results[i] += 1;
                }
            }
            return results;
        }

        /// <summary>
        /// When the first AI is not "01", the whole message takes the GTIN-header path. When it is
        /// "01", the compressed forms are tried in a fixed order, the first match wins, and the
        /// general path is the fallback. Order matters where checks overlap: two elements
        /// "01"+"3103" with a value up to 32767 become the coupon form, while a value of 40000
        /// fails that check and reaches the kilogram check, which also accepts 3103.
        /// </summary>
        private int getEncodingType()
        {
            if (gs1Elements == null || gs1Elements.getElementNum() == 0)
                return ISO_24724_NOT_SUPPORT;

            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            string aiStr = gs1Element.getAIStr();
            if (aiStr.Equals("01"))
            {
                if (isValidGTINCouponCode())
                    return ENCODING_TYPE_GTIN_COUPONCODE;
                else if (isValidWithPounds())
                    return ENCODING_TYPE_GTIN_POUNDS;
                // This check returns a specific kilogram-family constant rather than a flag, so a
                // supported result is passed through unchanged.
                int tmp = isValidWithKilograms();
                if (tmp != ISO_24724_NOT_SUPPORT)
                    return tmp;
                else if (isValidWithMeters())
                    return ENCODING_TYPE_GTIN_METTERS;
                else if (isValidWithYards())
                    return ENCODING_TYPE_GTIN_YARDS;
                else
                    return ENCODING_TYPE_GENERAL;
            }
            else
                return ENCODING_TYPE_GTIN;
        }

        private void encodeFrame(bool linkageFlag)
        {
            if (encodingType == ISO_24724_NOT_SUPPORT)
                return;

            // The linkage flag always occupies bit 0, ahead of every method header, and the
            // indexes given to processPadBits count it.
            dbTable.Add(linkageFlag ? ((Byte)1) : ((Byte)0));	// add linkage bit
            if (encodingType == ENCODING_TYPE_GENERAL)
                encodeGeneralMode();
            else if (encodingType == ENCODING_TYPE_GTIN)
                encodeGTINMode();
            else if (encodingType == ENCODING_TYPE_GTIN_POUNDS)
                encodeGTINWithPoundsMode();
            else if (encodingType == ENCODING_TYPE_GTIN_COUPONCODE)
                encodeGTINCouponCode();
            else if (encodingType == ENCODING_TYPE_GTIN_METTERS)
                encodeGTINWithMeterMode();
            else if (encodingType == ENCODING_TYPE_GTIN_YARDS)
                encodeGTINWithYardsMode();
            else if (encodingType == ENCODING_TYPE_GTIN_KG10)
                encodeGTINWithKilograms("0111000");
            else if (encodingType == ENCODING_TYPE_GTIN_KG13)
                encodeGTINWithKilograms("0111001");
            else if (encodingType == ENCODING_TYPE_GTIN_KG15)
                encodeGTINWithKilograms("0111010");
            else if (encodingType == ENCODING_TYPE_GTIN_KG17)
                encodeGTINWithKilograms("0111011");
            else if (encodingType == ENCODING_TYPE_GTIN_KG20)
                encodeGTINWithKilograms("0111100");
            else if (encodingType == ENCODING_TYPE_GTIN_KG30)
                encodeGTINWithKilograms("0111101");
            else if (encodingType == ENCODING_TYPE_GTIN_KG35)
                encodeGTINWithKilograms("0111110");
            else if (encodingType == ENCODING_TYPE_GTIN_KG40)
                encodeGTINWithKilograms("0111111");
            // Rounds up to whole 12-bit segments; for example, the 86 bits of the kilogram path
            // give 8, and getDataCharacters fills the gap with zeros.
            segments = dbTable.Count / 12;
            if (dbTable.Count % 12 != 0)
                segments += 1;
        }


        // General

        private void encodeGeneralMode()
        {
            // The header "1" sits at bit 1, followed by two placeholder bits at indexes 2 and 3
            // that processPadBits(2) may later set.
            array2DB("1");
            array2DB(0, 2);
            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            // The first element's content is written in compressed form: its first digit in 4
            // bits, then twelve more digits in 10-bit groups.
            encodeData(gs1Element.getDataContent());
            if (gs1Elements.getElementNum() > 1)
            {	// element num >= 2
                // Elements from index 1 onward are turned into a list of character codes; a null
                // result ends the method early.
                System.Collections.ArrayList results = gs1Elements.parseElementsToDataSeq(1);
                if (results == null)
                    return;
                parseAndEncodeAI(results);
            }
            processPadBits(2);
        }


        /// <summary>
        /// Used when the first AI is not "01". The header "00" fills bits 1–2 and placeholders fill
        /// bits 3–4, then every element, including the first, goes through parseAndEncodeAI.
        /// </summary>
        private void encodeGTINMode()
        {
            array2DB("00");
            array2DB(0, 2);		// plus 2 bits reserved

            if (gs1Elements.getElementNum() > 0)
            {
                System.Collections.ArrayList results = gs1Elements.parseElementsToDataSeq(0);
                if (results == null)
                    return;
                parseAndEncodeAI(results);
            }
            processPadBits(3);
        }

        /// <summary>
        /// Requires exactly two elements. The first must be AI "01" with content starting with '9'.
        /// The second must be AI "3103" whose integer value fits the 15-bit field later written by
        /// encodeGTINCouponCode, that is, at most 32767. A value that fails to parse rejects this
        /// form.
        /// </summary>
        private bool isValidGTINCouponCode()
        {
            if (gs1Elements.getElementNum() != 2)
                return false;
            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            if (!gs1Element.getAIStr().Equals("01"))
                return false;
            if ((gs1Element.getDataContent())[0] != '9')
                return false;
            else
            {
                Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
                if (!gs1Element1.getAIStr().Equals("3103"))
                    return false;
                else
                {
                    try
                    {
                        int lbsValue = System.Int32.Parse(gs1Element1.getDataContent());
                        if (lbsValue > 32767)
                            return false;
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void encodeGTINCouponCode()
        {
            // Writes the header "0100", then 40 bits of GTIN digits and a 15-bit value, giving
            // 1+4+40+15 = 60 bits. That is exactly 5 segments, so this path adds no padding.
            array2DB("0100");
            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            encodeGTIN(gs1Element.getDataContent());

            Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
            int lbsValue = 0;
            try
            {
                // If parsing throws, lbsValue stays 0.
                lbsValue = System.Int32.Parse(gs1Element1.getDataContent());
            }
            catch (System.Exception)
            { }

            array2DB(lbsValue, 15);		// the remaining 15 bits is used to store lb value
        }

        /// <summary>
        /// Accepts two elements: a '9'-prefixed AI "01", then AI "3202" up to 9999 or AI "3203" up
        /// to 22767. These limits keep the field written by encodeGTINWithPoundsMode within 15 bits
        /// once 3203 is offset.
        /// </summary>
        private bool isValidWithPounds()
        {
            if (gs1Elements.getElementNum() != 2)
                return false;
            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            if (!gs1Element.getAIStr().Equals("01"))
                return false;
            if ((gs1Element.getDataContent())[0] != '9')
                return false;
            else
            {
                Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
                if (!gs1Element1.getAIStr().Equals("3202") && !gs1Element1.getAIStr().Equals("3203"))
                    return false;
                else
                {
                    try
                    {
                        if (gs1Element1.getAIStr().Equals("3202"))
                        {
                            int lbsValue = System.Int32.Parse(gs1Element1.getDataContent());
                            if (lbsValue > 9999)
                                return false;
                        }
                        else if (gs1Element1.getAIStr().Equals("3203"))
                        {
                            int lbsValue = System.Int32.Parse(gs1Element1.getDataContent());
                            if (lbsValue > 22767)
                                return false;
                        }
                        else
                            return false;
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void encodeGTINWithPoundsMode()
        {
            array2DB("0101");	 // {ENCODE_IND_GTIN, ENCODE_IND_WEIGHT_LB}
            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            encodeGTIN(gs1Element.getDataContent());
            Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
            int lbsValue = 0;
            try
            {
                lbsValue = System.Int32.Parse(gs1Element1.getDataContent());
                // The offset lets both AIs share one field: 3202 uses 0–9999 and 3203 uses
                // 10000–32767. For example, 3203 with content "001234" is written as 11234.
                if (gs1Element1.getAIStr().Equals("3203"))
                    lbsValue += 10000;
            }
            catch(System.Exception)
            {}

            array2DB(lbsValue, 15);		// the remaining 15 bits is used to store lb value
        }

        /// <summary>
        /// Needs at least two elements, but only the first two are checked. Any further elements
        /// are appended as free data by encodeGTINWithMeterMode.
        /// </summary>
        private bool isValidWithMeters()
        {
            if (gs1Elements.getElementNum() < 2)
                return false;

            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            if (!gs1Element.getAIStr().Equals("01"))
                return false;
            if ((gs1Element.getDataContent())[0] != '9')
                return false;
            else
            {
                Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
                if (!gs1Element1.getAIStr().Equals("3920") && !gs1Element1.getAIStr().Equals("3921")
                    && !gs1Element1.getAIStr().Equals("3922") && !gs1Element1.getAIStr().Equals("3923"))
                    return false;
            }
            return true;
        }

        private void encodeGTINWithMeterMode()
        {
            // The header occupies bits 1–5, and the two placeholders at bits 6–7 are the ones
            // processPadBits(6) may set.
            array2DB("01100");

            array2DB(0, 2);		//2 bits reserved

            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            encodeGTIN(gs1Element.getDataContent());

            Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
            // The fourth AI character gives the decimal-point digit: for "3922" dp is 2, written
            // in 2 bits, and the validated AIs only allow 0–3.
            int dp = (int)((gs1Element1.getAIStr())[3]) - 0x30;
            array2DB(dp % 4, 2);	// 2 bits for decimal point 
            
            System.Collections.ArrayList alphaBeticData = new System.Collections.ArrayList();;
            {
                // The meter content is fed in character by character, as int codes, ahead of any
                // later elements, so parseAndEncodeAI compacts it like other data.
                string meters = gs1Element1.getDataContent();
                for (int i = 0; i < meters.Length; i++)
                    alphaBeticData.Add((int)meters[i]);
                if (gs1Elements.getElementNum() > 2)
                {
                    System.Collections.ArrayList results = gs1Elements.parseElementsToDataSeq(2);
                    if (results != null)
                    {
                        for (int i = 0; i < results.Count; i++)
                            alphaBeticData.Add(results[i]);
                    }
                }
            }
            parseAndEncodeAI(alphaBeticData);
            processPadBits(6);
        }

        /// <summary>
        /// Same shape as isValidWithMeters, but the second AI must be 3930–3933.
        /// </summary>
        private bool isValidWithYards()
        {
            if (gs1Elements.getElementNum() < 2)
                return false;

            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            if (!gs1Element.getAIStr().Equals("01"))
                return false;
            if ((gs1Element.getDataContent())[0] != '9')
                return false;
            else
            {
                Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
                if (!gs1Element1.getAIStr().Equals("3930") && !gs1Element1.getAIStr().Equals("3931")
                    && !gs1Element1.getAIStr().Equals("3932") && !gs1Element1.getAIStr().Equals("3933"))
                    return false;
            }
            return true;
        }

        private void encodeGTINWithYardsMode()
        {
            array2DB("01101");

            array2DB(0, 2);		//2 bits reserved

            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            encodeGTIN(gs1Element.getDataContent());

            Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
            int dp = (int)((gs1Element1.getAIStr())[3]) - 0x30;
            array2DB(dp % 4, 2);	// 2 bits for decimal point 

            String yards = gs1Element1.getDataContent();
            // The first three content digits go into a fixed 10-bit field, since 0–999 fits below
            // 1024. Content "840123" writes 840 and leaves "123" for parseAndEncodeAI, so the
            // content needs at least three characters.
            int yard3digits = ((int)yards[0] - 0x30) * 100 + ((int)yards[1] - 0x30) * 10 + ((int)yards[2] - 0x30);
            array2DB(yard3digits, 10);		// 10 bits
            System.Collections.ArrayList alphaBeticData = new System.Collections.ArrayList();
            for (int i = 3; i < yards.Length; i++)
                alphaBeticData.Add((int)yards[i]);

            if (gs1Elements.getElementNum() > 2)
            {
                System.Collections.ArrayList results = gs1Elements.parseElementsToDataSeq(2);
                if (results != null)
                {
                    for (int i = 0; i < results.Count; i++)
                        alphaBeticData.Add(results[i]);
                }
            }

            parseAndEncodeAI(alphaBeticData);

            processPadBits(6);
        }

        /// <summary>
        /// Accepts two or three elements and returns one of the eight kilogram constants or
        /// ISO_24724_NOT_SUPPORT. The second AI picks the family (310x or 320x), and the third AI,
        /// when present, picks the variant. A second value that parses above 99999 is rejected, but
        /// content that does not parse is not rejected here. A third AI other than 11, 13, 15 or 17
        /// falls through to the final not-supported return.
        /// </summary>
        private int isValidWithKilograms()
        {
            if (gs1Elements.getElementNum() < 2)
                return ISO_24724_NOT_SUPPORT;
            if (gs1Elements.getElementNum() > 3)
                return ISO_24724_NOT_SUPPORT;

            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            if (!gs1Element.getAIStr().Equals("01"))
                return ISO_24724_NOT_SUPPORT;
            if ((gs1Element.getDataContent())[0] != '9')
                return ISO_24724_NOT_SUPPORT;

            Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
            int weightValue;
            if (System.Int32.TryParse(gs1Element1.getDataContent(), out weightValue) && weightValue > 99999)
                return ISO_24724_NOT_SUPPORT;
            // Weight kg
            if (gs1Element1.getAIStr().Equals("3100") || gs1Element1.getAIStr().Equals("3101")
                || gs1Element1.getAIStr().Equals("3102") || gs1Element1.getAIStr().Equals("3103")
                || gs1Element1.getAIStr().Equals("3104") || gs1Element1.getAIStr().Equals("3105")
                || gs1Element1.getAIStr().Equals("3106") || gs1Element1.getAIStr().Equals("3107")
                || gs1Element1.getAIStr().Equals("3108") || gs1Element1.getAIStr().Equals("3109"))
            {
                // With only two elements the base variant is used; for example, "01"+"3102" gives
                // KG10.
                if (gs1Elements.getElementNum() != 3)
                    return ENCODING_TYPE_GTIN_KG10;
                Supports.F03 gs1Element2 = gs1Elements.getElementAtIndex(2);
                if (gs1Element2.getAIStr().Equals("11"))
                    return ENCODING_TYPE_GTIN_KG10;
                else if (gs1Element2.getAIStr().Equals("13"))
                    return ENCODING_TYPE_GTIN_KG15;
                else if (gs1Element2.getAIStr().Equals("15"))
                    return ENCODING_TYPE_GTIN_KG20;
                else if (gs1Element2.getAIStr().Equals("17"))
                    return ENCODING_TYPE_GTIN_KG35;
            }
            else if (gs1Element1.getAIStr().Equals("3200") || gs1Element1.getAIStr().Equals("3201")
                || gs1Element1.getAIStr().Equals("3202") || gs1Element1.getAIStr().Equals("3203")
                || gs1Element1.getAIStr().Equals("3204") || gs1Element1.getAIStr().Equals("3205")
                || gs1Element1.getAIStr().Equals("3206") || gs1Element1.getAIStr().Equals("3207")
                || gs1Element1.getAIStr().Equals("3208") || gs1Element1.getAIStr().Equals("3209"))
            {
                if (gs1Elements.getElementNum() != 3)
                    return ENCODING_TYPE_GTIN_KG13;
                Supports.F03 gs1Element2 = gs1Elements.getElementAtIndex(2);
                if (gs1Element2.getAIStr().Equals("11"))
                    return ENCODING_TYPE_GTIN_KG13;
                else if (gs1Element2.getAIStr().Equals("13"))
                    return ENCODING_TYPE_GTIN_KG17;
                else if (gs1Element2.getAIStr().Equals("15"))
                    return ENCODING_TYPE_GTIN_KG30;
                else if (gs1Element2.getAIStr().Equals("17"))
                    return ENCODING_TYPE_GTIN_KG40;
            }
            else
                return ISO_24724_NOT_SUPPORT;

            return ISO_24724_NOT_SUPPORT;
        }

        /// <summary>
        /// Writes the 7-bit encodingId after the linkage bit, then placeholder bits, the 40-bit
        /// GTIN, a 20-bit weight field and a 16-bit field taken from the third element, 86 bits in
        /// all. This path appends no padding and does not call processPadBits.
        /// </summary>
        private void encodeGTINWithKilograms(String encodingId)
        {
            array2DB(encodingId);
            array2DB(0, 2);		//2 bits reserved

            Supports.F03 gs1Element = gs1Elements.getElementAtIndex(0);
            encodeGTIN(gs1Element.getDataContent());

            Supports.F03 gs1Element1 = gs1Elements.getElementAtIndex(1);
            int dp = 0;
            int value = 0;
            try
            {
                // The weight field is the decimal digit × 100000 plus the value mod 100000. AI
                // "3102" with content "001250" gives 2×100000 + 1250 = 201250, and even dp 9
                // (999999) stays below 2^20. If parsing fails, only what was added so far remains.
                dp = ((int)((gs1Element1.getAIStr())[3])) - 0x30; // decimal point
                value += dp * 100000;
                value += System.Int32.Parse(gs1Element1.getDataContent())%100000;
            }
            catch(System.Exception)
            { }
            array2DB(value, 20);

            int tmpModifier = 38400;
            if (gs1Elements.getElementNum() == 3)
            {
                String levelInfo = gs1Elements.getElementAtIndex(2).getDataContent();
                // The third element's first six characters are read as three two-digit numbers.
                // Content "230415" gives 23×384 + (4−1)×32 + 15 = 8943, which is written in 16
                // bits.
                int level2Info = ((int)(levelInfo[0]) - 0x30) * 10 + ((int)(levelInfo[1]) - 0x30);
                int level1Info = ((int)(levelInfo[2]) - 0x30) * 10 + ((int)(levelInfo[3]) - 0x30);
                int level0Info = ((int)(levelInfo[4]) - 0x30) * 10 + ((int)(levelInfo[5]) - 0x30);

                tmpModifier = level2Info * 384 + (level1Info - 1) * 32 + level0Info;
            }

            array2DB(tmpModifier, 16);
        }

        /// <summary>
        /// Appends one bit per character: '0' gives 0 and any other character gives 1.
        /// </summary>
        private void array2DB(String nums)
        {   // this function is for the designed flag which is string of 0 or 1
            for (int i = 0; i < nums.Length; i++)
            {
                byte value = (nums[i] == '0') ? ((Byte)0x00) : ((Byte)0x01);
                dbTable.Add(value);
            }
        }

        /// <summary>
        /// Writes the low num bits of nums, most significant first, and drops any higher bits. For
        /// example, (5, 4) appends 0,1,0,1 and (21, 7) appends 0,0,1,0,1,0,1.
        /// </summary>
        private void array2DB(int nums, int num)
        {   // this function is for the integer values
            byte[] bits = new byte[num];
            for (int i = 0; i < num; i++)
            {
                bits[num - 1 - i] = (byte)(nums % 2);
                nums /= 2;
            }
            for (int i = 0; i < num; i++)
                dbTable.Add(bits[i]);
        }

        /// <summary>
        /// Writes the first character as a 4-bit digit, then encodeGTIN writes characters 1–12, so
        /// id needs at least 13 characters.
        /// </summary>
        private void encodeData(String id)
        {
            array2DB((((int)id[0]) - 0x30), 4);
            encodeGTIN(id);
        }

        /// <summary>
        /// Reads characters 1 to 12 as four 3-digit groups of 10 bits each, 40 bits in total;
        /// character 0 and anything after index 12 are not written. For "09501101020917" the groups
        /// are 950, 110, 102 and 091.
        /// </summary>
        private void encodeGTIN(String id)
        {
            for (int i = 1; i < 12; i += 3)
            {
                int tmp = ((int)id[i] - 0x30) * 100 + ((int)id[i + 1] - 0x30) * 10 + ((int)id[i + 2] - 0x30);
                array2DB(tmp, 10);
            }
        }

        /// <summary>
        /// Runs after padding to whole segments, so Count/12 is the segment count. An even count
        /// sets the bit at index, and more than 13 segments also sets the bit at index+1. index
        /// must point at the placeholder pair the header reserved. RemoveAt followed by Insert
        /// keeps the list length unchanged. With 4 segments only the first bit is set; with 14 both
        /// are.
        /// </summary>
        private void processPadBits(int index)
        {
            int tmp = dbTable.Count / 12;
            if (tmp % 2 == 0)
            {
                dbTable.RemoveAt(index);
                dbTable.Insert(index, (Byte)0x01);
            }
            if (tmp > 13)
            {
                dbTable.RemoveAt(index + 1);
                dbTable.Insert(index + 1, (Byte)0x01);
            }
        }

        // add all the rest of the message
        private void parseAndEncodeAI(System.Collections.ArrayList sortedAaphaBeticData)
        {
            // Runs a state machine that starts in numeric mode, then pads the stream to a segment
            // boundary. Numeric mode packs digit pairs into 7 bits. Alphanumeric mode uses 5- or
            // 6-bit codes for digits, capitals and five symbols. The ISO mode uses 5- to 8-bit
            // codes for a wider set. Each switch between modes emits a latch pattern.
            int currentMode = MODE_NUM;
            // hasLatch and latiastLetter hold a single trailing digit that numeric mode could not
            // pair; it is written after the loop, once the free bit count is known.
            bool hasLatch = false;
            int latiastLetter = 0;

            {
                int index = 0;
                while (index < sortedAaphaBeticData.Count)
                {
                    if (currentMode == MODE_NUM)
                    {
                        if (index < sortedAaphaBeticData.Count - 1)
                        {
                            int cL0 = (int)sortedAaphaBeticData[index], cL1 = (int)sortedAaphaBeticData[index + 1];
                            if (isNumOrFN1(cL0) && isNumOrFN1(cL1))
                            {
                                // these two case needto deal with FN1
                                int highVal = (cL0 == Supports.F01.ue ? 10 : cL0 - 48), lowVal = (cL1 == Supports.F01.ue ? 10 : cL1 - 48);
                                // The value Supports.F01.ue counts as 10 in a pair, so a pair maps
                                // to 11×high+low+8 in 7 bits. "12" gives 21, and a 4 followed by
                                // that value gives 4×11+10+8 = 62.
                                array2DB(11 * highVal + lowVal + 8, 7);
                                index += 2;
                            }	// two digits
                            else
                            {	// The rest of all is text AI Encodation (Alphanumeric Compaction) part
                                currentMode = MODE_ALPHA_NUM;
                                // Four zero bits latch from numeric to alphanumeric mode; the
                                // index is not advanced, so the same entries are re-read in the
                                // new mode.
                                array2DB(0, 4);
                            }
                        }
                        else
                        {
                            // see the next char
                            int cL0 = (int)sortedAaphaBeticData[index];
                            if (isNum(cL0) == false)
                            {	// not encode: switch to text mode
                                currentMode = MODE_ALPHA_NUM;
                                array2DB(0, 4);
                            }
                            else
                            {
                                // A lone final digit ends the loop instead of being paired.
                                hasLatch = true;
                                latiastLetter = cL0 - 48;
                                break;	// the only one digit left
                            }
                        }
                    }	// the end of the MODE_NUM
                    else if (currentMode == MODE_ALPHA_NUM)
                    {
                        int c_low = (int)sortedAaphaBeticData[index];
                        if (c_low == Supports.F01.ue)
                        {	// FNC1
                            // In both non-numeric modes the value Supports.F01.ue is written as
                            // 01111 and consumes one input entry.
                            array2DB(15, 5);	//01111	FN1
                            index++;
                        }
                        else if (checkISO85Char(c_low) == false)
                        {	// switch to the ISO base 85 encodation part
                            // A character outside the alphanumeric set forces a latch into ISO
                            // mode without consuming input.
                            currentMode = MODE_ISO_8597;
                            array2DB(4, 5);		//00100 switch to ISO base 85 encodation part
                        }
                        else if (index + 5 < sortedAaphaBeticData.Count && checkCharAtSlots(sortedAaphaBeticData, index, 6) == true)
                        {
                            // Numeric mode resumes when six digits follow, or when exactly four or
                            // five entries remain and all are digits. The bounds checks keep
                            // checkCharAtSlots inside the list.
                            currentMode = MODE_NUM;
                            array2DB(0, 3);	// 000 switch to the number mode
                        }
                        else if (index + 3 == sortedAaphaBeticData.Count - 1 && checkCharAtSlots(sortedAaphaBeticData, index, 4) == true)
                        {
                            currentMode = MODE_NUM;
                            array2DB(0, 3);	// 000 switch to the number mode
                        }
                        else if (index + 4 == sortedAaphaBeticData.Count - 1 && checkCharAtSlots(sortedAaphaBeticData, index, 5) == true)
                        {
                            currentMode = MODE_NUM;
                            array2DB(0, 3);	// 000 switch to the number mode
                        }
                        else
                        {	// alpha num encoding
                            // Any other character is encoded in the current mode and consumed.
                            encodeCharInTextMode(c_low);
                            index++;
                        }
                    }	// the end of the MODE_APLHA_NUM
                    else if (currentMode == MODE_ISO_8597)
                    {
                        int c_low = (int)sortedAaphaBeticData[index];
                        if (c_low == Supports.F01.ue)
                        {	// FNC1
                            array2DB(15, 5);	//01111	FN1
                            index++;
                        }
                        else if (index + 9 < sortedAaphaBeticData.Count)
                        {			// 10 characters or more are available
                            // With ten or more entries left, the next ten are examined. If all are
                            // alphanumeric and the first four are digits, the mode returns to
                            // numeric. If all are alphanumeric without those four leading digits,
                            // it drops to alphanumeric. Otherwise the character stays in ISO mode.
                            if (checkCharAtSlots(sortedAaphaBeticData, index, 4) == true && checkCharISO85AfterSomePos(sortedAaphaBeticData, index, 10) == true)
                            {
                                currentMode = MODE_NUM;
                                array2DB(0, 3);	// 000 switch to the number mode
                            }
                            else if (checkCharISO85AfterSomePos(sortedAaphaBeticData, index, 10) == true)
                            {
                                currentMode = MODE_ALPHA_NUM;
                                array2DB(4, 5);	// 00100 switch to the text ASCII mode
                            }
                            else
                            {
                                encodeCharInISO85Mode(c_low);
                                index++;
                            }
                        }
                        else
                        {	// no sufficient 10 characters
                            // Near the end the same choice uses every remaining entry, and the
                            // mode changes only when all of them are in the alphanumeric set.
                            int remainLength = sortedAaphaBeticData.Count - index;
                            if (checkCharISO85AfterSomePos(sortedAaphaBeticData, index, remainLength) == true)
                            {
                                if (index + 3 < sortedAaphaBeticData.Count && checkCharAtSlots(sortedAaphaBeticData, index, 4) == true)
                                {
                                    currentMode = MODE_NUM;
                                    array2DB(0, 3);	// 000 switch to the number mode
                                }
                                else if (index + 4 < sortedAaphaBeticData.Count && checkCharISO85AfterSomePos(sortedAaphaBeticData, index, remainLength) == true)
                                {
                                    currentMode = MODE_ALPHA_NUM;
                                    array2DB(4, 5);	// 00100 switch to the text ASCII mode
                                }
                                else
                                {
                                    encodeCharInISO85Mode(c_low);
                                    index++;
                                }
                            }
                            else
                            {
                                encodeCharInISO85Mode(c_low);
                                index++;
                            }
                        }
                    }
                }	// the end of the while index
            }

            {
                // This local count shadows the field; encodeFrame sets the field itself after this
                // method returns.
                int segments = dbTable.Count / 12;
                if (dbTable.Count % 12 != 0)
                    segments += 1;
                {	// for the special case the final digit is isolated
                    int remainSlots;
                    // A saved trailing digit needs at least 4 free bits, so fewer than 4 adds a
                    // segment. With 7 or more free bits it is written as a pair with 10: digit 7
                    // gives 7×11+10+8 = 95 in 7 bits. Otherwise it is written as digit+1 in 4
                    // bits, so 7 gives 8.
                    if (hasLatch == true)
                    {
                        remainSlots = segments * 12 - dbTable.Count;
                        if (remainSlots < 4)
                            segments += 1;
                        remainSlots = segments * 12 - dbTable.Count;
                        if (remainSlots >= 7)
                        {
                            array2DB(latiastLetter * 11 + 10 + 8, 7);
                        }
                        else
                        {
                            array2DB(latiastLetter + 1, 4);
                        }
                    }
                }

                int remainPads = segments * 12 - dbTable.Count;

                if (remainPads > 0)
                {
                    // In numeric mode the first four pad bits are zeros. Fewer than four free bits
                    // are all filled with zeros, and padding ends because remainPads goes
                    // negative.
                    if (currentMode == MODE_NUM)
                    {
                        if (remainPads < 4)
                        {
                            array2DB(0, remainPads);	// zero padding for the number mode
                            remainPads = 0;
                        }
                        else
                        {
                            array2DB(0, 4);		// zero padding for the number mode
                        }
                        remainPads -= 4;
                    }
                    if (remainPads > 0)
                    {
                        // The remaining pad bits repeat 00100, and the 1 to 4 leftover bits are
                        // the leading bits of that pattern (0, 00, 001, 0010). For 13 free bits in
                        // numeric mode this writes 0000, then 00100, then 0010.
                        int arrangeMod = remainPads / 5;
                        int resiMod = remainPads % 5;
                        for (int i = 0; i < arrangeMod; i++)
                        {
                            array2DB(4, 5);	// 00100 switch to text mode ASCII
                        }
                        switch (resiMod)
                        {
                            case 0: break;
                            case 1: array2DB(0, 1); break;
                            case 2: array2DB(0, 2); break;
                            case 3: array2DB(1, 3); break;
                            case 4: array2DB(2, 4); break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        private bool isNum(int num)
        {
            // Tests for ASCII '0'–'9' only.
            return (num >= 0x30) && (num <= 0x39);
        }

        private bool isNumOrFN1(int num)
        {
            // Accepts ASCII digits or the value Supports.F01.ue, matching the two inputs the
            // numeric pair formula handles.
            return ((num >= 0x30) && (num <= 0x39)) || (num == Supports.F01.ue);
        }

        /// <summary>
        /// The caller must ensure start_index+slot_num ≤ Count, otherwise ArrayList indexing
        /// throws. Each entry is unboxed as an int.
        /// </summary>
        private bool checkCharAtSlots(System.Collections.ArrayList sortedAaphaBeticData, int start_index, int slot_num)
        {
            for (int i = 0; i < slot_num; i++)
            {
                int c = (int)sortedAaphaBeticData[start_index + i];
                if (isNum(c) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Covers digits, capitals and '*', ',', '-', '.', '/', exactly the characters
        /// encodeCharInTextMode writes.
        /// </summary>
        private bool checkISO85Char(int c)
        {
            if (c >= 0x30 && c <= 0x39)
                return true;
            else if (c >= 0x41 && c <= 0x5A)
                return true;
            else if (c == 0x2A || c == 0x2C || c == 0x2D || c == 0x2E || c == 0x2F)
                return true;
            return false;
        }

        /// <summary>
        /// Same bounds rule as checkCharAtSlots: the caller keeps start_index+slot_num within
        /// Count.
        /// </summary>
        private bool checkCharISO85AfterSomePos(System.Collections.ArrayList sortedAaphaBeticData, int start_index, int slot_num)
        {
            for (int i = 0; i < slot_num; i++)
            {
                int c = (int)sortedAaphaBeticData[start_index + i];
                if (checkISO85Char(c) == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Digits map to 5–14 in 5 bits, 'A'–'Z' to 32–57 in 6 bits, and the five symbols to 58–62
        /// in 6 bits; for example, 'A' writes 100000. The 5-bit codes begin with 0 and the 6-bit
        /// codes with 1, so the two widths stay apart.
        /// </summary>
        private void encodeCharInTextMode(int code)
        {
            if (code >= 48 && code <= 57)
            {	// 48 - 57
                array2DB(code - 43, 5);
            }
            else if (code >= 65 && code <= 90) {		// 65- 90
                array2DB(code - 33, 6);
            }
            else if (code == 42) {		// A star
                array2DB(58, 6);
            }
            else if (code == 44) {		// A COMMA
                array2DB(59, 6);
            }
            else if (code == 45) {		// Hyphen
                array2DB(60, 6);
            }
            else if (code == 46) {		// fullstop
                array2DB(61, 6);
            }
            else if (code == 47) {		// Slash
                array2DB(62, 6);
            }
        }

        /// <summary>
        /// Digits use the same 5-bit codes as text mode. 'A'–'Z' map to 64–89 and 'a'–'z' to
        /// 90–115, both in 7 bits. Punctuation and space map to 232–252 in 8 bits; for example, '%'
        /// (37) gives 234 and space gives 252.
        /// </summary>
        private void encodeCharInISO85Mode(int code)
        {
            if (code >= 48 && code <= 57)
            {	// 48 - 57
                array2DB(code - 43, 5);
            }
            else if (code >= 65 && code <= 90) {		// 65- 90
                array2DB(code - 1, 7);
            }
            else if (code >= 97 && code <= 122) {		// 97-122
                array2DB(code - 7, 7);
            }
            else if (code == 33) {
                array2DB(233-1, 8);
            }
            else if (code == 34) {
                array2DB(234-1, 8);
            }
            else if (code >= 37 && code <= 47) {
                array2DB(code + 197, 8);
            }
            else if (code == 58) {
                array2DB(246-1, 8);
            }
            else if (code == 59) {
                array2DB(247-1, 8);
            }
            else if (code == 60) {
                array2DB(248-1, 8);
            }
            else if (code == 61) {
                array2DB(249-1, 8);
            }
            else if (code == 62) {
                array2DB(250-1, 8);
            }
            else if (code == 63) {
                array2DB(251-1, 8);
            }
            else if (code == 95) {
                array2DB(252-1, 8);
            }
            else if (code == 32) {
                array2DB(253-1, 8);
            }
        }

        /// <summary>
        /// The input element list, read by every check and encode step.
        /// </summary>
        GALDALIA.EvbeVexGeneratorTrial.Supports.F01 gs1Elements;
        /// <summary>
        /// One of the encoding-type constants, fixed in the constructor before encoding starts.
        /// </summary>
        int encodingType;
        /// <summary>
        /// The output stream, holding one boxed byte per bit, each 0 or 1, in transmission order
        /// with the linkage bit first.
        /// </summary>
        System.Collections.ArrayList dbTable;
        /// <summary>
        /// The number of 12-bit segments, rounded up; it stays 0 when no method applies.
        /// </summary>
        int segments;

        // no support any more
        protected static int ISO_24724_NOT_SUPPORT = 0;
        /// <summary>
        /// Values stored in encodingType, which encodeFrame dispatches on; 0 marks a message no
        /// method accepted.
        /// </summary>
        protected static int ENCODING_TYPE_GENERAL = 1;
        protected static int ENCODING_TYPE_GTIN = 2;
        // specific format: Case 2: Compressed GTIN with lbs
        protected static int ENCODING_TYPE_GTIN_POUNDS = 4;
        // specific format: Case 3: Compressed GTIN with area or weight
        protected static int ENCODING_TYPE_GTIN_COUPONCODE = 3;
        // specific format: Case 4: GTIN with meters
        protected static int ENCODING_TYPE_GTIN_METTERS = 5;
        // specific format: Case 5: GTIN with Yards
        protected static int ENCODING_TYPE_GTIN_YARDS = 6;
        // specific format: Case 6: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG10 = 7;
        // specific format: Case 7: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG13 = 8;
        // specific format: Case 8: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG15 = 9;
        // specific format: Case 9: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG17 = 10;
        // specific format: Case 10: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG20 = 11;
        // specific format: Case 11: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG30 = 12;
        // specific format: Case 12: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG35 = 13;
        // specific format: Case 13: GTIN with kilograms
        protected static int ENCODING_TYPE_GTIN_KG40 = 14;

        // some consts
        private static int MODE_NUM = 1;
        /// <summary>
        /// Mode ids that serve only as parseAndEncodeAI's state; they are compared but never
        /// written to the stream.
        /// </summary>
        private static int MODE_ALPHA_NUM = 2;
        private static int MODE_ISO_8597 = 3;
    }
}
