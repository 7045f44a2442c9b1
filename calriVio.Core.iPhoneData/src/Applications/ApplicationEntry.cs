/*
 * One app installed on the device, as its install list and its iTunes metadata describe it.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Applications
{
    [Serializable]
    public class ApplicationEntry
    {
        public string AppKey { get; set; } = "";
        public string AppName { get; set; } = "";
        public string Version { get; set; } = "";
        public string ShortVersion { get; set; } = "";
        public string MinimumOSVersion { get; set; } = "";
        public string APPSignerIdentity { get; set; } = "";
        public long AppSize { get; set; }
        public long DocumentSize { get; set; }
        /// <summary>UIDeviceFamily as numbers: 1 iPhone, 2 iPad.</summary>
        public long[] SupportDeivce { get; set; }
        public List<object> UIDeviceFamily { get; set; } = new List<object>();
        public byte[] iTunesMetadata { get; set; }
        public string TrackId { get; set; } = "";
        public string AppGenreID { get; set; } = "";
        public string AppStroreFront { get; set; } = "";
        public string AppStoreID { get; set; } = "";
        public string PurchaseDate { get; set; } = "";
        public string Copyright { get; set; } = "";
        public List<object> AppGroupKey { get; set; }
        public List<object> CFBundleDocumentTypes { get; set; }
        public bool AppShareOpen { get; set; }
    }

    /// <summary>An app package (.ipa) to put on the device.</summary>
    public class AppModel
    {
        public string AppName { get; set; } = "";
        public string AppKey { get; set; } = "";
        public string LocationPath { get; set; } = "";
    }

    /// <summary>What is done with an app; its name goes with the completion messages.</summary>
    public enum ApplicationMode
    {
        install,
        uninstall,
        backup
    }
}
