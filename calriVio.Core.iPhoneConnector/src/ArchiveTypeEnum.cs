namespace calriVio.Core.iPhoneConnector
{
    /// <summary>
    /// Restore archive类型的枚举
    /// </summary>
    public enum ArchiveTypeEnum
    {
        /// <summary>
        /// 默认值，包含应用、文档及数据
        /// </summary>
        All,
        /// <summary>
        /// 只含应用及数据
        /// </summary>
        ApplicationOnly,
        /// <summary>
        /// 只含文档及数据
        /// </summary>
        DocumentsOnly,
        /// <summary>
        /// The app and its documents: the app is installed, then its documents are put back.
        /// </summary>
        ApplicationAndData,
        /// <summary>
        /// An app kept with its documents in the program's own backup, without the device's archive.
        /// </summary>
        Simple,
        /// <summary>
        /// Nothing is exported.
        /// </summary>
        NONE
    }
}
