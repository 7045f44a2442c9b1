/*
 * Maps the JSON of an app store lookup reply through DataContract attributes. Each Name matches
 * the JSON key exactly, so renaming a property keeps the wire name, but changing a Name breaks the
 * mapping. ApplicationItemModel reads only results[0], after checking resultCount.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Service.AppStore.Models
{
    [DataContract]
    public class AppUpgradeResult
    {
        /// <summary>
        /// Consumers check this count instead of results.Count, so the two must agree.
        /// </summary>
        [DataMember(Name = "resultCount")]
        public int resultCount { get; set; }

        [DataMember(Name = "results")]
        public List<AppUpgradeResultItem> results { get; set; }

        /// <summary>
        /// Set when the lookup itself failed (no reply), as against a reply with no results.
        /// </summary>
        public string ExceptionMsg { get; set; }
    }

    [DataContract]
    public class AppUpgradeResultItem
    {
        [DataMember(Name = "artworkUrl60")]
        public string artworkUrl60 { get; set; }

        [DataMember(Name = "artworkUrl512")]
        public string artworkUrl512 { get; set; }

        [DataMember(Name = "description")]
        public string description { get; set; }

        [DataMember(Name = "supportedDevices")]
        public List<string> supportedDevices { get; set; }

        [DataMember(Name = "trackCensoredName")]
        public string trackCensoredName { get; set; }

        /// <summary>
        /// Kept as a string and parsed by callers with long.TryParse, so a missing or non-numeric
        /// value gives 0 there instead of a deserialisation error.
        /// </summary>
        [DataMember(Name = "fileSizeBytes")]
        public string fileSizeBytes { get; set; }

        [DataMember(Name = "version")]
        public string version { get; set; }

        [DataMember(Name = "artistId")]
        public int artistId { get; set; }

        [DataMember(Name = "artistName")]
        public string artistName { get; set; }
        
        [DataMember(Name = "bundleId")]
        public string bundleId { get; set; }

        [DataMember(Name = "releaseDate")]
        public string releaseDate { get; set; }

        [DataMember(Name = "minimumOsVersion")]
        public string minimumOsVersion { get; set; }

        [DataMember(Name = "sellerName")]
        public string sellerName { get; set; }

        /// <summary>
        /// Numeric in the payload; ApplicationItemModel turns it into the string AppIdentifyID with
        /// ToString.
        /// </summary>
        [DataMember(Name = "trackId")]
        public int trackId { get; set; }

        [DataMember(Name = "trackName")]
        public string trackName { get; set; }

        [DataMember(Name = "price")]
        public decimal price { get; set; }

        [DataMember(Name = "currentVersionReleaseDate")]
        public string currentVersionReleaseDate { get; set; }

        [DataMember(Name = "genres")]
        public List<string> genres { get; set; }

        [DataMember(Name = "releaseNotes")]
        public string releaseNotes { get; set; }
        [DataMember(Name = "primaryGenreId")]
        public string primaryGenreId { get; set; }
    }
}
