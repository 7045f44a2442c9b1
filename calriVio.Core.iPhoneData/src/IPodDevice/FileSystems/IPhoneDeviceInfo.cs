/*
 * Device information of a phone, taken from the values its lockdown service reports (the IPhone's
 * value dictionary): name, serial number, UDID, system version, model and storage figures.
 */
using System;
using System.Collections.Generic;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.Converter.MediaEntity;
using calriVio.Core.iPhoneData.Parsers.Artwork;

namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
    public class IPhoneDeviceInfo : IDeviceInfo
    {
        private long _timeZoneOffset;

        public override Exception ReadException => null;
        public override string DeviceName { get; set; } = "";
        public override bool IsEncryption { get; set; }
        public override string FirewireId => UniqueChipID.ToString("X");
        public override string SerialNumber => _serialNumber;
        public override string DeviceColor { get; set; } = "";
        public override PhoneTrans.Enums.DeviceData.DeviceTypeEnum DeviceType { get; set; }
        public override string PhoneNumber { get; set; } = "";
        public override string TotalVolume { get; set; } = "";
        public override string SerialNumberForHashing => _udid;
        public override IPodFamily Family => _family;
        public override int DeviceScreenAppCount => 0;
        public override int DeviceHomeAppCount => 0;
        public override int FamilyId => (int)_family;
        public override List<SupportedArtworkFormat> SupportedArtworkFormats { get; } = new List<SupportedArtworkFormat>();
        public override List<SupportedArtworkFormat> SupportedPhotoFormats { get; } = new List<SupportedArtworkFormat>();
        public override string RawDeviceDescriptor => "";
        public override string Version { get; set; } = "";
        public override string LatestVersion { get; set; } = "";
        public override string ProType { get; set; } = "";
        public override bool BarreyCharging { get; set; }
        public override long CurrentCapacity { get; set; }
        public override long TotalDataAvailable { get; set; }
        public override long TotalDataCapacity { get; set; }
        public override long TotalDiskCapacity { get; set; }
        public override long TotalSystemAvailable { get; set; }
        public override long TotalSystemCapacity { get; set; }
        public override long MobileApplicationUsage { get; set; }
        public override long UniqueChipID { get; set; }
        public override bool IsIosDevice => _ios;
        public override bool IsSupportiPodcast => true;
        /// <summary>From iOS 5 on, media reach the device through its sync host.</summary>
        public override bool IsAirSync => MajorVersion >= 5;
        public override bool IsSupportPlaylist => true;
        public override bool IsWifiConnection => _wifi;
        public override bool IsNoSaveCDB { get; internal set; }
        public override long TimeZoneOffsetFromUTC => _timeZoneOffset;

        private string _serialNumber = "";
        private string _udid = "";
        private IPodFamily _family;
        private bool _wifi;
        private bool _ios = true;

        private int MajorVersion => System.Version.TryParse(Version, out Version v) ? v.Major : 0;

        public static IPhoneDeviceInfo FromPhone(IPhone phone)
        {
            IPhoneDeviceInfo info = FromValues(phone?._dic, true);
            info._wifi = phone != null && phone.ConnectType.ToString().ToLower().Contains("wifi");
            return info;
        }

        /// <summary>Information from lockdown-style values; ios is false for a player in disk mode.</summary>
        public static IPhoneDeviceInfo FromValues(Dictionary<string, string> values, bool ios)
        {
            IPhoneDeviceInfo info = new IPhoneDeviceInfo { _ios = ios };
            values = values ?? new Dictionary<string, string>();
            string Value(string key) => values.TryGetValue(key, out string v) && v != null ? v : "";
            long Number(string key) => long.TryParse(Value(key), out long n) ? n : 0;

            info.DeviceName = Value("DeviceName");
            info._serialNumber = Value("SerialNumber");
            info._udid = Value("UniqueDeviceID");
            info.Version = Value("ProductVersion");
            info.ProType = Value("ProductType");
            info.DeviceColor = Value("DeviceColor");
            info.PhoneNumber = Value("PhoneNumber");
            info.UniqueChipID = Number("UniqueChipID");
            info.TotalDataAvailable = Number("TotalDataAvailable");
            info.TotalDataCapacity = Number("TotalDataCapacity");
            info.TotalDiskCapacity = Number("TotalDiskCapacity");
            info.TotalSystemAvailable = Number("TotalSystemAvailable");
            info.TotalSystemCapacity = Number("TotalSystemCapacity");
            info.MobileApplicationUsage = Number("MobileApplicationUsage");
            info._timeZoneOffset = double.TryParse(Value("TimeZoneOffsetFromUTC"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double offset) ? (long)offset : 0;
            info.TotalVolume = info.TotalDiskCapacity.ToString();
            info._family = FamilyOf(info.ProType);
            info.DeviceType = DeviceTypeOf(info.ProType, info._family);
            info.iDeviceEntity = new DeviceEntity(info._family);
            info.FriendlyName = string.IsNullOrEmpty(info.DeviceName) ? info._family.ToString().Replace('_', ' ') : info.DeviceName;
            return info;
        }

        static PhoneTrans.Enums.DeviceData.DeviceTypeEnum DeviceTypeOf(string productType, IPodFamily family)
        {
            if (productType.StartsWith("iPad"))
                return PhoneTrans.Enums.DeviceData.DeviceTypeEnum.iPad;
            if (productType.StartsWith("iPod"))
                return PhoneTrans.Enums.DeviceData.DeviceTypeEnum.iPodTouch;
            if (!productType.StartsWith("iPhone"))
                return PhoneTrans.Enums.DeviceData.DeviceTypeEnum.unknown;
            // Models from the X on, without a home button.
            return family >= IPodFamily.iPhone_X && family <= IPodFamily.iPhone_11_Pro_Max
                ? PhoneTrans.Enums.DeviceData.DeviceTypeEnum.iPhonex : PhoneTrans.Enums.DeviceData.DeviceTypeEnum.iPhone;
        }

        /// <summary>Model of a product type such as "iPhone10,3".</summary>
        static IPodFamily FamilyOf(string productType)
        {
            switch (productType)
            {
                case "iPod4,1": return IPodFamily.iPod_Touch_4;
                case "iPod5,1": return IPodFamily.iPod_Touch_5;
                case "iPod7,1": return IPodFamily.iPod_Touch_6;
                case "iPod9,1": return IPodFamily.iPod_Touch_7;
                case "iPhone2,1": return IPodFamily.iPhone_3GS;
                case "iPhone3,1": case "iPhone3,2": case "iPhone3,3": return IPodFamily.iPhone_4;
                case "iPhone4,1": return IPodFamily.iPhone_4S;
                case "iPhone5,1": case "iPhone5,2": return IPodFamily.iPhone_5;
                case "iPhone5,3": case "iPhone5,4": return IPodFamily.iPhone_5C;
                case "iPhone6,1": case "iPhone6,2": return IPodFamily.iPhone_5S;
                case "iPhone7,2": return IPodFamily.iPhone_6;
                case "iPhone7,1": return IPodFamily.iPhone_6_Plus;
                case "iPhone8,1": return IPodFamily.iPhone_6S;
                case "iPhone8,2": return IPodFamily.iPhone_6S_Plus;
                case "iPhone8,4": return IPodFamily.iPhone_SE;
                case "iPhone9,1": case "iPhone9,3": return IPodFamily.iPhone_7;
                case "iPhone9,2": case "iPhone9,4": return IPodFamily.iPhone_7_Plus;
                case "iPhone10,1": case "iPhone10,4": return IPodFamily.iPhone_8;
                case "iPhone10,2": case "iPhone10,5": return IPodFamily.iPhone_8_Plus;
                case "iPhone10,3": case "iPhone10,6": return IPodFamily.iPhone_X;
                case "iPhone11,8": return IPodFamily.iPhone_XR;
                case "iPhone11,2": return IPodFamily.iPhone_XS;
                case "iPhone11,4": case "iPhone11,6": return IPodFamily.iPhone_XS_Max;
                case "iPhone12,1": return IPodFamily.iPhone_11;
                case "iPhone12,3": return IPodFamily.iPhone_11_Pro;
                case "iPhone12,5": return IPodFamily.iPhone_11_Pro_Max;
                case "iPhone12,8": return IPodFamily.iPhone_SE_GEN2;
                case "iPad1,1": return IPodFamily.iPad_1;
                case "iPad2,1": case "iPad2,2": case "iPad2,3": case "iPad2,4": return IPodFamily.iPad_2;
                case "iPad2,5": case "iPad2,6": case "iPad2,7": return IPodFamily.iPad_mini;
                case "iPad3,1": case "iPad3,2": case "iPad3,3": return IPodFamily.iPad_3;
                case "iPad3,4": case "iPad3,5": case "iPad3,6": return IPodFamily.iPad_4;
                case "iPad4,1": case "iPad4,2": case "iPad4,3": return IPodFamily.iPad_Air;
                case "iPad4,4": case "iPad4,5": case "iPad4,6": return IPodFamily.iPad_mini_2;
                case "iPad4,7": case "iPad4,8": case "iPad4,9": return IPodFamily.iPad_mini_3;
                case "iPad5,1": case "iPad5,2": return IPodFamily.iPad_mini_4;
                case "iPad5,3": case "iPad5,4": return IPodFamily.iPad_Air2;
                case "iPad6,3": case "iPad6,4": return IPodFamily.iPad_Pro_9_7_GEN1;
                case "iPad6,7": case "iPad6,8": return IPodFamily.iPad_Pro_12_9_GEN1;
                case "iPad6,11": case "iPad6,12": return IPodFamily.iPad_5;
                case "iPad7,1": case "iPad7,2": return IPodFamily.iPad_Pro_12_9_GEN2;
                case "iPad7,3": case "iPad7,4": return IPodFamily.iPad_Pro_10_5_GEN2;
                case "iPad7,5": case "iPad7,6": return IPodFamily.iPad_6;
                case "iPad7,11": case "iPad7,12": return IPodFamily.iPad_7;
                case "iPad8,1": case "iPad8,2": case "iPad8,3": case "iPad8,4": return IPodFamily.iPad_Pro_11_GEN2;
                case "iPad8,5": case "iPad8,6": case "iPad8,7": case "iPad8,8": return IPodFamily.iPad_Pro_12_9_GEN3;
                case "iPad8,9": case "iPad8,10": return IPodFamily.iPad_Pro_11_GEN3;
                case "iPad8,11": case "iPad8,12": return IPodFamily.iPad_Pro_12_9_GEN4;
                case "iPad11,1": case "iPad11,2": return IPodFamily.iPad_mini_5;
                case "iPad11,3": case "iPad11,4": return IPodFamily.iPad_Air3;
                case "iPad11,6": case "iPad11,7": return IPodFamily.iPad_8;
                case "iPad13,1": case "iPad13,2": return IPodFamily.iPad_Air4;
                default: return IPodFamily.Unknown;
            }
        }
    }
}
