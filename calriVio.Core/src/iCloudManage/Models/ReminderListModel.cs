/*
 * Binds a page of reminder-list records and the reminder-list record itself. ListListModel carries
 * the records with the syncToken that came with them. Each ReminderListModel repeats the account
 * record's envelope, adds a top-level Deleted flag, and holds list fields such as colour, group
 * flags, name and reminder IDs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    /// <summary>
    /// One response page: records may be null when the key is absent, and syncToken is kept as an
    /// opaque string.
    /// </summary>
    [DataContract]
    public class ListListModel
    {
        [DataMember(Name = "records")]
        public List<ReminderListModel> records { get; set; }

        [DataMember(Name = "syncToken")]
        public string syncToken { get; set; }
    }

    [DataContract]
    public class ReminderListModel
    {
        [DataContract]
        public class FieldsModel
        {
            [DataMember(Name = "Color")]
           public DetailValueType Color { get; set; }

            [DataMember(Name = "Deleted")]
            public DOUBLEValueModel Deleted { get; set; }

            [DataMember(Name = "Imported")]
            public DOUBLEValueModel Imported { get; set; }

            [DataMember(Name = "ImportedDate")]
            public DateValueType ImportedDate { get; set; }

            [DataMember(Name = "IsGroup")]
            public DOUBLEValueModel IsGroup { get; set; }

            [DataMember(Name = "IsLinkedToAccount")]
            public DOUBLEValueModel IsLinkedToAccount { get; set; }

            /// <summary>
            /// The list name uses the encrypted wrapper, so the readable text depends on
            /// isEncrypted and Value together.
            /// </summary>
            [DataMember(Name = "Name")]
            public DetailEncryptedValueType Name { get; set; }

            [DataMember(Name = "ReminderIDs")]
            public DetailValueType ReminderIDs { get; set; }

            [DataMember(Name = "ResolutionTokenMap")]
            public DetailValueType ResolutionTokenMap { get; set; }
        }

        /// <summary>
        /// A separate nested type from the account model's class of the same name, despite
        /// identical members.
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
        
        [DataMember(Name = "recordChangeTag")]
        public string recordChangeTag { get; set; }

        [DataMember(Name = "recordName")]
        public string recordName { get; set; }

        [DataMember(Name = "recordType")]
        public string recordType { get; set; }

        /// <summary>
        /// This top-level bool is distinct from fields.Deleted, which uses a wrapper type. When the
        /// key is missing it stays false.
        /// </summary>
        [DataMember(Name = "Deleted")]
        public bool Deleted { get; set; }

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
