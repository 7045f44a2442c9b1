/*
 * Describes a batched album-query response: a batch array whose entries each hold a sync token, a
 * server error code and a list of album records. Timestamps, zone and item-count wrappers reuse
 * PhotoDateModel, ZoneIDModel and INTValueModel from the photo models file.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    [DataContract]
    public class iCloudPhotoAlbumRecords
    {
        [DataMember(Name = "batch")]
        public List<BatchRecords> BatchDatas { get; set; }

        [DataContract]
        public class BatchRecords
        {
            [DataMember(Name = "syncToken")]
            public string syncToken { get; set; }

            /// <summary>
            /// Held as text and not interpreted here. It is null when the entry carries no error
            /// code.
            /// </summary>
            [DataMember(Name = "serverErrorCode")]
            public string serverErrorCode { get; set; }

            [DataMember(Name = "records")]
            public List<AlbumRecordModel> AlbumRecordData { get; set; }

            [DataContract]
            public class AlbumRecordModel
            {
                [DataMember(Name = "recordName")]
                public string recordName { get; set; }

                [DataMember(Name = "recordType")]
                public string recordType { get; set; }

                /// <summary>
                /// A string, as in PhotoRecordModel: the service sends the tag as text.
                /// </summary>
                [DataMember(Name = "recordChangeTag")]
                public string recordChangeTag { get; set; }

                /// <summary>
                /// This property and the four after it carry no DataMember, so under the
                /// DataContract opt-in rule the serializer neither reads nor writes them. After
                /// deserialization they hold defaults (null or 0) until code assigns them.
                /// </summary>
                public string albumName { get; set; }

                public string albumGuid { get; set; }

                public int sortAscending { get; set; }

                public string changeTagValue { get; set; }

                public long positionValue { get; set; }

                [DataMember(Name = "fields")]
                public AlbumFieldModel fields { get; set; }

                [DataMember(Name = "created")]
                public PhotoDateModel created { get; set; }

                [DataMember(Name = "modified")]
                public PhotoDateModel modified { get; set; }

                [DataMember(Name = "zoneID")]
                public ZoneIDModel zoneID { get; set; }

                public class AlbumFieldModel
                {
                    /// <summary>
                    /// itemCount is an INTValueModel, so a count beyond the Int32 range cannot be
                    /// held.
                    /// </summary>
                    [DataMember(Name = "itemCount")]
                    public INTValueModel itemCount { get; set; }
                }
            }
        }
    }
}
