namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    internal class E01
    {
        private static int size = 8;
        private static int typeInvalid = 0;
        private static int typeDecimal = 1;
        private static int typeHex = 2;

        private int sign;
        private long[] words;

        public E01()
        {
            sign = 0;
            if (words == null)
            {
                words = new long[size];
            }
            clear();
        }

        public E01(string str)
        {
            sign = 0;
            if (words == null)
            {
                words = new long[size];
            }
            clear();

            int strLen = str.Length;
            if (strLen == 0)
            {
                return;
            }

            int type = detectType(str);
            if (type == typeInvalid)
            {
                return;
            }
            parse(str, type);
        }

        public E01(string str, int sysType)
        {
            sign = 0;
            if (words == null)
            {
                words = new long[size];
            }
            clear();

            int strLen = str.Length;
            if (strLen == 0)
            {
                return;
            }

            int type = detectType(str);
            if (type == typeInvalid)
            {
                return;
            }
            if (type == typeHex && sysType == typeDecimal)
            {
                return;
            }
            parse(str, sysType);
        }

        public E01(long val)
        {
            sign = 0;
            if (words == null)
            {
                words = new long[size];
            }
            clear();
            words[size - 1] = val & (long)0x0000FFFF;
            words[size - 2] = (val >> 16) & (long)0x0000FFFF;
        }

        private void parse(string a, int b)
        {
            a = a.ToUpper();
            if (b == typeDecimal)
            {
                E01 n = new E01();
                E01 n_T = new E01();
                n_T.words[size - 1] = 10;
                for (int i = 0; i < a.Length; i++)
                {
                    n = mul(n, n_T);
                    n.words[size - 1] += a[i] - '0';
                }

                for (int i = 0; i < size; i++)
                {
                    words[i] = n.words[i];
                }

                return;
            }

            if (b == typeHex)
            {
                int m = size - 1;
                for (int i = 0; i < a.Length; i++)
                {
                    int n = hexDigit(a[a.Length - i - 1]);
                    words[m] += n << (i % 4) * 4;
                    if (i % 4 == 3)
                    {
                        if (m == 0)
                        {
                            return;
                        }
                        m--;
                    }
                }
            }
        }

        private int hexDigit(char a)
        {
            if (a >= '0' && a <= '9')
            {
                return a - '0';
            }
            if (a >= 'A' && a <= 'F')
            {
                return a - 'A' + 10;
            }
            if (a >= 'a' && a <= 'f')
            {
                return a - 'A' + 10;
            }
            return 0;
        }

        private void clear()
        {
            for (int i = 0; i < size; i++)
                words[i] = 0;
        }

        private int detectType(string a)
        {
            int result = typeDecimal;
            for (int i = 0; i < a.Length; i++)
            {
                char a_Sub = a[i];
                if (a_Sub < '0' || a_Sub > '9')
                {
                    result = typeHex;
                    if (a_Sub < 'A' || (a_Sub > 'F' && a_Sub < 'a') || a_Sub > 'f')
                    {
                        return typeInvalid;
                    }
                }
            }

            return result;
        }

        public string toString()
        {
            string r = (sign >= 0 ? "0x" : "-0x");
            for (int i = 0; i < size; i++)
            {
                long t = (words[i] & (long)0x0000F000) >> 12;
                r += (char)(t < 10 ? 48 + t : 65 + t - 10);

                t = (words[i] & (long)0x00000F00) >> 8;
                r += (char)(t < 10 ? 48 + t : 65 + t - 10);

                t = (words[i] & (long)0x000000F0) >> 4;
                r += (char)(t < 10 ? 48 + t : 65 + t - 10);

                t = (words[i] & (long)0x0000000F);
                r += (char)(t < 10 ? 48 + t : 65 + t - 10);
            }

            return r;
        }

        public static E01 add(E01 num1, E01 num2)
        {
            E01 ret = new E01();
            long carry = 0;

            int i;
            for (i = size - 1; i > 0; i--)
            {
                long val = num1.words[i] + num2.words[i] + carry;
                ret.words[i] = val & (long)0x0000FFFF;
                carry = (val >> 16) & (long)0x0000FFFF;
            }

            {
                long val = num1.words[0] + num2.words[0] + carry;
                ret.words[0] = val & (long)0x0000FFFF;
            }

            return ret;
        }

        public static E01 sub(E01 num1, E01 num2)
        {
            E01 ret = new E01();
            long carry = 0;

            int i;
            for (i = size - 1; i > 0; i--)
            {
                long val = num1.words[i] - num2.words[i] - carry;
                ret.words[i] = (val >= 0) ? val : val + 0x10000;
                carry = (val >= 0) ? 0 : 1;
            }

            {
                long val = num1.words[0] + num2.words[0] - carry;
                ret.words[0] = (val >= 0) ? val : val + 0x10000;
            }

            return ret;
        }

        public static int compare(E01 num1, E01 num2)
        {
            for (int i = 0; i < size; i++)
            {
                if (num1.words[i] > num2.words[i])
                {
                    return 1;
                }
                if (num1.words[i] < num2.words[i])
                {
                    return -1;
                }
            }
            return 0;
        }

        public static E01 mul(E01 num1, E01 num2)
        {
            E01 ret = new E01();

            for (int i = 0; i < size; i++)
            {
                if (num1.words[i] != 0)
                {
                    for (int j = 0; j < size; j++)
                    {
                        if (num2.words[j] != 0)
                        {
                            if (i + j < size - 1)
                            {
                                return new E01();
                            }

                            E01 tmp = new E01();
                            long val = num1.words[i] * num2.words[j];
                            tmp.words[i + j - (size - 1)] = val & (long)0x0000FFFF;

                            if (i + j < size && val > 0xFFFF)
                            {
                                return new E01();
                            }
                            tmp.words[i + j - size] = (val >> 16) & (long)0x0000FFFF;

                            ret = add(ret, tmp);
                        }
                    }
                }
            }

            return ret;
        }

        public static E01 div(E01 num1, int num2)
        {
            E01 ret = new E01();
            int remain = 0;

            for (int i = 0; i < size; i++)
            {
                int tmp = (int)(num1.words[i] & (long)0x0000FFFF) + (remain << 16);
                ret.words[i] = (tmp / num2);
                remain = tmp % num2;
            }

            return ret;
        }

        public static int mod(E01 num1, int num2)
        {
            E01 ret = new E01();
            int remain = 0;

            for (int i = 0; i < size; i++)
            {
                int tmp = (int)(num1.words[i] & (long)0x0000FFFF) + (remain << 16);
                ret.words[i] = (tmp / num2);
                remain = tmp % num2;
            }

            return remain;
        }

        public int getInt(int idx)
        {
            return (int)(words[idx] & (long)0x0000FFFF);
        }
    }
}
