using AppTrans.Interactive.Enums.Backup;
using calriVio.Interactive.Models.ManifestModel;
using System.Collections.Generic;

namespace calriVio.Service.AppQuery.Models
{
    /// <summary>
    /// An app of a backup or of a package to install: its key, its backed-up files and, for an
    /// AppTrans package, the package file and what it unpacked to.
    /// </summary>
    public class AppEntityModel
    {
        public string Appkey { get; set; }

        public string AppStoreID { get; set; }

        public string AppStoreFrontID { get; set; }

        /// <summary>
        /// The store item id.
        /// </summary>
        public int AppStoreIdentifier { get; set; }

        /// <summary>
        /// The package file in the backup, or the store's name of the app once it was looked up.
        /// </summary>
        public string FileName { get; set; }

        public long Size { get; set; }

        public AppDataType AppDataType { get; set; }

        /// <summary>
        /// The store's record of the app, once looked up.
        /// </summary>
        public object appEntity { get; set; }

        public List<ManifestDataModel> AppManifestList { get; set; } = new List<ManifestDataModel>();

        /// <summary>
        /// The Manifest.plist that an AppTrans package carries.
        /// </summary>
        public Dictionary<string, object> AppMPDic { get; set; }

        /// <summary>
        /// The app's .ipa unpacked from the package.
        /// </summary>
        public string PackagePath { get; set; }
    }
}
