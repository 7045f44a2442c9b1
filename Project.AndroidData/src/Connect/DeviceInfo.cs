/*
 * Carries the details reported for one Android phone, with its storage volumes kept as a list of
 * StorageData entries giving kind, path, total and free space.
 */
using System.Collections.Generic;

namespace Project.AndroidData.Connect
{
    /// <summary>
    /// Android手机信息
    /// </summary>
    public class DeviceInfo
    {
        //系统版本
        public string androidVersion { get; set; }
        public string deviceBrand { get; set; }
        public string deviceModel { get; set; }
        //设备标识名称
        public string deviceName { get; set; }
        //屏幕大小
        public string screenSize { get; set; } 
        public string appStore { get; set; } 
        public string deviceFirm { get; set; }
        //通过cmd返回或者TelephonyManager.GetDeviceId()获取；
        public string imei { get; set; }
        //是否是root状态
        public string isRoot { get; set; }
        public string pathDir { get; set; }
        //手机号
        public string phoneNumber { get; set; }
        //wifi
        public string wifiState { get; set; }
        public string subPlatform { get; set; }

        /// <summary>
        /// Not initialized, so it stays null until assigned, and callers must check before
        /// iterating.
        /// </summary>
        public List<StorageData> storageDataList { get; set; }

    }
    /// <summary>
    /// One storage volume, where totalSize and available are long so byte counts above the 2 GB int
    /// limit fit.
    /// </summary>
    public class StorageData
    {
        //存储类型
        public string storageKind { get; set; } 
        //存储总量
        public long totalSize { get; set; } 
        //剩余空间
        public long available { get; set; } 
        //存储路径
        public string rootPath { get; set; } 
        //描述
        public string description { get; set; } 
    }

}
