/*
 * Pairs a client_identifier string with a nullable sequence number. The class neither increments
 * the number nor checks that identifiers are unique.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 客户端序列
	/// </summary>
	public class ClientSequence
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
