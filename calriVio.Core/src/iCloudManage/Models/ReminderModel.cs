/*
 * Binds a page of reminder records. RemindersModel pairs the record list with its syncToken. Each
 * ReminderRecordModel carries the common record envelope, its fields typed as ReminderModel, and a
 * parent reference.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    [DataContract]
    public class RemindersModel
    {
        [DataMember(Name = "records")]
        public List<ReminderRecordModel> records { get; set; }

        [DataMember(Name = "syncToken")]
        public string syncToken { get; set; }
    }

    [DataContract]
    public class ReminderRecordModel
    {
        [DataMember(Name = "recordChangeTag")]
        public string recordChangeTag { get; set; }

        [DataMember(Name = "recordName")]
        public string recordName { get; set; }

        [DataMember(Name = "recordType")]
        public string recordType { get; set; }

        [DataMember(Name = "pluginFields")]
        public object pluginFields { get; set; }

        [DataMember(Name = "Deleted")]
        public bool Deleted { get; set; }

        /// <summary>
        /// Holds only the recordName of another record, so linking a reminder to its parent means
        /// matching this string against other records' recordName.
        /// </summary>
        [DataMember(Name = "parent")]
        public RecordNameModel parent { get; set; }

        [DataMember(Name = "created")]
        public DateModel created { get; set; }

        [DataMember(Name = "modified")]
        public DateModel modified { get; set; }

        [DataMember(Name = "fields")]
        public ReminderModel fields { get; set; }
    }

    /// <summary>
    /// A minimal reference object whose single member is the referenced record's name.
    /// </summary>
    [DataContract]
    public class RecordNameModel
    {
        [DataMember(Name = "recordName")]
        public string recordName { get; set; }
    }
}
