namespace AppTrans.Interactive.Enums.ErrorCode
{
    /// <summary>
    /// iDeviceOperation下常用的错误
    /// </summary>
    public enum OperationErrorCode
    {
        /// <summary>
        /// The named device errors are negative. NoError is -2000, not 0, so a zero result does not
        /// mean success here.
        /// </summary>
        NoError = -2000,
        
        /// <summary>
        /// 设备未初始化
        /// </summary>
        DeviceNotInitialized = -38,

        /// <summary>
        /// 设备未激活
        /// </summary>
        DeviceNotActivated=-2,

        /// <summary>
        /// 设备磁盘空间不足
        /// </summary>
        DeviceDiskSpaceNotEnough=-42,

        /// <summary>
        /// 关查找我的手机
        /// </summary>
        OffFindDevice=-37,

        /// <summary>
        /// 电脑磁盘空间不足
        /// </summary>
        PcDiskSpaceNotEnough=-36,

        /// <summary>
        /// 设备断开连接
        /// </summary>
        DisDevice = -10,

        /// <summary>
        /// 未知错误
        /// </summary>
        Unknown = 2000,  


        /// <summary>
        /// 备份服务创建失败
        /// </summary>
        BackupService_CreateFailed,

        /// <summary>
        /// 备份服务打开失败
        /// </summary>
        BackupService_OpenFailed,

        /// <summary>
        /// 备份服务返回错误
        /// </summary>
        BackupService_ReturnError,

        /// <summary>
        /// 创建备份文件失败
        /// </summary>
        Backup_CreateInfoPlistFailed,

        /// <summary>
        /// 备份时设备丢失
        /// </summary>
        Backup_DeviceLost,

        /// <summary>
        /// 无数据可备份
        /// </summary>
        Backup_NoDataNeedBackup,

        /// <summary>
        /// 备份数据不存在
        /// </summary>
        Restore_BackupNotExists,

        /// <summary>
        /// 设备断开连接
        /// </summary>
        Device_Disconnect,

        /// <summary>
        /// AT同步失败，未知错误
        /// </summary>
        Sync_UnknownError,

        /// <summary>
        /// AT同步失败，创建服务失败
        /// </summary>
        Sync_ServiceCreateFailed,

        /// <summary>
        /// AT同步失败，创建本地cig文件失败
        /// </summary>
        Sync_CreateLocalCigFailed,

        /// <summary>
        /// AT同步失败，创建服务端cig文件失败
        /// </summary>
        Sync_CreateServiceCigFailed,

        /// <summary>
        /// 数据类型不匹配
        /// </summary>
        Transmission_DataTypeNotMatch,

        /// <summary>
        /// AppStore错误码
        /// </summary>
        Download_AppStore_9610,

        /// <summary>
        /// The members after Unknown = 2000 count upward from it, with BackupService_CreateFailed
        /// at 2001. Inserting a member in this run renumbers every later code, so new codes belong
        /// at the end.
        /// </summary>
        Download_AppStore_2042,

        /// <summary>
        /// 网络错误
        /// </summary>
        Download_AppStore_NetWorkError,

        /// <summary>
        /// 社交App数据源不存在
        /// </summary>
        Clone_Social_DataBase_Not_Exist,

        /// <summary>
        /// 备份到手机路径超长度
        /// </summary>
        Backup_SavePathTooLong,

        /// <summary>
        /// app2.5.0还原错误
        /// </summary>
        AppData_Restore_Error,

        /// <summary>
        /// A transfer's data could not be written, e.g. a backup's Info.plist.
        /// </summary>
        TransferDataError,

        /// <summary>
        /// The device backup or restore failed.
        /// </summary>
        BackupDevideError,

        /// <summary>
        /// The device's backup service started but was not ready.
        /// </summary>
        ServerReady,

        /// <summary>
        /// The device's backup service could not be started.
        /// </summary>
        IphoneConnectedFailed

    }
}
