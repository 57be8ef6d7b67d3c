/*
 * Encodes six digits as one bar row in which the check digit picks, for each digit position, one
 * of two pattern sets. validate accepts exactly six filtered values. appendCheckSum adds a seventh
 * character, computed over an eleven-digit expansion that bqr builds. translate needs that seventh
 * character, because it uses it to index the parity tables. The number-system field bqq is read by
 * bqr, translate and convertToHRI, so it should be set through setUpceNumberSystem before the
 * check digit is computed, so that all three agree.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Supports;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Web;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class A05 : A00
    {
        private static int bql = 6;
        /// <summary>
        /// bqm and bqn are declared above bqo and bqp because static initializers run in textual
        /// order; placed after them, both would still be zero when the tables are filled.
        /// </summary>
        private static int bqm = 0;
        private static int bqn = 1;
        /// <summary>
        /// Rows are indexed by the check digit and used when bqq is 0, one entry per digit
        /// position; each row holds three bqn and three bqm, and a bqm entry sends that digit to
        /// bmq, a bqn entry to bmr.
        /// </summary>
        protected static int[][] bqo = new int[10][]
        {
            new int[6] { bqn, bqn, bqn, bqm, bqm, bqm },
            new int[6] { bqn, bqn, bqm, bqn, bqm, bqm },
            new int[6] { bqn, bqn, bqm, bqm, bqn, bqm },
            new int[6] { bqn, bqn, bqm, bqm, bqm, bqn },
            new int[6] { bqn, bqm, bqn, bqn, bqm, bqm },
            new int[6] { bqn, bqm, bqm, bqn, bqn, bqm },
            new int[6] { bqn, bqm, bqm, bqm, bqn, bqn },
            new int[6] { bqn, bqm, bqn, bqm, bqn, bqm },
            new int[6] { bqn, bqm, bqn, bqm, bqm, bqn },
            new int[6] { bqn, bqm, bqm, bqn, bqm, bqn }
        };
        /// <summary>
        /// Used for any nonzero bqq; every row is the element-wise opposite of the same row in bqo,
        /// e.g. row 0 is bqm,bqm,bqm,bqn,bqn,bqn against bqn,bqn,bqn,bqm,bqm,bqm.
        /// </summary>
        protected static int[][] bqp = new int[10][]
        {
            new int[6] { bqm, bqm, bqm, bqn, bqn, bqn },
            new int[6] { bqm, bqm, bqn, bqm, bqn, bqn },
            new int[6] { bqm, bqm, bqn, bqn, bqm, bqn },
            new int[6] { bqm, bqm, bqn, bqn, bqn, bqm },
            new int[6] { bqm, bqn, bqm, bqm, bqn, bqn },
            new int[6] { bqm, bqn, bqn, bqm, bqm, bqn },
            new int[6] { bqm, bqn, bqn, bqn, bqm, bqm },
            new int[6] { bqm, bqn, bqm, bqn, bqm, bqn },
            new int[6] { bqm, bqn, bqm, bqn, bqn, bqm },
            new int[6] { bqm, bqn, bqn, bqm, bqn, bqm }
        };
        /// <summary>
        /// bqr and translate only test this for zero, while convertToHRI prints bqq % 10.
        /// </summary>
        private int bqq;

        public A05()
        {
            bcp = 43;
            bct = 0.932653f;
            bdf = Native.A00.bco;
            bdg = Native.A00.bco;
            bdh = Native.A00.bcn;
            bdi = Native.A00.bcn;
            bdj = 2;
            bdk = 0;
            bqq = 0;
        }

        /// <summary>
        /// Returns a copy when exactly six entries remain after filtering, else null; entries are
        /// not checked for being digits here.
        /// </summary>
        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = C01.filterFunctionCharacter(srcValSeq);
            int[] array = null;
            if (srcValSeq.Length == bql)
            {
                array = new int[bql];
                System.Array.Copy(srcValSeq, 0, array, 0, bql);
            }
            return array;
        }

        /// <summary>
        /// The check is computed over the bqr expansion but appended to the original sequence, with
        /// weights 3,1 alternating from the rightmost digit. Example with bqq 0 and 123450: the
        /// expansion 01200000345 read from the right gives 5*3+4+3*3+0+0+0+0+0+2*3+1+0*3 = 35, so
        /// the check is 5 and the result is 1234505.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            int[] temp = bqr(codewordSeq);
            int num1 = temp.Length;
            int num2 = 0;
            for (int index = 0; index < num1; ++index)
            {
                int num3 = temp[num1 - 1 - index];
                int num4 = index % 2 == 0 ? 3 : 1;
                if (num3 >= 48 && num3 <= 57)
                    num2 += (num3 - 48) * num4;
            }
            // The outer % 10 turns a sum that is already a multiple of ten into 0 rather than 10.
            int num5 = (10 - num2 % 10) % 10;
            int[] numArray = new int[codewordSeq.Length + 1];
            numArray[codewordSeq.Length] = num5 + 48;
            System.Array.Copy(codewordSeq, 0, numArray, 0, codewordSeq.Length);
            return numArray;
        }

        /// <summary>
        /// Builds eleven codes, the first 48 or 49 by number system, inserting zeros where the last
        /// digit dictates: 123450 gives ns,1,2,0,0,0,0,0,3,4,5; 123453 gives
        /// ns,1,2,3,0,0,0,0,0,4,5; 123454 gives ns,1,2,3,4,0,0,0,0,0,5; 123457 gives
        /// ns,1,2,3,4,5,0,0,0,0,7.
        /// </summary>
        private int[] bqr(int[] codewordSeq)
        {
            int[] numArray = new int[11];
            numArray[0] = this.bqq == 0 ? 48 : 49;
            if (codewordSeq[5] == 48 || codewordSeq[5] == 49 || codewordSeq[5] == 50)
            {
                numArray[1] = codewordSeq[0];
                numArray[2] = codewordSeq[1];
                numArray[3] = codewordSeq[5];
                numArray[4] = numArray[5] = numArray[6] = numArray[7] = 48;
                numArray[8] = codewordSeq[2];
                numArray[9] = codewordSeq[3];
                numArray[10] = codewordSeq[4];
            }
            else if (codewordSeq[5] == 51)
            {
                numArray[1] = codewordSeq[0];
                numArray[2] = codewordSeq[1];
                numArray[3] = codewordSeq[2];
                numArray[4] = 48;
                numArray[5] = numArray[6] = numArray[7] = numArray[8] = 48;
                numArray[9] = codewordSeq[3];
                numArray[10] = codewordSeq[4];
            }
            else if (codewordSeq[5] == 52)
            {
                numArray[1] = codewordSeq[0];
                numArray[2] = codewordSeq[1];
                numArray[3] = codewordSeq[2];
                numArray[4] = codewordSeq[3];
                numArray[5] = 48;
                numArray[6] = numArray[7] = numArray[8] = numArray[9] = 48;
                numArray[10] = codewordSeq[4];
            }
            else
            {
                numArray[1] = codewordSeq[0];
                numArray[2] = codewordSeq[1];
                numArray[3] = codewordSeq[2];
                numArray[4] = codewordSeq[3];
                numArray[5] = codewordSeq[4];
                numArray[6] = numArray[7] = numArray[8] = numArray[9] = 48;
                numArray[10] = codewordSeq[5];
            }
            return numArray;
        }

        /// <summary>
        /// Each bmw call writes a pattern at a position and returns the next free position; the
        /// array size comes from dbv, and index 6 must hold the check character since it picks the
        /// parity row.
        /// </summary>
        public sealed override E04[] translate(int[] codewordSeq)
        {
            E04[] barCode = new E04[dbv(codewordSeq)];
            for (int index = 0; index < barCode.Length; ++index)
                barCode[index] = new E04();
            int page = 0;
            int num2 = bmw(barCode, page, bml, false, true);
            // num3 keeps where the digits begin so that span can go to the range overload of bmw
            // with 3 and bct after the loop.
            int num3 = num2;
            int bcId = codewordSeq[bql] - 48;
            for (int index = 0; index < bql; ++index)
            {
                int num4 = codewordSeq[index] - 48;
                if (num4 >= 0 && num4 <= 9)
                {
                    int num6 = this.bqq == 0 ? bqo[bcId][index] : bqp[bcId][index];
                    if (num6 == bqm)
                        num2 = bmw(barCode, num2, bmq[num4], false, false);
                    else
                        num2 = bmw(barCode, num2, bmr[num4], false, false);
                }
            }
            bmw(barCode, num3, num2, 3, bct);
            bmw(barCode, num2, bmn, true, false);
            return barCode;
        }

        private int dbv(int[] codewordSeq)
        {
            int length = bml.Length + bmn.Length;
            return length + bql * bmj;
        }

        /// <summary>
        /// hasChecksum is not read; the check is always computed here. The three texts are the six
        /// digits under the digit bars, the number system bottom-left over the start guard, and the
        /// check character bottom-right from the last digit bar across the end guard.
        /// </summary>
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            int[] numArray = this.appendCheckSum(msgSeqVal);
            string str = F00.convertToString(numArray);
            E05[] e05Array = new E05[3];
            e05Array[0] = new E05();
            e05Array[0].textStr = str.Substring(0, 6);
            e05Array[0].startBarId = bml.Length;
            e05Array[0].stopBarId = e05Array[0].startBarId + 6 * bmj;
            e05Array[0].distanceX = 0;
            e05Array[0].distanceY = this.bdd;
            e05Array[1] = new E05();
            // Only the last decimal digit of bqq is shown, though encoding treats every nonzero
            // bqq alike.
            e05Array[1].textStr = (this.bqq % 10).ToString();
            e05Array[1].startBarId = 0;
            e05Array[1].stopBarId = bml.Length;
            e05Array[1].position = E05.TEXT_POSITION_BOTTOMLEFT;
            e05Array[1].distanceX = 2;
            e05Array[1].distanceY = this.bdd;
            e05Array[2] = new E05();
            e05Array[2].textStr = str.Substring(6, 1);
            e05Array[2].startBarId = bml.Length + 6 * bmj - 1;
            e05Array[2].stopBarId = e05Array[2].startBarId + bmn.Length;
            e05Array[2].position = E05.TEXT_POSITION_BOTTOMRIGHT;
            e05Array[2].distanceX = 2;
            e05Array[2].distanceY = this.bdd;
            return e05Array;
        }

        public int getUpceNumberSystem()
        {
            return this.bqq;
        }

        public void setUpceNumberSystem(int upceNumberSystem)
        {
            this.bqq = upceNumberSystem;
        }
    }
}
