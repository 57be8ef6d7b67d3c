/*
 * Builds bar-element arrays and their human-readable text placement for EAN-13 symbols and for 2-
 * and 5-digit add-ons. EanNormalEncoder holds the shared width and parity tables, filled in its
 * static constructor. Its helpers are AppendElements, which writes one pattern as alternating
 * element types, and SetHeights, which tags a range of elements with a height kind. Ean13Encoder's
 * validate keeps exactly 12 values and appendCheckSum adds a 13th. translate then lays out the
 * guard, six left digits, the centre guard, six right digits and the end guard, and convertToHRI
 * places three text pieces against those element indexes. Digits arrive as character codes and are
 * reduced to 0–9 by subtracting '0'.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    /// <summary>
    /// Description of Ean13.
    /// </summary>
    internal class EanNormalEncoder : A00
    {
        //NODOT
        protected static int NoDotWidth1 = 1;
        protected static int NoDotWidth2 = 2;
        protected static int NoDotWidth3 = 3;
        protected static int NoDotWidth4 = 4;
        //DOT        
        protected static int DotWidth1 = 1;
        protected static int DotWidth2 = 2;
        protected static int DotWidth3 = 3;

        protected static int DotWidth4 = 4;
        /// <summary>
        /// Every row of OddPatterns, EvenPatterns and RightPatterns holds four widths, so
        /// GetAddOnLength and GetLength multiply the digit count by this value to size their
        /// arrays.
        /// </summary>
        protected static int ElementsPerDigit = 4;

        protected static char[] DigitChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };//container

        /** 首尾分割线 */
        protected static int[] NormalGuard = new int[] { NoDotWidth1, DotWidth1, NoDotWidth1 };
        /** 中间分割线 */
        protected static int[] CentreGuard = new int[] { DotWidth1, NoDotWidth1, DotWidth1, NoDotWidth1, DotWidth1 };
        /// <summary>
        /// Six alternating single-module widths, the same shape as CentreGuard plus one trailing
        /// entry.
        /// </summary>
        protected static int[] SixElementGuard = new int[] { DotWidth1, NoDotWidth1, DotWidth1, NoDotWidth1, DotWidth1, NoDotWidth1 };
        /** 附加码的起始分割线 */
        protected static int[] AddOnStartGuard = new int[] { NoDotWidth1, DotWidth1, NoDotWidth2 };
        /** 附加码字符之间的间隔 */
        protected static int[] AddOnSeparator = new int[] { DotWidth1, NoDotWidth1 };
        /** 
         存放Normal类型的字符，EAN编码
         */
        protected static int[][] OddPatterns;
        /// <summary>
        /// Indexed by digit 0–9. Each row here is the matching OddPatterns row reversed; for
        /// example, digit 0 is {3,2,1,1} in OddPatterns and {1,1,2,3} here.
        /// </summary>
        protected static int[][] EvenPatterns;
        /// <summary>
        /// Rows have the same widths as OddPatterns. translate appends them with startWithBar true,
        /// whereas it appends the left-half patterns with false, so the element types come out
        /// swapped. Every row in all three tables sums to seven modules.
        /// </summary>
        protected static int[][] RightPatterns;


        /// <summary>
        /// Assigned 0 in the static constructor. Ean13Encoder's static constructor reads it, and
        /// that read first runs this class's static constructor, so the value is set before
        /// LeadingDigitParity is built.
        /// </summary>
        protected static int Odd;
        protected static int Even;

        /// <summary>
        /// Row is the add-on checksum (0–9) and column is the digit position (0–4). Each entry says
        /// whether that digit uses OddPatterns or EvenPatterns.
        /// </summary>
        private static int[][] AddOn5Parity;

        /// <summary>
        /// Set to 0.95 in the static constructor and passed to SetHeights as the descender ratio
        /// for add-on digit elements.
        /// </summary>
        private static float AddOnHeightRatio;



        public EanNormalEncoder()
        {
            this.eq = 0.892057f;
            this.er = false;
            this.es = true;
            this.et = false;
            this.eu = false;
        }

        public override int[] validate(int[] srcValSeq)
        {
            return null;
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            return null;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq)
        {
            return null;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return null;
        }

        protected override bool validate(int aCharVal)
        {
            // The value is compared as a character code, so only '0' to '9' (48–57) pass; a plain
            // 0–9 integer is rejected.
            if (aCharVal >= '0' && aCharVal <= '9')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 转化输入数据，把UserInput的数据转化成Code对象
        /// </summary>
        /// <param name="userInput">表示用户输入信息</param>
        /// <returns></returns>
        public override int[] convertCodeword(GALDALIA.EvbeVexGeneratorTrial.Supports.A01 userInput)
        {
            // The message values are passed through unchanged from the user input object; later
            // steps subtract '0', so they must be character codes.
            return userInput.getValidMsgValSeq(true);
        }


        /// <summary>
        /// 编码方法
        /// </summary>
        /// <param name="canvasBar">条形码的容器</param>
        /// <param name="startId">起始位置</param>
        /// <param name="widths">模块宽度序列</param>
        /// <param name="isLast">是否最后一个字符</param>
        /// <param name="startWithBar">是否以条开始</param>
        /// <returns>下一个可使用的位置</returns>
        protected int AppendElements(GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] canvasBar, int startId, int[] widths, bool isLast, bool startWithBar)
        {
            // The method writes widths.Length consecutive slots from startId and returns the next
            // free slot. For example, startId 3 with a four-width pattern fills 3–6 and returns 7.
            // The array must already hold objects at those slots.
            int index = startId;
            for (int i = 0; i < widths.Length; i++)
            {
                // Types alternate. With startWithBar true, even-indexed widths get type 0 and
                // odd-indexed widths get type 1; with false the two are swapped.
                if (i % 2 == 0)
                {
                    canvasBar[index].setType(startWithBar ? 0 : 1);
                }
                else
                {
                    canvasBar[index].setType(startWithBar ? 1 : 0);
                }
                canvasBar[index].setModuleWidth(widths[i]);
                // Each element is written with the interval flag cleared.
                canvasBar[index].setInterval(false);
                index++;
            }
            return index;
        }

        protected void SetHeights(GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] canvasBar, int fromId, int toId, int heightType, float ratio)
        {
            // toId is exclusive. Kind 3 sets ascender, kind 4 descender and kind 2 tracker, each
            // using ratio. Any other kind resets the height ratio to 1 and ignores ratio.
            for (int i = fromId; i < toId; i++)
            {
                int type = heightType;
                switch (type)
                {
                    case 3:
                        {
                            canvasBar[i].setAscender(ratio);
                        }
                        break;
                    case 4:
                        {
                            canvasBar[i].setDescender(ratio);
                        }
                        break;
                    case 2:
                        {
                            canvasBar[i].setTracker(ratio);
                        }
                        break;
                    default:
                        {
                            canvasBar[i].setHeightRatio(1f);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 转化EAN-2Code
        /// </summary>
        /// <param name="content">数据内容，要转化的内容</param>
        /// <returns>返回一个List对象列表</returns>
        protected GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] EncodeAddOn2(string content)
        {
            if (content == null)
            {
                return null;
            }
            // The array length comes from the content length. For two digits that is 3 guard + 1×2
            // separator + 2×4 digit = 13 elements, which matches what the appends below write.
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] bars = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[GetAddOnLength(content)];
            for (int i = 0; i < bars.Length; i++)
            {
                bars[i] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04();
            }
            //the current position in the Barcode
            int position = 0;
            //the start postion of the content
            int contentStart = 0;
            //add head
            position = AppendElements(bars, position, AddOnStartGuard, false, true);
            //split into two parts
            int first = content[0] - '0';
            // Only content[0] and content[1] are read, so content needs at least two characters or
            // indexing throws.
            int second = content[1] - '0';

            // The two-digit value drives parity. For "34", value is 34: 34 % 4 = 2 selects
            // EvenPatterns for the first digit, and 34 % 2 = 0 selects OddPatterns for the second.
            int value = first * 10 + second;

            // Marks the first element after the start guard, so only digit and separator elements
            // get the add-on height below.
            contentStart = position;

            // A non-digit character gives a value outside 0–9, and its pattern is then skipped.
            // The slots stay blank, but position does not advance.
            if (first >= 0 && first <= 9)
            {
                if (value % 4 < 2)
                {
                    position = AppendElements(bars, position, OddPatterns[first], false, false);
                }
                else
                {
                    position = AppendElements(bars, position, EvenPatterns[first], false, false);
                }
            }

            position = AppendElements(bars, position, AddOnSeparator, false, false);

            if (second >= 0 && second <= 9)
            {
                if (value % 2 == 0)
                {
                    position = AppendElements(bars, position, OddPatterns[second], true, false);
                }
                else
                {
                    position = AppendElements(bars, position, EvenPatterns[second], true, false);
                }
            }
            // The descender range ends one element before position, so the last element of the
            // second digit keeps its default height.
            SetHeights(bars, contentStart, position - 1, 4, AddOnHeightRatio);
            return bars;
        }

        protected GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] EncodeAddOn5(string content)
        {
            if (content == null)
            {
                return null;
            }
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] bars = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[GetAddOnLength(content)];
            for (int i = 0; i < bars.Length; i++)
            {
                bars[i] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04();
            }
            // Tracks the next free slot in the bar array.
            int position = 0;							//the current position in the Barcode
            int contentStart = 0;						//the start postion of the content
            position = AppendElements(bars, position, AddOnStartGuard, false, true);
            // The weighted sum uses weight 3 on even positions and 9 on odd positions, then takes
            // the result mod 10. For "52495": 15 + 18 + 12 + 81 + 15 = 141, giving 1, which
            // selects the parity row {Even, Odd, Even, Odd, Odd}.
            int checksum = 0;
            for (int i = 0; i < 5; i++)
            {
                int digit = content[i] - '0';
                checksum += (i % 2 == 0) ? digit * 3 : digit * 9;
            }
            checksum %= 10;

            contentStart = position;
            // The first four digits are each followed by a separator. The fifth is appended after
            // the loop without one, matching GetAddOnLength: 3 + 4×2 + 5×4 = 31 elements.
            for (int j = 0; j < 4; j++)
            {
                int digit = content[j] - '0';
                if (digit >= 0 && digit <= 9)
                {
                    if (AddOn5Parity[checksum][j] == Odd)
                    {
                        position = AppendElements(bars, position, OddPatterns[digit], false, false);
                    }
                    else
                    {
                        position = AppendElements(bars, position, EvenPatterns[digit], false, false);
                    }
                }

                position = AppendElements(bars, position, AddOnSeparator, false, false);
            }
            int lastDigit = content[4] - '0';
            if (lastDigit >= 0 && lastDigit <= 9)
            {
                if (AddOn5Parity[checksum][4] == Odd)
                {
                    position = AppendElements(bars, position, OddPatterns[lastDigit], true, false);
                }
                else
                {
                    position = AppendElements(bars, position, EvenPatterns[lastDigit], true, false);
                }
            }
            // Unlike EncodeAddOn2, this range runs through position, so the last digit element is
            // included.
            SetHeights(bars, contentStart, position, 4, AddOnHeightRatio);

            return bars;
        }






        /// <summary>
        /// 计算条形码的大小
        /// 不包括基本的Margin，
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        private int GetAddOnLength(string content)
        {
            // The length is the start guard plus one separator between each pair of characters
            // plus four elements per character. It holds only if every character is a digit, since
            // the encoders leave non-digit slots unwritten. Empty content would make the separator
            // count negative.
            int length = AddOnStartGuard.Length + AddOnSeparator.Length * (content.Length - 1);
            length += content.Length * ElementsPerDigit;
            return length;
        }


        /// <summary>
        /// 转化输入信息，方法是在标准basic以外还囊括了从index开始的几个字符区域.
        /// </summary>
        public GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum, int index)
        {
            // Null or empty input, or an empty converted string, yields null rather than an array.
            if (msgSeqVal == null || msgSeqVal.Length == 0)
            {
                return null;
            }

            string text = GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(msgSeqVal);
            if (text == null || text.Length == 0)
            {
                return null;
            }
            GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] hri = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05[1];
            hri[0] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            hri[0].textStr = text;
            hri[0].position = GALDALIA.EvbeVexGeneratorTrial.Supports.C05.TEXT_POSITION_TOPCENTER;
            // Text spans start after the three start-guard elements. For two characters, stopBarId
            // is 3 + 2 + 8 − 1 = 12. For five characters, it is 3 + 8 + 20 − 3 = 28. Any other
            // length leaves stopBarId unset.
            hri[0].startBarId = AddOnStartGuard.Length;
            if (text.Length == 2)
            {
                hri[0].stopBarId = AddOnStartGuard.Length + AddOnSeparator.Length * (text.Length - 1) + text.Length * ElementsPerDigit - 1;
            }
            if (text.Length == 5)
            {
                hri[0].stopBarId = AddOnStartGuard.Length + AddOnSeparator.Length * (text.Length - 1) + text.Length * ElementsPerDigit - 3;
            }
            hri[0].distanceX = 0;
            // Paired with TEXT_POSITION_TOPCENTER, the text sits above the add-on at a fixed
            // vertical offset of −2.
            hri[0].distanceY = -2;
            return hri;
        }




        static EanNormalEncoder()
        {
            // Static field initializers such as the width constants and guard arrays run before
            // this body, so the width values referenced here are already set.
            OddPatterns = new int[][]
            {
                new int[] { DotWidth3, NoDotWidth2, DotWidth1, NoDotWidth1 },
                new int[] { DotWidth2, NoDotWidth2, DotWidth2, NoDotWidth1 },
                new int[] { DotWidth2, NoDotWidth1, DotWidth2, NoDotWidth2 },
                new int[] { DotWidth1, NoDotWidth4, DotWidth1, NoDotWidth1 },
                new int[] { DotWidth1, NoDotWidth1, DotWidth3, NoDotWidth2 },
                new int[] { DotWidth1, NoDotWidth2, DotWidth3, NoDotWidth1 },
                new int[] { DotWidth1, NoDotWidth1, DotWidth1, NoDotWidth4 },
                new int[] { DotWidth1, NoDotWidth3, DotWidth1, NoDotWidth2 },
                new int[] { DotWidth1, NoDotWidth2, DotWidth1, NoDotWidth3 },
                new int[] { DotWidth3, NoDotWidth1, DotWidth1, NoDotWidth2 }
            };
            EvenPatterns = new int[][]
            {
                new int[] { DotWidth1, NoDotWidth1, DotWidth2, NoDotWidth3 },
                new int[] { DotWidth1, NoDotWidth2, DotWidth2, NoDotWidth2 },
                new int[] { DotWidth2, NoDotWidth2, DotWidth1, NoDotWidth2 },
                new int[] { DotWidth1, NoDotWidth1, DotWidth4, NoDotWidth1 },
                new int[] { DotWidth2, NoDotWidth3, DotWidth1, NoDotWidth1 },
                new int[] { DotWidth1, NoDotWidth3, DotWidth2, NoDotWidth1 },
                new int[] { DotWidth4, NoDotWidth1, DotWidth1, NoDotWidth1 },
                new int[] { DotWidth2, NoDotWidth1, DotWidth3, NoDotWidth1 },
                new int[] { DotWidth3, NoDotWidth1, DotWidth2, NoDotWidth1 },
                new int[] { DotWidth2, NoDotWidth1, DotWidth1, NoDotWidth3 }
            };
            RightPatterns = new int[][]
            {
                new int[] { NoDotWidth3, DotWidth2, NoDotWidth1, DotWidth1 },
                new int[] { NoDotWidth2, DotWidth2, NoDotWidth2, DotWidth1 },
                new int[] { NoDotWidth2, DotWidth1, NoDotWidth2, DotWidth2 },
                new int[] { NoDotWidth1, DotWidth4, NoDotWidth1, DotWidth1 },
                new int[] { NoDotWidth1, DotWidth1, NoDotWidth3, DotWidth2 },
                new int[] { NoDotWidth1, DotWidth2, NoDotWidth3, DotWidth1 },
                new int[] { NoDotWidth1, DotWidth1, NoDotWidth1, DotWidth4 },
                new int[] { NoDotWidth1, DotWidth3, NoDotWidth1, DotWidth2 },
                new int[] { NoDotWidth1, DotWidth2, NoDotWidth1, DotWidth3 },
                new int[] { NoDotWidth3, DotWidth1, NoDotWidth1, DotWidth2 }
            };

            // Odd and Even must be assigned before AddOn5Parity is built from them. Otherwise both
            // would still be 0 and every entry would equal Odd.
            Odd = 0;
            Even = 1;

            AddOn5Parity = new int[][]
            {
                new int[] { Even, Even, Odd, Odd, Odd },
                new int[] { Even, Odd, Even, Odd, Odd },
                new int[] { Even, Odd, Odd, Even, Odd },
                new int[] { Even, Odd, Odd, Odd, Even },
                new int[] { Odd, Even, Even, Odd, Odd },
                new int[] { Odd, Odd, Even, Even, Odd },
                new int[] { Odd, Odd, Odd, Even, Even },
                new int[] { Odd, Even, Odd, Even, Odd },
                new int[] { Odd, Even, Odd, Odd, Even },
                new int[] { Odd, Odd, Even, Odd, Even }
            };
            AddOnHeightRatio = 0.95f;
        }
    }

    /// <summary>
    /// Description of EAN13
    /// </summary>
    internal class Ean13Encoder : EanNormalEncoder
    {
        //最终的Code长度，EAN13码为12
        private static int DataLength = 12;
        /** 首位数字决定的左边Code的Parity */
        protected static int[][] LeadingDigitParity;

        public Ean13Encoder()
        {
            this.ej = 10;
            this.en = 0.932653f;
            this.ez = A00.ei;
            this.fa = A00.ei;
            this.fb = A00.eh;
            this.fc = A00.eh;
            this.fd = 2;
            this.fe = 0;
        }

        public override int[] validate(int[] srcValSeq)
        {
            int[] filtered = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq);
            int[] result = null;
            // Only input of exactly 12 values after filtering is accepted, and the result is a
            // copy. Any other length returns null, which callers must handle before
            // appendCheckSum.
            if (filtered.Length == Ean13Encoder.DataLength)
            {
                result = new int[Ean13Encoder.DataLength];
                Array.Copy(filtered, 0, result, 0, Ean13Encoder.DataLength);
            }
            return result;
        }

        /// <summary>
        /// 在原始待编码数据后面加入一个校验码
        /// </summary>
        /// <param name="codewordSeq">原始待编码数据</param>
        /// <returns>包含校验码的待编码数据</returns>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            int length = codewordSeq.Length;
            int sum = 0;
            int i;
            int digit;
            int weight;
            // Weights are applied from the rightmost value leftward as 3, 1, 3, … Values that are
            // not '0'–'9' character codes add nothing to the sum.
            for (i = 0; i < length; i++)
            {
                digit = codewordSeq[length - 1 - i];
                weight = (i % 2 == 0 ? 3 : 1);
                if (digit >= '0' && digit <= '9')
                {
                    sum = sum + (digit - '0') * weight;
                }
            }

            // The outer % 10 turns a remainder of 0 into check digit 0 instead of 10. For
            // "000000000001", the sum is 1×3 = 3, so the check digit is (10 − 3) % 10 = 7.
            sum = (10 - sum % 10) % 10;

            int[] result = new int[codewordSeq.Length + 1];
            // The check digit is stored as a character code to match the input values, and the
            // input is copied in front of it.
            result[codewordSeq.Length] = sum + '0';
            Array.Copy(codewordSeq, 0, result, 0, codewordSeq.Length);
            return result;
        }

        public sealed override GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq)
        {
            // The array always has 59 elements (3 + 5 + 3 + 12×4) regardless of input. codewordSeq
            // must hold at least 13 values, including the check digit, because index 12 is read
            // below.
            GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] bars = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04[GetLength(codewordSeq)];
            int i;
            for (i = 0; i < bars.Length; i++)
            {
                bars[i] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C04();
            }
            int position = 0;
            int partStart = 0;
            position = AppendElements(bars, position, EanNormalEncoder.NormalGuard, false, true);
            partStart = position;
            // The first digit is never drawn as bars. It only chooses the row of
            // LeadingDigitParity that decides odd or even patterns for digits 1–6.
            int leadingDigit = codewordSeq[0] - '0';
            for (int j = 1; j <= 6; j++)
            {
                int digit = codewordSeq[j] - '0';
                if (digit >= 0 && digit <= 9)
                {
                    if (Ean13Encoder.LeadingDigitParity[leadingDigit][j - 1] == EanNormalEncoder.Odd)
                    {
                        position = AppendElements(bars, position, EanNormalEncoder.OddPatterns[digit], false, false);
                    }
                    else
                    {
                        position = AppendElements(bars, position, EanNormalEncoder.EvenPatterns[digit], false, false);
                    }
                }
            }
            // The left six digits occupy elements 3–26 and are tagged as ascender with this.en.
            // The guards stay at the default height.
            SetHeights(bars, partStart, position, 3, this.en);
            position = AppendElements(bars, position, EanNormalEncoder.CentreGuard, false, false);	//中间点
            partStart = position;
            // Digits 7–12 always use RightPatterns, filling elements 32–55 after the centre guard
            // at 27–31.
            for (int k = 7; k <= 12; k++)
            {
                int digit = codewordSeq[k] - '0';
                if (digit >= 0 && digit <= 9)
                {
                    position = AppendElements(bars, position, EanNormalEncoder.RightPatterns[digit], false, true);
                }
            }
            SetHeights(bars, partStart, position, 3, this.en);
            // The end guard fills elements 56–58, which completes the 59-element array. The
            // returned position is not needed.
            AppendElements(bars, position, EanNormalEncoder.NormalGuard, true, true);	//尾部
            return bars;
        }

        private int GetLength(int[] codewordSeq)
        {
            int length = EanNormalEncoder.NormalGuard.Length + EanNormalEncoder.CentreGuard.Length + EanNormalEncoder.NormalGuard.Length;
            length += Ean13Encoder.DataLength * EanNormalEncoder.ElementsPerDigit;
            return length;
        }

        /// <summary>
        /// 转化输入信息
        /// </summary>
        public override GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            // A check digit is always appended here, so msgSeqVal must hold 12 values. With fewer,
            // text is shorter than 13 characters and Substring(7, 6) throws.
            int[] withChecksum = appendCheckSum(msgSeqVal);
            string text = GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(withChecksum);
            GALDALIA.EvbeVexGeneratorTrial.Supports.C05[] hri = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05[3];
            hri[0] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            hri[0].textStr = text.Substring(1, 6);
            hri[0].startBarId = EanNormalEncoder.NormalGuard.Length;
            // The left text covers elements 3 to 27, that is, three guard elements plus 6×4 digit
            // elements.
            hri[0].stopBarId = hri[0].startBarId + 6 * EanNormalEncoder.ElementsPerDigit;
            hri[0].distanceX = 0;
            hri[0].distanceY = this.ex;
            hri[1] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            hri[1].textStr = text.Substring(7, 6);
            // The right text starts after the centre guard: 3 + 24 + 5 = 32, and ends at 56.
            hri[1].startBarId = EanNormalEncoder.NormalGuard.Length + 6 * EanNormalEncoder.ElementsPerDigit + EanNormalEncoder.CentreGuard.Length;
            hri[1].stopBarId = hri[1].startBarId + 6 * EanNormalEncoder.ElementsPerDigit;
            hri[1].distanceX = 0;
            hri[1].distanceY = this.ex;
            hri[2] = new GALDALIA.EvbeVexGeneratorTrial.Supports.C05();
            // The first digit is printed at the bottom left beside the start guard, spanning
            // elements 0–3, offset horizontally by 2.
            hri[2].textStr = text.Substring(0, 1);
            hri[2].startBarId = 0;
            hri[2].stopBarId = EanNormalEncoder.NormalGuard.Length;
            hri[2].position = GALDALIA.EvbeVexGeneratorTrial.Supports.C05.TEXT_POSITION_BOTTOMLEFT;
            hri[2].distanceX = 2;
            hri[2].distanceY = this.ex;
            return hri;
        }
        static Ean13Encoder()
        {
            int odd = EanNormalEncoder.Odd;
            int even = EanNormalEncoder.Even;
            // Row is the leading digit and column is the left-half digit position 1–6. Row 0 is
            // all odd, and every row starts with odd.
            LeadingDigitParity = new int[][]
            {
                new int[] { odd, odd, odd, odd, odd, odd },
                new int[] { odd, odd, even, odd, even, even },
                new int[] { odd, odd, even, even, odd, even },
                new int[] { odd, odd, even, even, even, odd },
                new int[] { odd, even, odd, odd, even, even },
                new int[] { odd, even, even, odd, odd, even },
                new int[] { odd, even, even, even, odd, odd },
                new int[] { odd, even, odd, even, odd, even },
                new int[] { odd, even, odd, even, even, odd },
                new int[] { odd, even, even, odd, even, odd }
            };
        }
    }
}
