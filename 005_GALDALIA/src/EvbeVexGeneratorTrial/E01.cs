using System;

namespace GALDALIA.EvbeVexGeneratorTrial
{
    namespace Supports
    {
        class E01
        {
            private static int SHORTSIZE = 8;
            private static int STR_TYPE_ERROR = 0;
            private static int STR_TYPE_DEC = 1;
            private static int STR_TYPE_HEX = 2;

            private int sign;
            private long[] val;

            public E01()
            {
                sign = 0;
                if (val == null)
                {
                    val = new long[SHORTSIZE];
                }
                Clear();
            }

            public E01(string str)
            {
                sign = 0;
                if (val == null)
                {
                    val = new long[SHORTSIZE];
                }
                Clear();

                int length = str.Length;
                if (length == 0)
                {
                    return;
                }

                // Check the string validation.
                // if the type is error, return

                int type = CheckStringType(str);
                if (type == STR_TYPE_ERROR)
                {
                    return;
                }

                Parse(str, type);
            }

            public E01(string str, Int32 sysType)
            {
                sign = 0;
                if (val == null)
                {
                    val = new long[SHORTSIZE];
                }
                Clear();

                int length = str.Length;
                if (length == 0)
                {
                    return;
                }

                // Check the string validation.
                // if the type is error, return

                int type = CheckStringType(str);
                if (type == STR_TYPE_ERROR)
                {
                    return;
                }
                // Check the string holds hex digits
                // but the input system number is decimal,
                // return an error

                if ((type == STR_TYPE_HEX) && (sysType == STR_TYPE_DEC))
                {
                    return;
                }
                this.Parse(str, sysType);
            }

            public E01(long val)
            {
                this.sign = 0;
                if (this.val == null)
                {
                    this.val = new long[SHORTSIZE];
                }
                this.Clear();
                this.val[SHORTSIZE - 1] = val & 0xffff;
                this.val[SHORTSIZE - 2] = (long)((val >> 16) & 0xffff);
            }

            private void Parse(string str, Int32 sysType)
            {
                str = str.ToUpper();
                if (sysType == STR_TYPE_DEC)
                {
                    E01 base10 = new E01();
                    E01 temp10 = new E01();
                    temp10.val[SHORTSIZE - 1] = 10;

                    for (int i = 0; i < str.Length; i++)
                    {
                        base10 = Supports.E01.mul(base10, temp10);
                        base10.val[SHORTSIZE - 1] += (str[i] - '0');
                    }

                    for (int i = 0; i < SHORTSIZE; i++)
                    {
                        this.val[i] = base10.val[i];
                    }
                }
                else if (sysType == STR_TYPE_HEX)
                {
                    int ary = SHORTSIZE - 1;
                    for (int i = 0; i < str.Length; i++)
                    {
                        int charptr = this.hValue(str[str.Length - i - 1]);
                        this.val[ary] += charptr << ((i % 4) * 4);
                        if (i % 4 == 3)
                        {
                            if (ary == 0)
                            {
                                return;
                            }
                            ary--;
                        }
                    }
                }
            }

            private int hValue(char ch)
            {
                if (ch >= '0' && ch <= '9')
                {
                    return ch - '0';
                }
                else if ((ch >= 'A' && ch <= 'F'))
                {
                    return ((ch - 'A') + 10);
                }
                else if ((ch >= 'a' && ch <= 'f'))
                {
                    return ((ch - 'A') + 10);
                }
                else
                {
                    return 0;
                }
            }

            private void Clear()
            {
                for (int i = 0; i < SHORTSIZE; i++)
                {
                    val[i] = 0;
                }
            }

            private int CheckStringType(string a)
            {
                int Type = STR_TYPE_DEC;
                for (int i = 0; i < a.Length; i++)
                {
                    char ch = a[i];
                    if (ch >= '0' && ch <= '9')
                    {
                        continue;
                    }
                    Type = STR_TYPE_HEX;
                    if ((ch >= 'A' && ch <= 'F') || (ch >= 'a' && ch <= 'f'))
                    {
                        continue;
                    }
                    return STR_TYPE_ERROR;
                }
                return Type;
            }

