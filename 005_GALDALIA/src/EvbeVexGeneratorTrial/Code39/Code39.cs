using System.Drawing.Imaging;
using System.Web.UI;
using System.Windows.Forms;

using bcgTrialString = GALDALIA.NetWinBarcodeGeneratorTrial.Resources;
using GALDALIA.NetWinBarcodeGeneratorTrial.Native;
namespace GALDALIA.EvbeVexGeneratorTrial.Code39
{
    /// <summary>
    /// The Barcode UnitofMeasurement enumeration is used to
    /// parameterize the UnitofMeasurement setting of BCGControl.
    /// </summary>
    public enum UnitofMeasurement
    {
        /// <summary>
        /// Barcode UOM = Pixel.
        /// </summary>
        Pixel = 0,

        /// <summary>
        /// Barcode UOM = Centimeter.
        /// </summary>
        Cm = 1,

        /// <summary>
        /// Barcode UOM = Inch.
        /// </summary>
        Inch = 2
    }

    /// <summary>
    /// The Barcode Rotation enumeration is used to
    /// parameterize the Rotation setting of BCGControl.
    /// </summary>
    public enum Rotation
    {
        /// <summary>
        /// Barcode Rotation = Down.
        /// </summary>
        RotateDown = 0,

        /// <summary>
        /// Barcode Rotation = Right.
        /// </summary>
        RotateRight = 1,

        /// <summary>
        /// Barcode Rotation = Up.
        /// </summary>
        RotateUp = 2,

        /// <summary>
        /// Barcode Rotation = Left.
        /// </summary>
        RotateLeft = 3
    }

    /// <summary>
    /// The Barcode LinearType enumeration is used to
    /// parameterize the LinearType setting of BCGControl.
    /// </summary>
    public enum LinearType
    {
        /// <summary>
        /// Barcode encode = Code39.
        /// Valid input characters include A-Z, 0-9, space, dollar
        /// sign($), slash, (/), hyphen(-), full stop(.) and plus sign(+).
        /// You can alternatively use asterisk(*) to represent start/stop characters.
        /// </summary>
        Code39 = 4,
    }
}
