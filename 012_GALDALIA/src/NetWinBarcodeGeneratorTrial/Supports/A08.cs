/*
 * Encodes seven digits plus a computed check digit as one bar row, split into two groups of four
 * by a centre pattern. validate accepts exactly seven filtered values, and appendCheckSum adds the
 * eighth. translate writes a start bml, four digits from bmq, the centre bmm, four digits from bms
 * and a closing bml into an array sized by bqx. convertToHRI labels the two groups.
 */
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class A08 : A00
    {
        private static int bqw = 7;

        public A08()
        {
            bcp = 7;
            bct = 0.932653f;
            bdf = Native.A00.bco;
            bdg = Native.A00.bco;
            bdh = Native.A00.bcn;
            bdi = Native.A00.bcn;
            bdj = 2;
            bdk = 0;
        }

        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            int[] array = null;
            if (srcValSeq.Length == bqw)
            {
                array = new int[bqw];
                System.Array.Copy(srcValSeq, 0, array, 0, bqw);
            }
            return array;
        }

        /// <summary>
        /// Weights alternate 3,1 from the rightmost digit, and the check tops the sum up to a
        /// multiple of ten; non-digit codes add nothing. Example: 1234567 reversed gives
        /// 7*3+6+5*3+4+3*3+2+1*3 = 60, so the check is 0 and the result is 12345670.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            int num1 = codewordSeq.Length;
            int num2 = 0;
            for (int index = 0; index < num1; ++index)
            {
                int num3 = codewordSeq[num1 - 1 - index];
                int num4 = index % 2 == 0 ? 3 : 1;
                if (num3 >= 48 && num3 <= 57)
                    num2 += (num3 - 48) * num4;
            }
            int num5 = (10 - num2 % 10) % 10;
            int[] numArray = new int[codewordSeq.Length + 1];
            numArray[codewordSeq.Length] = num5 + 48;
            System.Array.Copy(codewordSeq, 0, numArray, 0, codewordSeq.Length);
            return numArray;
        }

        /// <summary>
        /// Reads indexes 0 to 7, so the check digit must already be appended. Each bmw call returns
        /// the next free bar position, and num3 and num6 keep where each half starts for the range
        /// calls with 3 and bct.
        /// </summary>
        public sealed override E04[] translate(int[] codewordSeq)
        {
            E04[] barCode = new E04[this.bqx(codewordSeq)];
            for (int index = 0; index < barCode.Length; ++index)
                barCode[index] = new E04();
            int page = 0;
            int num2 = this.bmw(barCode, page, A00.bml, false, true);
            int num3 = num2;
            for (int index = 0; index < 4; ++index)
            {
                int num4 = codewordSeq[index] - 48;
                if (num4 >= 0 && num4 <= 9)
                    num2 = this.bmw(barCode, num2, A00.bmq[num4], false, false);
            }
            this.bmw(barCode, num3, num2, 3, this.bct);
            int num5 = this.bmw(barCode, num2, A00.bmm, false, false);
            int num6 = num5;
            for (int index = 4; index < 8; ++index)
            {
                int num4 = codewordSeq[index] - 48;
                if (num4 >= 0 && num4 <= 9)
                    num5 = this.bmw(barCode, num5, A00.bms[num4], false, true);
            }
            this.bmw(barCode, num6, num5, 3, this.bct);
            this.bmw(barCode, num5, A00.bml, true, true);
            return barCode;
        }

        /// <summary>
        /// Wraps the single row in a one-row matrix, passing null through.
        /// </summary>
        public override E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            E04[] e04Array = this.translate(codewordSeq);
            if (e04Array == null)
                return null;
            return new E04[1][] { e04Array };
        }

        /// <summary>
        /// Two bml guards, one bmm centre and eight digit patterns of bmj bars; the argument is not
        /// read.
        /// </summary>
        private int bqx(int[] codewordSeq)
        {
            int length = bml.Length + bmm.Length + bml.Length;
            return length + (bqw + 1) * bmj;
        }

        /// <summary>
        /// hasChecksum is not read. The first text covers digits 0 to 3, and the second, which
        /// starts after the centre pattern, covers digits 4 to 7.
        /// </summary>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] numArray = this.appendCheckSum(msgSeqVal);
            string str = F00.convertToString(numArray);
            E05[] e05Array = new E05[2];
            e05Array[0] = new E05();
            e05Array[0].textStr = str.Substring(0, 4);
            e05Array[0].startBarId = bml.Length;
            e05Array[0].stopBarId = e05Array[0].startBarId + 4 * bmj;
            e05Array[0].distanceX = 0;
            e05Array[0].distanceY = this.bdd;
            e05Array[1] = new E05();
            e05Array[1].textStr = str.Substring(4, 4);
            e05Array[1].startBarId = bml.Length + 4 * bmj + bmm.Length;
            e05Array[1].stopBarId = e05Array[1].startBarId + 4 * bmj;
            e05Array[1].distanceX = 0;
            e05Array[1].distanceY = this.bdd;
            return e05Array;
        }
    }
}
