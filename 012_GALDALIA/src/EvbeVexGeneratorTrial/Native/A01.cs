/*
 * Maps an integer type-key to a newly constructed coder that derives from A00, choosing the class
 * with one switch. Each call builds a new object, so a setting a caller changes on one returned
 * coder does not carry over to the next call for the same key. The keys are not contiguous, and a
 * key without a case yields null rather than an exception, so callers must test the result before
 * use. Coders whose code is shown here set typeInfo to their own key in their constructors: A05 to
 * 13, A06 to 46, D00 to 1 and Resources.F00 to 51.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Native
{
    /// <summary>
    /// Creates the coder for a barcode type-key.
    /// </summary>
    /// <permission cref="System.Security.Permissions.SecurityPermission">
    ///     public
    /// </permission>
    internal class A01
    {
        /// <summary>
        /// From the barcode type-key get the coder.
        /// </summary>
        /// <param name="type">
        /// The type-key of the barcode.
        /// </param>
        /// <returns>
        /// the coder.
        /// </returns>
        public static A00 GetBarcodeEncode(int type)
        {
            // A C# switch matches case labels by value, not by order, so keys listed out of
            // sequence, such as 46 and 47, behave as if sorted, and adding a key that is already
            // present will not compile.
            switch (type)
            {
                case 0:
                    return new Supports.F00();
                case 1:
                    return new Resources.D00();
                case 2:
                    return new Supports.E06();
                case 3:
                    return new Resources.G00();
                case 4:
                    return new Resources.G01();
                case 5:
                    return new Resources.G02();
                // Key 6 has no case, so it falls to the default and returns null; the same holds
                // for 17, for 27 to 30, for negative keys and for every key above 53 except 101 to
                // 105 and 201 to 203.
                case 7:
                    return new A10();
                case 8:
                    return new A11();
                case 9:
                    return new C00();
                case 10:
                    return new A03();
                case 11:
                    return new A04();
                case 12:
                    return new A16();
                case 13:
                    return new A05();
                case 46:
                    return new A06();
                case 14:
                    return new B00();
                case 15:
                    return new A09();
                case 16:
                    return new A17();
                case 47:
                    return new A14();
                case 18:
                    return new Supports.E05();
                case 19:
                    return new Supports.E03();
                case 20:
                    return new Supports.E07();
                case 21:
                    return new Supports.E04();
                case 22:
                    // This unqualified F00 cannot resolve to Resources.F00, which key 51 uses,
                    // because Resources is not imported here, so it is a different class; likewise
                    // B00 at key 14 differs from Supports.B00 at key 31 and from Resources.B00 at
                    // key 102.
                    return new F00();
                case 23:
                    return new F03();
                case 24:
                    return new F02();
                case 25:
                    return new F01();
                case 26:
                    return new F05();
                case 31:
                    return new Supports.B00();
                case 32:
                    return new Supports.B04();
                case 33:
                    return new Supports.B02();
                case 34:
                    return new Supports.B03();
                case 35:
                    return new Supports.B01();
                case 36:
                    return new Resources.A02();
                case 37:
                    return new Resources.A01();
                case 38:
                    return new Resources.A03();
                case 39:
                    return new Resources.A00();
                case 40:
                    return new A13();
                case 41:
                    return new A15();
                case 42:
                    return new A12();
                case 43:
                    return new A07();
                case 44:
                    return new A08();
                case 45:
                    return new A18();
                case 48:
                    return new Resources.F04();
                case 49:
                    return new Resources.F07();
                case 50:
                    return new Resources.F05();
                case 51:
                    return new Resources.F00();
                case 52:
                    return new Resources.F11();
                case 53:
                    return new Resources.F09();
                case 201:
                    return new Resources.C05();
                case 202:
                    return new Resources.C04();
                case 203:
                    return new Resources.C03();
                case 101:
                    return new E03();
                case 102:
                    return new Resources.B00();
                case 103:
                    return new D05();
                case 104:
                    return new E04();
                case 105:
                    return new D06();
                default: // return null.
                    return null;
            }
        }
    }
}
