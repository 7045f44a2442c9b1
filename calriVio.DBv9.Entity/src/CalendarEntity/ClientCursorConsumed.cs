/*
 * Records that a client consumed one change: which client, the consumed entity's class and id, the
 * change id and a sequence number. Members are nullable pass-throughs, and there is no key member.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 客户端游标已消费
	/// </summary>
	public class ClientCursorConsumed
	{
		private string _client_identifier;
		/// <summary>
		/// 客户端标识符
		/// </summary>
		public string client_identifier
		{
			get {return _client_identifier;}
			set {this._client_identifier = value;}
		}

		/// <summary>
		/// The entity class and id are independent numbers; the class does not check that the id
		/// exists for that class.
		/// </summary>
		private long? _consumed_entity_class;
		/// <summary>
		/// 被消费实体类别
		/// </summary>
		public long? consumed_entity_class
		{
			get {return _consumed_entity_class;}
			set {this._consumed_entity_class = value;}
		}

		private long? _consumed_entity_id;
		/// <summary>
		/// 被消费实体ID
		/// </summary>
		public long? consumed_entity_id
		{
			get {return _consumed_entity_id;}
			set {this._consumed_entity_id = value;}
		}

		private long? _consumed_change_id;
		/// <summary>
		/// 被消费更改ID
		/// </summary>
		public long? consumed_change_id
		{
			get {return _consumed_change_id;}
			set {this._consumed_change_id = value;}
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

	}
}
