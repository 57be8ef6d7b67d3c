/*
 * Converts a range of input values into a codeword sequence whose first slot holds the codeword
 * count. ECI codeword sequences from B02 are inserted wherever the A02 definition marks a
 * position. convertString2PDF417_ASCII calls checkInput on the same range, then walks the range
 * once. It packs adjacent digit pairs into one codeword and maps each other value to one or two
 * codewords.
 */
using System;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Resources
{
    /// <summary>
    /// Functions for changing the bit units from Unicode to the PDF417
    /// Symbol or vice versa
    /// </summary>
    internal class B04
    {
        /// <summary>
        /// 入力値の範囲を確認するメソッド
        /// </summary>
        /// <param name="Msg">入力値の列</param>
        /// <param name="offset">開始位置</param>
        /// <param name="len">確認する要素数</param>
        private static void checkInput(int[] Msg, int offset, int len)
        {
            if (offset < 0)
            {
            }

            if (Msg.Length < offset)
            {
            }

            if (len < 0)
            {
            }

            if (Msg.Length < offset + len)
            {
            }

            // Check for out-of-range input bytes
            for (int toCheck = offset; toCheck < offset + len; toCheck++)
            {
                int inByte = Msg[toCheck];

                if (inByte < 0 || 255 < inByte)
                {
                }
            }
        }

        /// <summary>
        /// 入力値の列をシンボルキャラクタの列に変換するメソッド
        /// </summary>
        /// <param name="Msg">バーコードで表現する値の列</param>
        /// <param name="offset">開始位置</param>
        /// <param name="len">変換する要素数</param>
        /// <param name="ECIModeDef">ECIの定義</param>
        /// <returns>先頭に要素数を格納したシンボルキャラクタの列</returns>
        internal static int[] convertString2PDF417_ASCII(int[] Msg, int offset, int len, A02 ECIModeDef)
        {
            checkInput(Msg, offset, len);

            // The array has room for two codewords per input value, the count slot at index 0 and
            // ten more. idx1 always names the last slot written, so every write uses ++idx1 and
            // the codewords end up in slots 1 through idx1.
            int[] ulClassID_PDF417 = new int[(len * 2) + 1 + 10];
            
            int i = 0;
            int idx1 = 0;
            while (i < len)
            {
                // An ECI entry for this position puts its codeword sequence ahead of the value's
                // own codewords. Array.Copy starts at idx1 + 1 to match the pre-increment writes.
                A00 eciItem = ECIModeDef.getECICtrlItem(offset + i);
                if (eciItem != null)
                {
                    int[] eciCode = B02.getECICodewordSeq(eciItem.getValue());
                    Array.Copy(eciCode, 0, ulClassID_PDF417, idx1 + 1, eciCode.Length);
                    idx1 += eciCode.Length;
                }

                // Two adjacent digits pack into one codeword unless the second digit has its own
                // ECI entry, because a packed second digit never reaches the ECI lookup at the top
                // of the loop. Example: '4','7' gives 4*10 + 7 = 47, stored as 177, and i moves
                // past both digits.
                if (i < len - 1 &&
                    Msg[offset + i] >= '0' && Msg[offset + i] <= '9' &&
                    Msg[offset + i + 1] >= '0' && Msg[offset + i + 1] <= '9' && ECIModeDef.getECICtrlItem(offset + i + 1) == null)
                {

                    int _a = (Msg[offset + i] - 48) * 10;
                    int _b = Msg[(offset + i) + 1] - 48;
                    int _ab = _a + _b;

                    ulClassID_PDF417[++idx1] = _ab + 130;
                    i += 1;
                }
                else
                {
                    // Values below 128 map to value + 1, so 65 becomes 66. Values from 128 to 255
                    // take the prefix codeword 235 and then value - 127, so 200 becomes 235, 73.
                    // The single value 0x1a0120 maps to 232, and any other value writes nothing.
                    int data = Msg[offset + i];
                    if (data < 128)
                    {
                        ulClassID_PDF417[++idx1] = data + 1;
                    }
                    else if (data < 256)
                    {
                        ulClassID_PDF417[++idx1] = 235;
                        ulClassID_PDF417[++idx1] = data - 128 + 1;
                    }
                    else if (data == 0x1a0120)
                    {
                        ulClassID_PDF417[++idx1] = 232;
                    }
                }
                i++;
            }
            // Slot 0 records how many codewords were written, so callers read slots 1 through
            // result[0] and ignore the unused tail.
            ulClassID_PDF417[0] = idx1;
            return ulClassID_PDF417;
        }
    }
}
