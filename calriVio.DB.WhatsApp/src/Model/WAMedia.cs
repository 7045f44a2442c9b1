using System;
using calriVio.DB.WhatsApp.Entity;

namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// The attachment of a WAMessage. MediaLocalPath is the file relative to the source root;
    /// iOSManifestPath, iOSToAndroidPath and AndroidToAndroidPath are where it goes in a target.
    /// </summary>
    public class WAMedia
    {
        public string MediaName { get; set; }

        public string MediaCaption { get; set; }

        public string AuthorName { get; set; }

        public long FileSize { get; set; }

        public int MediaDuration { get; set; }

        public int MediaOrigin { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string MediaHash { get; set; }

        public byte[] MediaKey { get; set; }

        public string MimeType { get; set; }

        public string MediaUrl { get; set; }

        public DateTime MediaUrlDate { get; set; }

        public string DirectPath { get; set; }

        public string VCardName { get; set; }

        public string VCardString { get; set; }

        public string MediaLocalPath { get; set; }

        public string MediaReallyLocalPath { get; set; }

        public string iOSManifestPath { get; set; }

        public string iOSToAndroidPath { get; set; }

        public string AndroidToAndroidPath { get; set; }

        public ZWAMEDIAITEM iOSData { get; set; }
    }
}
