namespace calriVio.Core.iPhoneConnector
{
    /// <summary>
    /// Describes what kind of directory items should be returned from the directory reading
    /// function.
    /// </summary>
    public enum DirectoryItems
    {
        /// <summary>
        /// Both files and folders will be included.
        /// </summary>
        All,
        /// <summary>
        /// Only files will be included.
        /// </summary>
        Files,
        /// <summary>
        /// Only folders will be included.
        /// </summary>
        Folders,
        /// <summary>
        /// Only folders, as the media library's readers name it.
        /// </summary>
        directoryOnly,
        /// <summary>
        /// No kind chosen: both files and folders, as All.
        /// </summary>
        None
    }
}
