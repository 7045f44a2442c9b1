namespace calriVio.Core.iTunesSupport
{
    /// <summary>
    /// Describes what type of directory item will be returned.  
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// Identifies a regular text or binary file.
        /// </summary>
        File = 1,
        /// <summary>
        /// Idenitifies a folder (directory).
        /// </summary>
        Folder = 2,
        /// <summary>
        /// Identifies a block type device.
        /// </summary>
        BlockDevice = 3,
        /// <summary>
        /// Identifies a character type device.
        /// </summary>
        CharDevice = 4,
        /// <summary>
        /// Identifies a pipe (FIFO).
        /// </summary>
        FIFO = 5,
        /// <summary>
        /// Identifies a symbolic link file.
        /// </summary>
        Link = 6,
        /// <summary>
        /// Identifies a mask for a file.  Used internally.
        /// </summary>
        FileMask = 7,
        /// <summary>
        /// Identifies a UNIX Domain Socket.
        /// </summary>
        Socket = 8,
        /// <summary>
        /// Identifies an unknown type of item.
        /// </summary>
        Unknown = 9
    }
}
