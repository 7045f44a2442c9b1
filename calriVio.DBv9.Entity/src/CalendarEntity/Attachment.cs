/*
 * Carries one attachment row, holding both the raw bytes in data and the url, local_url and
 * filename values that describe it. Properties only store and return values, so related fields
 * such as data, file_size and is_binary are never derived from each other here.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 附件
	/// </summary>
	public class Attachment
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
		/// Owner reference held as a bare nullable number; the class does not say which table it
		/// points into.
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

		private byte[] _external_rep;
		/// <summary>
		/// 外部数据
		/// </summary>
		public byte[] external_rep
		{
			get {return _external_rep;}
			set {this._external_rep = value;}
		}

		private string _url;
		/// <summary>
		/// URL链接
		/// </summary>
		public string url
		{
			get {return _url;}
			set {this._url = value;}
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
		/// Stored and returned by reference, so this is the same array the caller passed in, and
		/// later edits to that array show through here.
		/// </summary>
		private byte[] _data;
		/// <summary>
		/// 数据
		/// </summary>
		public byte[] data
		{
			get {return _data;}
			set {this._data = value;}
		}

		private string _format;
		/// <summary>
		/// 格式
		/// </summary>
		public string format
		{
			get {return _format;}
			set {this._format = value;}
		}

		private long? _is_binary;
		/// <summary>
		/// 是否二进制
		/// </summary>
		public long? is_binary
		{
			get {return _is_binary;}
			set {this._is_binary = value;}
		}

		private string _filename;
		/// <summary>
		/// 文件名
		/// </summary>
		public string filename
		{
			get {return _filename;}
			set {this._filename = value;}
		}

		private string _local_url;
		/// <summary>
		/// 本地URL
		/// </summary>
		public string local_url
		{
			get {return _local_url;}
			set {this._local_url = value;}
		}

		/// <summary>
		/// Not computed from data. Assigning a new byte array leaves this value as it was, so a
		/// caller replacing the content must update it as well.
		/// </summary>
		private long? _file_size;
		/// <summary>
		/// 文件大小
		/// </summary>
		public long? file_size
		{
			get {return _file_size;}
			set {this._file_size = value;}
		}

	}
}
