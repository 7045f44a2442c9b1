/*
 * Holds one alarm row as a mutable bag of values. Each public property reads and writes its
 * private backing field with no checks, conversion or side effects, so nothing set here reaches
 * the database until other code saves the object. The key is a plain long and every other column
 * is nullable. Links to calendars, items, locations and other alarms are bare numbers that this
 * class never resolves or enforces.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 提示
	/// </summary>
	public class Alarm
	{
		/// <summary>
		/// Non-nullable, so a newly built Alarm carries 0 until a value is assigned; it is the only
		/// member here that cannot hold null.
		/// </summary>
		private long _ROWID;
		/// <summary>
		/// 主键
		/// </summary>
		public long ROWID
		{
			get {return _ROWID;}
			set {this._ROWID = value;}
		}

		/// <summary>
		/// Kept as a raw double with no DateTime conversion, as acknowledgedDate is too; callers
		/// must convert, and fractional values pass through unchanged.
		/// </summary>
		private double? _trigger_date;
		/// <summary>
		/// 在此时间后触发警报
		/// </summary>
		public double? trigger_date
		{
			get {return _trigger_date;}
			set {this._trigger_date = value;}
		}

		private long? _trigger_interval;
		/// <summary>
		/// 触发间隔
		/// </summary>
		public long? trigger_interval
		{
			get {return _trigger_interval;}
			set {this._trigger_interval = value;}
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

		private long? _calendaritem_owner_id;
		/// <summary>
		/// 日历项所有者ID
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

		private string _external_mod_tag;
		/// <summary>
		/// 外部修改标签
		/// </summary>
		public string external_mod_tag
		{
			get {return _external_mod_tag;}
			set {this._external_mod_tag = value;}
		}

		private string _external_id_tag;
		/// <summary>
		/// 外部ID标签
		/// </summary>
		public string external_id_tag
		{
			get {return _external_id_tag;}
			set {this._external_id_tag = value;}
		}

		/// <summary>
		/// The getter returns the stored array itself, so changing its bytes alters this object
		/// without going through the setter.
		/// </summary>
		private byte[] _external_rep;
		/// <summary>
		/// 外部数据
		/// </summary>
		public byte[] external_rep
		{
			get {return _external_rep;}
			set {this._external_rep = value;}
		}

		private string _UUID;
		public string UUID
		{
			get {return _UUID;}
			set {this._UUID = value;}
		}

		private long? _proximity;
		/// <summary>
		/// 接近时告警
		/// </summary>
		public long? proximity
		{
			get {return _proximity;}
			set {this._proximity = value;}
		}

		/// <summary>
		/// A nullable integer rather than a bool, so null, 0 and any other number stay distinct;
		/// none is normalised here.
		/// </summary>
		private long? _disabled;
		/// <summary>
		/// 是否禁用
		/// </summary>
		public long? disabled
		{
			get {return _disabled;}
			set {this._disabled = value;}
		}

		private long? _location_id;
		/// <summary>
		/// 位置ID
		/// </summary>
		public long? location_id
		{
			get {return _location_id;}
			set {this._location_id = value;}
		}

		private double? _acknowledgedDate;
		/// <summary>
		/// 已确认的日期
		/// </summary>
		public double? acknowledgedDate
		{
			get {return _acknowledgedDate;}
			set {this._acknowledgedDate = value;}
		}

		private long? _default_alarm;
		/// <summary>
		/// 默认告警
		/// </summary>
		public long? default_alarm
		{
			get {return _default_alarm;}
			set {this._default_alarm = value;}
		}

		/// <summary>
		/// Same numeric type as ROWID, but nothing here checks that the referenced alarm exists or
		/// that it differs from this one.
		/// </summary>
		private long? _orig_alarm_id;
		/// <summary>
		/// 源警报ID
		/// </summary>
		public long? orig_alarm_id
		{
			get {return _orig_alarm_id;}
			set {this._orig_alarm_id = value;}
		}

	}
}
