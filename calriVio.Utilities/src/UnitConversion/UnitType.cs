namespace calriVio.Utilities.UnitConversion
{
    /// <summary>
    /// Size units, smallest first. Byte and B both mean bytes; Auto lets UnitTool choose.
    /// </summary>
    public enum UnitType
    {
        Auto,
        Byte,
        B,
        KB,
        MB,
        GB,
        TB
    }
}
