/*
 * Base for the composite generators F03 and F04. It records the linear symbology through
 * LinearType and keeps the second message from convertCodeword in ccMessageSeq for the subclasses'
 * 2D part. For the EAN128 type only, it rebuilds the main message and computes a checksum; for
 * other types both steps return the data unchanged. getColumnCount and createLinearGenerator turn
 * the internal type into a column count and a generator for subclasses, while the base drawing
 * methods return null.
 */
using System;
using GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Supports
{
    internal class F02 : A00
    {
        public F02()
            : base()
        {
            this.linearType = 0;
            this.ccMessageSeq = null;
        }
        /// <summary>
        /// Accepts every single value; the array overload filters through
        /// C01.filterFunctionCharacter.
        /// </summary>
        protected override bool validate(int aCharVal)
        {
            return true;
        }
        public override int[] validate(int[] srcValSeq)
        {
            return C01.filterFunctionCharacter(srcValSeq);
        }
        public override int[] convertCodeword(C01 userInput)
        {
            // Subclasses' translate2D reads ccMessageSeq, so this call must come first.
            ccMessageSeq = userInput.getValidCCMsg();
            if (linearType != TYPE_EAN128)
            {
                return userInput.getValidMsgValSeq(true);
            }

            int[] tmpSeq = userInput.getValidMsgValSeq(true);
            int[] tmpSeq2 = new int[tmpSeq.Length];

            int count = 0;
            int i;
            // Drops values from 1704194 to 1704199 and from 1704210 to 1704215, keeping all others
            // in order.
            for (i = 0; i < tmpSeq.Length; ++i)
            {
                if (tmpSeq[i] >= 1704194 && tmpSeq[i] <= 1704199)
                {
                    continue;
                }
                else if (tmpSeq[i] >= 1704210 && tmpSeq[i] <= 1704215)
                {
                    continue;
                }
                else if (tmpSeq[i] == 1704224)
                {
                    tmpSeq2[count++] = 1704224;
                }
                else
                {
                    tmpSeq2[count++] = tmpSeq[i];
                }
            }

            tmpSeq = new int[count];
            Array.Copy(tmpSeq2, 0, tmpSeq, 0, count);

            int[] srcSeq = Native.A04.bld(tmpSeq, true);
            // The extra last slot receives a value picked from the code set active after the last
            // value; for classes other than those tested below it stays 0.
            int[] resultSeq = new int[srcSeq.Length + 1];
            Array.Copy(srcSeq, 0, resultSeq, 0, srcSeq.Length);

            int cset = getCodeSet(srcSeq);
            // Example: if getCodeSet returns 1, F04 appends 99 while F03 appends 101.
            if ((this is F05) || (this is F04))
            {
                if (cset == 0)
                {
                    resultSeq[srcSeq.Length] = 100;
                }
                else if (cset == 1)
                {
                    resultSeq[srcSeq.Length] = 99;
                }
                else if (cset == 2)
                {
                    resultSeq[srcSeq.Length] = 101;
                }
            }
            else if (this is F03)
            {
                if (cset == 0)
                {
                    resultSeq[srcSeq.Length] = 99;
                }
                else if (cset == 1)
                {
                    resultSeq[srcSeq.Length] = 101;
                }
                else if (cset == 2)
                {
                    resultSeq[srcSeq.Length] = 100;
                }
            }

            return resultSeq;
        }
        public override int[] appendCheckSum(int[] codewordSeq)
        {
            if (linearType != TYPE_EAN128)
            {
                return codewordSeq;
            }

            int[] tmpCwSeq = new int[codewordSeq.Length];

            int i;
            for (i = 0; i < codewordSeq.Length; ++i)
            {
                // Values in both function ranges count as 102 in the sum.
                if ((codewordSeq[i] >= 1704194 && codewordSeq[i] <= 1704199) || (codewordSeq[i] >= 1704210 && codewordSeq[i] <= 1704215))
                {
                    tmpCwSeq[i] = 102;
                }
                else
                {
                    tmpCwSeq[i] = codewordSeq[i];
                }
            }

            //counting
            int result = codewordSeq[0];
            // The first value counts with weight 1 and each later value with its position as
            // weight, then mod 103. Example: {104, 33, 34} gives 104 + 33 + 2·34 = 205, and 205 %
            // 103 = 102.
            for (int j = 1; j < tmpCwSeq.Length; ++j)
            {
                result += j * tmpCwSeq[j];
            }
            result %= 103;

            return Native.F00.appendChecksum(codewordSeq, result);
        }
        public override Native.E04[] translate(int[] codewordSeq)
        {
            return null;
        }
        public override Native.E04[][] encodeCodewordsToBarMatrix(int[] codewordSeq)
        {
            return null;
        }
        public override E05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            return null;
        }
        /// <summary>
        /// Takes an internal TYPE value and returns 2, 3 or 4, or 0 for TYPE_UNDEF and anything
        /// else, which F04 treats as unsupported. Example: TYPE_UPCE (2) gives 2, TYPE_EAN8 (4)
        /// gives 3, TYPE_EAN128 (11) gives 4.
        /// </summary>
        protected int getColumnCount(int aSysMode)
        {
            switch (aSysMode)
            {
                case 2:
                case 6:
                case 7:
                    return 2;
                case 4:
                case 8:
                    return 3;
                case 1:
                case 3:
                case 5:
                case 9:
                case 10:
                case 11:
                    return 4;
            }
            return 0;
        }
        /// <summary>
        /// Makes a new generator on each call; an unknown type gives null, which every caller shown
        /// checks before use.
        /// </summary>
        protected Native.A00 createLinearGenerator(int aTypeVal)
        {
            Native.A00 bcGen = null;
            switch (aTypeVal)
            {
                case TYPE_UPCA:
                    bcGen = (A00)new A011();
                    break;
                case TYPE_UPCE:
                    bcGen = (A00)new A05();
                    break;
                case TYPE_EAN13:
                    bcGen = (A00)new A01();
                    break;
                case TYPE_EAN8:
                    bcGen = (A00)new A08();
                    break;
                case TYPE_RSS14:
                    bcGen = (A00)new I04();
                    break;
                case TYPE_RSS14STACKED:
                    bcGen = (A00)new I07();
                    break;
                case TYPE_RSS14STACKEDOMNI:
                    bcGen = (A00)new I05();
                    break;
                case TYPE_RSSLIMITED:
                    bcGen = new I00();
                    break;
                case TYPE_RSSEXPANDED:
                    bcGen = (A00)new I010();
                    break;
                case TYPE_RSSEXPANDEDSTACKED:
                    bcGen = (A00)new I09();
                    break;
                case TYPE_EAN128:
                    bcGen = new Native.A05();
                    break;
                default:
                    return null;
            }
            return bcGen;
        }
        public int LinearType
        {
            set
            {
                // Stores the internal TYPE constant for an outside code number, so the getter
                // returns a different number from the one set. Example: setting 26 stores
                // TYPE_EAN128 and reads back as 11; unknown numbers give TYPE_UNDEF.
                switch (value)
                {
                    case 40:
                        linearType = TYPE_UPCA;
                        break;
                    case 43:
                        linearType = TYPE_UPCE;
                        break;
                    case 10:
                        linearType = TYPE_EAN13;
                        break;
                    case 7:
                        linearType = TYPE_EAN8;
                        break;
                    case 48:
                        linearType = TYPE_RSS14;
                        break;
                    case 49:
                        linearType = TYPE_RSS14STACKED;
                        break;
                    case 50:
                        linearType = TYPE_RSS14STACKEDOMNI;
                        break;
                    case 51:
                        linearType = TYPE_RSSLIMITED;
                        break;
                    case 52:
                        linearType = TYPE_RSSEXPANDED;
                        break;
                    case 53:
                        linearType = TYPE_RSSEXPANDEDSTACKED;
                        break;
                    case 26:
                        linearType = TYPE_EAN128;
                        break;
                    default:
                        linearType = 0;
                        break;
                }
            }
            get { return this.linearType; }
        }
        /// <summary>
        /// Follows the sequence left to right: 103, 104 and 105 set 0, 1 and 2, and 99, 100 and 101
        /// move to 2, 1 and 0; other values leave the set alone. Example: {104, 40, 99, 12} ends in
        /// set 2.
        /// </summary>
        private int getCodeSet(int[] ccbData)
        {
            int cset = 0;

            for (int i = 0; i < ccbData.Length; ++i)
            {
                if (ccbData[i] == 103)
                {
                    cset = 0;
                }
                else if (ccbData[i] == 104)
                {
                    cset = 1;
                }
                else if (ccbData[i] == 105)
                {
                    cset = 2;
                }
                else if (ccbData[i] == 99)
                {
                    if (cset == 0 || cset == 1)
                    {
                        cset = 2;
                    }
                }
                else if (ccbData[i] == 100)
                {
                    if (cset == 0 || cset == 2)
                    {
                        cset = 1;
                    }
                }
                else if (ccbData[i] == 101)
                {
                    if (cset == 1 || cset == 2)
                    {
                        cset = 0;
                    }
                }
            }

            return cset;
        }
        /// <summary>
        /// Subclasses set each 2D module's height to 1 divided by this; a ratio of 0.5 gives height
        /// 2.
        /// </summary>
        public float CCXtoYRatio
        {
            set { this.ccXtoYRatio = value; }
            get { return this.ccXtoYRatio; }
        }

        public const int TYPE_UNDEF = 0;
        public const int TYPE_UPCA = 1;
        public const int TYPE_UPCE = 2;
        public const int TYPE_EAN13 = 3;
        public const int TYPE_EAN8 = 4;
        public const int TYPE_RSS14 = 5;
        public const int TYPE_RSS14STACKED = 6;
        public const int TYPE_RSS14STACKEDOMNI = 7;
        public const int TYPE_RSSLIMITED = 8;
        public const int TYPE_RSSEXPANDED = 9;
        public const int TYPE_RSSEXPANDEDSTACKED = 10;
        public const int TYPE_EAN128 = 11;

        private int linearType;
        private float ccXtoYRatio;
        protected int[] ccMessageSeq;
    }
}
