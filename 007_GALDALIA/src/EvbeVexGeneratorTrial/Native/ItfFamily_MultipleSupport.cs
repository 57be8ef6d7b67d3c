/*
 * A15 accepts only a fixed-length value sequence split by one function character and turns it into
 * a pattern through ge, while B01 and B02 append check values and build a single line of readable
 * text.
 */
using GALDALIA.EvbeVexGeneratorTrial.Native;
using GALDALIA.EvbeVexGeneratorTrial.Resources;
using GALDALIA.EvbeVexGeneratorTrial.Supports;

namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    internal class A15 : A13
    {
        private static int firstPartLength = 11;
        private static int secondPartLength = 2;

        public A15()
        {
            ej = 41;
            ev = true;
        }

        /// <summary>
        /// Returns a copy only when the filtered input has 14 values (11, the separator, then 2)
        /// with 0x2A0001 at index 11; any other shape returns null, so callers must treat null as
        /// rejection.
        /// </summary>
        public sealed override int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq, 0x2A0001);
            int[] destValSeq = null;
            if (srcValSeq.Length == firstPartLength + 1 + secondPartLength && srcValSeq[firstPartLength] == 0x2A0001)
            {
                destValSeq = new int[firstPartLength + 1 + secondPartLength];
                System.Array.Copy(srcValSeq, 0, destValSeq, 0, destValSeq.Length);
                
            }
            return destValSeq;
        }

        /// <summary>
        /// The index argument is ignored; the values are converted to a string and handed to ge.
        /// </summary>
        public C04[] translate(int[] codewordSeq, int index)
        {
            string strPattern = F07.convertToString(codewordSeq);
            return ge(strPattern);
        }
    }
}


namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class B01 : B00
    {
        public B01()
        {
            ej = 35;
            ez = A00.ei;
            
        }

        /// <summary>
        /// Applies ml then mk, whereas B02 applies only ml.
        /// </summary>
        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            int[] seq = this.ml(codewordSeq);
            return this.mk(seq);
        }

        /// <summary>
        /// The hasChecksum argument is ignored; the ew field alone decides whether check values are
        /// appended before the text is built.
        /// </summary>
        public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            if (ew)
            {
                msgSeqVal = appendCheckSum(msgSeqVal);
            }

            C05[] strArr = new C05[1];
            strArr[0] = new C05();
            strArr[0].textStr = F07.convertToString(msgSeqVal);
            strArr[0].distanceY = ex;
            return strArr;
        }
    }
}

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class B02 : B00
    {
        public B02()
        {
            ej = 33;
            ez = A00.ei;
            
        }

        public sealed override int[] appendCheckSum(int[] codewordSeq)
        {
            return this.ml(codewordSeq);
        }

        public override C05[] convertToHRI(int[] msgSeqVal, bool hasChecksum)
        {
            if (ew)
            {
                msgSeqVal = appendCheckSum(msgSeqVal);
            }

            C05[] strArr = new C05[1];
            strArr[0] = new C05();
            strArr[0].textStr = F07.convertToString(msgSeqVal);
            strArr[0].distanceY = ex;            
            return strArr;
        }
    }
}
