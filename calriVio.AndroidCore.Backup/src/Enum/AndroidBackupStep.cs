namespace calriVio.AndroidCore.Backup.Enum
{
    /// <summary>
    /// Android 备份的两个步骤
    /// </summary>
    public enum AndroidBackupStep
    {
        /// <summary>
        /// 正在备份
        /// </summary>
        export,
        /// <summary>
        /// 正在打包
        /// </summary>
        pack
    }
}
