/*
 * Pairs an owner_id with a category_id under its own ROWID key; both sides are bare nullable
 * numbers.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 类别链接
	/// </summary>
	public class CategoryLink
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
		/// Nothing here rejects a second link with the same pair or a link that is missing either
		/// side.
		/// </summary>
		private long? _owner_id;
		/// <summary>
		/// 所有者ID
		/// </summary>
		public long? owner_id
		{
			get {return _owner_id;}
			set {this._owner_id = value;}
		}

		private long? _category_id;
		/// <summary>
		/// 类别ID
		/// </summary>
		public long? category_id
		{
			get {return _category_id;}
			set {this._category_id = value;}
		}

	}
}
