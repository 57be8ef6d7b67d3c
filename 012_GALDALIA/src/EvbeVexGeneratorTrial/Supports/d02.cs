/*
 * Groups integer constants in an abstract class that declares nothing else, so they are read as
 * D02.NAME. They cover symbology ids plus unit, rotation, bearer bar, quiet zone, error, ECI and
 * FNC1 settings.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Supports
{
    abstract class D02
    {
        /// <summary>
        /// Symbology ids are distinct but not contiguous: no constant takes 6, 17 or 27–29, nothing
        /// lies between 53 and 101, and nothing lies between 105 and 201.
        /// </summary>
        public const int CODABAR = 0;
        public const int CODE11 = 1;
        public const int CODE2OF5 = 2;
        public const int CODE39 = 3;
        public const int CODE39EX = 4;
        public const int CODE93 = 5;

        public const int EAN8 = 7;
        public const int EAN8_2 = 8;
        public const int EAN8_5 = 9;
        public const int EAN13 = 10;
        public const int EAN13_2 = 11;
        public const int EAN13_5 = 12;
        public const int ISBN = 13;
        public const int ISBN_5 = 14;
        public const int ISSN = 15;
        public const int ISSN_2 = 16;
        public const int ITF14 = 18;
        public const int INTERLEAVED25 = 19;
        public const int IDENTCODE = 20;
        public const int LEITCODE = 21;

        public const int CODE128 = 22;
        public const int CODE128A = 23;
        public const int CODE128B = 24;
        public const int CODE128C = 25;
        public const int EAN128 = 26;

        public const int SSCC18 = 30;

        public const int MSI = 31;
        public const int MSI10 = 32;
        public const int MSI11 = 33;
        public const int MSI1010 = 34;
        public const int MSI1110 = 35;

        public const int ONECODE = 36;
        public const int PLANET = 37;
        public const int POSTNET = 38;
        public const int RM4SCC = 39;

        public const int UPCA = 40;
        public const int UPCA_2 = 41;
        public const int UPCA_5 = 42;
        public const int UPCE = 43;
        public const int UPCE_2 = 44;
        public const int UPCE_5 = 45;
        public const int ISBN_2 = 46;
        public const int ISSN_5 = 47;

        /// <summary>
        /// The six RSS ids occupy 48–53, directly after the UPC, ISBN and ISSN block.
        /// </summary>
        public const int RSS14 = 48;
        public const int RSS14STACKED = 49;
        public const int RSS14STACKEDOMNI = 50;
        public const int RSSLIMITED = 51;
        public const int RSSEXPANDED = 52;
        public const int RSSEXPANDEDSTACKED = 53;

        /// <summary>
        /// Two-dimensional ids start at 101 and composite ids at 201, well apart from the linear
        /// ids.
        /// </summary>
        public const int PDF417 = 101;
        public const int DATAMATRIX = 102;
        public const int QRCODE = 103;
        public const int MICROPDF417 = 104;
        public const int MICROQRCODE = 105;

        public const int COMPOSITE_CCA = 201;
        public const int COMPOSITE_CCB = 202;
        public const int COMPOSITE_CCC = 203;


        /// <summary>
        /// Each of these setting groups restarts at 0, so a value only has meaning within its own
        /// group.
        /// </summary>
        public const int UOM_PIXEL = 0;
        public const int UOM_CM = 1;
        public const int UOM_INCH = 2;

        public const int ANGLE_0 = 0;
        public const int ANGLE_90 = 1;
        public const int ANGLE_180 = 2;
        public const int ANGLE_270 = 3;

        /// <summary>
        /// Bearer bar and quiet zone settings reserve -1 for unspecified, below their 0–2 range.
        /// </summary>
        public const int BEARERBAR_UNSPECIFIED = -1;
        public const int BEARERBAR_NONE = 0;
        public const int BEARERBAR_FRAME = 1;
        public const int BEARERBAR_TOPBOTTOM = 2;

        public const int QUIETZONE_UNSPECIFIED = -1;
        public const int QUIETZONE_NONE = 0;
        public const int QUIETZONE_ROUND = 1;
        public const int QUIETZONE_LEFTRIGHT = 2;


        /// <summary>
        /// ERR_NONE is 0, and every other error code is positive and distinct from the rest.
        /// </summary>
        public const int ERR_NONE = 0;
        public const int ERR_UNACCEPTABLE_CHARACTER = 1;
        public const int ERR_INVALID_DATA_LENGTH = 2;
        public const int ERR_INVALID_DATA_INPUT = 3;

        public const int ERR_INVALID_DIMENSION_CFG = 16;
        public const int ERR_INVALID_BARCODE_DIMENSION_INPUT = 32;

        public const int ERR_DATA_ENCODE_FAILED = 256;
        public const int ERR_NO_VALID_SPEC = 4096;

        public const int ERR_UNSUPPORT_IMAGE_FORMAT = 65536;
        public const int ERR_PRINT_IMAGE_FAILED = 65537;
        public const int ERR_UNDEFINED = 1073741823;

        /// <summary>
        /// ECI_UNSPECIFIED (-1) lies outside 0 to ECI_MAX_VALUE, so it cannot collide with any
        /// value in that range.
        /// </summary>
        public const int ECI_UNSPECIFIED = -1;
        public const int ECI_MAX_VALUE = 999999;
        public const int ECI_DEFAULT = 3;


        /// <summary>
        /// The FNC1 position setting takes 0 for none, then 1 or 2.
        /// </summary>
        public const int FNC1_NONE = 0;
        public const int FNC1_1ST_POS = 1;
        public const int FNC1_2ND_POS = 2;
    }
}
