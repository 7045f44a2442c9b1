/*
 * Holds one message row as a flat record, with a private field behind every get/set property and
 * no logic of its own. Numbers arrive as Int64 or Int64?, text as strings and one binary column as
 * a byte array, exactly as assigned. Only ROWID is non-nullable; every other numeric value stays
 * null when unset, which lets callers tell an absent value from a stored zero. The separate join
 * classes carry chat and attachment ids, and this record holds none of them.
 */
using System;
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class message
    {
        /// <summary>
        /// Non-nullable, so a new instance reports 0 until set; the join classes refer to messages
        /// by a message_id of the same Int64 type.
        /// </summary>
        private Int64 _ROWID;
        public Int64 ROWID { get { return _ROWID; } set { _ROWID = value; } }
        private string _guid;
        public string guid { get { return _guid; } set { _guid = value; } }
        /// <summary>
        /// text is a plain string with no length limit or trimming, and null and empty stay
        /// distinct.
        /// </summary>
        private string _text;
        public string text { get { return _text; } set { _text = value; } }
        private Int64? _replace;
        public Int64? replace { get { return _replace; } set { _replace = value; } }
        private string _service_center;
        public string service_center { get { return _service_center; } set { _service_center = value; } }
        /// <summary>
        /// handle_id is a bare nullable number; no property or check here ties it to a handle
        /// instance, so a missing or dangling id goes unnoticed.
        /// </summary>
        private Int64? _handle_id;
        public Int64? handle_id { get { return _handle_id; } set { _handle_id = value; } }
        private string _subject;
        public string subject { get { return _subject; } set { _subject = value; } }
        private string _country;
        public string country { get { return _country; } set { _country = value; } }
        /// <summary>
        /// attributedBody is held as raw bytes with no decoding in this class, and a null array
        /// means nothing was assigned.
        /// </summary>
        private Byte[] _attributedBody;
        public Byte[] attributedBody { get { return _attributedBody; } set { _attributedBody = value; } }
        private Int64? _version;
        public Int64? version { get { return _version; } set { _version = value; } }
        private Int64? _type;
        public Int64? type { get { return _type; } set { _type = value; } }
        private string _service;
        public string service { get { return _service; } set { _service = value; } }
        private string _account;
        public string account { get { return _account; } set { _account = value; } }
        private string _account_guid;
        public string account_guid { get { return _account_guid; } set { _account_guid = value; } }
        private Int64? _error;
        public Int64? error { get { return _error; } set { _error = value; } }
        /// <summary>
        /// date and the other date_* values are stored numbers with no unit or epoch conversion, so
        /// a caller must convert them before display; null means no value, not the epoch.
        /// </summary>
        private Int64? _date;
        public Int64? date { get { return _date; } set { _date = value; } }
        private Int64? _date_read;
        public Int64? date_read { get { return _date_read; } set { _date_read = value; } }
        private Int64? _date_delivered;
        public Int64? date_delivered { get { return _date_delivered; } set { _date_delivered = value; } }
        /// <summary>
        /// Every is_* and was_* flag is Int64? rather than bool, so tests must compare numbers, for
        /// example is_from_me == 1, and a null flag matches neither 0 nor 1.
        /// </summary>
        private Int64? _is_delivered;
        public Int64? is_delivered { get { return _is_delivered; } set { _is_delivered = value; } }
        private Int64? _is_finished;
        public Int64? is_finished { get { return _is_finished; } set { _is_finished = value; } }
        private Int64? _is_emote;
        public Int64? is_emote { get { return _is_emote; } set { _is_emote = value; } }
        private Int64? _is_from_me;
        public Int64? is_from_me { get { return _is_from_me; } set { _is_from_me = value; } }
        private Int64? _is_empty;
        public Int64? is_empty { get { return _is_empty; } set { _is_empty = value; } }
        private Int64? _is_delayed;
        public Int64? is_delayed { get { return _is_delayed; } set { _is_delayed = value; } }
        private Int64? _is_auto_reply;
        public Int64? is_auto_reply { get { return _is_auto_reply; } set { _is_auto_reply = value; } }
        private Int64? _is_prepared;
        public Int64? is_prepared { get { return _is_prepared; } set { _is_prepared = value; } }
        private Int64? _is_read;
        public Int64? is_read { get { return _is_read; } set { _is_read = value; } }
        private Int64? _is_system_message;
        public Int64? is_system_message { get { return _is_system_message; } set { _is_system_message = value; } }
        private Int64? _is_sent;
        public Int64? is_sent { get { return _is_sent; } set { _is_sent = value; } }
        private Int64? _has_dd_results;
        public Int64? has_dd_results { get { return _has_dd_results; } set { _has_dd_results = value; } }
        private Int64? _is_service_message;
        public Int64? is_service_message { get { return _is_service_message; } set { _is_service_message = value; } }
        private Int64? _is_forward;
        public Int64? is_forward { get { return _is_forward; } set { _is_forward = value; } }
        private Int64? _was_downgraded;
        public Int64? was_downgraded { get { return _was_downgraded; } set { _was_downgraded = value; } }
        private Int64? _is_archive;
        public Int64? is_archive { get { return _is_archive; } set { _is_archive = value; } }
        /// <summary>
        /// cache_has_attachments is a number only; attachment ids are held in
        /// message_attachment_join records, not here.
        /// </summary>
        private Int64? _cache_has_attachments;
        public Int64? cache_has_attachments { get { return _cache_has_attachments; } set { _cache_has_attachments = value; } }
        /// <summary>
        /// cache_roomnames is one string, and nothing here splits it into separate names.
        /// </summary>
        private string _cache_roomnames;
        public string cache_roomnames { get { return _cache_roomnames; } set { _cache_roomnames = value; } }
        private Int64? _was_data_detected;
        public Int64? was_data_detected { get { return _was_data_detected; } set { _was_data_detected = value; } }
        private Int64? _was_deduplicated;
        public Int64? was_deduplicated { get { return _was_deduplicated; } set { _was_deduplicated = value; } }
        private Int64? _is_audio_message;
        public Int64? is_audio_message { get { return _is_audio_message; } set { _is_audio_message = value; } }
        private Int64? _is_played;
        public Int64? is_played { get { return _is_played; } set { _is_played = value; } }
        private Int64? _date_played;
        public Int64? date_played { get { return _date_played; } set { _date_played = value; } }
        /// <summary>
        /// item_type and the action, share and expire values below are kept as raw numbers; no enum
        /// or mapping gives them meaning in this class.
        /// </summary>
        private Int64? _item_type;
        public Int64? item_type { get { return _item_type; } set { _item_type = value; } }
        /// <summary>
        /// other_handle is, like handle_id, an unchecked nullable number.
        /// </summary>
        private Int64? _other_handle;
        public Int64? other_handle { get { return _other_handle; } set { _other_handle = value; } }
        private string _group_title;
        public string group_title { get { return _group_title; } set { _group_title = value; } }
        private Int64? _group_action_type;
        public Int64? group_action_type { get { return _group_action_type; } set { _group_action_type = value; } }
        private Int64? _share_status;
        public Int64? share_status { get { return _share_status; } set { _share_status = value; } }
        private Int64? _share_direction;
        public Int64? share_direction { get { return _share_direction; } set { _share_direction = value; } }
        private Int64? _is_expirable;
        public Int64? is_expirable { get { return _is_expirable; } set { _is_expirable = value; } }
        private Int64? _expire_state;
        public Int64? expire_state { get { return _expire_state; } set { _expire_state = value; } }
        private Int64? _message_action_type;
        public Int64? message_action_type { get { return _message_action_type; } set { _message_action_type = value; } }
        /// <summary>
        /// message_source is the last property; values outside any expected range are still
        /// accepted, since no setter validates input.
        /// </summary>
        private Int64? _message_source;
        public Int64? message_source { get { return _message_source; } set { _message_source = value; } }
    }
}
