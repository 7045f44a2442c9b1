namespace AppTrans.Module.Restore.Enums
{
    /// <summary>
    /// Explicit values 0 to 3 keep each direction's number fixed; insert new entries without
    /// renumbering.
    /// </summary>
    public enum TransferType
    {
        /// <summary>
        /// 将iTunes备份迁移到Android
        /// </summary>
        iOSBackupToAnorid = 0,
        /// <summary>
        /// iTunes备份迁移到ios 
        /// </summary>
        iOSBackupToiOS = 1,
        /// <summary>
        /// 将备份的Android备份迁移到ios
        /// </summary>
        AndroidBackupToiOS = 2,
        /// <summary>
        /// 从备份中迁移数据到Android上
        /// </summary>
        AndoridBackupToAndroid = 3,
    }
}
