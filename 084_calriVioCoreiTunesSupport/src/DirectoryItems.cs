namespace calriVio.Core.iTunesSupport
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
        Folders
    }
}
