namespace calriVio.Core.iPhoneConnector
{
    /// <summary>
    /// Describes levels of FileSystem access that an application has been granted.
    /// </summary>
    public enum FileSystemAccess
    {
        /// <summary>
        /// Can use any path and call any AmFileagent command.
        /// </summary>
        All,
        /// <summary>
        /// Can only reference files with paths relative to 'Documents'.  Cannot call Erase, Rename, or MoveItem.
        /// </summary>
        Standard,
        /// <summary>
        /// Can use any path and call any AmFileagent command, unless rootfs is not available
        /// in which case can only reference files with paths relative to 'Documents'.  Cannot
        /// call Erase, Rename, or MoveItem.  All paths used in such a case must already be fully canonicalized
        /// as AmFileagent won't canonicalize them.
        /// </summary>
        RootIfAvailable,
        /// <summary>
        /// The media folder that the file service (AFC) opens on every device.
        /// </summary>
        Afc
    }
}
