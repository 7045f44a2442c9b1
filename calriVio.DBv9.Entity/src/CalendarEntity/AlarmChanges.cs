/*
 * Records one change entry for an alarm: the touched record's id, a numeric change type and a
 * sequence number, plus copies of owner, store, calendar and external identifiers. All members are
 * nullable pass-through properties, with no key member and no validation.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 告警更改
	/// </summary>
	public class AlarmChanges
	{
		/// <summary>
		/// A plain nullable number with no reference to an Alarm object, so reading it never loads
		/// or checks the alarm.
		/// </summary>
		private long? _record;
		/// <summary>
		/// 记录
		/// </summary>
		public long? record
		{
			get {return _record;}
			set {this._record = value;}
		}

		private long? _type;
		/// <summary>
		/// 类型
		/// </summary>
		public long? type
		{
			get {return _type;}
			set {this._type = value;}
		}

		/// <summary>
		/// Can be null, so any ordering of change rows by this value must decide where the null
		/// entries fall.
		/// </summary>
		private long? _sequence_number;
		/// <summary>
		/// 序列号
		/// </summary>
		public long? sequence_number
		{
			get {return _sequence_number;}
			set {this._sequence_number = value;}
		}

		private long? _calendaritem_owner_id;
		/// <summary>
		/// 日历项目所有者ID
		/// </summary>
		public long? calendaritem_owner_id
		{
			get {return _calendaritem_owner_id;}
			set {this._calendaritem_owner_id = value;}
		}

		private long? _calendar_owner_id;
		/// <summary>
		/// 日历所有者ID
		/// </summary>
		public long? calendar_owner_id
		{
			get {return _calendar_owner_id;}
			set {this._calendar_owner_id = value;}
		}

		private string _external_id;
		/// <summary>
		/// 外部ID
		/// </summary>
		public string external_id
		{
			get {return _external_id;}
			set {this._external_id = value;}
		}

		private long? _store_id;
		/// <summary>
		/// 存储ID
		/// </summary>
		public long? store_id
		{
			get {return _store_id;}
			set {this._store_id = value;}
		}

		private long? _calendar_id;
		/// <summary>
		/// 日历ID
		/// </summary>
		public long? calendar_id
		{
			get {return _calendar_id;}
			set {this._calendar_id = value;}
		}

		private string _UUID;
		public string UUID
		{
			get {return _UUID;}
			set {this._UUID = value;}
		}

	}
}
