using System;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;

namespace calriVio.Core.Backup.Model.BackupRecord
{
    /// <summary>
    /// 备份信息模型
    /// </summary>
    public class BackupInfoModel
    {
        /// <summary>
        /// 主键
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 备份版本
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// 备份时间
        /// </summary>
        public long CreateDate { get; set; }

        /// <summary>
        /// 是否是旧备份
        /// </summary>
        public bool IsBak { get; set; }

        /// <summary>
        /// 备份密码
        /// </summary>
        public string BackupPwd { get; set; }

        /// <summary>
        /// 备份时间
        /// </summary>
        public string CreateDatetimeStr { get; set; }

        /// <summary>
        /// 备份路径
        /// </summary>
        public string LocalPath { get; set; }

        /// <summary>
        /// 临时路径
        /// </summary>
        public string TmpLocalPath { get; set; }

        /// <summary>
        /// 恢复目标机型
        /// </summary>
        public DeviceTypeEnum BackupSourceType { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public TransferDataType TransferDataType { get; set; }

        /// <summary>
        /// 菜单类别
        /// </summary>
        public MenuItemCategory BackupSubtype { get; set; }


        /// <summary>
        /// 是否是锁定类型
        /// </summary>
        public bool IsLock { get; set; }

        /// <summary>
        ///备份文件总大小
        /// </summary>
        public long TotalSize { get; set; }

        /// <summary>
        ///备份文件总大小
        /// </summary>
        public string BackupFileSizeToString { get; set; }

        /// <summary>
        ///备份文件名
        /// </summary>
        public string DeviceName { get; set; }
    }
}
