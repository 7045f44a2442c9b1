/*
 * Holds one calendar change entry: the record id, a numeric change type and a sequence number,
 * together with store, flags, external and UUID values. Properties are plain nullable
 * pass-throughs, and there is no key member.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 日历更改
	/// </summary>
	public class CalendarChanges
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

		/// <summary>
		/// Kept as a nullable long here even though Calendar.type is a string, so the two must not
		/// be compared directly.
		/// </summary>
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
		/// A separate copy of a flag set; it is not read from or written back to any Calendar
		/// object.
		/// </summary>
		private long? _flags;
		/// <summary>
		/// 标志
		/// </summary>
		public long? flags
		{
			get {return _flags;}
			set {this._flags = value;}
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

		private string _external_id_tag;
		/// <summary>
		/// 外部ID标签
		/// </summary>
		public string external_id_tag
		{
			get {return _external_id_tag;}
			set {this._external_id_tag = value;}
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

	}
}
