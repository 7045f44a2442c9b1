using System.Runtime.Serialization;

namespace calriVio.Core.iCloudManage.Models
{
    /// <summary>
    /// A number field of a record, such as Completed or AllDay (0 or 1).
    /// </summary>
    [DataContract]
    public class DOUBLEValueModel
    {
        [DataMember(Name = "value")]
        public double value { get; set; }

        [DataMember(Name = "type")]
        public string type { get; set; }
    }

    /// <summary>
    /// A text field of a record, such as TimeZone or ReminderIDs.
    /// </summary>
    [DataContract]
    public class DetailValueType
    {
        [DataMember(Name = "value")]
        public string Value { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// A date field of a record, such as ImportedDate: a TIMESTAMP value in milliseconds.
    /// </summary>
    [DataContract]
    public class DateValueType : TIMESTAMPValueModel
    {
    }

    /// <summary>
    /// When and by whom a record was made or changed: the fields of a photo record's dates.
    /// </summary>
    [DataContract]
    public class DateModel : PhotoDateModel
    {
    }

    /// <summary>
    /// One reminder list of a ReminderResponse. Reminders name their list by its Guid (pGuid).
    /// CreatedDate has the layout of a reminder's dates: 1 is the year, 2 the month, 3 the day,
    /// 4 the hour and 5 the minute.
    /// </summary>
    [DataContract]
    public class CollectionsModel
    {
        [DataMember(Name = "guid")]
        public string Guid { get; set; }

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "color")]
        public string Color { get; set; }

        [DataMember(Name = "symbolicColor")]
        public string SymbolicColor { get; set; }

        [DataMember(Name = "createdDate")]
        public int[] CreatedDate { get; set; }
    }
}
