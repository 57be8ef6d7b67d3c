/*
 * Handles input of exactly eleven values and appends a check digit computed with alternating
 * weights 4 and 9 from the rightmost value. It formats the human-readable text as digit groups
 * separated by dots and spaces.
 */
using GALDALIA;
using System;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    using GALDALIA.EvbeVexGeneratorTrial.Native;

    internal class Identcode : E03
    {
        private static int dataLength = 11;

        public Identcode()
        {
            ej = 20;
            el = 3.0f;
            ez = GALDALIA.EvbeVexGeneratorTrial.Native.A00.ei;
        }

        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq);
            int[] result = null;
            if (srcValSeq.Length == dataLength)
            {
                result = new int[dataLength];
                System.Array.Copy(srcValSeq, 0, result, 0, dataLength);
            }

            return result;
        }

        public override int[] appendCheckSum(int[] codewordSeq)
        {
            int length = codewordSeq.Length;
            int sum = 0;
            for (int i = 0; i < length; i++)
            {
                int digit = codewordSeq[length - 1 - i];
                // Weights start at 4 on the rightmost value and alternate with 9. Non-digits are
                // skipped but still use up a weight. Example: 12345678901 sums to 284, so the
                // check digit is (10 - 4) % 10 = 6.
                int weight = i % 2 == 0 ? 4 : 9;
                if (digit >= '0' && digit <= '9')
                {
                    sum += (digit - 48) * weight;
                }
            }

            sum = (10 - sum % 10) % 10;
            return F07.appendChecksum(codewordSeq, sum + '0');
        }

        public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] withChecksum = appendCheckSum(msgSeqVal);
            string text = F07.convertToString(withChecksum);
            C05[] hri = new C05[1];
            hri[0] = new C05();
            // Needs at least 12 characters, which the eleven validated values plus the check digit
            // provide. The example above prints as 12.345 678.901 6. The check digit is added here
            // regardless of hasChecksum.
            hri[0].textStr = text.Substring(0, 2) + ".";
            hri[0].textStr += text.Substring(2, 3) + " ";
            hri[0].textStr += text.Substring(5, 3) + ".";
            hri[0].textStr += text.Substring(8, 3) + " ";
            hri[0].textStr += text.Substring(11, 1);
            hri[0].distanceY = ex;
            return hri;
        }
    }
}
