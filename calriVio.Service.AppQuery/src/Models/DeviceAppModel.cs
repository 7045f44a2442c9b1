using AppTrans.Interactive.Enums.Backup;

namespace calriVio.Service.AppQuery.Models
{
    /// <summary>
    /// One app as a device or a backup lists it: store identity, versions, sizes, where its
    /// package lies and its icon.
    /// </summary>
    public class DeviceAppModel
    {
        public string DisplayName { get; set; }

        public string BundleID { get; set; }

        /// <summary>
        /// The account (Apple ID) that got the app from the store.
        /// </summary>
        public string AppStoreID { get; set; }

        public string DisplayVersion { get; set; }

        public string DisplayShortVersion { get; set; }

        public string StoreFront { get; set; }

        /// <summary>
        /// The app's store item id.
        /// </summary>
        public int SalableAdumID { get; set; }

        public bool IsAndroid { get; set; }

        public long Size { get; set; }

        public long DocumentSize { get; set; }

        public string DownloadURL { get; set; }

        public string LocalPath { get; set; }

        public byte[] IconBytes { get; set; }

        public string IconUrl { get; set; }

        /// <summary>
        /// The app's iTunesMetadata.plist as the device keeps it.
        /// </summary>
        public byte[] MetaData { get; set; }

        public AppDataType AppDataType { get; set; }
    }
}
