namespace GALDALIA.NetWinBarcodeGeneratorTrial.Native
{
    internal class A01
    {
        public static A00 GetBarcodeEncode(int type)
        {
            switch (type)
            {
                case 0:
                    return new Resources.C00();
                case 1:
                    return new Supports.G00();
                case 2:
                    return new Resources.B03();
                case 3:
                    return new B00();
                case 4:
                    return new B01();
                case 5:
                    return new B02();
                case 7:
                    return new Supports.A08();
                case 8:
                    return new Supports.A09();
                case 9:
                    return new Supports.A018();
                case 10:
                    return new Supports.A01();
                case 11:
                    return new Supports.A02();
                case 12:
                    return new Supports.A014();
                case 13:
                    return new Supports.A03();
                case 46:
                    return new Supports.A04();
                case 14:
                    return new Supports.A017();
                case 15:
                    return new Supports.A07();
                case 16:
                    return new Supports.A015();
                case 47:
                    return new Supports.A012();
                case 18:
                    return new Resources.B02();
                case 19:
                    return new Resources.B00();
                case 20:
                    return new Resources.B04();
                case 21:
                    return new Resources.B01();
                case 22:
                    return new A06();
                case 23:
                    return new A03();
                case 24:
                    return new A02();
                case 25:
                    return new A07();
                case 26:
                    return new A05();
                case 31:
                    return new D00();
                case 32:
                    return new D04();
                case 33:
                    return new D02();
                case 34:
                    return new D03();
                case 35:
                    return new D01();
                case 36:
                    return new Supports.D02();
                case 37:
                    return new Supports.D01();
                case 38:
                    return new Supports.D03();
                case 39:
                    return new Supports.D00();
                case 40:
                    return new Supports.A011();
                case 41:
                    return new Supports.A013();
                case 42:
                    return new Supports.A010();
                case 43:
                    return new Supports.A05();
                case 44:
                    return new Supports.A06();
                case 45:
                    return new Supports.A016();
                case 48:
                    return new Supports.I04();
                case 49:
                    return new Supports.I07();
                case 50:
                    return new Supports.I05();
#if WITH_1D_ENCODERS
                case 51:
                    return new Supports.I00();
#endif
                case 52:
                    return new Supports.I010();
                case 53:
                    return new Supports.I09();
#if WITH_2D_ENCODERS
                case 201:
                    return new Supports.F05();
#endif
#if WITH_2D_ENCODERS
                case 202:
                    return new Supports.F04();
#endif
#if WITH_2D_ENCODERS
                case 203:
                    return new Supports.F03();
#endif
                case 101:
                    return new Supports.C03();
                case 102:
                    return new Supports.E00();
                case 103:
                    return new Supports.B05();
                case 104:
                    return new Supports.C04();
                case 105:
                    return new Supports.B06();
                default:
                    return null;
            }
        }
    }
}
