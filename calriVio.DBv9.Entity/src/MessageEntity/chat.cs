/*
 * Holds one row of a chat table as a plain record. Each private field backs one get/set property
 * with no checks, conversion or defaulting, so whatever value a reader assigns is exactly what
 * later code sees. Text stays string, numbers are Int64 and binary data stays a byte array.
 */
using System;
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class chat
    {
        /// <summary>
        /// ROWID is the only non-nullable number here, so a new instance reads 0 until a value is
        /// assigned.
        /// </summary>
        private Int64 _ROWID;
        public Int64 ROWID { get { return _ROWID; } set { _ROWID = value; } }
        private string _guid;
        public string guid { get { return _guid; } set { _guid = value; } }
        /// <summary>
        /// Every other numeric column is Int64?, so an absent value stays null rather than turning
        /// into 0, and callers must test HasValue.
        /// </summary>
        private Int64? _style;
        public Int64? style { get { return _style; } set { _style = value; } }
        private Int64? _state;
        public Int64? state { get { return _state; } set { _state = value; } }
        private string _account_id;
        public string account_id { get { return _account_id; } set { _account_id = value; } }
        /// <summary>
        /// properties is kept as raw bytes, and nothing in this class parses them.
        /// </summary>
        private Byte[] _properties;
        public Byte[] properties { get { return _properties; } set { _properties = value; } }
        private string _chat_identifier;
        public string chat_identifier { get { return _chat_identifier; } set { _chat_identifier = value; } }
        private string _service_name;
        public string service_name { get { return _service_name; } set { _service_name = value; } }
        private string _room_name;
        public string room_name { get { return _room_name; } set { _room_name = value; } }
        private string _account_login;
        public string account_login { get { return _account_login; } set { _account_login = value; } }
        private Int64? _is_archived;
        public Int64? is_archived { get { return _is_archived; } set { _is_archived = value; } }
        private string _last_addressed_handle;
        public string last_addressed_handle { get { return _last_addressed_handle; } set { _last_addressed_handle = value; } }
        private string _display_name;
        public string display_name { get { return _display_name; } set { _display_name = value; } }
        private string _group_id;
        public string group_id { get { return _group_id; } set { _group_id = value; } }
        private Int64? _is_filtered;
        public Int64? is_filtered { get { return _is_filtered; } set { _is_filtered = value; } }
        private Int64? _successful_query;
        public Int64? successful_query { get { return _successful_query; } set { _successful_query = value; } }
    }
}
