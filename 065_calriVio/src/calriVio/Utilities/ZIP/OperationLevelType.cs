namespace calriVio.Utilities.ZIP
{
    /// <summary>
    /// Compression levels for FolderToPackTool.CompressFolder. FolderToPackTool casts the number to
    /// SevenZip's CompressionLevel, so each value is that enum's number of the level of the same
    /// name (Low 2, High 4).
    /// </summary>
    public enum OperationLevelType
    {
        /// <summary>The app package (AppTransPackageService.MakePackage).</summary>
        Low = 2,

        /// <summary>The level CompressFolder uses when the caller names none.</summary>
        High = 4
    }
}
