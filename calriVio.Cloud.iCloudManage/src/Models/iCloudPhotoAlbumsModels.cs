/*
 * Defines the wire shapes for photo-library traffic: query responses built from PhotoRecordModel
 * entries, the typed value wrappers their fields use, the request bodies for batch queries and
 * record modifications, and the reply to an upload. Each field of a record is mapped as a small
 * object pairing a value with a type string, with a separate wrapper class per value kind. None of
 * the DataMember attributes set EmitDefaultValue, so when these objects are serialized an unset
 * member is written out as null, zero or false rather than left out.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    /// <summary>
    /// A records list with no paging data. iCloudPhotoRecords below is the same list plus
    /// continuationMarker and syncToken.
    /// </summary>
    [DataContract]
    public class iCloudPhotoAlbumDatas
    {
        [DataMember(Name = "records")]
        public List<PhotoRecordModel> PhotoRecords { get; set; }
    }

    [DataContract]
    public class iCloudPhotoRecords
    {
        /// <summary>
        /// Both tokens are held as opaque strings and stay null when the response omits them.
        /// </summary>
        [DataMember(Name = "continuationMarker")]
        public string continuationMarker { get; set; }

        [DataMember(Name = "syncToken")]
        public string syncToken { get; set; }

        [DataMember(Name = "records")]
        public List<PhotoRecordModel> PhotoRecords { get; set; }
    }

    /// <summary>
    /// One record as returned by a query. Only the members tagged DataMember are read from or
    /// written to JSON.
    /// </summary>
    [DataContract]
    public class PhotoRecordModel
    {
        [DataMember(Name = "recordName")]
        public string recordName { get; set; }

        [DataMember(Name = "recordType")]
        public string recordType { get; set; }

        [DataMember(Name = "fields")]
        public PhotoFieldsModel fields { get; set; }

        [DataMember(Name = "recordChangeTag")]
        public string recordChangeTag { get; set; }

        [DataMember(Name = "created")]
        public PhotoDateModel created { get; set; }

        [DataMember(Name = "modified")]
        public PhotoDateModel modified { get; set; }

        [DataMember(Name = "zoneID")]
        public ZoneIDModel zoneID { get; set; }

        /// <summary>
        /// MasterRecordItem and RequestOffset have no DataMember, so serialization ignores them and
        /// they start as null and 0. iCloudPhotoItemModel.RequestOffset returns this RequestOffset
        /// through its PhotoRecord.
        /// </summary>
        public PhotoRecordModel MasterRecordItem { get; set; }

        public int RequestOffset { get; set; }
    }

    /// <summary>
    /// None of these members is marked IsRequired. A field missing from the record's fields object
    /// leaves its wrapper null, so readers must check for null before touching value.
    /// </summary>
    [DataContract]
    public class PhotoFieldsModel
    {
        [DataMember(Name = "itemType")]
        public STRINGValueModel itemType { get; set; }

        [DataMember(Name = "mediaMetaDataType")]
        public STRINGValueModel mediaMetaDataType { get; set; }

        [DataMember(Name = "resJPEGThumbFingerprint")]
        public STRINGValueModel resJPEGThumbFingerprint { get; set; }

        [DataMember(Name = "resOriginalWidth")]
        public INTValueModel resOriginalWidth { get; set; }

        [DataMember(Name = "filenameEnc")]
        public STRINGValueModel filenameEnc { get; set; }

        [DataMember(Name = "albumNameEnc")]
        public STRINGValueModel albumNameEnc { get; set; }

        /// <summary>
        /// sortAscending is an Int32 wrapper, while position just below uses INT64ValueModel and
        /// can hold values past 2147483647.
        /// </summary>
        [DataMember(Name = "sortAscending")]
        public INTValueModel sortAscending { get; set; }

        [DataMember(Name = "position")]
        public INT64ValueModel position { get; set; }

        [DataMember(Name = "mediaMetaDataEnc")]
        public STRINGValueModel mediaMetaDataEnc { get; set; }

        [DataMember(Name = "isExpunged")]
        public INTValueModel isExpunged { get; set; }

        [DataMember(Name = "dataClassType")]
        public INTValueModel dataClassType { get; set; }

        [DataMember(Name = "resOriginalFingerprint")]
        public STRINGValueModel resOriginalFingerprint { get; set; }

        [DataMember(Name = "resOriginalFileType")]
        public STRINGValueModel resOriginalFileType { get; set; }

        [DataMember(Name = "resOriginalHeight")]
        public INTValueModel resOriginalHeight { get; set; }

        [DataMember(Name = "originalOrientation")]
        public INTValueModel originalOrientation { get; set; }

        /// <summary>
        /// resOriginalRes, resJPEGFullRes and resJPEGThumbRes share ImageDataResModel, so each
        /// exposes its own checksum, size, wrapping key and download URL.
        /// </summary>
        [DataMember(Name = "resOriginalRes")]
        public ImageDataResModel resOriginalRes { get; set; }

        [DataMember(Name = "resJPEGFullRes")]
        public ImageDataResModel resJPEGFullRes { get; set; }

        [DataMember(Name = "resJPEGThumbRes")]
        public ImageDataResModel resJPEGThumbRes { get; set; }

        [DataMember(Name = "resJPEGMedHeight")]
        public INTValueModel resJPEGMedHeight { get; set; }

        [DataMember(Name = "resJPEGMedWidth")]
        public INTValueModel resJPEGMedWidth { get; set; }

        [DataMember(Name = "resJPEGFullHeight")]
        public INTValueModel resJPEGFullHeight { get; set; }

        [DataMember(Name = "resJPEGFullWidth")]
        public INTValueModel resJPEGFullWidth { get; set; }

        [DataMember(Name = "isDeleted")]
        public INTValueModel isDeleted { get; set; }

        /// <summary>
        /// masterRef names another record by recordName instead of embedding it. Nothing in these
        /// models turns that name into a record.
        /// </summary>
        [DataMember(Name = "masterRef")]
        public MasterRefModel masterRef { get; set; }

        [DataMember(Name = "albumType")]
        public INTValueModel albumType { get; set; }

        /// <summary>
        /// recordModificationDate is held as a raw long. No conversion to DateTime happens in this
        /// type.
        /// </summary>
        [DataMember(Name = "recordModificationDate")]
        public TIMESTAMPValueModel recordModificationDate { get; set; }

    }

    /// <summary>
    /// The nested masterRefVal holds the target's recordName and an action string, both passed
    /// through as received.
    /// </summary>
    [DataContract]
    public class MasterRefModel
    {
        [DataMember(Name = "type")]
        public string type { get; set; }

        [DataMember(Name = "value")]
        public masterRefVal value { get; set; }

        [DataContract]
        public class masterRefVal
        {
            [DataMember(Name = "recordName")]
            public string recordName { get; set; }

            [DataMember(Name = "action")]
            public string action { get; set; }
        }
    }

    [DataContract]
    public class PhotoDateModel
    {
        [DataMember(Name = "timestamp")]
        public long timestamp { get; set; }

        [DataMember(Name = "userRecordName")]
        public string userRecordName { get; set; }

        [DataMember(Name = "deviceID")]
        public string deviceID { get; set; }
    }

    [DataContract]
    public class ZoneIDModel
    {
        [DataMember(Name = "zoneName")]
        public string zoneName { get; set; }

        [DataMember(Name = "ownerRecordName")]
        public string ownerRecordName { get; set; }
    }

    /// <summary>
    /// STRINGValueModel, INTValueModel, INT64ValueModel and TIMESTAMPValueModel differ only in the
    /// CLR type of value. The type string is kept as received and never checked against it.
    /// </summary>
    [DataContract]
    public class STRINGValueModel
    {
        [DataMember(Name = "value")]
        public string value { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }
    }

    /// <summary>
    /// value is Int32, so numbers outside -2147483648 to 2147483647 cannot be stored in it.
    /// </summary>
    [DataContract]
    public class INTValueModel
    {
        [DataMember(Name = "value")]
        public int value { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }
    }

    [DataContract]
    public class INT64ValueModel
    {
        [DataMember(Name = "value")]
        public long value { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }
    }

    [DataContract]
    public class TIMESTAMPValueModel
    {
        [DataMember(Name = "value")]
        public long value { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }
    }

    [DataContract]
    public class ImageDataResModel
    {
        [DataMember(Name = "value")]
        public ResOriginalValue value { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }

        public class ResOriginalValue
        {
            [DataMember(Name = "fileChecksum")]
            public string fileChecksum { get; set; }

            [DataMember(Name = "size")]
            public long size { get; set; }

            [DataMember(Name = "wrappingKey")]
            public string wrappingKey { get; set; }

            [DataMember(Name = "referenceChecksum")]
            public string referenceChecksum { get; set; }

            [DataMember(Name = "downloadURL")]
            public string downloadURL { get; set; }
        }
    }

    /// <summary>
    /// Request body for a modification call: a list of operations against one zone, an atomic flag
    /// and desiredKeys, each written under its DataMember name.
    /// </summary>
    [DataContract]
    public class PhotoDeleteModel
    {
        [DataMember(Name = "operations")]
        public List<operationsModel> operations { get; set; }

        [DataContract]
        public class operationsModel
        {
            /// <summary>
            /// operationType is a free string with no checking here. The value sent is whatever the
            /// caller assigns.
            /// </summary>
            [DataMember(Name = "operationType")]
            public string operationType { get; set; }

            [DataMember(Name = "record")]
            public RecordRemoveModel record { get; set; }
        }

        /// <summary>
        /// The property is named zoneIDModel but goes on the wire as zoneID. ZoneModel carries only
        /// zoneName.
        /// </summary>
        [DataMember(Name = "zoneID")]
        public ZoneModel zoneIDModel { get; set; }

        [DataContract]
        public class ZoneModel
        {
            [DataMember(Name = "zoneName")]
            public string zoneName { get; set; }
        }

        /// <summary>
        /// When left unset, atomic is sent as false, because bool defaults to false and
        /// EmitDefaultValue is not turned off.
        /// </summary>
        [DataMember(Name = "atomic")]
        public bool atomic { get; set; }

        /// <summary>
        /// A null desiredKeys is written as null, not as an empty array. An empty array is written
        /// as [].
        /// </summary>
        [DataMember(Name = "desiredKeys")]
        public string[] desiredKeys { get; set; }
    }

    /// <summary>
    /// The record part of one operation: its name and type, its change tag, and the two flag fields
    /// to be written.
    /// </summary>
    [DataContract]
    public class RecordRemoveModel
    {
        [DataMember(Name = "recordName")]
        public string recordName { get; set; }

        [DataMember(Name = "recordType")]
        public string recordType { get; set; }

        [DataMember(Name = "recordChangeTag")]
        public string recordChangeTag { get; set; }

        [DataMember(Name = "fields")]
        public RemoveFieldsModel fields { get; set; }

        [DataContract]
        public class RemoveFieldsModel
        {
            [DataMember(Name = "isExpunged")]
            public INTValModel isExpunged { get; set; }

            [DataMember(Name = "isDeleted")]
            public INTValModel isDeleted { get; set; }
        }

        /// <summary>
        /// Unlike INTValueModel, this wrapper has no type member, so isExpunged and isDeleted are
        /// sent as objects holding only value, such as {"value":1}.
        /// </summary>
        [DataContract]
        public class INTValModel
        {
            [DataMember(Name = "value")]
            public int value { get; set; }
        }
    }

    /// <summary>
    /// Query request body. Each QueryModel in batch is one query, so several queries go out in a
    /// single request.
    /// </summary>
    [DataContract]
    public class BatchRequestModel
    {
        [DataMember(Name = "batch")]
        public List<QueryModel> batch { get; set; }

        [DataContract]
        public class QueryModel
        {
            /// <summary>
            /// resultsLimit is an int that defaults to 0, and that 0 is serialized whenever it is
            /// not set.
            /// </summary>
            [DataMember(Name = "resultsLimit")]
            public int resultsLimit { get; set; }

            [DataMember(Name = "zoneWide")]
            public bool zoneWide { get; set; }

            [DataMember(Name = "zoneID")]
            public BatchZoneID zoneID { get; set; }

            [DataMember(Name = "query")]
            public QueryData query { get; set; }
        }
    }

    [DataContract]
    public class BatchZoneID
    {
        [DataMember(Name = "zoneName")]
        public string zoneName { get; set; }
    }

    [DataContract]
    public class QueryData
    {
        [DataMember(Name = "recordType")]
        public string recordType { get; set; }

        [DataMember(Name = "filterBy")]
        public FilterByModel filterBy { get; set; }

        /// <summary>
        /// The filter names one field, a comparator string and a list-valued operand. None of the
        /// three is validated here.
        /// </summary>
        [DataContract]
        public class FilterByModel
        {
            [DataMember(Name = "fieldName")]
            public string fieldName { get; set; }

            [DataMember(Name = "comparator")]
            public string comparator { get; set; }

            [DataMember(Name = "fieldValue")]
            public FieldListValue fieldValue { get; set; }
        }
    }

    /// <summary>
    /// value is a list of strings, so even a single operand travels as a one-element list.
    /// </summary>
    [DataContract]
    public class FieldListValue
    {
        [DataMember(Name = "value")]
        public List<string> value { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }
    }

    /// <summary>
    /// Reply to an upload: the request identifier plus a list giving the recordType and recordName
    /// of each listed record.
    /// </summary>
    [DataContract]
    public class PhotoUploadResultModel
    {
        [DataMember(Name = "requestUUID")]
        public string requestUUID { get; set; }

        [DataMember(Name = "records")]
        public List<UploadRecords> records { get; set; }

        [DataContract]
        public class UploadRecords
        {
            [DataMember(Name = "recordType")]
            public string recordType { get; set; }

            [DataMember(Name = "recordName")]
            public string recordName { get; set; }
        }
    }
}
