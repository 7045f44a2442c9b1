using System.Collections.Generic;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Module.Base.Model;
using AppTrans.Module.Base.Paramter;
using AppTrans.Module.Base.Tools;
using AppTrans.Module.Restore.Enums;
using AppTrans.Module.Restore.Models;
using calriVio.Interactive.Models.SocialModel;
using calriVio.Service.AppDownload;
using calriVio.Service.AppQuery.Models;
using calriVio.Service.BackupQuery.Services.Google.Client;
using calriVio.Service.BackupQuery.Services.Google.Model;

namespace AppTrans.Module.Restore.Parameter
{
    /// <summary>
    /// What the restore screens hand on to each other under the navigation key "RestoreParameter":
    /// the chosen source and backup, the apps or chats picked from it, the target device and the
    /// outcome.
    /// </summary>
    public class RestoreParameter : ParametersBase
    {
        public RestoreSourcetTypeEnum RestoreSourcetType { get; set; }

        /// <summary>
        /// Set once a limited (unregistered) run has used the trial allowance; a successful run then
        /// records the device.
        /// </summary>
        public bool IsLimit { get; set; }

        public List<BackupItem> BackupList { get; set; }
        public BackupItem SelectBackupItem { get; set; }
        public TransferDataType BackupType { get; set; }
        public string QueryKey { get; set; }
        public List<DeviceAppModel> BackupData { get; set; }

        public string AppName { get; set; }
        public string AppDataBundleID { get; set; }
        public List<AppItemModel> AppDataList { get; set; }
        public List<AppItemModel> SelectAppList { get; set; }
        /// <summary>Bundle ids of the selected apps that are still to be installed on the target.</summary>
        public List<string> SelectInsertAppList { get; set; }
        public List<AppDownloadModel> APKList { get; set; }
        public bool IsTransferApp { get; set; }
        public bool IsTransferAppData { get; set; }

        public string DeviceId { get; set; }
        public string DeviceName { get; set; }
        public string SerialNumber { get; set; }
        public DeviceType DeviceType { get; set; }

        public WhatsAppAccount WhatsAppAccount { get; set; }
        public GoogleBackupClient WhatsAppGoogleBackupClient { get; set; }
        public List<InfoModel> GoogleBackupList { get; set; }
        public InfoModel CurrentGoogleBackup { get; set; }
        /// <summary>Folder of a downloaded Google backup whose chats or calls are shown.</summary>
        public string SocialGBackupPath { get; set; }
        public bool IsShowCall { get; set; }
        public List<SocialChatModel> socialDetailModel { get; set; }

        public bool IsExportDoc { get; set; }
        public HistoryExport historyExport { get; set; }
        public List<TransferInfo> TransferDirectoryList { get; set; }
        public string ExportDirectoryPath { get; set; }

        /// <summary>
        /// One entry of a file export: Target is the path under the export folder; an empty Source
        /// marks a folder to create.
        /// </summary>
        public class TransferInfo
        {
            public string Target { get; set; }
            public string Source { get; set; }
        }
    }
}
