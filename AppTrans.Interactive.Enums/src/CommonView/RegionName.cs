namespace AppTrans.Interactive.Enums.CommonView
{
    /// <summary>
    /// 区域名称
    /// </summary>
    public static class RegionName
    {

        #region 主界面

        /// <summary>
        /// 主界面区域
        /// </summary>
        public const string Main = "Main";

        /// <summary>
        /// Main_Backup
        /// </summary>
        public const string Main_Backup_Home = "Main_Backup_Home";

        /// <summary>
        /// Main_Backup_DeviceConnection
        /// </summary>
        public const string Main_Backup_DeviceConnection = "Main_Backup_DeviceConnection";

        /// <summary>
        /// Main_Install
        /// </summary>
        public const string Main_Install_Home = "Main_Install_Home";

        /// <summary>
        /// Main_Install_DeviceConnection
        /// </summary>
        public const string Main_Install_DeviceConnection = "Main_Install_DeviceConnection";

        /// <summary>
        /// Main_Restore
        /// </summary>
        public const string Main_Restore_Home = "Main_Restore_Home";

        /// <summary>
        /// Main_Restore_DeviceConnection
        /// </summary>
        public const string Main_Restore_DeviceConnection = "Main_Restore_DeviceConnection";

        /// <summary>
        /// Main_Restore_Google_Login
        /// </summary>            
        public const string Main_Restore_Google_Login = "Main_Restore_Google_Login";

        /// <summary>
        /// Main_Restore_Google_Auth
        /// </summary>
        public const string Main_Restore_Google_Auth = "Main_Restore_Google_Auth";

        /// <summary>
        /// Main_Restore_Google_NoBack
        /// </summary>
        public const string Main_Restore_Google_NoBack = "Main_Restore_Google_NoBack";

        /// <summary>
        /// Main_Restore_Google_BackList
        /// </summary>
        public const string Main_Restore_Google_BackList = "Main_Restore_Google_BackList";

        /// <summary>
        /// Main_Restore_Google_BackupDetail
        /// </summary>
        public const string Main_Restore_Google_BackupDetail = "Main_Restore_Google_BackupDetail";

        /// <summary>
        /// Main_Restore_AppTrans_BackList
        /// </summary>
        public const string Main_Restore_AppTrans_BackList = "Main_Restore_AppTrans_BackList";

        /// <summary>
        /// Main_Restore_AppTrans_NoBack
        /// </summary>
        public const string Main_Restore_AppTrans_NoBack = "Main_Restore_AppTrans_NoBack";

        /// <summary>
        /// Main_Restore_iTunes_BackList
        /// </summary>
        public const string Main_Restore_iTunes_BackList = "Main_Restore_iTunes_BackList";

        /// <summary>
        /// Main_Restore_iTunes_NoBack
        /// </summary>
        public const string Main_Restore_iTunes_NoBack = "Main_Restore_iTunes_NoBack";

        /// <summary>
        /// Main_Restore_SocialDetail
        /// </summary>
        public const string Main_Restore_SocialDetail = "Main_Restore_SocialDetail";

        /// <summary>
        /// Main_Restore_iTunes_AppList
        /// </summary>
        public const string Main_Restore_iTunes_AppList = "Main_Restore_iTunes_AppList";

        /// <summary>
        /// Main_Restore_AppTrans_AppList
        /// </summary>
        public const string Main_Restore_AppTrans_AppList = "Main_Restore_AppTrans_AppList";

        /// <summary>
        /// Main_Restore_AppList_FileManager
        /// </summary>
        public const string Main_Restore_AppList_FileManager = "Main_Restore_AppList_FileManager";

        /// <summary>
        /// Main_Restore_AppList_FileTransfer
        /// </summary>
        public const string Main_Restore_AppList_FileTransfer = "Main_Restore_AppList_FileTransfer";

        /// <summary>
        /// Main_Restore_AppList_FileCompleted
        /// </summary>
        public const string Main_Restore_AppList_FileCompleted = "Main_Restore_AppList_FileCompleted";

        /// <summary>
        /// Main_Restore_AppList_MediaManager
        /// </summary>
        public const string Main_Restore_AppList_MediaManager = "Main_Restore_AppList_MediaManager";

        /// <summary>
        /// Main_Restore_ConfirmAppDataList
        /// </summary>
        public const string Main_Restore_ConfirmAppDataList = "Main_Restore_ConfirmAppDataList";

        /// <summary>
        /// Google恢复WhatsApp指引窗口
        /// </summary>
        public const string Main_Restore_GoogleWhatsAppRestoreGuider = "Main_Restore_GoogleWhatsAppRestoreGuider";

        /// <summary>
        /// Google_Vertify_Connect
        /// </summary>
        public const string Google_Vertify_Connect = "Google_Vertify_Connect";

        /// <summary>
        /// Google_WhatsApp_Guider
        /// </summary>
        public const string Google_WhatsApp_Guider = "Google_WhatsApp_Guider";

        /// <summary>
        /// 数据转移界面
        /// </summary>
        public const string Main_Restore_Transfer = "Main_Restore_Transfer";

        /// <summary>
        /// Main_Transfer
        /// </summary>
        public const string Main_Transfer_Home = "Main_Transfer_Home";

        /// <summary>
        /// Main_Transfer_DeviceConnection
        /// </summary>
        public const string Main_Transfer_DeviceConnection = "Main_Transfer_DeviceConnection";

        /// <summary>
        /// AppBackup_DeviceConnection
        /// </summary>
        public const string AppBackup_DeviceConnection = "AppBackup_DeviceConnection";

        /// <summary>
        /// AppBackup_StepShell
        /// </summary>
        public const string AppBackup_StepShell = "AppBackup_StepShell";

        /// <summary>
        /// AppBackup_AppDataList
        /// </summary>
        public const string AppBackup_AppDataList = "AppBackup_AppDataList";

        /// <summary>
        /// AppBackup_Transfer
        /// </summary>
        public const string AppBackup_Transfer = "AppBackup_Transfer";

        /// <summary>
        /// AppBackup_Complete
        /// </summary>
        public const string AppBackup_Complete = "AppBackup_Complete";

        /// <summary>
        /// TransferToPhone_DeviceConnection
        /// </summary>
        public const string TransferToPhone_DeviceConnection = "TransferToPhone_DeviceConnection";

        /// <summary>
        /// TransferToPhone_TransAppMode
        /// </summary>
        public const string TransferToPhone_TransAppMode = "TransferToPhone_TransAppMode";

        /// <summary>
        /// TransferToPhone_TransAppDataList
        /// </summary>
        public const string TransferToPhone_TransAppDataList = "TransferToPhone_TransAppDataList";

        /// <summary>
        /// TransferToPhone_TransAppTransfering
        /// </summary>
        public const string TransferToPhone_TransAppTransfering = "TransferToPhone_TransAppTransfering";
        /// <summary>
        /// TransferToPhone_TransApp_WhatAppGuider
        /// </summary>
        public const string TransferToPhone_TransApp_WhatAppGuider = "TransferToPhone_TransApp_WhatAppGuider";

        /// <summary>
        /// TransferToPhone_TransApp_WhatAppImportGuider
        /// </summary>
        public const string TransferToPhone_TransApp_WhatAppImportGuider = "TransferToPhone_TransApp_WhatAppImportGuider";

        /// <summary>
        /// TransferToPhone_TransApp_Result
        /// </summary>
        public const string TransferToPhone_TransApp_Result = "TransferToPhone_TransApp_Result";
		
		/// <summary>
        /// TransferToPhone_TransApp_IOSSearch
        /// </summary>
        public const string TransferToPhone_TransApp_IOSSearch = "TransferToPhone_TransApp_IOSSearch";

        /// <summary>
        /// TransferToPhone_Transfering
        /// </summary>
        public const string TransferToPhone_Transfering = "TransferToPhone_Transfering";

        /// <summary>
        /// TransferToPhone_Complete
        /// </summary>
        public const string TransferToPhone_Complete = "TransferToPhone_Complete";

        // To PC
        /// <summary>
        /// TransferToPC_DeviceConnection
        /// </summary>
        public const string TransferToPC_DeviceConnection = "TransferToPC_DeviceConnection";
        /// <summary>
        /// TransferToPC_TransAppDataList
        /// </summary>
        public const string TransferToPC_TransAppDataList = "TransferToPC_TransAppDataList";

        /// <summary>
        /// TransferToPC_TransAppTransfering
        /// </summary>
        public const string TransferToPC_TransAppTransfering = "TransferToPC_TransAppTransfering";

        /// <summary>
        /// TransferToPC_Transfering
        /// </summary>
        public const string TransferToPC_Transfering = "TransferToPC_Transfering";

        /// <summary>
        /// TransferToPC_Complete
        /// </summary>
        public const string TransferToPC_Complete = "TransferToPC_Complete";

        /// <summary>
        /// AppInstall_TransferApp
        /// </summary>
        public const string AppInstall_TransferApp = "AppInstall_TransferApp";

        /// <summary>
        /// AppInstall_Complete
        /// </summary>
        public const string AppInstall_Complete = "AppInstall_Complete";
        #endregion

    }
}
