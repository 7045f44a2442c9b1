namespace AppTrans.Interactive.Enums.Transfer
{
    /// <summary>
    /// 数据转移的步骤
    /// </summary>
    public enum TransferStepEnums
    {
        /// <summary>
        /// 下载APP
        /// </summary>
        Transfer_Step_DownloadApp,

        /// <summary>
        /// 备份数据
        /// </summary>
        Transfer_Step_BackupData,

        /// <summary>
        /// WhatsApp备份数据源
        /// </summary>
        Transfer_WhatsApp_Step_BackupSource,

        /// <summary>
        /// WhatsApp备份目标
        /// </summary>
        Transfer_WhatsApp_Step_BackupTarget,

        /// <summary>
        /// 提取数据
        /// </summary>
        Transfer_Step_ExtractData,

        /// <summary>
        /// 合并数据
        /// </summary>
        TransferStep_MergeData,

        /// <summary>
        /// 打包数据
        /// </summary>
        TransferStep_PackageData,
       
        /// <summary>
        /// 安装APP
        /// </summary>
        Transfer_Step_installApp,

        /// <summary>
        /// 还原数据
        /// </summary>
        TransferStep_Restore,

        /// <summary>
        /// 从AppStore搜索
        /// </summary>
        TransfrrStep_Search_FromAppStroe,
        
        /// <summary>
        /// The steps are numbered by their position, so this step is 10, sitting between the App
        /// Store search step and Complete.
        /// </summary>
        TransferStep_GenereateiPAInstallLink,

        /// <summary>
        /// 完成
        /// </summary>
        Transfer_Step_Complete,

        /// <summary>
        /// 迁移数据（升级）
        /// </summary>
        Transfer_Step_MigrationData,

        /// <summary>
        /// 导出app（升级）
        /// </summary>
        Transfer_Step_ExportApp,

        /// <summary>
        /// 写入聊天记录（WhatsApp）
        /// </summary>
        StartWriteData,

        /// <summary>
        /// 还原聊天记录（WhatsApp）
        /// </summary>
        StartRestore,

        // The steps that the app data transfer service (calriVio.Service.iTunesBackup.AppDataTransfer) reports.
        Downloading,
        Installing,
        FinishedStep,
        RestoreAppData,
        TransferAppData,
        DecryptData,
        BackupDevice,
        BackupNormal,
        BackupTargetDevice,
        ExportApp,
        DownloadURL,
        UploadURL,
        MergeData,
    }
}
