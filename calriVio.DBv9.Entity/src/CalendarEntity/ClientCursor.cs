/*
 * Tracks how far a client, given by client_identifier and store, has read: the last consumed
 * sequence number and timestamp. Both are plain nullable values that the class never advances by
 * itself.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 客户端游标
	/// </summary>
	public class ClientCursor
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

		private string _client_identifier;
		/// <summary>
		/// 客户端标识符
		/// </summary>
		public string client_identifier
		{
			get {return _client_identifier;}
			set {this._client_identifier = value;}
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
		/// The number and the timestamp are stored separately, so updating one leaves the other
		/// unchanged; either may start as null.
		/// </summary>
		private long? _latest_consumed_sequence_number;
		/// <summary>
		/// 最新消费序列号
		/// </summary>
		public long? latest_consumed_sequence_number
		{
			get {return _latest_consumed_sequence_number;}
			set {this._latest_consumed_sequence_number = value;}
		}

		private double? _latest_consumed_timestamp;
		/// <summary>
		/// 最新消费时间戳
		/// </summary>
		public double? latest_consumed_timestamp
		{
			get {return _latest_consumed_timestamp;}
			set {this._latest_consumed_timestamp = value;}
		}

	}
}
