namespace calriVio.Core.iPhoneConnector
{
    /// <summary>
    /// Describes what mode to use when opening a file on device.
    /// </summary>
    public enum OpenMode
    {
        /// <summary>
        /// No mode.
        /// </summary>
        None,
        /// <summary>
        /// Open file for reading only.
        /// </summary>
        Read,
        /// <summary>
        /// Open file for reading and writing.  Data will be appended to existing files
        /// if possible.
        /// </summary>
        ReadWrite,
        /// <summary>
        /// Open a new file for writing.
        /// </summary>
        WriteNew,
        /// <summary>
        /// Open a new file for writing, as WriteNew.
        /// </summary>
        Write = WriteNew,
        /// <summary>
        /// Open a file for reading and writing, as ReadWrite.
        /// </summary>
        OpenRead = ReadWrite
    }
}
