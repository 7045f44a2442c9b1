namespace AppTrans.Interactive.Enums.Transfer
{
    /// <summary>
    /// 数据转移的数据类型
    /// </summary>
    public enum TransferDataType
    {
        /// <summary>
        /// 安卓
        /// </summary>
        Android,

        /// <summary>
        /// 苹果
        /// </summary>
        iOS,

        /// <summary>
        /// 未知
        /// </summary>
        None,

        /// <summary>
        /// An AppTrans backup on the computer (AppTrans.Module.Base's app list: source or target of a transfer)
        /// </summary>
        appTrans,

        /// <summary>
        /// The apps of an App Store account (AppTrans.Module.Base's app list)
        /// </summary>
        appleID,

        /// <summary>
        /// An iTunes backup on the computer (AppTrans.Module.Backup's app list offers its apps only)
        /// </summary>
        ITunesBackup,

        /// <summary>
        /// A backup restored to an Android phone (AppTrans.Module.Restore's confirmation list)
        /// </summary>
        Backup,

        /// <summary>
        /// The install module's name (AppTrans.Module.Install)
        /// </summary>
        IOS = iOS
    }
}
