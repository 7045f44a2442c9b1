/*
 * Describes, for DataContract JSON binding, one reminder account record. The record has identity
 * strings, a change tag, creation and modification stamps, and a nested FieldsModel of migration,
 * import and list-ordering values. Each JSON key is bound through its DataMember Name, so renaming
 * a C# property leaves the wire format unchanged, while editing a Name string changes which key is
 * read. The nested DetailEncryptedValueType here is its own type and is not the same-named class
 * in ReminderListModel.
 */
using System;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    [DataContract]
    public class ReminderAccountModel
    {
        /// <summary>
        /// Binds the record's "fields" object, where every entry is a small wrapper object instead
        /// of a bare value, so callers read through the wrapper to reach the data.
        /// </summary>
        [DataContract]
        public class FieldsModel
        {
           [DataMember(Name = "DidChooseToMigrate")]
           public DOUBLEValueModel DidChooseToMigrate { get; set; }

           [DataMember(Name = "DidFinishMigration")]
           public DOUBLEValueModel DidFinishMigration { get; set; }

           [DataMember(Name = "Imported")]
           public DOUBLEValueModel Imported { get; set; }

            [DataMember(Name = "ImportedDate")]
            public DateValueType ImportedDate { get; set; }

            [DataMember(Name = "ListIDsMergeableOrdering")]
            public DetailValueType ListIDsMergeableOrdering { get; set; }

            [DataMember(Name = "ResolutionTokenMap")]
            public DetailValueType ResolutionTokenMap { get; set; }

            /// <summary>
            /// Uses the encrypted wrapper, so the owner-name map arrives as one string in Value,
            /// with the isEncrypted flag carried beside it.
            /// </summary>
            [DataMember(Name = "SharedListIDsToOwnerNames")]
            public DetailEncryptedValueType SharedListIDsToOwnerNames { get; set; }

            [DataContract]
            public class ThumbnailOrientation
            {
                [DataMember(Name = "value")]
                public int Value { get; set; }

                [DataMember(Name = "type")]
                public string Type { get; set; }
            }

            /// <summary>
            /// Value is an object here, unlike ThumbnailOrientation whose value is an int, so the
            /// two "value" keys have different JSON shapes.
            /// </summary>
            [DataContract]
            public class FirstAttachmentThumbnail
            {
                [DataMember(Name = "value")]
                public ThumbnailValue Value { get; set; }

                [DataMember(Name = "type")]
                public string Type { get; set; }


                [DataContract]
                public class ThumbnailValue
                {
                    [DataMember(Name = "fileChecksum")]
                    public string FileChecksum { get; set; }

                    /// <summary>
                    /// Declared long, so sizes beyond the int range still bind.
                    /// </summary>
                    [DataMember(Name = "size")]
                    public long Size { get; set; }

                    [DataMember(Name = "wrappingKey")]
                    public string WrappingKey { get; set; }

                    [DataMember(Name = "referenceChecksum")]
                    public string ReferenceChecksum { get; set; }

                    [DataMember(Name = "downloadURL")]
                    public string DownloadURL { get; set; }
                }
            }
        }

        /// <summary>
        /// Matches the list model's class of the same name member for member, but as a separate
        /// nested type the two cannot be assigned to each other.
        /// </summary>
        [DataContract]
        public class DetailEncryptedValueType
        {
            [DataMember(Name = "isEncrypted")]
            public Boolean isEncrypted { get; set; }

            [DataMember(Name = "value")]
            public string Value { get; set; }

            [DataMember(Name = "type")]
            public string Type { get; set; }
        }

        /// <summary>
        /// These identity strings are taken as delivered; nothing in this class checks or fills
        /// them.
        /// </summary>
        [DataMember(Name = "recordChangeTag")]
        public string recordChangeTag { get; set; }

        [DataMember(Name = "recordName")]
        public string recordName { get; set; }

        [DataMember(Name = "recordType")]
        public string recordType { get; set; }

        /// <summary>
        /// Declared as object, so no structure is imposed on this key here.
        /// </summary>
        [DataMember(Name = "pluginFields")]
        public object pluginFields { get; set; }

        [DataMember(Name = "created")]
        public DateModel created { get; set; }

        [DataMember(Name = "modified")]
        public DateModel modified { get; set; }

        [DataMember(Name = "fields")]
        public FieldsModel fields { get; set; }
    }
}
