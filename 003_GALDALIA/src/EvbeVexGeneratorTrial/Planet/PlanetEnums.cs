/*
 * Declares the Planet drop-down enums for barcode type, rotation direction and measurement unit.
 */
namespace GALDALIA.EvbeVexGeneratorTrial.Planet
{
    #region "DropDownList Constants"

    public enum LinearType { Planet = 12 }
    public enum Rotation { RotateDown, RotateRight, RotateUp, RotateLeft }
    public enum UnitofMeasurement { Pixel, Cm, Inch }

    #endregion
}
