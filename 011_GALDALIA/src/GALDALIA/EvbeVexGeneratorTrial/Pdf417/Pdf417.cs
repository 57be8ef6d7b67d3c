namespace GALDALIA.EvbeVexGeneratorTrial.Pdf417
{    
    /// <summary>
    /// Internal Enum Definition for Pdf417 Encoding Mode
    /// </summary>
    public enum Pdf417EncodingMode
    {
        Automatic = 0,
        Text = 1,
        Binary = 2,
        Numeric = 3
    }
    /// <summary>
    /// Internal Enum Definition for Pdf417 Error Correct Level
    /// </summary>
    public enum Pdf417ECL
    {
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8
    }
    /// <summary>
    /// Internal Enum Definition for Barcode Rotation
    /// </summary>
    public enum Rotation
    {
        RotateDown = 0,
        RotateRight = 1,
        RotateUp = 2,
        RotateLeft = 3
    }
    /// <summary>
    /// Internal Enum Definition for Unit of Measurement
    /// </summary>
    public enum UnitofMeasurement
    {
        Pixel = 0,
        Cm = 1,
        Inch = 2
    }
}
