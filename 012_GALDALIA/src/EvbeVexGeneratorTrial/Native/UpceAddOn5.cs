/*
 * Accepts exactly six main values, a separator and five add-on values. validate returns a copy of
 * the filtered input, or null otherwise. translate turns the codewords into a string for the
 * inherited gg.
 */
using GALDALIA;
using System;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class UpceAddOn5 : A07
    {
        private const int AddOnSeparator = 2752514;

        private static int mainLength = 6;

        private static int addOnLength = 5;

        public UpceAddOn5()
        {
            ej = 45;
            ev = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq, AddOnSeparator);
            int[] result = null;
            // Needs exactly 12 values after filtering, with the separator at index 6.
            if (srcValSeq.Length == mainLength + 1 + addOnLength && srcValSeq[mainLength] == AddOnSeparator)
            {
                result = new int[mainLength + 1 + addOnLength];
                System.Array.Copy(srcValSeq, 0, result, 0, result.Length);
            }

            return result;
        }

        public GALDALIA.EvbeVexGeneratorTrial.Supports.C04[] translate(int[] codewordSeq, int index)
        {
            return gg(GALDALIA.EvbeVexGeneratorTrial.Supports.F07.convertToString(codewordSeq));
        }
    }
}
