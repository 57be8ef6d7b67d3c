using System;

namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class E05 : E03
    {
		private const int dataLength = 13;

        public E05()
        {
            ej = 18;
            ez = Native.A00.ei;
            fa = Native.A00.ei;
            fb = Native.A00.eh;
            fc = Native.A00.eh;
            fd = 2;
            fe = 1;
        }

        public override int[] validate(int[] srcValSeq)
        {
            srcValSeq = A01.filterFunctionCharacter(srcValSeq);

            int[] destValSeq = null;
            if (srcValSeq.Length == 13)
            {
                destValSeq = new int[13];
                Array.Copy(srcValSeq, 0, destValSeq, 0, 13);
            }
            return destValSeq;
        }
        
        public sealed override int[] appendCheckSum(int[] srcValSeq)
        {     
            int len = srcValSeq.Length;
            int sum = 0;
            for (int i = 0; i < len; i++)
            {
                int t = srcValSeq[len - 1 - i];			    
                int weight = (i % 2 == 0) ? 3 : 1;
                if (t >= '0' && t <= '9')
                {
                    sum += (t - '0') * weight;
                }
            }
            sum = (10 - (sum % 10)) % 10;
            return F07.appendChecksum(srcValSeq, (sum + '0'));
        }
    }
}
