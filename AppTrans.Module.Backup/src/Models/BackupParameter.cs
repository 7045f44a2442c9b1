/*
 * Carries one backup run's settings between pages as Prism navigation parameters. The transfer
 * view model reads the settings under the key "BackupParameter". It sends the device, destination
 * path and selected apps to the transfer service. It writes some of the outcome fields back. The
 * outcome fields have internal setters, so only this assembly can change them.
 */
using System;
using System.Collections.Generic;
using AppTrans.Interactive.Enums.DeviceData;
using Prism.Regions;
using AppTrans.Interactive.EventMessage.Models;
using AppTrans.Interactive.Enums.Transfer;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.ErrorCode;

namespace AppTrans.Module.Backup.Models
{
    public class BackupParameter : NavigationParameters
    {
        public string DeviceName { get; set; }
        /// <summary>
        /// Device handle passed to the transfer service. The view model compares it with disconnect
        /// notices and clears it once its device goes away.
        /// </summary>
        public string DevicePtr { get; set; }
        public string BackupPath { get; set; }
        public Version DeviceVersion { get; set; }
        public DeviceTypeEnum DeviceType { get; set; }
        public bool AutoEncrypt { get; set; }
        /// <summary>
        /// 备份大小
        /// </summary>
        public long BackupSize { get; set; }
        public RedirectInfo RedirectInfo { get; set; }
        public Dictionary<string, string> GoogleTraceDic { get; set; }
        public string SourceNumber { get; internal set; }
        public TransferDataType SourceType { get; internal set; }
        public bool IsSourceEncrypted { get; internal set; }
        /// <summary>
        /// Forwarded as-is to the Android or iOS backup call as the set of apps to back up.
        /// </summary>
        public List<string> SelectAppList { get; internal set; }
        public bool BackupPackage { get; internal set; }
        /// <summary>
        /// Decides which progress steps are listed. App omits the data-decrypt step and AppData
        /// omits the app download or export step.
        /// </summary>
        public AppDataType AppDataType { get; internal set; }
        /// <summary>
        /// Read when the result screen is built to choose between the Success and Failure analytics
        /// labels and between the OK and Cancel button texts.
        /// </summary>
        public bool IsTransferSuccess { get; internal set; }
        public bool IsTransferSkiped { get; internal set; }
        public string Reason { get; internal set; }
        public OperationErrorCode ErrorCode  { get; internal set; }
        public string OtherAppleID { get; internal set; }
        public string PCName { get; internal set; }
    }
}
