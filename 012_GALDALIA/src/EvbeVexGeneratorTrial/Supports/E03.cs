/*
 * Encodes an even-length run of digits as a linear symbol in which each digit pair becomes ten
 * alternating elements. The first digit's five widths fill the even positions and the second
 * digit's fill the odd ones. translate pads to even length, allocates exactly enough C04 elements
 * through getBarCount, then fills the start pattern, the pairs and the stop pattern through
 * fillBars. appendCheckSum adds a weighted mod-10 check digit, and convertToHRI pads the same way
 * as translate so the printed text matches the bars.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    /// <summary>
    /// 数字を2桁ずつ組み合わせてバーとスペースで表すシンボルを生成する
    /// </summary>
    internal class E03 : Native.A00
    {
        //細いバーの幅
        private static int NARROW = 1;
        //太いバーの幅
        private static int WIDE = 3;
        //1桁あたりのバー要素数
        private static int BARS_PER_DIGIT = 5;
        private static char[] DIGIT_CHARS = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        //スタートパターン
        private static int[] START_PATTERN = { NARROW, NARROW, NARROW, NARROW };
        //ストップパターン
        private static int[] STOP_PATTERN = { WIDE, NARROW, NARROW };
        //数字ごとのバー幅の並び
        private static int[][] DIGIT_PATTERNS =
        {
            new int[] { NARROW, NARROW, WIDE, WIDE, NARROW },
            new int[] { WIDE, NARROW, NARROW, NARROW, WIDE },
            new int[] { NARROW, WIDE, NARROW, NARROW, WIDE },
            new int[] { WIDE, WIDE, NARROW, NARROW, NARROW },
            new int[] { NARROW, NARROW, WIDE, NARROW, WIDE },
            new int[] { WIDE, NARROW, WIDE, NARROW, NARROW },
            new int[] { NARROW, WIDE, WIDE, NARROW, NARROW },
            new int[] { NARROW, NARROW, NARROW, WIDE, WIDE },
            new int[] { WIDE, NARROW, NARROW, WIDE, NARROW },
            new int[] { NARROW, WIDE, NARROW, WIDE, NARROW }
        };

        /// <summary>
        /// コンストラクタと付属の処理を実行する
        /// </summary>
        public E03()
        {
            // LinearType 19 identifies this symbology to the rest of the code; the quiet zone is 2
            // wide and has no height.
            LinearType = 19;
            WidestBarUnit = Native.A00.BARCODE_GRAP_UNIT_SIZE;
            MaxLengthBarUnit = Native.A00.BARCODE_GRAP_UNIT_SIZE;
            MinBarHeight = Native.A00.BARCODE_GRAP_UNIT_SIZE;
            StandardMagnifyingRate = Native.A00.BARCODE_GRAP_UNIT_SIZE;
            QuietZoneWidth = 2;
            QuietZoneHeight = 0;
        }

        /// <summary>
        /// 数字かどうかを判定する
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            return aCharVal >= '0' && aCharVal <= '9';
        }

        public override int[] validate(int[] srcValSeq)
        {
            return A01.filterFunctionCharacter(srcValSeq);
        }

        public override int[] convertCodeword(A01 userInput)
        {
            return userInput.getValidMsgValSeq(true);
        }

        /// <summary>
        /// 重み3,1のモジュラス10のチェックデジットを付加する
        /// </summary>
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int len = codewordSeq.Length;
            int sum = 0;
            for (int i = 0; i < len; i++)
            {
                int ch = codewordSeq[len - 1 - i];
                // Weights start at 3 on the rightmost character and alternate with 1, and
                // non-digits add nothing. Example: '1','2','3' gives 3*3 + 2*1 + 1*3 = 14, and (10
                // - 4) % 10 = 6 is appended as '6'. The outer % 10 turns a sum ending in 0 into
                // check digit 0 instead of 10.
                int weight = (i % 2 == 0) ? 3 : 1;
                if (ch >= '0' && ch <= '9')
                {
                    sum += (ch - '0') * weight;
                }
            }
            sum = (10 - sum % 10) % 10;
            return F07.appendChecksum(codewordSeq, sum + '0');
        }

        /// <summary>
        /// 数字の列をバー要素の配列に変換する
        /// </summary>
        public override C04[] translate(int[] codewordSeq)
        {
            int[] digits = padToEvenLength(codewordSeq);
            // Padding comes first so the element count covers whole pairs.
            C04[] bars = new C04[getBarCount(digits)];
            for (int i = 0; i < bars.Length; i++)
            {
                bars[i] = new C04();
            }

            int barOffset = 0;
            barOffset = fillBars(bars, barOffset, START_PATTERN, false);
            for (int i = 0; i < digits.Length; i += 2)
            {
                int first = digits[i] - '0';
                int second = digits[i + 1] - '0';
                // A pair that contains any non-digit writes no elements.
                if (first >= 0 && first <= 9 && second >= 0 && second <= 9)
                {
                    //1桁目をバー、2桁目をスペースに交互に割り当てる
                    int[] pair = new int[BARS_PER_DIGIT * 2];
                    // Example: '3','8' interleaves W W N N N with W N N W N into widths
                    // 3,3,3,1,1,1,1,3,1,1.
                    for (int j = 0; j < BARS_PER_DIGIT; j++)
                    {
                        pair[j * 2] = DIGIT_PATTERNS[first][j];
                        pair[j * 2 + 1] = DIGIT_PATTERNS[second][j];
                    }
                    barOffset = fillBars(bars, barOffset, pair, false);
                }
            }
            // The start pattern and every pair have even lengths, so the stop pattern begins on an
            // even position with type 0.
            fillBars(bars, barOffset, STOP_PATTERN, true);
            return bars;
        }

        public override C04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }

        /// <summary>
        /// 必要なバー要素数を求める
        /// </summary>
        private int getBarCount(int[] digits)
        {
            // The count is 4 start plus 3 stop plus 5 per digit, so six digits need 4 + 3 + 30 =
            // 37 elements.
            int count = START_PATTERN.Length + STOP_PATTERN.Length;
            count += digits.Length * BARS_PER_DIGIT;
            return count;
        }

        /// <summary>
        /// バー幅の列をバー要素に設定する
        /// </summary>
        private int fillBars(C04[] bars, int start, int[] widths, bool lastFlag)
        {
            int barOffset = start;
            for (int j = 0; j < widths.Length; j++)
            {
                // The type alternates by position within widths, so the caller must pass
                // even-length runs to keep the alternation continuous.
                if (j % 2 == 0)
                {
                    bars[barOffset].setType(0);
                }
                else
                {
                    bars[barOffset].setType(1);
                }
                bars[barOffset].setModuleWidth(widths[j]);
                bars[barOffset].setInterval(false);
                barOffset++;
            }
            return barOffset;
        }

        public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] seq = msgSeqVal;
            // The check digit shows only when hasChecksum and ShowChecksum are both true. Padding
            // runs afterwards, as in translate, so '12' with its check digit '3' prints as '0123'.
            if (hasChecksum && ShowChecksum)
            {
                seq = appendCheckSum(msgSeqVal);
            }
            seq = padToEvenLength(seq);

            C05[] hri = new C05[1];
            hri[0] = new C05();
            hri[0].textStr = F07.convertToString(seq);
            hri[0].distanceY = HRIDistanceY;
            return hri;
        }

        /// <summary>
        /// 桁数が奇数の場合は先頭に'0'を付加する
        /// </summary>
        protected int[] padToEvenLength(int[] seq)
        {
            // An odd count gets a leading '0', so '123' becomes '0123' and the pair loop never
            // reads past the end.
            if (seq.Length % 2 == 1)
            {
                int[] padded = new int[seq.Length + 1];
                padded[0] = '0';
                Array.Copy(seq, 0, padded, 1, seq.Length);
                return padded;
            }
            return seq;
        }
    }
}
