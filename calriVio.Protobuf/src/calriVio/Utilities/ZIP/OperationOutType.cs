namespace calriVio.Utilities.ZIP
{
    /// <summary>
    /// Archive formats for FolderToPackTool's compress methods. FolderToPackTool casts the number
    /// to SevenZip's OutArchiveFormat, so each value is that enum's number of the format named in
    /// its comment (SevenZip 0, Zip 1, GZip 2, BZip2 3, Tar 4, XZ 5).
    /// </summary>
    public enum OperationOutType
    {
        /// <summary>7z: the single-category backups.</summary>
        Siginle = 0,

        /// <summary>Zip: the Android .bak backup.</summary>
        Part2 = 1,

        /// <summary>Tar.</summary>
        Tar = 4,

        /// <summary>Tar: the app package, read back as OperationInType.Tgz.</summary>
        FileStream = 4
    }
}
