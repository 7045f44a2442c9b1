/*
 * Represents one calendar row: its title, colour, ordering, sharing, publishing and identity
 * details, its sync data and a few opaque binary blobs. Each property is a direct getter and
 * setter over a private field, so values are never parsed, validated or persisted from here.
 * Fields that belong together, such as the shared owner name and email, can drift apart if only
 * one is set. The key is a non-nullable long, and the other columns may be null.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 日历
	/// </summary>
	public class Calendar
	{
		/// <summary>
		/// Same shape as the other entity keys: it is 0 on a new instance until assigned.
		/// </summary>
		private long _ROWID;
		/// <summary>
		/// 主键
		/// </summary>
		public long ROWID
		{
			get {return _ROWID;}
			set {this._ROWID = value;}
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

		private string _title;
		/// <summary>
		/// 标题
		/// </summary>
		public string title
		{
			get {return _title;}
			set {this._title = value;}
		}

		/// <summary>
		/// The whole flag set is kept as one nullable number; individual bits are neither exposed
		/// nor checked here.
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

		/// <summary>
		/// Colour is held as free text with no format enforced, so any string is accepted,
		/// including an empty one.
		/// </summary>
		private string _color;
		/// <summary>
		/// 颜色
		/// </summary>
		public string color
		{
			get {return _color;}
			set {this._color = value;}
		}

		private string _symbolic_color_name;
		/// <summary>
		/// 符号颜色名称
		/// </summary>
		public string symbolic_color_name
		{
			get {return _symbolic_color_name;}
			set {this._symbolic_color_name = value;}
		}

		private long? _color_is_display;
		/// <summary>
		/// 颜色是否显示
		/// </summary>
		public long? color_is_display
		{
			get {return _color_is_display;}
			set {this._color_is_display = value;}
		}

		/// <summary>
		/// The type members of the change and alarm classes are nullable longs, but this one is a
		/// string, so code comparing types across classes cannot treat them alike.
		/// </summary>
		private string _type;
		/// <summary>
		/// 类型
		/// </summary>
		public string type
		{
			get {return _type;}
			set {this._type = value;}
		}

		private long? _supported_entity_types;
		/// <summary>
		/// 支持的实体类型
		/// </summary>
		public long? supported_entity_types
		{
			get {return _supported_entity_types;}
			set {this._supported_entity_types = value;}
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

		private string _external_id_tag;
		/// <summary>
		/// 外部ID标签
		/// </summary>
		public string external_id_tag
		{
			get {return _external_id_tag;}
			set {this._external_id_tag = value;}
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

		/// <summary>
		/// Nullable, so sorting calendars by this value must place null entries somewhere
		/// explicitly.
		/// </summary>
		private long? _display_order;
		/// <summary>
		/// 显示顺序
		/// </summary>
		public long? display_order
		{
			get {return _display_order;}
			set {this._display_order = value;}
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

		private string _shared_owner_name;
		/// <summary>
		/// 共享所有者姓名
		/// </summary>
		public string shared_owner_name
		{
			get {return _shared_owner_name;}
			set {this._shared_owner_name = value;}
		}

		private string _shared_owner_email;
		/// <summary>
		/// 共享所有者邮箱
		/// </summary>
		public string shared_owner_email
		{
			get {return _shared_owner_email;}
			set {this._shared_owner_email = value;}
		}

		/// <summary>
		/// Sharing state is spread over several independent members, and nothing keeps
		/// sharing_status, the invitation response and invitation_status consistent with one
		/// another.
		/// </summary>
		private long? _sharing_status;
		/// <summary>
		/// 共享状态
		/// </summary>
		public long? sharing_status
		{
			get {return _sharing_status;}
			set {this._sharing_status = value;}
		}

		private long? _sharing_invitation_response;
		/// <summary>
		/// 共享邀请响应
		/// </summary>
		public long? sharing_invitation_response
		{
			get {return _sharing_invitation_response;}
			set {this._sharing_invitation_response = value;}
		}

		private string _published_URL;
		/// <summary>
		/// 发布URL
		/// </summary>
		public string published_URL
		{
			get {return _published_URL;}
			set {this._published_URL = value;}
		}

		/// <summary>
		/// Another integer-coded yes or no value, in which null, 0 and other numbers stay distinct;
		/// it is not tied to whether published_URL is set.
		/// </summary>
		private long? _is_published;
		/// <summary>
		/// 是否发布
		/// </summary>
		public long? is_published
		{
			get {return _is_published;}
			set {this._is_published = value;}
		}

		private long? _invitation_status;
		/// <summary>
		/// 邀请状态
		/// </summary>
		public long? invitation_status
		{
			get {return _invitation_status;}
			set {this._invitation_status = value;}
		}

		/// <summary>
		/// Opaque text kept verbatim; this class neither creates nor compares tokens.
		/// </summary>
		private string _sync_token;
		/// <summary>
		/// 同步令牌
		/// </summary>
		public string sync_token
		{
			get {return _sync_token;}
			set {this._sync_token = value;}
		}

		/// <summary>
		/// Each identity is a nullable id plus a separate email string. Setting the id does not
		/// look up or change the email, and setting the email does not change the id.
		/// </summary>
		private long? _self_identity_id;
		/// <summary>
		/// 个人身份ID
		/// </summary>
		public long? self_identity_id
		{
			get {return _self_identity_id;}
			set {this._self_identity_id = value;}
		}

		private string _self_identity_email;
		/// <summary>
		/// 个人身份邮箱
		/// </summary>
		public string self_identity_email
		{
			get {return _self_identity_email;}
			set {this._self_identity_email = value;}
		}

		private long? _owner_identity_id;
		/// <summary>
		/// 所有者身份ID
		/// </summary>
		public long? owner_identity_id
		{
			get {return _owner_identity_id;}
			set {this._owner_identity_id = value;}
		}

		private string _owner_identity_email;
		/// <summary>
		/// 所有者身份邮箱
		/// </summary>
		public string owner_identity_email
		{
			get {return _owner_identity_email;}
			set {this._owner_identity_email = value;}
		}

		private string _notes;
		/// <summary>
		/// 备注
		/// </summary>
		public string notes
		{
			get {return _notes;}
			set {this._notes = value;}
		}

		/// <summary>
		/// Binary members here hand out the stored array itself, so edits to the returned bytes
		/// change the object without calling the setter.
		/// </summary>
		private byte[] _bulk_requests;
		/// <summary>
		/// 批量请求
		/// </summary>
		public byte[] bulk_requests
		{
			get {return _bulk_requests;}
			set {this._bulk_requests = value;}
		}

		private string _subcal_account_id;
		/// <summary>
		/// 子日历账户ID
		/// </summary>
		public string subcal_account_id
		{
			get {return _subcal_account_id;}
			set {this._subcal_account_id = value;}
		}

		private string _push_key;
		/// <summary>
		/// 推送密钥
		/// </summary>
		public string push_key
		{
			get {return _push_key;}
			set {this._push_key = value;}
		}

		/// <summary>
		/// Held as given; nothing here computes it or checks it against the other members.
		/// </summary>
		private byte[] _digest;
		/// <summary>
		/// 摘要
		/// </summary>
		public byte[] digest
		{
			get {return _digest;}
			set {this._digest = value;}
		}

	}
}
