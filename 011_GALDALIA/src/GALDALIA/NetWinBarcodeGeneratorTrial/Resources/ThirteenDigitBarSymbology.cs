/*
 * Specializes the pair-encoded digit symbology for messages of exactly 13 digits. It uses
 * check-digit weights of 4 and 9 and prints the text in dotted and spaced groups.
 */
using System;
using ReadableTextInfo = GALDALIA.NetWinBarcodeGeneratorTrial.Native.E05;

using GALDALIA.NetWinBarcodeGeneratorTrial.Native;


namespace GALDALIA.NetWinBarcodeGeneratorTrial.Resources
{
    internal class B01 : B00
    {
        private static int DigitCount = 13;

        public B01()
        {
            bcp = 21;
            bcr = 3.0f;
            bdf = GALDALIA.NetWinBarcodeGeneratorTrial.Native.A00.bco;
        }

        /// <summary>
        /// Returns null unless exactly 13 characters remain after function characters are filtered
        /// out.
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = GALDALIA.NetWinBarcodeGeneratorTrial.Native.C01.filterFunctionCharacter(srcValSeq);
            int[] validSequence = null;

            if (srcValSeq.Length == DigitCount)
            {
                validSequence = new int[DigitCount];
                Array.Copy(srcValSeq, 0, validSequence, 0, DigitCount);
            }

            return validSequence;
        }

        public override int[] appendCheckSum(int[] srcValSeq)
        {
            int _length = srcValSeq.Length;
            int _sum = 0;
            for (int i = 0; i < _length; i++)
            {
                int _val = srcValSeq[_length - 1 - i];
                // Weights alternate 4 and 9 from the rightmost digit. Example: twelve '0's
                // followed by '1' gives 1·4 = 4, so the check digit is (10 − 4) % 10 = 6.
                int _factor = (i % 2 == 0) ? 4 : 9;
                if (_val >= '0' && _val <= '9')
                {
                    _sum += ((_val - 48) * _factor);
                }
            }
            _sum = (10 - (_sum % 10)) % 10;

            return F00.appendChecksum(srcValSeq, _sum + 48);
        }


        /// <summary>
        /// Always appends the check digit, whatever hasChecksum says, and splits the 14 characters
        /// as 5.3 3.2 1. The example above prints "00000.000 000.01 6". Input shorter than 13
        /// characters makes Substring throw.
        /// </summary>
        public override ReadableTextInfo[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] _swap;
            _swap = appendCheckSum(msgSeqVal);
            string _originalStr;
            _originalStr = F00.convertToString(_swap);

            ReadableTextInfo[] hriStr = new ReadableTextInfo[1];
            hriStr[0] = new ReadableTextInfo();
            hriStr[0].textStr = _originalStr.Substring(0, 5) + ".";
            hriStr[0].textStr += _originalStr.Substring(5, 3) + " ";
            hriStr[0].textStr += _originalStr.Substring(8, 3) + ".";
            hriStr[0].textStr += _originalStr.Substring(11, 2) + " ";
            hriStr[0].textStr += _originalStr.Substring(13, 1);
            hriStr[0].distanceY = bdd;

            return hriStr;
        }
    }
}
