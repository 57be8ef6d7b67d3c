/*
 * Accepts a main part of twelve values, a separator value and a five-value add-on, and requires
 * the main part to begin with 978 or 979. validate returns a copy of the filtered input, or null
 * for any input that fails these checks. translate turns the codewords into a string and hands it
 * to the inherited gg.
 */
using GALDALIA;
using System;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Windows;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class BooklandAddOn5 : A05
    {
        private const int AddOnSeparator = 2752514;

        private static int mainLength = 12;

        private static int addOnLength = 5;

        public BooklandAddOn5()
        {
            ej = 14;
            ev = true;
        }

        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = GALDALIA.EvbeVexGeneratorTrial.Supports.A01.filterFunctionCharacter(srcValSeq, AddOnSeparator);
            int[] result = null;
            if (srcValSeq.Length == mainLength + 1 + addOnLength && srcValSeq[mainLength] == AddOnSeparator)
            {
                // Because && binds tighter than ||, this rejects the input unless the first three
                // values are '9','7','8' or '9','7','9'. For example, input starting 977 fails on
                // the third test and returns null.
                if (srcValSeq[0] != '9' || srcValSeq[1] != '7' || srcValSeq[2] != '8' && srcValSeq[2] != '9')
                {
                    return null;
                }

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
