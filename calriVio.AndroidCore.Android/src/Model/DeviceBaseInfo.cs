/*
 * Holds the phone's descriptive details under the given JSON names. CreateARDeviceInfo fills the
 * version, store, brand, model, name, screen size and phoneNumber, and leaves deviceFirm, imei,
 * isRoot and pathDir at their defaults.
 */
using System.Runtime.Serialization;

namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// With DataContract, only members marked DataMember take part in DataContractSerializer
    /// output.
    /// </summary>
    [DataContract]
    public class DeviceBaseInfo
    {
        /// <summary>
        /// 设备操作系统版本
        /// </summary>
        [DataMember(Name = "androidVersion")]
        public string androidVersion { get; set; }
        /// <summary>
        /// 设备品牌
        /// </summary>
        [DataMember(Name = "deviceBrand")]
        public string deviceBrand { get; set; }

        /// <summary>
        /// 日文等国家渠道商店
        /// </summary>
        [DataMember(Name = "appStore")]
        public string appStore { get; set; }
        /// <summary>
        /// 设备厂商（手机制造商）
        /// </summary>
        [DataMember(Name = "deviceFirm")]
        public string deviceFirm { get; set; }
        /// <summary>
        /// 设备的机型
        /// </summary>
        [DataMember(Name = "deviceModel")]
        public string deviceModel { get; set; }

        [DataMember(Name = "deviceName")]
        public string deviceName { get; set; }

        [DataMember(Name = "imei")]
        public string imei { get; set; }
        /// <summary>
        ///  是否已root
        /// </summary>
        [DataMember(Name = "isRoot")]
        public bool isRoot { get; set; }

        /// <summary>
        /// 即 手机号码
        /// </summary>
        [DataMember(Name = "phoneNumber")]
        public string phoneNumber { get; set; }

        /// <summary>
        /// 屏幕尺寸
        /// </summary>
        [DataMember(Name = "screenSize")]
        public string screenSize { get; set; }
        /// <summary>
        /// 数据库路径
        /// </summary>
        [DataMember(Name = "pathDir")]
        public string pathDir { get; set; }
    }
}
