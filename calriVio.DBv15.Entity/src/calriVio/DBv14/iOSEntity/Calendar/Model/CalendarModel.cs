/*
 * Holds one calendar entry as a flat set of settable properties with no behaviour of its own.
 * Whatever reads the database fills an instance, and whatever shows or moves the entry reads it
 * back. Each time can appear in up to three unlinked forms: a raw nullable double, a DateTime and
 * a display string. Nothing here converts between these forms, so the code that fills the object
 * must set every form it wants kept in step. Defaults differ by member: most strings start empty,
 * a few start null, and BirthdayId starts at -1.
 */
using System;

namespace calriVio.DBv14.iOSEntity.Calendar.Model
{
    /// <summary>
    /// Every property passes straight through to its backing field with no validation or
    /// conversion, so any value, including null or a negative number, is stored exactly as given.
    /// </summary>
    public class CalendarModel
    {
        private long _rowID;
        public long RowID
        {
            get { return this._rowID; }
            set { this._rowID = value; }
        }
        /// <summary>
        /// Summary and Description start as empty strings, so a fresh instance never returns null
        /// for them unless a caller sets null.
        /// </summary>
        private string _summary = "";
        public string Summary
        {
            get { return this._summary; }
            set { this._summary = value; }
        }


        private string _description = "";
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        /// <summary>
        /// StartTime is nullable but starts at 0 rather than null, so a fresh instance reads as a
        /// time of zero. Code that treats null as "no start" must also allow for this 0.
        /// </summary>
        private double? _startTime = 0;
        public double? StartTime
        {
            get { return this._startTime; }
            set { this._startTime = value; }
        }

        /// <summary>
        /// StartDateTime is not derived from StartTime. It stays default(DateTime), which is
        /// DateTime.MinValue, until it is set. EndDateTime behaves the same way.
        /// </summary>
        public DateTime StartDateTime { get; set; }

        /// <summary>
        /// StartTimeText and EndTimeText are separate strings; changing a raw time or a DateTime
        /// never updates them.
        /// </summary>
        private string _startTimeText = "";
        public string StartTimeText
        {
            get { return this._startTimeText; }
            set { this._startTimeText = value; }
        }

        private double? _endTime = 0;
        public double? EndTime
        {
            get { return this._endTime; }
            set { this._endTime = value; }
        }

        public DateTime EndDateTime { get; set; }

        private string _endTimeText = "";
        public string EndTimeText
        {
            get { return this._endTimeText; }
            set { this._endTimeText = value; }
        }

        /// <summary>
        /// LastModifyed and CreationDate are non-nullable doubles that default to 0, unlike the
        /// nullable start and end times, so an unset value cannot be told apart from a stored zero.
        /// </summary>
        private double _lastModifyed;
        public double LastModifyed
        {
            get { return this._lastModifyed; }
            set { this._lastModifyed = value; }
        }

        private string _creationDateText = "";
        public string CreationDateText
        {
            get { return this._creationDateText; }
            set { this._creationDateText = value; }
        }

        /// <summary>
        /// Title and Address have no initializer and start null, unlike most other strings in this
        /// class, so check them before use.
        /// </summary>
        private string _title;
        public string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        private string _address;
        public string Address
        {
            get { return this._address; }
            set { this._address = value; }
        }



        private double _creationDate;
        public double CreationDate
        {
            get { return this._creationDate; }
            set { this._creationDate = value; }
        }



        private string _location = "";
        public string Location
        {
            get { return this._location; }
            set { this._location = value; }
        }

        private double? _completionTime = 0;
        public double? CompletionTime
        {
            get { return this._completionTime; }
            set { this._completionTime = value; }
        }

        private string _url = "";
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }

        /// <summary>
        /// AllDay is a long? that starts at 0 rather than a bool, so any stored integer passes
        /// through unchanged.
        /// </summary>
        private long? _allDay = 0;
        public long? AllDay
        {
            get { return this._allDay; }
            set { this._allDay = value; }
        }

        private bool _isReminder;
        public bool IsReminder
        {
            get { return this._isReminder; }
            set { this._isReminder = value; }
        }

        /// <summary>
        /// BirthdayId starts at -1, while LocationId and EntityType start at 0.
        /// </summary>
        private int _birthdayId = -1;

        public int BirthdayId
        {
            get { return this._birthdayId; }
            set { this._birthdayId = value; }
        }

        private int _locationId;

        public int LocationId
        {
            get { return this._locationId; }
            set { this._locationId = value; }
        }

        private long? _calendarId = 0;

        public long? CalendarId
        {
            get { return this._calendarId; }
            set { this._calendarId = value; }
        }

        private int _entityType;

        public int EntityType
        {
            get { return this._entityType; }
            set { this._entityType = value; }
        }

        private string _parentTitle = "";

        public string ParentTitle
        {
            get { return this._parentTitle; }
            set { this._parentTitle = value; }
        }

        private string _guid = "";
        /// <summary>
        /// Inside this class the name Guid binds to this string property, so code in the class must
        /// write System.Guid to reach the type.
        /// </summary>
        public string Guid
        {
            get { return this._guid; }
            set { this._guid = value; }
        }


        private string _etag = "";
        public string Etag
        {
            get { return this._etag; }
            set { this._etag = value; }
        }


        private string _pGuid = "";
        public string PGuid
        {
            get { return this._pGuid; }
            set { this._pGuid = value; }
        }


        /// <summary>
        /// DataGuid and Identifier start null, whereas Guid, Etag and PGuid start empty.
        /// </summary>
        private string dataGuid;
        public string DataGuid
        {
            get { return this.dataGuid; }
            set { this.dataGuid = value; }
        }

        private string identifier;
        public string Identifier
        {
            get { return this.identifier; }
            set  {this.identifier = value; }
        }


    }
}
