/*
 * Holds one calendar event or reminder with its times, place, ids and sync tags, plus a Recurrence
 * rule and a list of AlarmsItem entries that belong to it. Each time can appear three ways, as a
 * raw double, a DateTime and a display string, and the properties keep these in separate storage
 * with no conversion between them. The code that fills the model must set every form it later
 * reads.
 */
using System;
using System.Collections.Generic;


namespace calriVio.Core.Backup.Model
{

	[Serializable]
	public class CalendarModel : DataBaseModel
	{

		private int _rowID;

		private string _summary = "";

		private string _description = "";

		/// <summary>
		/// Raw start value as read; StartDateTime and StartTimeText do not derive from it, so
		/// changing StartTime alone leaves them showing the old time.
		/// </summary>
		private double _startTime;

		private string _startTimeText = "";

		private double _endTime;

		private string _endTimeText = "";

		private double _lastModifyed;

		private double _creationDate;

		private string _creationDateText = "";

		private double _completionTime;

		private int _allDay;

		private string _location = "";

		private string _url = "";

		private bool _isReminder;

		/// <summary>
		/// Starts at -1 while the other ids start at 0, so an event with no birthday link stays
		/// distinct from one linked to id 0.
		/// </summary>
		private int _birthdayId = -1;

		private string _parentTitle = "";

		private int _locationId;

		private int _calendarId;

		private int _entityType;

		private string _guid = "";

		private string _etag = "";

		private string _pGuid = "";

		private string dataGuid;

		private string identifier;

		private string _locationIdStr = "";

		public int RowID
		{
			get
			{
				return this._rowID;
			}
			set
			{
				this._rowID = value;
			}
		}

		public string Summary
		{
			get
			{
				return this._summary;
			}
			set
			{
				this._summary = value;
			}
		}

		public string Description
		{
			get
			{
				return this._description;
			}
			set
			{
				this._description = value;
			}
		}

		public double StartTime
		{
			get
			{
				return this._startTime;
			}
			set
			{
				this._startTime = value;
			}
		}

		/// <summary>
		/// Defaults to DateTime.MinValue; nothing here sets it from StartTime.
		/// </summary>
		public DateTime StartDateTime { get; set; }

		public string StartTimeText
		{
			get
			{
				return this._startTimeText;
			}
			set
			{
				this._startTimeText = value;
			}
		}

		public double EndTime
		{
			get
			{
				return this._endTime;
			}
			set
			{
				this._endTime = value;
			}
		}

		public DateTime EndDateTime { get; set; }

		public string EndTimeText
		{
			get
			{
				return this._endTimeText;
			}
			set
			{
				this._endTimeText = value;
			}
		}

		public double LastModifyed
		{
			get
			{
				return this._lastModifyed;
			}
			set
			{
				this._lastModifyed = value;
			}
		}

		public string CreationDateText
		{
			get
			{
				return this._creationDateText;
			}
			set
			{
				this._creationDateText = value;
			}
		}

		public double CreationDate
		{
			get
			{
				return this._creationDate;
			}
			set
			{
				this._creationDate = value;
			}
		}

		public string Location
		{
			get
			{
				return this._location;
			}
			set
			{
				this._location = value;
			}
		}

		public double CompletionTime
		{
			get
			{
				return this._completionTime;
			}
			set
			{
				this._completionTime = value;
			}
		}

		public string Url
		{
			get
			{
				return this._url;
			}
			set
			{
				this._url = value;
			}
		}

		public int AllDay
		{
			get
			{
				return this._allDay;
			}
			set
			{
				this._allDay = value;
			}
		}

		public bool IsReminder
		{
			get
			{
				return this._isReminder;
			}
			set
			{
				this._isReminder = value;
			}
		}

		public int BirthdayId
		{
			get
			{
				return this._birthdayId;
			}
			set
			{
				this._birthdayId = value;
			}
		}

		public int LocationId
		{
			get
			{
				return this._locationId;
			}
			set
			{
				this._locationId = value;
			}
		}

		public int CalendarId
		{
			get
			{
				return this._calendarId;
			}
			set
			{
				this._calendarId = value;
			}
		}

		public int EntityType
		{
			get
			{
				return this._entityType;
			}
			set
			{
				this._entityType = value;
			}
		}

		public string ParentTitle
		{
			get
			{
				return this._parentTitle;
			}
			set
			{
				this._parentTitle = value;
			}
		}

		public string Guid
		{
			get
			{
				return this._guid;
			}
			set
			{
				this._guid = value;
			}
		}

		public string Etag
		{
			get
			{
				return this._etag;
			}
			set
			{
				this._etag = value;
			}
		}

		public string PGuid
		{
			get
			{
				return this._pGuid;
			}
			set
			{
				this._pGuid = value;
			}
		}

		public string DataGuid
		{
			get
			{
				return this.dataGuid;
			}
			set
			{
				this.dataGuid = value;
			}
		}

		public string Identifier
		{
			get
			{
				return this.identifier;
			}
			set
			{
				this.identifier = value;
			}
		}

		public string LocationIdStr
		{
			get
			{
				return this._locationIdStr;
			}
			set
			{
				this._locationIdStr = value;
			}
		}

		public string AccountName { get; set; }

		/// <summary>
		/// Has no initializer, so it is null until assigned; callers must test for null before
		/// reading its members.
		/// </summary>
		public Recurrence RecurrenceModel { get; set; }

		/// <summary>
		/// Starts as an empty list, so a new event with no alerts can be enumerated without a null
		/// check; a binary-deserialized instance holds whatever list was stored.
		/// </summary>
		public List<AlarmsItem> AlarmsItems { get; set; } = new List<AlarmsItem>();

		/// <summary>
		/// Nullable, so a missing value stays null and is not confused with a stored 0;
		/// DateTimeZone, DisPlayDate, DurDate and LastShowBanner follow the same rule, while
		/// TimeZone and Priority default to 0.
		/// </summary>
		public long? Completed { get; set; }

		public int TimeZone { get; set; }

		public int? DateTimeZone { get; set; }

		public long Priority { get; set; }

		public double? DisPlayDate { get; set; }

		public double? DurDate { get; set; }

		public double? LastShowBanner { get; set; }
	}
}
