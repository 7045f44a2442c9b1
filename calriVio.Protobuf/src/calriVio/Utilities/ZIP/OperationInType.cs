namespace calriVio.Utilities.ZIP
{
    /// <summary>
    /// Archive formats for FolderToPackTool.Extration. FolderToPackTool casts the number to
    /// SevenZip's InArchiveFormat, so each value is that enum's number of the format named in its
    /// comment (SevenZip 0, Tar 16, Zip 19).
    /// </summary>
    public enum OperationInType
    {
        /// <summary>7z: the single-category backups (OperationOutType.Siginle).</summary>
        Siginle = 0,

        /// <summary>Tar.</summary>
        Tar = 16,

        /// <summary>Tar: the app package (OperationOutType.FileStream).</summary>
        Tgz = 16,

        /// <summary>Zip: the driver package.</summary>
        NormalDriver = 19
    }
}
