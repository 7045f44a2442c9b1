/*
 * Plain data holder for one backup: its source device, version, serial number, creation time,
 * local and temporary paths, app count, size and app data type. Every member is an independent
 * auto-property with no validation and no change notification.
 */
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.DeviceData;
using System;

namespace calriVio.Interactive.Models.BackupModel
{
    public class BackupInfoModel
    {
        public int ID { get; set; }
        public Version Version { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Kept apart from CreateDatetimeStr, as TotalSize is kept apart from
        /// BackupFileSizeToString; nothing here keeps either pair in step, so callers set both.
        /// </summary>
        public long CreateDate { get; set; }
        public string CreateDatetimeStr { get; set; }
        public string LocalPath { get; set; }
        public string TmpLocalPath { get; set; }
        public DeviceTypeEnum BackupSourceType { get; set; }
        public int AppCount { get; set; }
        public long TotalSize { get; set; }
        /// <summary>
        /// 备份文件大小
        /// </summary>
        public string BackupFileSizeToString { get; set; }
        /// <summary>
        /// 手机名称
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// 手机型号
        /// </summary>
        public string DeviceModel { get; set; }
        /// <summary>
        /// 备份应用的类型，是本地备份还是全量备份
        /// </summary>
        public AppDataType AppDataType { get; set; }
    }
}
