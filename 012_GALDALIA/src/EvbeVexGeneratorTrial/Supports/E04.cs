/*
 * Specializes E03 for inputs of exactly 13 characters, replacing its check digit weights and
 * printed text while keeping E03's bar layout. The 13 values plus the check digit make 14, an even
 * count, so translate adds no padding.
 */
using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    /// <summary>
    /// 13桁の郵便用ルーティングコードのシンボルを生成する
    /// </summary>
    internal class E04 : E03
    {
        //データの桁数
        private static int DATA_LENGTH = 13;

        /// <summary>
        /// コンストラクタと付属の処理を実行する
        /// </summary>
        public E04()
        {
            LinearType = 21;
            WideToNarrowRatio = 3f;
            WidestBarUnit = Native.A00.BARCODE_WIDE_UNIT_SIZE;
        }

        /// <summary>
        /// 桁数が一致する場合のみ入力値を返す
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq);
            int[] result = null;
            // Any other length after filtering returns null.
            if (srcValSeq.Length == DATA_LENGTH)
            {
                result = new int[DATA_LENGTH];
                Array.Copy(srcValSeq, 0, result, 0, DATA_LENGTH);
            }
            return result;
        }

        /// <summary>
        /// 重み4,9のモジュラス10のチェックデジットを付加する
        /// </summary>
        public override int[] appendCheckSum(int[] srcValSeq)
        {
            int len = srcValSeq.Length;
            int sum = 0;
            for (int i = 0; i < len; i++)
            {
                int ch = srcValSeq[len - 1 - i];
                // Weights start at 4 on the rightmost character and alternate with 9. Example:
                // '1','2' gives 2*4 + 1*9 = 17, so the check digit is 3.
                int weight = (i % 2 == 0) ? 4 : 9;
                if (ch >= '0' && ch <= '9')
                {
                    sum += (ch - '0') * weight;
                }
            }
            sum = (10 - sum % 10) % 10;
            return F07.appendChecksum(srcValSeq, sum + '0');
        }

        /// <summary>
        /// 区切り文字を入れた表示用文字列を生成する
        /// </summary>
        public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            // The check digit is always appended here, whatever hasChecksum says. The 14
            // characters print in groups of 5.3 3.2 1, so '1234567890123' with check digit c reads
            // '12345.678 901.23 c'. The Substring calls need at least 13 input characters.
            int[] seq = appendCheckSum(msgSeqVal);
            string text = F07.convertToString(seq);

            C05[] hri = new C05[1];
            hri[0] = new C05();
            hri[0].textStr = text.Substring(0, 5) + ".";
            hri[0].textStr += text.Substring(5, 3) + " ";
            hri[0].textStr += text.Substring(8, 3) + ".";
            hri[0].textStr += text.Substring(11, 2) + " ";
            hri[0].textStr += text.Substring(13, 1);
            hri[0].distanceY = HRIDistanceY;
            return hri;
        }
    }
}
