/*
 * Plain property bags for a phone file or app, an app's artwork, plist and name strings, and an
 * app's plist details; each property is set independently.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace calriVio.Core.iPhoneConnector
{
    public class IPhoneFileInfo
    {
        public FileType Type { get; set; }

        /// <summary>
        /// Size and FileSize are set separately, so nothing keeps the numeric size and its text
        /// form in agreement.
        /// </summary>
        public long Size { get; set; }

        public string FileSize { get; set; }

        public string Path { get; set; }

        public string Name { get; set; }

        public byte[] Icon { get; set; }

        public string AppleID { get; set; }

        public string bundleVersion { get; set; }

        public long LastEdited { get; set; }

        public long BirthTime { get; set; }

        public string AppKey { get; set; }
    }

    public class AppRootPath
    {
        public string AppArtwork { get; set; }
        public string AppPlist { get; set; }
        public string AppName { get; set; }

    }

    public class AppPlistInfo
    {
        public string AppleID { get; set; }
        public string PurchaseDate { get; set; }
        public string Copyright { get; set; }
    }

}
