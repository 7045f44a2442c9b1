namespace calriVio.Utilities.ZIP
{
    /// <summary>Compression levels for FolderToPackTool.CompressFolder.</summary>
    public enum OperationLevelType
    {
        /// <summary>Packs fast (SevenZip's Fast level): the app package (AppTransPackageService.MakePackage).</summary>
        Low,

        /// <summary>SevenZip's High level, the one CompressFolder uses when the caller names none.</summary>
        High
    }
}
