/*
 * The program's own model of the page of store links that AndroidToiOS (calriVio.Service.iTunesBackup.AppDataTransfer) fills and hands to
 * IAppStore.GetAppStoreCustomPageLink: one entry for each app found in the store.
 */
using System.Collections.Generic;

namespace calriVio.Service.AppStore.Models.AppStoreHtml
{
    public class GenerateHtmlData
    {
        public string productName { get; set; }

        public string description { get; set; }

        public List<AppMetaData> AppsMetaData { get; set; } = new List<AppMetaData>();
    }

    public class AppMetaData
    {
        public string artworkUrl { get; set; }

        public string name { get; set; }

        public string size { get; set; }

        public string trackId { get; set; }

        public string currentVersionReleaseDate { get; set; }

        public string version { get; set; }

        public string description { get; set; }

        public string bundleId { get; set; }
    }
}
