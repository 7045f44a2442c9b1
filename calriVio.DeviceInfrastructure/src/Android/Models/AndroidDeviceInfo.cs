using System.Collections.Generic;
using calriVio.AndroidCore.Android.Model;

namespace calriVio.DeviceInfrastructure.Android.Models
{
    /// <summary>
    /// A connected Android phone as the device manager hands it out: its connection record
    /// (ARDeviceInfo) and the details the phone app reported when it connected.
    /// </summary>
    public class AndroidDeviceInfo
    {
        public AndroidDeviceInfo(ARDeviceInfo deviceInfo)
        {
            ARDeviceInfo = deviceInfo;
            AndroidVersion = deviceInfo.DeviceBaseData?.androidVersion;
        }

        public ARDeviceInfo ARDeviceInfo { get; }

        public string SerialNumber => ARDeviceInfo.SerialNumber;

        public string DeviceName => ARDeviceInfo.DeviceName;

        public string DeviceModel => ARDeviceInfo.DeviceBaseData?.deviceModel;

        /// <summary>
        /// The phone app's address (ip:port) that its HTTP commands go to.
        /// </summary>
        public string IpAddressPort => ARDeviceInfo.IPAddressPort;

        /// <summary>
        /// As the phone reported it ("9", "8.1", "4.4.2"); callers may pad it to a full version.
        /// </summary>
        public string AndroidVersion { get; set; }

        /// <summary>
        /// The phone's storage volumes; empty when the phone reported none.
        /// </summary>
        public List<StorageModel> DeviceStorage => ARDeviceInfo.DeviceStorage ?? new List<StorageModel>();
    }
}
