/*
 * Describes one logged change to an attachment: the record, a numeric type and a sequence number,
 * with owner, external, UUID, store and calendar values alongside. Every member is a nullable
 * pass-through property, and there is no key member.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 附件更改
	/// </summary>
	public class AttachmentChanges
	{
		/// <summary>
		/// A plain nullable number; a null here leaves the change row with no record to point at.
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

		/// <summary>
		/// The change type is kept raw, with no enum or range check limiting which values are
		/// accepted.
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

		private long? _owner_id;
		/// <summary>
		/// 所有者ID
		/// </summary>
		public long? owner_id
		{
			get {return _owner_id;}
			set {this._owner_id = value;}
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
		/// Stored next to calendar_id but independently of it; setting one never fills in the
		/// other.
		/// </summary>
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

	}
}
