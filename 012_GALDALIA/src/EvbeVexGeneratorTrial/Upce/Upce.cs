namespace GALDALIA.EvbeVexGeneratorTrial.Upce
{
    #region LinearType and Rotation Enums
    /// <summary>
    /// Barcode type.
    /// </summary>
    public enum LinearType
    {
        /// <summary>
        /// UPC-E
        /// </summary>
        Upce = 9
    }
    /// <summary>
    /// Rotation orientation.
    /// </summary>
    public enum Rotation
    {
        RotateDown = 0  ,
        RotateRight = 1 ,
        RotateUp = 2    ,
        RotateLeft =3
    }
    /// <summary>
    /// Unit of measurement.
    /// </summary>
    public enum UnitofMeasurement
    {
        Pixel = 0   ,
        Cm = 1      ,
        Inch = 2
    }
    #endregion
}

namespace GALDALIA.NetWinBarcodeGeneratorTrial.Upce
{
    #region LinearType and Rotation Enums
    /// <summary>
    /// Barcode type.
    /// </summary>
    public enum LinearType
    {
        /// <summary>
        /// UPC-E
        /// </summary>
        Upce = 9
    }
    /// <summary>
    /// Rotation orientation.
    /// </summary>
    public enum Rotation
    {
        RotateDown = 0  ,
        RotateRight = 1 ,
        RotateUp = 2    ,
        RotateLeft =3
    }
    /// <summary>
    /// Unit of measurement.
    /// </summary>
    public enum UnitofMeasurement
    {
        Pixel = 0   ,
        Cm = 1      ,
        Inch = 2
    }
    #endregion
}
