/*
 * Wraps one connected phone, either an Android device record or an IPod, and gives the same
 * read-only facts for both platforms: name, storage summary, platform type, serial number,
 * version, model and iOS backup encryption. Every property branches on Type, so Type must match
 * whichever of AndroidDevice or IPod is set, as DeviceManager does when it builds these boxes.
 * Values outside the two platforms fall back to a placeholder string or DeviceTypeEnum.unknown.
 */
using calriVio.AndroidCore.Android.Model;
using calriVio.Core.iPhoneData;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.DeviceInfrastructure.Android.Models;
using calriVio.Utilities.UnitConversion;
using PhoneTrans.Enums;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.DeviceConnectionManage
{
    /// <summary>
    /// A box for an id that neither platform recognises keeps Type at its default value, Android,
    /// with AndroidDevice null; DeviceName and SerialNumber then return null.
    /// </summary>
    public class DeviceBox
    {
        public ConnectedDeviceType Type { set; get; }

        public AndroidDeviceInfo AndroidDevice { set; get; }

        public IPod IPod { set; get; }

        public string DeviceName
        {
            get
            {
                if (this.Type == ConnectedDeviceType.Android)
                {
                    return this.AndroidDevice?.DeviceName;
                }
                else if (this.Type == ConnectedDeviceType.iOS)
                {
                    return this.IPod.DeviceInfo.DeviceName;
                }
                return "Unknow";
            }
        }

        public string DeviceInfo
        {
            get
            {
                // The storage summary is "available/total" plus a unit: GetStorageStandard picks
                // the unit for the total through unitType, which is appended right after it; with
                // no SDCARD entry the summary stays "-/-", giving for example "Android 9 -/-".
                UnitType unitType = UnitType.Auto;
                string deviceInfo = "-/-";
                if (this.Type == ConnectedDeviceType.Android && AndroidDevice != null)
                {
                    // Only an entry whose storageKind is exactly "SDCARD" counts; Find returns the
                    // first match, or null when there is none.
                    var space = AndroidDevice.DeviceStorage.Find((StorageModel p) => "SDCARD".Equals(p.storageKind));

                    if (space != null)
                    {
                        deviceInfo = $"{UnitTool.GetFileSizeString(space.available, 1)}/" +
                                     $"{UnitTool.GetStorageStandard(space.totalSize, out unitType)}{unitType}";
                    }
                    return "Android " + AndroidDevice.AndroidVersion + " " + deviceInfo;
                }
                else if (this.Type == ConnectedDeviceType.iOS && this.IPod != null)
                {
                    // iOS uses the same available/total format, built from TotalDataAvailable and
                    // TotalDataCapacity, and prefixes it with the iOS version.
                    deviceInfo = $"{UnitTool.GetFileSizeString(this.IPod.DeviceInfo.TotalDataAvailable, 1)}/" +
                        $"{UnitTool.GetStorageStandard(this.IPod.DeviceInfo.TotalDataCapacity, out unitType)}{unitType}";
                    return "iOS " + this.IPod.DeviceInfo.Version + " " + deviceInfo;
                }
                return "Unknow";
            }
        }

        public DeviceTypeEnum DeviceType
        {
            get
            {
                if (this.Type == ConnectedDeviceType.Android)
                {
                    return DeviceTypeEnum.Android;
                }
                else if (this.Type == ConnectedDeviceType.iOS)
                {
                    return this.IPod.DeviceInfo.DeviceType;
                }

                return DeviceTypeEnum.unknown;
            }
        }

        public string SerialNumber
        {
            get
            {
                if (this.Type == ConnectedDeviceType.Android)
                {
                    return this.AndroidDevice?.SerialNumber;
                }
                else if (this.Type == ConnectedDeviceType.iOS)
                {
                    return this.IPod.DeviceInfo?.SerialNumber;
                }
                return "Unknow";
            }
        }

        public bool IsBackupEncrypted
        {
            get
            {
                bool status = false;
                // Every type other than Android asks the iOS object, so an iOS box must have IPod
                // set; Android always reports false.
                if (this.Type != ConnectedDeviceType.Android)
                {
                    status = this.IPod.iPhoneObject.GetDeviceBackupEncryStatus();
                }
                return status;
            }
        }

        /// <summary>
        /// Android: Android Version
        /// iOS: iOS Version
        /// </summary>
        public System.Version Version
        {
            get
            {
                System.Version version = new System.Version(1, 0, 0);
                if (this.Type == ConnectedDeviceType.Android)
                {
                    // System.Version.TryParse needs at least major.minor, so short Android strings
                    // are padded first: "9" becomes "9.0.0", "8.1" becomes "8.1.0", "10" becomes
                    // "10.0", while "4.4.2" (five characters) is left alone.
                    if (AndroidDevice?.AndroidVersion?.Length < 5)
                    {
                        if (AndroidDevice.AndroidVersion.Length == 1)
                        {
                            // The padding is written back into AndroidDevice.AndroidVersion, so
                            // later reads, including DeviceInfo, show the padded string.
                            AndroidDevice.AndroidVersion += ".0.0";
                        }
                        else if (AndroidDevice.AndroidVersion.Length <= 4)
                        {
                            AndroidDevice.AndroidVersion += ".0";
                        }
                    }

                    // TryParse always assigns its out value, so the 1.0.0 default never survives
                    // on the Android path: an unparsable or null string yields null.
                    System.Version.TryParse(AndroidDevice?.AndroidVersion, out version);
                }
                else
                {
                    // Any non-Android type reads the version straight from the iOS object.
                    version = this.IPod.iPhoneObject.Device_VERSION;
                }
                return version;
            }
        }

        public string DeviceFamilyType
        {
            get
            {
                if (this.Type == ConnectedDeviceType.Android)
                {
                    // Android reports its model here and iOS its friendly name; this branch returns
                    // null when AndroidDevice is not set.
                    return AndroidDevice?.DeviceModel;
                }
                else if (this.Type == ConnectedDeviceType.iOS)
                {
                    return this.IPod?.DeviceInfo?.FriendlyName;
                }
                return " ";
            }
        }
    }
}
