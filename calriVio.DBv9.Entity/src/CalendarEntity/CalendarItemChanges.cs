/*
 * Holds one change entry for a calendar item: the record id, a numeric change type and a sequence
 * number, with the item's calendar, identifiers, entity type and store. It also keeps
 * old_calendar_id and old_external_id beside calendar_id and external_id, so a single entry can
 * carry two values for each of those. All members are nullable pass-throughs, and there is no key
 * member.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 日历项目更改
	/// </summary>
	public class CalendarItemChanges
	{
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

		private long? _sequence_number;
		/// <summary>
		/// 序列号
		/// </summary>
		public long? sequence_number
		{
			get {return _sequence_number;}
			set {this._sequence_number = value;}
		}

		/// <summary>
		/// calendar_id and old_calendar_id are set separately. Nothing fills the old value from the
		/// new one or rejects the two being equal.
		/// </summary>
		private long? _calendar_id;
		/// <summary>
		/// 日历ID
		/// </summary>
		public long? calendar_id
		{
			get {return _calendar_id;}
			set {this._calendar_id = value;}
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

		private string _unique_identifier;
		/// <summary>
		/// 唯一标识符
		/// </summary>
		public string unique_identifier
		{
			get {return _unique_identifier;}
			set {this._unique_identifier = value;}
		}

		private string _UUID;
		/// <summary>
		/// UUID
		/// </summary>
		public string UUID
		{
			get {return _UUID;}
			set {this._UUID = value;}
		}

		/// <summary>
		/// Same nullable long type as CalendarItem.entity_type, but not checked against it.
		/// </summary>
		private long? _entity_type;
		/// <summary>
		/// 实体类型
		/// </summary>
		public long? entity_type
		{
			get {return _entity_type;}
			set {this._entity_type = value;}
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

		/// <summary>
		/// An integer-coded flag kept raw, in which null and 0 are distinct.
		/// </summary>
		private long? _has_dirty_instance_attributes;
		/// <summary>
		/// 是否有脏实例属性
		/// </summary>
		public long? has_dirty_instance_attributes
		{
			get {return _has_dirty_instance_attributes;}
			set {this._has_dirty_instance_attributes = value;}
		}

		private long? _old_calendar_id;
		/// <summary>
		/// 旧日历ID
		/// </summary>
		public long? old_calendar_id
		{
			get {return _old_calendar_id;}
			set {this._old_calendar_id = value;}
		}

		private string _old_external_id;
		/// <summary>
		/// 旧外部ID
		/// </summary>
		public string old_external_id
		{
			get {return _old_external_id;}
			set {this._old_external_id = value;}
		}

	}
}