            public string toString()
            {
                string str = (sign >= 0 ? "0x" : "-0x");
                for (int i = 0; i < SHORTSIZE; i++)
                {
                    long val1 = (val[i] & 0xf000) >> 12;
                    str += (char)(val1 < 0xa ? (val1 + '0') : (val1 + 'A' - 0xa));
                    val1 = (val[i] & 0xf00) >> 8;
                    str += (char)(val1 < 0xa ? (val1 + '0') : (val1 + 'A' - 0xa));
                    val1 = (val[i] & 0xf0) >> 4;
                    str += (char)(val1 < 0xa ? (val1 + '0') : (val1 + 'A' - 0xa));
                    val1 = (val[i] & 0xf);
                    str += (char)(val1 < 0xa ? (val1 + '0') : (val1 + 'A' - 0xa));
                }
                return str;
            }

            public static E01 add(E01 num1, E01 num2)
            {
                E01 result = new E01();
                long c = 0;
                int i;
                long tmp;

                for (i = SHORTSIZE - 1; i > 0; i--)
                {
                    tmp = num1.val[i] + num2.val[i] + c;
                    result.val[i] = (tmp & 0xffff);
                    c = (tmp >> 16) & 0xffff;
                }
                long val = (num1.val[0] + num2.val[0] + c);
                result.val[0] = (val & 0xffff);

                return result;
            }

            public static E01 sub(E01 num1, E01 num2)
            {
                E01 result = new E01();
                long c = 0;
                int i;
                long tmp;

                for (i = SHORTSIZE - 1; i > 0; i--)
                {
                    tmp = num1.val[i] - num2.val[i] - c;
                    result.val[i] = (tmp >= 0 ? tmp : (tmp + 0x10000));
                    c = (tmp >= 0 ? 0 : 1);
                }
                long val = ((num1.val[0]) + num2.val[0] - c);
                result.val[0] = (val >= 0) ? val : (val + 0x10000);

                return result;
            }

            public static int compare(E01 num1, E01 num2)
            {
                for (int i = 0; i < SHORTSIZE; i++)
                {
                    if (num1.val[i] > num2.val[i])
                    {
                        return 1;
                    }
                    if (num1.val[i] < num2.val[i])
                    {
                        return -1;
                    }
                }
                return 0;
            }

            public static E01 mul(E01 num1, E01 num2)
            {
                E01 mulValue = new E01();

                for (int i = 0; i < SHORTSIZE; i++)
                {
                    if (num1.val[i] != 0)
                    {
                        for (int j = 0; j < SHORTSIZE; j++)
                        {
                            if (num2.val[j] != 0)
                            {
                                if (i + j < SHORTSIZE - 1)
                                {
                                    return new E01();
                                }

                                E01 tmpMulowValue = new E01();
                                long val = num1.val[i] * num2.val[j];
                                tmpMulowValue.val[i + j - (SHORTSIZE - 1)] = (val & 0xffff);
                                if ((i + j < SHORTSIZE) && (val > 0xFFFF))
                                {
                                    return new E01();
                                }
                                tmpMulowValue.val[i + j - SHORTSIZE] = ((val >> 16) & 0xffff);
                                mulValue = add(mulValue, tmpMulowValue);
                            }
                        }
                    }
                }

                return mulValue;
            }

            public static E01 div(E01 num1, int num2)
            {
                E01 result = new E01();
                int r = 0;
                for (int i = 0; i < SHORTSIZE; i++)
                {
                    int tmp = (int)(num1.val[i] & 0xffff) + (r << 16);
                    result.val[i] = tmp / num2;
                    r = tmp % num2;
                }
                return result;
            }

            public static int mod(E01 num1, int num2)
            {
                E01 result = new E01();
                int r = 0;
                for (int i = 0; i < SHORTSIZE; i++)
                {
                    int tmp = (int)(num1.val[i] & 0xffff) + (r << 16);
                    result.val[i] = tmp / num2;
                    r = tmp % num2;
                }
                return r;
            }

            public int getInt(int idx) {
                return (int)(val[idx] & 0xffff);
            }
        }

    }
}
