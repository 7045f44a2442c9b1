/*
 * Maps a storage-usage response onto three parts: per-media usage entries, overall byte totals and
 * quota flags. The classes hold data only. Absent keys leave numbers at 0 and flags at false.
 */
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    [DataContract]
    public class iCloudStorageResponse
    {
        /// <summary>
        /// An array, so it is null when storageUsageByMedia is missing and empty when the response
        /// sends [].
        /// </summary>
        [DataMember(Name = "storageUsageByMedia")]
        public StorageUsageByMedia[] StorageByMediaInfo { get; set; }

        [DataMember(Name = "storageUsageInfo")]
        public StorageUsageInfo StorageUsageInfo { get; set; }

        [DataMember(Name = "quotaStatus")]
        public QuotaStatus QuotaStatusInfo { get; set; }
    }

    [DataContract]
    public class StorageUsageByMedia
    {
        [DataMember(Name = "mediaKey")]
        public string MediaKey { get; set; }

        [DataMember(Name = "displayLabel")]
        public string DisplayLabel { get; set; }

        [DataMember(Name = "displayColor")]
        public string DisplayColor { get; set; }

        [DataMember(Name = "usageInBytes")]
        public long UsageInBytes { get; set; }
    }

    [DataContract]
    public class StorageUsageInfo
    {
        /// <summary>
        /// All four totals are long, which holds byte counts far beyond the 2147483647-byte limit
        /// of Int32.
        /// </summary>
        [DataMember(Name = "compStorageInBytes")]
        public long CompStorageInBytes { get; set; }

        [DataMember(Name = "usedStorageInBytes")]
        public long UsedStorageInBytes { get; set; }

        [DataMember(Name = "totalStorageInBytes")]
        public long TotalStorageInBytes { get; set; }

        [DataMember(Name = "commerceStorageInBytes")]
        public long CommerceStorageInBytes { get; set; }
    }

    [DataContract]
    public class QuotaStatus
    {
        [DataMember(Name = "overQuota")]
        public bool OverQuota { get; set; }

        [DataMember(Name = "haveMaxQuotaTier")]
        public bool HaveMaxQuotaTier { get; set; }

        /// <summary>
        /// The explicit Name is needed because almost-full contains a hyphen and cannot be a C#
        /// identifier.
        /// </summary>
        [DataMember(Name = "almost-full")]
        public bool AlmostFull { get; set; }

        [DataMember(Name = "paidQuota")]
        public bool PaidQuota { get; set; }
    }
}
