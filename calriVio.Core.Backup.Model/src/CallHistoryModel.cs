/*
 * Holds one call-history entry: row and id numbers, several integer status codes, time and
 * duration both as numbers and as display text, the other party's name, address and country code,
 * and a CallingFlags value. Each property reads and writes its own field, and none derives from
 * another.
 */
using System;


namespace calriVio.Core.Backup.Model
{
	[Serializable]
	public class CallHistoryModel : DataBaseModel
	{

		public int RowId
		{
			get
			{
				return this._rowId;
			}
			set
			{
				this._rowId = value;
			}
		}

		public int Answered
		{
			get
			{
				return this._answered;
			}
			set
			{
				this._answered = value;
			}
		}

		public int ZCalltype
		{
			get
			{
				return this._zCalltype;
			}
			set
			{
				this._zCalltype = value;
			}
		}

		public string ZLocation
		{
			get
			{
				return this._zlocation;
			}
			set
			{
				this._zlocation = value;
			}
		}

		public int FaceTimeData
		{
			get
			{
				return this._faceTimeData;
			}
			set
			{
				this._faceTimeData = value;
			}
		}

		/// <summary>
		/// Raw bytes kept apart from the FaceTimeData int; neither is computed from the other, and
		/// the array is null until assigned.
		/// </summary>
		public byte[] FaceTimeByte
		{
			get
			{
				return this._faceTimeByte;
			}
			set
			{
				this._faceTimeByte = value;
			}
		}

		public int ZNumberAvailability
		{
			get
			{
				return this._zNumberAvailability;
			}
			set
			{
				this._zNumberAvailability = value;
			}
		}

		public int ZOriginated
		{
			get
			{
				return this._zOriginated;
			}
			set
			{
				this._zOriginated = value;
			}
		}

		public int Read
		{
			get
			{
				return this._read;
			}
			set
			{
				this._read = value;
			}
		}

		/// <summary>
		/// Raw numeric date; DateText is set separately and does not follow this value, and
		/// Duration and DurationText are paired the same way.
		/// </summary>
		public double Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
			}
		}

		public string DateText
		{
			get
			{
				return this._dateText;
			}
			set
			{
				this._dateText = value;
			}
		}

		public int Duration
		{
			get
			{
				return this._duration;
			}
			set
			{
				this._duration = value;
			}
		}

		public string DurationText
		{
			get
			{
				return this._durationText;
			}
			set
			{
				this._durationText = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		public string Address
		{
			get
			{
				return this._address;
			}
			set
			{
				this._address = value;
			}
		}

		public string CountryCode
		{
			get
			{
				return this._countryCode;
			}
			set
			{
				this._countryCode = value;
			}
		}

		public string UniqueId
		{
			get
			{
				return this.uniqueId;
			}
			set
			{
				this.uniqueId = value;
			}
		}

		public int Flags
		{
			get
			{
				return this._flags;
			}
			set
			{
				this._flags = value;
			}
		}

		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Typed as the CallingFlags enum, while ZCalltype and Flags hold plain ints; the three are
		/// stored separately with no mapping between them here.
		/// </summary>
		public CallingFlags CallingType
		{
			get
			{
				return this._callingType;
			}
			set
			{
				this._callingType = value;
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

		private int _rowId;

		private int _answered;

		private int _zCalltype;

		private string _zlocation = "";

		private int _faceTimeData;

		private byte[] _faceTimeByte;

		private int _zNumberAvailability;

		private int _zOriginated;

		private int _read;

		private double _date;

		/// <summary>
		/// DateText, DurationText and Address start as "--" instead of "", so a record shown before
		/// these are filled displays a dash placeholder rather than a blank.
		/// </summary>
		private string _dateText = "--";

		private int _duration;

		private string _durationText = "--";

		private int _flags;

		private int _id;

		private string _name = "";

		private string _address = "--";

		private string _countryCode = "";

		private CallingFlags _callingType;

		private string dataGuid;

		/// <summary>
		/// Starts as "" while dataGuid has no initializer, so on a new instance UniqueId reads ""
		/// and DataGuid reads null.
		/// </summary>
		private string uniqueId = "";
	}
}
