/*
 * Holds one event action row, tied to an event by event_id and carrying external ids, a
 * modification tag, folder and schedule ids, and an opaque binary blob. Properties only store
 * values, and the key is a non-nullable long.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 事件操作
	/// </summary>
	public class EventAction
	{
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
		/// Same numeric type as CalendarItem.ROWID; nothing here checks that such an item exists.
		/// </summary>
		private long? _event_id;
		/// <summary>
		/// 事件ID
		/// </summary>
		public long? event_id
		{
			get {return _event_id;}
			set {this._event_id = value;}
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

		private string _external_folder_id;
		/// <summary>
		/// 外部文件夹ID
		/// </summary>
		public string external_folder_id
		{
			get {return _external_folder_id;}
			set {this._external_folder_id = value;}
		}

		private string _external_schedule_id;
		/// <summary>
		/// 外部计划ID
		/// </summary>
		public string external_schedule_id
		{
			get {return _external_schedule_id;}
			set {this._external_schedule_id = value;}
		}

		/// <summary>
		/// The getter returns the stored array itself, so edits to it change this object without
		/// going through the setter.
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

	}
}
