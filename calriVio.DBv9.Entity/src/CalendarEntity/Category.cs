/*
 * Stores one category row: a name, a numeric entity type and an integer-coded hidden flag, keyed
 * by a non-nullable long.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 类别
	/// </summary>
	public class Category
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
		/// Nothing here rejects two categories with the same name or a null name.
		/// </summary>
		private string _name;
		/// <summary>
		/// 名称
		/// </summary>
		public string name
		{
			get {return _name;}
			set {this._name = value;}
		}

		private long? _entity_type;
		/// <summary>
		/// 实体类型
		/// </summary>
		public long? entity_type
		{
			get {return _entity_type;}
			set {this._entity_type = value;}
		}

		private long? _hidden;
		/// <summary>
		/// 隐藏
		/// </summary>
		public long? hidden
		{
			get {return _hidden;}
			set {this._hidden = value;}
		}

	}
}
