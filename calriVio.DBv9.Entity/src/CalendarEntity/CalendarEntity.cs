/*
 * Plain record classes for the calendar database's tables, each holding one row as properties that
 * the mapper fills by matching property names to column names and class names to table names.
 * Every property just stores into and returns its private backing field, with no checks or
 * conversions, so values come through exactly as read. Nullable value types mark columns that may
 * hold NULL, while the few non-nullable members read as 0 on a fresh instance. The classes share
 * no state and need no call order; they relate only through id-named columns such as owner_id,
 * calendar_id, store_id and identity_id.
 */
namespace calriVio.DBv9.Entity.CalendarEntity
{
    /// <summary>
    /// Each of the classes whose names end in Changes begins with record, type and sequence_number,
    /// so code reading any of them can treat that prefix the same way. None of these classes has a
    /// non-nullable member or a ROWID property, so a fresh instance is entirely null.
    /// </summary>
    public class EventActionChanges
    {
        private long? _record;
        private long? _type;
        /// <summary>
        /// Sorting rows by this long? with LINQ's default comparer puts null before every number,
        /// and the C# operators &lt; and &gt; return false whenever either side is null.
        /// </summary>
        private long? _sequence_number;
        private long? _event_id;
        /// <summary>
        /// The three external_* ids are kept as raw text; nothing here parses or checks their
        /// format.
        /// </summary>
        private string _external_id;
        private string _external_folder_id;
        private string _external_schedule_id;
        private long? _store_id;
        private long? _calendar_id;

