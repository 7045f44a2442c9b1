/*
 * Body of the device info request sent to the phone's HTTP address. CreateARDeviceInfo copies most
 * fields into DeviceBaseInfo and puts deviceName, subPlatform and storageDataList on the
 * ARDeviceInfo itself.
 */
using System.Collections.Generic;

namespace calriVio.AndroidCore.Android.Model
{
    public class AdHttpRequestDeviceInfoTrack
    {
        public string androidVersion { get; set; }

        /// <summary>
        /// apple
        /// </summary>
        public string appStore { get; set; }

        /// <summary>
        /// samsung
        /// </summary>
        public string deviceBrand { get; set; }

        public string deviceModel { get; set; }

        /// <summary>
        /// Overwrites ARDeviceInfo.DeviceName, so the phone's reported name replaces the one from
        /// the pairing poll.
        /// </summary>
        public string deviceName { get; set; }
        /// <summary>
        /// 屏幕尺寸
        /// </summary>
        public string screenSize { get; set; }
        /// <summary>
        /// 存储设备列表
        /// </summary>
        public List<StorageModel> storageDataList { get; set; }
        /// <summary>
        /// 平板？
        /// </summary>
        public string subPlatform { get; set; }

    }
}
