using System;
using System.Collections.Generic;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.DeviceData;
using AppTrans.Module.Base.Enums;
using AppTrans.Module.Base.Paramter;
using AppTrans.Module.Transfer.Enums;
using calriVio.Service.AppDownload;
using calriVio.Service.iTunesBackup.AppDataTransfer;

namespace AppTrans.Module.Transfer.Model
{
    /// <summary>
    /// The one object that the transfer pages hand on under the "TransferParameter" key: the home
    /// page creates it, each step fills in what the user chose, and the transfer page reads it.
    /// </summary>
    public class TransferParameter : ParametersBase
    {
        public SelectModule SelectModule { get; set; }
        public AppMode appMode { get; set; }
        /// <summary>
        /// Set when a trial count was taken for this run, so that the target is recorded once.
        /// </summary>
        public bool IsLimit { get; set; }
        public SourceToTargerType STDeiveType { get; set; }
        public AppDataType DataType { get; set; }

        public string DeviceName { get; set; }
        public DeviceTypeEnum DeviceType { get; set; }
        public Version DeviceVersion { get; set; }

        public string SourceDeviceID { get; set; }
        public string SourceDeviceName { get; set; }
        public DeviceTypeEnum SourceDeviceType { get; set; }
        public Version SourceDeviceVersion { get; set; }
        public string SourceProductType { get; set; }

        public string TargetDeviceID { get; set; }
        public string TargetDeviceName { get; set; }
        public DeviceTypeEnum TargetDeviceType { get; set; }
        public Version TargetDeviceVersion { get; set; }
        public string TargetProductType { get; set; }
        public bool TargetIsInCloudWhatsApp { get; set; }

        /// <summary>
        /// Apps going to an iPhone (or to the computer), by bundle id.
        /// </summary>
        public List<PackageModel> AppPackageList { get; } = new List<PackageModel>();
        /// <summary>
        /// Android packages going to an Android phone.
        /// </summary>
        public List<AppDownloadModel> APKList { get; } = new List<AppDownloadModel>();
        public string otherAppleID { get; set; }
        /// <summary>
        /// The folder on the computer that a transfer to the computer writes into.
        /// </summary>
        public string ToPCPath { get; set; }
    }
}