        public long? record
        { 
            get{return this._record;}
            set{this._record = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public long? sequence_number
        { 
            get{return this._sequence_number;}
            set{this._sequence_number = value;} 
        }

        public long? event_id
        { 
            get{return this._event_id;}
            set{this._event_id = value;} 
        }

        public string external_id
        { 
            get{return this._external_id;}
            set{this._external_id = value;} 
        }

        public string external_folder_id
        { 
            get{return this._external_folder_id;}
            set{this._external_folder_id = value;} 
        }

        public string external_schedule_id
        { 
            get{return this._external_schedule_id;}
            set{this._external_schedule_id = value;} 
        }

        public long? store_id
        { 
            get{return this._store_id;}
            set{this._store_id = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

    }
    /// <summary>
    /// owner_id is a long? while ROWID is not, so a row with no owner reads as null here rather
    /// than as 0.
    /// </summary>
    public class ExceptionDate
    {
        /// <summary>
        /// SQLite resolves a column named ROWID to the table's integer row id when no other column
        /// has that name, so this property receives each row's key. Being a non-nullable long, it
        /// reads 0 on an instance the mapper has not filled.
        /// </summary>
        private long _ROWID;
        private long? _owner_id;
        /// <summary>
        /// Kept as the raw double the column holds; no DateTime conversion happens in this class,
        /// so callers must convert it themselves.
        /// </summary>
        private double? _date;
        private long? _sync_order;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public long? owner_id
        { 
            get{return this._owner_id;}
            set{this._owner_id = value;} 
        }

        public double? date
        { 
            get{return this._date;}
            set{this._date = value;} 
        }

        public long? sync_order
        { 
            get{return this._sync_order;}
            set{this._sync_order = value;} 
        }

    }
    /// <summary>
    /// Holds only name and address text and no id property of its own. ShareeChanges repeats these
    /// same four fields inline, while Participant, Notification, Sharee and ResourceChange each
    /// carry an identity_id column instead.
    /// </summary>
    public class Identity
    {
        private string _display_name;
        private string _address;
        private string _first_name;
        private string _last_name;

        public string display_name
        { 
            get{return this._display_name;}
            set{this._display_name = value;} 
        }

        public string address
        { 
            get{return this._address;}
            set{this._address = value;} 
        }

        public string first_name
        { 
            get{return this._first_name;}
            set{this._first_name = value;} 
        }

        public string last_name
        { 
            get{return this._last_name;}
            set{this._last_name = value;} 
        }

    }
    /// <summary>
    /// A row can carry both item_owner_id and alarm_owner_id, as two separate nullable columns;
    /// this class does not check that at most one is set.
    /// </summary>
    public class Location
    {
        private long _ROWID;
        private string _title;
        private string _address;
        private double? _latitude;
        private double? _longitude;
        private long? _reference_frame;
        private string _address_book_id;
        /// <summary>
        /// The getter returns the same array instance it was given, with no copy, so writing into
        /// the returned bytes changes this entity's data as well.
        /// </summary>
        private byte[] _mapkit_handle;
        private double? _radius;
        private string _routing;
        private long? _item_owner_id;
        private long? _alarm_owner_id;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public string title
        { 
            get{return this._title;}
            set{this._title = value;} 
        }

        public string address
        { 
            get{return this._address;}
            set{this._address = value;} 
        }

        public double? latitude
        { 
            get{return this._latitude;}
            set{this._latitude = value;} 
        }

        public double? longitude
        { 
            get{return this._longitude;}
            set{this._longitude = value;} 
        }

        public long? reference_frame
        { 
            get{return this._reference_frame;}
            set{this._reference_frame = value;} 
        }

        public string address_book_id
        { 
            get{return this._address_book_id;}
            set{this._address_book_id = value;} 
        }

        public byte[] mapkit_handle
        { 
            get{return this._mapkit_handle;}
            set{this._mapkit_handle = value;} 
        }

        public double? radius
        { 
            get{return this._radius;}
            set{this._radius = value;} 
        }

        public string routing
        { 
            get{return this._routing;}
            set{this._routing = value;} 
        }

        public long? item_owner_id
        { 
            get{return this._item_owner_id;}
            set{this._item_owner_id = value;} 
        }

        public long? alarm_owner_id
        { 
            get{return this._alarm_owner_id;}
            set{this._alarm_owner_id = value;} 
        }

    }
    /// <summary>
    /// A notification row carries three identifiers: the integer ROWID, the UUID text and the
    /// external_id text. Nothing here keeps them consistent with one another.
    /// </summary>
    public class Notification
    {
        private long _ROWID;
        private long? _entity_type;
        private long? _calendar_id;
        private string _external_id;
        private string _external_mod_tag;
        private string _UUID;
        private string _summary;
        /// <summary>
        /// creation_date and last_modified are raw doubles, so comparing them as numbers orders the
        /// rows without any conversion, but showing them needs one.
        /// </summary>
        private double? _creation_date;
        private double? _last_modified;
        private long? _status;
        private string _host_url;
        private string _in_reply_to;
        private long? _identity_id;
        /// <summary>
        /// alerted is a long? rather than a bool, so code testing it must decide how null and each
        /// number count; (long?)null == 1 yields false, as does null == 0.
        /// </summary>
        private long? _alerted;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public long? entity_type
        { 
            get{return this._entity_type;}
            set{this._entity_type = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

        public string external_id
        { 
            get{return this._external_id;}
            set{this._external_id = value;} 
        }

        public string external_mod_tag
        { 
            get{return this._external_mod_tag;}
            set{this._external_mod_tag = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

        public string summary
        { 
            get{return this._summary;}
            set{this._summary = value;} 
        }

        public double? creation_date
        { 
            get{return this._creation_date;}
            set{this._creation_date = value;} 
        }

        public double? last_modified
        { 
            get{return this._last_modified;}
            set{this._last_modified = value;} 
        }

        public long? status
        { 
            get{return this._status;}
            set{this._status = value;} 
        }

        public string host_url
        { 
            get{return this._host_url;}
            set{this._host_url = value;} 
        }

        public string in_reply_to
        { 
            get{return this._in_reply_to;}
            set{this._in_reply_to = value;} 
        }

        public long? identity_id
        { 
            get{return this._identity_id;}
            set{this._identity_id = value;} 
        }

        public long? alerted
        { 
            get{return this._alerted;}
            set{this._alerted = value;} 
        }

    }
    /// <summary>
    /// Shares entity_type, calendar_id, external_id and UUID with Notification, but has no ROWID;
    /// it adds store_id, which Notification lacks.
    /// </summary>
    public class NotificationChanges
    {
        private long? _record;
        private long? _type;
        private long? _sequence_number;
        private long? _entity_type;
        private long? _calendar_id;
        private string _external_id;
        private string _UUID;
        private long? _store_id;

        public long? record
        { 
            get{return this._record;}
            set{this._record = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public long? sequence_number
        { 
            get{return this._sequence_number;}
            set{this._sequence_number = value;} 
        }

        public long? entity_type
        { 
            get{return this._entity_type;}
            set{this._entity_type = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

        public string external_id
        { 
            get{return this._external_id;}
            set{this._external_id = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

        public long? store_id
        { 
            get{return this._store_id;}
            set{this._store_id = value;} 
        }

    }
    /// <summary>
    /// Every member is nullable and there is no ROWID, so this class has no single key property,
    /// and a fresh instance holds no values at all.
    /// </summary>
    public class OccurrenceCache
    {
        /// <summary>
        /// day and the three occurrence_* values are raw doubles with no unit conversion here.
        /// </summary>
        private double? _day;
        private long? _event_id;
        private long? _calendar_id;
        private long? _store_id;
        private double? _occurrence_date;
        private double? _occurrence_start_date;
        private double? _occurrence_end_date;

        public double? day
        { 
            get{return this._day;}
            set{this._day = value;} 
        }

        public long? event_id
        { 
            get{return this._event_id;}
            set{this._event_id = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

        public long? store_id
        { 
            get{return this._store_id;}
            set{this._store_id = value;} 
        }

        public double? occurrence_date
        { 
            get{return this._occurrence_date;}
            set{this._occurrence_date = value;} 
        }

        public double? occurrence_start_date
        { 
            get{return this._occurrence_start_date;}
            set{this._occurrence_start_date = value;} 
        }

        public double? occurrence_end_date
        { 
            get{return this._occurrence_end_date;}
            set{this._occurrence_end_date = value;} 
        }

    }
    /// <summary>
    /// calendar_id and day are the only non-nullable members, so a NULL in either column cannot be
    /// held by this class, and a fresh instance starts both at 0.
    /// </summary>
    public class OccurrenceCacheDays
    {
        private long _calendar_id;
        private long? _store_id;
        private double _day;
        private long? _count;

        public long calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

        public long? store_id
        { 
            get{return this._store_id;}
            set{this._store_id = value;} 
        }

        public double day
        { 
            get{return this._day;}
            set{this._day = value;} 
        }

        /// <summary>
        /// Adding these counts needs a null check or GetValueOrDefault, since long? + long? is null
        /// whenever either side is null: 3 + null gives null, not 3.
        /// </summary>
        public long? count
        { 
            get{return this._count;}
            set{this._count = value;} 
        }

    }
    /// <summary>
    /// The richest per-person row: it has an integer ROWID and a UUID, links to other rows through
    /// identity_id and owner_id, and holds email and comment text plus an external_rep blob.
    /// </summary>
    public class Participant
    {
        private long _ROWID;
        private long? _entity_type;
        private long? _type;
        private long? _status;
        private long? _pending_status;
        private long? _role;
        private long? _identity_id;
        private long? _owner_id;
        /// <summary>
        /// Returned by reference, like every byte[] here; the caller shares the array with this
        /// entity.
        /// </summary>
        private byte[] _external_rep;
        private string _UUID;
        private string _email;
        /// <summary>
        /// is_self is stored as a long? rather than a bool, so test it against an explicit value;
        /// null == 1 is false, so a null row never counts as self.
        /// </summary>
        private long? _is_self;
        private string _comment;
        private long? _schedule_agent;
        /// <summary>
        /// If this value is combined with the &amp; operator, the result is null whenever the field
        /// is null, so unwrap it before testing bits.
        /// </summary>
        private long? _flags;
        /// <summary>
        /// Two separate change stamps are kept, one for the whole row and one for the comment
        /// alone, so each can be compared on its own.
        /// </summary>
        private double? _last_modified;
        private double? _comment_last_modified;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public long? entity_type
        { 
            get{return this._entity_type;}
            set{this._entity_type = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public long? status
        { 
            get{return this._status;}
            set{this._status = value;} 
        }

        public long? pending_status
        { 
            get{return this._pending_status;}
            set{this._pending_status = value;} 
        }

        public long? role
        { 
            get{return this._role;}
            set{this._role = value;} 
        }

        public long? identity_id
        { 
            get{return this._identity_id;}
            set{this._identity_id = value;} 
        }

        public long? owner_id
        { 
            get{return this._owner_id;}
            set{this._owner_id = value;} 
        }

        public byte[] external_rep
        { 
            get{return this._external_rep;}
            set{this._external_rep = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

        public string email
        { 
            get{return this._email;}
            set{this._email = value;} 
        }

        public long? is_self
        { 
            get{return this._is_self;}
            set{this._is_self = value;} 
        }

        public string comment
        { 
            get{return this._comment;}
            set{this._comment = value;} 
        }

        public long? schedule_agent
        { 
            get{return this._schedule_agent;}
            set{this._schedule_agent = value;} 
        }

        public long? flags
        { 
            get{return this._flags;}
            set{this._flags = value;} 
        }

        public double? last_modified
        { 
            get{return this._last_modified;}
            set{this._last_modified = value;} 
        }

        public double? comment_last_modified
        { 
            get{return this._comment_last_modified;}
            set{this._comment_last_modified = value;} 
        }

    }
    /// <summary>
    /// Repeats Participant's entity_type, owner_id, UUID, email and comment, and adds store_id and
    /// calendar_id, which Participant itself does not have.
    /// </summary>
    public class ParticipantChanges
    {
        private long? _record;
        private long? _type;
        private long? _sequence_number;
        private long? _entity_type;
        private long? _owner_id;
        private string _UUID;
        private string _email;
        private string _comment;
        private long? _store_id;
        private long? _calendar_id;

        public long? record
        { 
            get{return this._record;}
            set{this._record = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public long? sequence_number
        { 
            get{return this._sequence_number;}
            set{this._sequence_number = value;} 
        }

        public long? entity_type
        { 
            get{return this._entity_type;}
            set{this._entity_type = value;} 
        }

        public long? owner_id
        { 
            get{return this._owner_id;}
            set{this._owner_id = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

        public string email
        { 
            get{return this._email;}
            set{this._email = value;} 
        }

        public string comment
        { 
            get{return this._comment;}
            set{this._comment = value;} 
        }

        public long? store_id
        { 
            get{return this._store_id;}
            set{this._store_id = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

    }
    /// <summary>
    /// Holds one rule row as separate scalar columns, with no method that combines them; each field
    /// must be read and interpreted by the caller.
    /// </summary>
    public class Recurrence
    {
        private long _ROWID;
        private long? _frequency;
        private long? _interval;
        private long? _week_start;
        /// <summary>
        /// count and end_date are independent nullable columns; this class allows both, either or
        /// neither to be set and does not check which.
        /// </summary>
        private long? _count;
        private double? _cached_end_date;
        /// <summary>
        /// cached_end_date_tz is a separate text column next to the cached_end_date double; nothing
        /// here combines the two into one value.
        /// </summary>
        private string _cached_end_date_tz;
        private double? _end_date;
        /// <summary>
        /// specifier is kept as unparsed text.
        /// </summary>
        private string _specifier;
        /// <summary>
        /// by_month_months is a single long? value, not a list.
        /// </summary>
        private long? _by_month_months;
        private long? _owner_id;
        private string _external_id;
        private string _external_mod_tag;
        private string _external_id_tag;
        private byte[] _external_rep;
        private string _UUID;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public long? frequency
        { 
            get{return this._frequency;}
            set{this._frequency = value;} 
        }

        public long? interval
        { 
            get{return this._interval;}
            set{this._interval = value;} 
        }

        public long? week_start
        { 
            get{return this._week_start;}
            set{this._week_start = value;} 
        }

        public long? count
        { 
            get{return this._count;}
            set{this._count = value;} 
        }

        public double? cached_end_date
        { 
            get{return this._cached_end_date;}
            set{this._cached_end_date = value;} 
        }

        public string cached_end_date_tz
        { 
            get{return this._cached_end_date_tz;}
            set{this._cached_end_date_tz = value;} 
        }

        public double? end_date
        { 
            get{return this._end_date;}
            set{this._end_date = value;} 
        }

        public string specifier
        { 
            get{return this._specifier;}
            set{this._specifier = value;} 
        }

        public long? by_month_months
        { 
            get{return this._by_month_months;}
            set{this._by_month_months = value;} 
        }

        public long? owner_id
        { 
            get{return this._owner_id;}
            set{this._owner_id = value;} 
        }

        public string external_id
        { 
            get{return this._external_id;}
            set{this._external_id = value;} 
        }

        public string external_mod_tag
        { 
            get{return this._external_mod_tag;}
            set{this._external_mod_tag = value;} 
        }

        public string external_id_tag
        { 
            get{return this._external_id_tag;}
            set{this._external_id_tag = value;} 
        }

        public byte[] external_rep
        { 
            get{return this._external_rep;}
            set{this._external_rep = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

    }
    /// <summary>
    /// Unlike Recurrence, it has no owner_id; instead it carries event_id_tomb and end_date_tomb
    /// next to calendar_id and store_id.
    /// </summary>
    public class RecurrenceChanges
    {
        private long? _record;
        private long? _type;
        private long? _sequence_number;
        private string _external_id;
        private long? _store_id;
        private long? _event_id_tomb;
        private long? _calendar_id;
        /// <summary>
        /// Kept as a raw double, like the other date fields.
        /// </summary>
        private double? _end_date_tomb;
        private string _UUID;

        public long? record
        { 
            get{return this._record;}
            set{this._record = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public long? sequence_number
        { 
            get{return this._sequence_number;}
            set{this._sequence_number = value;} 
        }

        public string external_id
        { 
            get{return this._external_id;}
            set{this._external_id = value;} 
        }

        public long? store_id
        { 
            get{return this._store_id;}
            set{this._store_id = value;} 
        }

        public long? event_id_tomb
        { 
            get{return this._event_id_tomb;}
            set{this._event_id_tomb = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

        public double? end_date_tomb
        { 
            get{return this._end_date_tomb;}
            set{this._end_date_tomb = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

    }
    /// <summary>
    /// A change row points to its notification, calendar and calendar item through three separate
    /// nullable ids, and it counts creates, updates and deletes in three separate columns.
    /// </summary>
    public class ResourceChange
    {
        private long _ROWID;
        private long? _notification_id;
        private long? _calendar_id;
        private long? _calendar_item_id;
        private long? _identity_id;
        private long? _change_type;
        private double? _timestamp;
        private long? _changed_properties;
        /// <summary>
        /// Summing the three counts with plain + yields null if any one of them is null: 2 + null +
        /// 1 gives null, so use GetValueOrDefault for a total.
        /// </summary>
        private long? _create_count;
        private long? _update_count;
        private long? _delete_count;
        /// <summary>
        /// deleted_summary and deleted_start_date are plain columns of this row and do not depend
        /// on any other record.
        /// </summary>
        private string _deleted_summary;
        private double? _deleted_start_date;
        private long? _alerted;
        private long? _public_status;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public long? notification_id
        { 
            get{return this._notification_id;}
            set{this._notification_id = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

        public long? calendar_item_id
        { 
            get{return this._calendar_item_id;}
            set{this._calendar_item_id = value;} 
        }

        public long? identity_id
        { 
            get{return this._identity_id;}
            set{this._identity_id = value;} 
        }

        public long? change_type
        { 
            get{return this._change_type;}
            set{this._change_type = value;} 
        }

        public double? timestamp
        { 
            get{return this._timestamp;}
            set{this._timestamp = value;} 
        }

        public long? changed_properties
        { 
            get{return this._changed_properties;}
            set{this._changed_properties = value;} 
        }

        public long? create_count
        { 
            get{return this._create_count;}
            set{this._create_count = value;} 
        }

        public long? update_count
        { 
            get{return this._update_count;}
            set{this._update_count = value;} 
        }

        public long? delete_count
        { 
            get{return this._delete_count;}
            set{this._delete_count = value;} 
        }

        public string deleted_summary
        { 
            get{return this._deleted_summary;}
            set{this._deleted_summary = value;} 
        }

        public double? deleted_start_date
        { 
            get{return this._deleted_start_date;}
            set{this._deleted_start_date = value;} 
        }

        public long? alerted
        { 
            get{return this._alerted;}
            set{this._alerted = value;} 
        }

        public long? public_status
        { 
            get{return this._public_status;}
            set{this._public_status = value;} 
        }

    }
    /// <summary>
    /// day and task_id are non-nullable and there is no ROWID, so these two are the only members
    /// that always hold a number, 0 on a fresh instance.
    /// </summary>
    public class ScheduledTaskCache
    {
        private double _day;
        private double? _date_for_sorting;
        /// <summary>
        /// completed is a long?, not a bool; a null must be handled apart from 0.
        /// </summary>
        private long? _completed;
        private long _task_id;
        private long? _count;

        public double day
        { 
            get{return this._day;}
            set{this._day = value;} 
        }

        public double? date_for_sorting
        { 
            get{return this._date_for_sorting;}
            set{this._date_for_sorting = value;} 
        }

        public long? completed
        { 
            get{return this._completed;}
            set{this._completed = value;} 
        }

        public long task_id
        { 
            get{return this._task_id;}
            set{this._task_id = value;} 
        }

        public long? count
        { 
            get{return this._count;}
            set{this._count = value;} 
        }

    }
    /// <summary>
    /// A sharee row links to its owner through owner_id and to a person through identity_id, and
    /// holds status and access_level as nullable numbers with no set of allowed values defined
    /// here.
    /// </summary>
    public class Sharee
    {
        private long _ROWID;
        private long? _owner_id;
        private string _external_id;
        private byte[] _external_rep;
        private string _UUID;
        private long? _identity_id;
        private long? _status;
        private long? _access_level;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public long? owner_id
        { 
            get{return this._owner_id;}
            set{this._owner_id = value;} 
        }

        public string external_id
        { 
            get{return this._external_id;}
            set{this._external_id = value;} 
        }

        public byte[] external_rep
        { 
            get{return this._external_rep;}
            set{this._external_rep = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

        public long? identity_id
        { 
            get{return this._identity_id;}
            set{this._identity_id = value;} 
        }

        public long? status
        { 
            get{return this._status;}
            set{this._status = value;} 
        }

        public long? access_level
        { 
            get{return this._access_level;}
            set{this._access_level = value;} 
        }

    }
    /// <summary>
    /// Repeats Sharee's owner_id, UUID, status and access_level, and adds store_id, calendar_id and
    /// the four Identity name fields, so a change row carries the name text inline instead of an
    /// identity_id.
    /// </summary>
    public class ShareeChanges
    {
        private long? _record;
        private long? _type;
        private long? _sequence_number;
        private long? _owner_id;
        private string _UUID;
        private long? _status;
        private long? _access_level;
        private string _display_name;
        private string _address;
        private long? _store_id;
        private long? _calendar_id;
        private string _first_name;
        private string _last_name;

        public long? record
        { 
            get{return this._record;}
            set{this._record = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public long? sequence_number
        { 
            get{return this._sequence_number;}
            set{this._sequence_number = value;} 
        }

        public long? owner_id
        { 
            get{return this._owner_id;}
            set{this._owner_id = value;} 
        }

        public string UUID
        { 
            get{return this._UUID;}
            set{this._UUID = value;} 
        }

        public long? status
        { 
            get{return this._status;}
            set{this._status = value;} 
        }

        public long? access_level
        { 
            get{return this._access_level;}
            set{this._access_level = value;} 
        }

        public string display_name
        { 
            get{return this._display_name;}
            set{this._display_name = value;} 
        }

        public string address
        { 
            get{return this._address;}
            set{this._address = value;} 
        }

        public long? store_id
        { 
            get{return this._store_id;}
            set{this._store_id = value;} 
        }

        public long? calendar_id
        { 
            get{return this._calendar_id;}
            set{this._calendar_id = value;} 
        }

        public string first_name
        { 
            get{return this._first_name;}
            set{this._first_name = value;} 
        }

        public string last_name
        { 
            get{return this._last_name;}
            set{this._last_name = value;} 
        }

    }
    /// <summary>
    /// Mirrors SQLite's own sqlite_sequence table, which keeps one row per AUTOINCREMENT table:
    /// name holds the table name and seq holds the largest row id used so far. The lower-case class
    /// name lets the mapper find that table by class name.
    /// </summary>
    public class sqlite_sequence
    {
        /// <summary>
        /// Both members are typed object, so callers get whatever value type the data reader
        /// produced and must cast or convert before use.
        /// </summary>
        private object _name;
        private object _seq;

        public object name
        { 
            get{return this._name;}
            set{this._name = value;} 
        }

        public object seq
        { 
            get{return this._seq;}
            set{this._seq = value;} 
        }

    }
    /// <summary>
    /// One row per store: text ids in external_id and persistent_id, creator details as text, and
    /// several nullable numeric settings.
    /// </summary>
    public class Store
    {
        private long _ROWID;
        private string _name;
        private long? _default_alarm_offset;
        private long? _type;
        private string _constraint_path;
        /// <summary>
        /// disabled and only_creator_can_modify are long? values rather than bools; a null must be
        /// handled apart from 0 wherever they are tested.
        /// </summary>
        private long? _disabled;
        private string _external_id;
        private string _persistent_id;
        private long? _flags;
        private string _creator_bundle_id;
        private string _creator_code_signing_identity;
        private long? _only_creator_can_modify;
        private string _external_mod_tag;
        private long? _preferred_event_private_value;
        private long? _strictest_event_private_value;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public string name
        { 
            get{return this._name;}
            set{this._name = value;} 
        }

        public long? default_alarm_offset
        { 
            get{return this._default_alarm_offset;}
            set{this._default_alarm_offset = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public string constraint_path
        { 
            get{return this._constraint_path;}
            set{this._constraint_path = value;} 
        }

        public long? disabled
        { 
            get{return this._disabled;}
            set{this._disabled = value;} 
        }

        public string external_id
        { 
            get{return this._external_id;}
            set{this._external_id = value;} 
        }

        public string persistent_id
        { 
            get{return this._persistent_id;}
            set{this._persistent_id = value;} 
        }

        public long? flags
        { 
            get{return this._flags;}
            set{this._flags = value;} 
        }

        public string creator_bundle_id
        { 
            get{return this._creator_bundle_id;}
            set{this._creator_bundle_id = value;} 
        }

        public string creator_code_signing_identity
        { 
            get{return this._creator_code_signing_identity;}
            set{this._creator_code_signing_identity = value;} 
        }

        public long? only_creator_can_modify
        { 
            get{return this._only_creator_can_modify;}
            set{this._only_creator_can_modify = value;} 
        }

        public string external_mod_tag
        { 
            get{return this._external_mod_tag;}
            set{this._external_mod_tag = value;} 
        }

        public long? preferred_event_private_value
        { 
            get{return this._preferred_event_private_value;}
            set{this._preferred_event_private_value = value;} 
        }

        public long? strictest_event_private_value
        { 
            get{return this._strictest_event_private_value;}
            set{this._strictest_event_private_value = value;} 
        }

    }
    /// <summary>
    /// Holds only the three fields shared by all the change classes, with no store id or calendar
    /// id.
    /// </summary>
    public class StoreChanges
    {
        private long? _record;
        private long? _type;
        private long? _sequence_number;

        public long? record
        { 
            get{return this._record;}
            set{this._record = value;} 
        }

        public long? type
        { 
            get{return this._type;}
            set{this._type = value;} 
        }

        public long? sequence_number
        { 
            get{return this._sequence_number;}
            set{this._sequence_number = value;} 
        }

    }
    /// <summary>
    /// owner_id links this row to another record; opaque_key and unique_key are kept as raw text,
    /// and the class does not check that either is unique.
    /// </summary>
    public class SuggestedEventInfo
    {
        private long _ROWID;
        private long? _owner_id;
        private string _opaque_key;
        private string _unique_key;
        /// <summary>
        /// changed_fields and changes_acknowledged are separate long? columns; nothing here
        /// compares one with the other.
        /// </summary>
        private long? _changed_fields;
        private long? _changes_acknowledged;
        private double? _timestamp;

        public long ROWID
        { 
            get{return this._ROWID;}
            set{this._ROWID = value;} 
        }

        public long? owner_id
        { 
            get{return this._owner_id;}
            set{this._owner_id = value;} 
        }

        public string opaque_key
        { 
            get{return this._opaque_key;}
            set{this._opaque_key = value;} 
        }

        public string unique_key
        { 
            get{return this._unique_key;}
            set{this._unique_key = value;} 
        }

        public long? changed_fields
        { 
            get{return this._changed_fields;}
            set{this._changed_fields = value;} 
        }

        public long? changes_acknowledged
        { 
            get{return this._changes_acknowledged;}
            set{this._changes_acknowledged = value;} 
        }

        public double? timestamp
        { 
            get{return this._timestamp;}
            set{this._timestamp = value;} 
        }

    }
    /// <summary>
    /// The leading underscore is part of the name the mapper matches against the table. Each row is
    /// one key/value pair of strings.
    /// </summary>
    public class _SqliteDatabaseProperties
    {
        /// <summary>
        /// Nothing here stops two rows from sharing a key, and ToDictionary throws
        /// ArgumentException on the first duplicate, so check for duplicates before building a
        /// lookup from these rows.
        /// </summary>
        private string _key;
        private string _value;

        public string key
        { 
            get{return this._key;}
            set{this._key = value;} 
        }

        public string value
        { 
            get{return this._value;}
            set{this._value = value;} 
        }

    }
}
