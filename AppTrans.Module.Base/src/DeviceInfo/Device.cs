/*
 * Abstract device model that concrete device classes fill with identity, version and storage
 * figures, and that turns itself into a CbxBaseData record for the interactive layer. CreateDevice
 * copies the identifying fields, maps DeviceType to iOS or Android in two different forms, parses
 * ProductVersion and attaches a one-line summary built by CreateDeviceInfo. It reads the
 * properties as they stand, so any Refresh must run before it for the record to be current.
 */
using AppTrans.Module.Base.Enums;
using calriVio.Interactive.Models.DeviceModel;
using calriVio.Utilities.Converts;
using calriVio.Utilities.UnitConversion;
using calriVio.Utilities.WPF.ResourcesContorler;
using Prism.Mvvm;
using System.Diagnostics;

namespace AppTrans.Module.Base.DeviceInfo
{
    public abstract class Device : BindableBase
    {
        #region property

        public abstract string DeviceId { get; set; }

        public abstract string DeviceName { get; set; }

        public abstract string ProductType { get; set; }

        public abstract string ProductVersion { get; set; }
        

        public abstract string DeviceClass { get; set; }

        public abstract string DeviceUUID { get; set; }

        public abstract string FirmwareVersion { get; set; }

        public abstract string SerialNumber { get; set; }
        /// <summary>
        /// 剩余存储容量
        /// </summary>
        public abstract long TotalDataAvailable { get; set; }
        /// <summary>
        /// 总存储容量
        /// </summary>
        public abstract long TotalDiskCapacity { get; set; }


        public abstract string IPAddressPort { get; set; }
        /// <summary>
        /// 是否加密
        /// </summary>
        public abstract bool IsDeviceEncrpyted { get; }

        public abstract DeviceType DeviceType { get; }

        #endregion

        public abstract bool Refresh(string deviceId);
        public abstract bool Refresh();

        public virtual CbxBaseData CreateDevice()
        {
            // An empty version is only logged, and creation goes on, passing the same value to
            // ConverStringToVersion.
            if (string.IsNullOrEmpty(ProductVersion)) Trace.TraceError("ProductVersion is null.");
            CbxBaseData device;

            device = new CbxBaseData();
            // Any value other than Apple, which here can only be Android, gives Android, stored as
            // the enum member's name.
            device.DeviceFamilyType = (DeviceType == DeviceType.Apple) ? AppTrans.Interactive.Enums.Transfer.TransferDataType.iOS.ToString() :
                AppTrans.Interactive.Enums.Transfer.TransferDataType.Android.ToString();
            device.ViewName = this.DeviceName;
            device.ProductType = this.ProductType;
            device.Version = ConvertTool.ConverStringToVersion(this.ProductVersion);
            // Same Apple test as above, but stored as an enum value rather than a string.
            device.DeviceType = (DeviceType == DeviceType.Apple) ? AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.iOS :
                 AppTrans.Interactive.Enums.DeviceData.DeviceTypeEnum.Android;
            device.SerialNumber = SerialNumber;
            device.DeviceID = DeviceId;
            device.DeviceInfo = CreateDeviceInfo();
            
            return device;
        }

        /// <summary>
        /// Builds a summary such as "iOS &lt;version&gt; &lt;storage label&gt;
        /// &lt;available&gt;/&lt;total&gt; &lt;unit&gt;"; the two branches differ only in the
        /// platform prefix.
        /// </summary>
        private string CreateDeviceInfo()
        {
            UnitType unit = UnitType.GB;
            // This placeholder is overwritten in both branches and never returned.
            string storage = "-/-";
            if (DeviceType ==  Enums.DeviceType.Apple)
            {
                // Format arguments are evaluated left to right. GetStorageStandard sets unit
                // through out before the third argument reads it, so the unit always matches the
                // total capacity. The first figure is formatted separately with one decimal.
                storage = string.Format("{0}/{1} {2}", UnitTool.GetFileSizeString(this.TotalDataAvailable, 1), UnitTool.GetStorageStandard(this.TotalDiskCapacity, out unit), unit);
                return string.Format("iOS {0} {1} {2}", this.ProductVersion, ResourceManager.GetResourceValue("Connect_Device_Storage"), storage);
            }
            else
            {
                // The same left-to-right argument order as in the Apple branch keeps the unit
                // matched to the total capacity.
                storage = string.Format("{0}/{1} {2}", UnitTool.GetFileSizeString(this.TotalDataAvailable, 1), UnitTool.GetStorageStandard(this.TotalDiskCapacity, out unit), unit);
                return string.Format("Android {0} {1} {2}", this.ProductVersion, ResourceManager.GetResourceValue("Connect_Device_Storage"), storage);
            }
        }
    }
}
