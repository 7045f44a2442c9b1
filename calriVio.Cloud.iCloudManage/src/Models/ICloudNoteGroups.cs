/*
 * Maps a JSON response made of a records array and a continuation marker onto typed objects, one
 * GroupData per record, through attribute-driven data contract serialization. Each GroupData nests
 * a title wrapper, creation and modification stamps, a deleted flag and a zone identity.
 * PreviewData and ObjectData are separate value/type wrappers. The classes carry no logic. Only
 * members tagged DataMember take part, and JSON keys with no matching member are dropped on read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    [DataContract]
    public class ICloudNoteGroups
    {
        [DataMember(Name = "records")]
        public List<GroupData> Records
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as the raw string from the response. Nothing here parses it, and it stays null when
        /// the key is absent.
        /// </summary>
        [DataMember(Name = "continuationMarker")]
        public string ContinuationMarker
        {
            get;
            set;
        }

    }

    [DataContract]
    public class GroupData
    {
        [DataMember(Name = "recordName")]
        public string RecordName
        {
            get;
            set;
        }

        [DataMember(Name = "recordType")]
        public string RecordType
        {
            get;
            set;
        }

        [DataMember(Name = "fields")]
        public Fields Fields
        {
            get;
            set;
        }

        [DataMember(Name = "pluginFields")]
        public PluginFields PluginFields
        {
            get;
            set;
        }

        [DataMember(Name = "recordChangeTag")]
        public string RecordChangeTag
        {
            get;
            set;
        }

        [DataMember(Name = "created")]
        public TimeData Created
        {
            get;
            set;
        }

        [DataMember(Name = "modified")]
        public TimeData Modified
        {
            get;
            set;
        }

        /// <summary>
        /// A missing deleted key leaves this at false, so an absent flag reads the same as an
        /// explicit false.
        /// </summary>
        [DataMember(Name = "deleted")]
        public bool Deleted
        {
            get;
            set;
        }

        [DataMember(Name = "zoneID")]
        public ZoneID ZoneID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Only the TitleEncrypted entry of the fields object is mapped. Every other key inside fields
    /// is discarded on read.
    /// </summary>
    [DataContract]
    public class Fields
    {
        [DataMember(Name = "TitleEncrypted")]
        public TitleData TitleEncrypted
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Keeps value and type exactly as sent. No decoding or conversion of the title text happens in
    /// this type.
    /// </summary>
    [DataContract]
    public class TitleData
    {
        [DataMember(Name = "value")]
        public string Value
        {
            get;
            set;
        }

        [DataMember(Name = "type")]
        public string Type
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has no members. Deserializing gives an empty instance when pluginFields is present and null
    /// when it is absent, and none of its contents are kept.
    /// </summary>
    [DataContract]
    public class PluginFields
    {


    }

    [DataContract]
    public class TimeData
    {
        [DataMember(Name = "timestamp")]
        public long Timestamp
        {
            get;
            set;
        }
        [DataMember(Name = "userRecordName")]
        public string UserRecordName
        {
            get;
            set;
        }
        [DataMember(Name = "deviceID")]
        public string DeviceID
        {
            get;
            set;
        }
    }

    [DataContract]
    public class ZoneID
    {
        [DataMember(Name = "zoneName")]
        public string ZoneName
        {
            get;
            set;
        }
        [DataMember(Name = "ownerRecordName")]
        public string OwnerRecordName
        {
            get;
            set;
        }
        [DataMember(Name = "zoneType")]
        public string ZoneType
        {
            get;
            set;
        }
    }

    [DataContract]
    public class PreviewData
    {
        [DataMember(Name = "value")]
        public List<string> Value
        {
            get;
            set;
        }
        [DataMember(Name = "type")]
        public string Type
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Both members are typed object, so whatever the serializer produces for them must be checked
    /// by runtime type before use.
    /// </summary>
    [DataContract]
    public class ObjectData
    {
        [DataMember(Name = "value")]
        public object Value
        {
            get;
            set;
        }
        [DataMember(Name = "type")]
        public object Type
        {
            get;
            set;
        }
    }
}
