/*
 * Models one calendar item row, with start and end timing beside due, completion and priority
 * data, and with location, people, sync, sharing, travel and alert fields side by side. Every
 * property only stores and returns its backing field, so fields that describe the same thing, such
 * as a date and its time-zone name, are never kept in step here. The key is a non-nullable long
 * and the other members are nullable. Ids pointing elsewhere are bare numbers that the class never
 * resolves.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
	/// <summary>
	/// 日历项目
	/// </summary>
	public class CalendarItem
	{
		/// <summary>
		/// It is 0 on a new instance until assigned. The nullable owner and item ids in the alarm
		/// and change classes hold values of this same long type.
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

		private string _summary;
		/// <summary>
		/// 摘要
		/// </summary>
		public string summary
		{
			get {return _summary;}
			set {this._summary = value;}
		}

		/// <summary>
		/// Three location-related ids live here: location_id, client_location_id and
		/// start_location_id. Each is set independently, and none is checked against the others.
		/// </summary>
		private long? _location_id;
		/// <summary>
		/// 位置ID
		/// </summary>
		public long? location_id
		{
			get {return _location_id;}
			set {this._location_id = value;}
		}

		private long? _client_location_id;
		/// <summary>
		/// 客户端位置ID
		/// </summary>
		public long? client_location_id
		{
			get {return _client_location_id;}
			set {this._client_location_id = value;}
		}

		private string _description;
		/// <summary>
		/// 描述
		/// </summary>
		public string description
		{
			get {return _description;}
			set {this._description = value;}
		}

		/// <summary>
		/// Dates are raw doubles with no DateTime conversion. start_date and end_date are not
		/// compared, so an end earlier than the start is accepted.
		/// </summary>
		private double? _start_date;
		/// <summary>
		/// 开始日期
		/// </summary>
		public double? start_date
		{
			get {return _start_date;}
			set {this._start_date = value;}
		}

		/// <summary>
		/// The zone name sits apart from its date, so changing start_date leaves start_tz
		/// untouched. The same holds for the end, due and shared-item date pairs.
		/// </summary>
		private string _start_tz;
		/// <summary>
		/// 开始时区
		/// </summary>
		public string start_tz
		{
			get {return _start_tz;}
			set {this._start_tz = value;}
		}

		private double? _end_date;
		/// <summary>
		/// 结束日期
		/// </summary>
		public double? end_date
		{
			get {return _end_date;}
			set {this._end_date = value;}
		}

		private string _end_tz;
		/// <summary>
		/// 结束时区
		/// </summary>
		public string end_tz
		{
			get {return _end_tz;}
			set {this._end_tz = value;}
		}

		/// <summary>
		/// An integer-coded flag in which null, 0 and other numbers are distinct and none is
		/// normalised; it is independent of due_all_day.
		/// </summary>
		private long? _all_day;
		/// <summary>
		/// 全天
		/// </summary>
		public long? all_day
		{
			get {return _all_day;}
			set {this._all_day = value;}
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

		/// <summary>
		/// orig_item_id and orig_date are separate nullable members. Setting one neither requires
		/// nor fills in the other, and orig_item_id may equal ROWID without complaint.
		/// </summary>
		private long? _orig_item_id;
		/// <summary>
		/// 原始项目ID
		/// </summary>
		public long? orig_item_id
		{
			get {return _orig_item_id;}
			set {this._orig_item_id = value;}
		}

		private double? _orig_date;
		/// <summary>
		/// 原始日期
		/// </summary>
		public double? orig_date
		{
			get {return _orig_date;}
			set {this._orig_date = value;}
		}

		private long? _organizer_id;
		/// <summary>
		/// 组织者ID
		/// </summary>
		public long? organizer_id
		{
			get {return _organizer_id;}
			set {this._organizer_id = value;}
		}

		/// <summary>
		/// organizer_id and self_attendee_id are independent ids; either can be null whatever
		/// has_attendees holds.
		/// </summary>
		private long? _self_attendee_id;
		/// <summary>
		/// 个人参与者ID
		/// </summary>
		public long? self_attendee_id
		{
			get {return _self_attendee_id;}
			set {this._self_attendee_id = value;}
		}

		/// <summary>
		/// status, invitation_status, availability and privacy_level are raw numbers with no enum
		/// or range check.
		/// </summary>
		private long? _status;
		/// <summary>
		/// 状态
		/// </summary>
		public long? status
		{
			get {return _status;}
			set {this._status = value;}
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

		private long? _availability;
		/// <summary>
		/// 可用性
		/// </summary>
		public long? availability
		{
			get {return _availability;}
			set {this._availability = value;}
		}

		private long? _privacy_level;
		/// <summary>
		/// 隐私级别
		/// </summary>
		public long? privacy_level
		{
			get {return _privacy_level;}
			set {this._privacy_level = value;}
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

		/// <summary>
		/// Not refreshed by the setters in this class; editing other properties leaves
		/// last_modified and sequence_num as they were.
		/// </summary>
		private double? _last_modified;
		/// <summary>
		/// 最后修改时间
		/// </summary>
		public double? last_modified
		{
			get {return _last_modified;}
			set {this._last_modified = value;}
		}

		private long? _sequence_num;
		/// <summary>
		/// 序列号
		/// </summary>
		public long? sequence_num
		{
			get {return _sequence_num;}
			set {this._sequence_num = value;}
		}

		private long? _birthday_id;
		/// <summary>
		/// 生日ID
		/// </summary>
		public long? birthday_id
		{
			get {return _birthday_id;}
			set {this._birthday_id = value;}
		}

		/// <summary>
		/// Kept as one nullable number; no member here reads or sets parts of it.
		/// </summary>
		private long? _modified_properties;
		/// <summary>
		/// 修改属性
		/// </summary>
		public long? modified_properties
		{
			get {return _modified_properties;}
			set {this._modified_properties = value;}
		}

		private long? _external_tracking_status;
		/// <summary>
		/// 外部跟踪状态
		/// </summary>
		public long? external_tracking_status
		{
			get {return _external_tracking_status;}
			set {this._external_tracking_status = value;}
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

		/// <summary>
		/// unique_identifier, UUID and external_id are three separate strings. None is generated or
		/// copied from another here, so a new item has all three null until they are set.
		/// </summary>
		private string _unique_identifier;
		/// <summary>
		/// 唯一标识符
		/// </summary>
		public string unique_identifier
		{
			get {return _unique_identifier;}
			set {this._unique_identifier = value;}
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
		/// Binary members return the stored array itself, so changing the returned bytes alters
		/// this item without calling the setter; app_link behaves the same way.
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

		/// <summary>
		/// response_comment and last_synced_response_comment are independent strings; nothing here
		/// copies one into the other.
		/// </summary>
		private string _response_comment;
		/// <summary>
		/// 响应评论
		/// </summary>
		public string response_comment
		{
			get {return _response_comment;}
			set {this._response_comment = value;}
		}

		private string _last_synced_response_comment;
		/// <summary>
		/// 最后同步响应评论
		/// </summary>
		public string last_synced_response_comment
		{
			get {return _last_synced_response_comment;}
			set {this._last_synced_response_comment = value;}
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

		/// <summary>
		/// Stored values, not computed by this class from any other member.
		/// </summary>
		private long? _has_recurrences;
		/// <summary>
		/// 是否有重复
		/// </summary>
		public long? has_recurrences
		{
			get {return _has_recurrences;}
			set {this._has_recurrences = value;}
		}

		private long? _has_attendees;
		/// <summary>
		/// 是否有参与者
		/// </summary>
		public long? has_attendees
		{
			get {return _has_attendees;}
			set {this._has_attendees = value;}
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
		/// Same nullable long type as Category.entity_type and CalendarItemChanges.entity_type; no
		/// set of allowed values is enforced.
		/// </summary>
		private long? _entity_type;
		/// <summary>
		/// 实体类型
		/// </summary>
		public long? entity_type
		{
			get {return _entity_type;}
			set {this._entity_type = value;}
		}

		/// <summary>
		/// Takes any long, including negative values and null.
		/// </summary>
		private long? _priority;
		/// <summary>
		/// 优先级
		/// </summary>
		public long? priority
		{
			get {return _priority;}
			set {this._priority = value;}
		}

		/// <summary>
		/// The due-date fields form their own group next to start and end, so setting due_date does
		/// not touch start_date or end_date.
		/// </summary>
		private double? _due_date;
		/// <summary>
		/// 截止日期
		/// </summary>
		public double? due_date
		{
			get {return _due_date;}
			set {this._due_date = value;}
		}

		private string _due_tz;
		/// <summary>
		/// 截止时区
		/// </summary>
		public string due_tz
		{
			get {return _due_tz;}
			set {this._due_tz = value;}
		}

		private long? _due_all_day;
		/// <summary>
		/// 截止全天
		/// </summary>
		public long? due_all_day
		{
			get {return _due_all_day;}
			set {this._due_all_day = value;}
		}

		/// <summary>
		/// completion_date and creation_date are plain doubles; no order between them, or against
		/// the other dates, is checked.
		/// </summary>
		private double? _completion_date;
		/// <summary>
		/// 完成日期
		/// </summary>
		public double? completion_date
		{
			get {return _completion_date;}
			set {this._completion_date = value;}
		}

		private double? _creation_date;
		/// <summary>
		/// 创建日期
		/// </summary>
		public double? creation_date
		{
			get {return _creation_date;}
			set {this._creation_date = value;}
		}

		/// <summary>
		/// Free text held as given; no parsing happens here.
		/// </summary>
		private string _conference;
		/// <summary>
		/// 会议
		/// </summary>
		public string conference
		{
			get {return _conference;}
			set {this._conference = value;}
		}

		private byte[] _app_link;
		/// <summary>
		/// 应用链接
		/// </summary>
		public byte[] app_link
		{
			get {return _app_link;}
			set {this._app_link = value;}
		}

		/// <summary>
		/// Nullable, so any sort by this value must place null items explicitly.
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

		/// <summary>
		/// created_by_id and modified_by_id are bare ids. The class neither resolves them nor
		/// requires one when the other is set.
		/// </summary>
		private long? _created_by_id;
		/// <summary>
		/// 创建者ID
		/// </summary>
		public long? created_by_id
		{
			get {return _created_by_id;}
			set {this._created_by_id = value;}
		}

		private long? _modified_by_id;
		/// <summary>
		/// 修改者ID
		/// </summary>
		public long? modified_by_id
		{
			get {return _modified_by_id;}
			set {this._modified_by_id = value;}
		}

		private double? _shared_item_created_date;
		/// <summary>
		/// 共享项创建日期
		/// </summary>
		public double? shared_item_created_date
		{
			get {return _shared_item_created_date;}
			set {this._shared_item_created_date = value;}
		}

		private string _shared_item_created_tz;
		/// <summary>
		/// 共享项创建时区
		/// </summary>
		public string shared_item_created_tz
		{
			get {return _shared_item_created_tz;}
			set {this._shared_item_created_tz = value;}
		}

		private double? _shared_item_modified_date;
		/// <summary>
		/// 共享项修改日期
		/// </summary>
		public double? shared_item_modified_date
		{
			get {return _shared_item_modified_date;}
			set {this._shared_item_modified_date = value;}
		}

		private string _shared_item_modified_tz;
		/// <summary>
		/// 共享项修改时区
		/// </summary>
		public string shared_item_modified_tz
		{
			get {return _shared_item_modified_tz;}
			set {this._shared_item_modified_tz = value;}
		}

		/// <summary>
		/// Another whole-number property set kept raw, like modified_properties.
		/// </summary>
		private long? _invitation_changed_properties;
		/// <summary>
		/// 邀请更改属性
		/// </summary>
		public long? invitation_changed_properties
		{
			get {return _invitation_changed_properties;}
			set {this._invitation_changed_properties = value;}
		}

		private long? _default_alarm_removed;
		/// <summary>
		/// 默认提示已移除
		/// </summary>
		public long? default_alarm_removed
		{
			get {return _default_alarm_removed;}
			set {this._default_alarm_removed = value;}
		}

		/// <summary>
		/// An integer-coded flag with no normalisation, so null and 0 remain different values.
		/// </summary>
		private long? _phantom_master;
		/// <summary>
		/// 幻影主体
		/// </summary>
		public long? phantom_master
		{
			get {return _phantom_master;}
			set {this._phantom_master = value;}
		}

		private double? _participation_status_modified_date;
		/// <summary>
		/// 参与状态修改日期
		/// </summary>
		public double? participation_status_modified_date
		{
			get {return _participation_status_modified_date;}
			set {this._participation_status_modified_date = value;}
		}

		private string _calendar_scale;
		/// <summary>
		/// 日历比例
		/// </summary>
		public string calendar_scale
		{
			get {return _calendar_scale;}
			set {this._calendar_scale = value;}
		}

		/// <summary>
		/// Held as a whole number with no unit enforced here; negative values are accepted.
		/// </summary>
		private long? _travel_time;
		/// <summary>
		/// 旅行时间
		/// </summary>
		public long? travel_time
		{
			get {return _travel_time;}
			set {this._travel_time = value;}
		}

		/// <summary>
		/// A raw integer setting with no allowed range checked.
		/// </summary>
		private long? _travel_advisory_behavior;
		/// <summary>
		/// 旅行建议行为
		/// </summary>
		public long? travel_advisory_behavior
		{
			get {return _travel_advisory_behavior;}
			set {this._travel_advisory_behavior = value;}
		}

		private long? _start_location_id;
		/// <summary>
		/// 开始位置ID
		/// </summary>
		public long? start_location_id
		{
			get {return _start_location_id;}
			set {this._start_location_id = value;}
		}

		/// <summary>
		/// A bare id that is never resolved here.
		/// </summary>
		private long? _suggested_event_info_id;
		/// <summary>
		/// 建议事件信息ID
		/// </summary>
		public long? suggested_event_info_id
		{
			get {return _suggested_event_info_id;}
			set {this._suggested_event_info_id = value;}
		}

		/// <summary>
		/// Stored as given; this class does not compute it from any Alarm's trigger_date.
		/// </summary>
		private double? _first_alert_date;
		/// <summary>
		/// 第一条告警日期
		/// </summary>
		public double? first_alert_date
		{
			get {return _first_alert_date;}
			set {this._first_alert_date = value;}
		}

	}
}
