/*
 * Holds one message-attachment row through explicit backing fields. SqlSugar binds by name, so the
 * lowercase property names must match the column names exactly.
 */
using System;

namespace calriVio.DBv9.Entity.MessageEntity
{
    public class attachment
    {
        /// <summary>
        /// new Int64() is 0, so a fresh object has ROWID 0 until it is set.
        /// </summary>
        private Int64 _ROWID = new Int64();
        private string _guid;
        /// <summary>
        /// Dates are nullable longs, not doubles or DateTime, and are not converted here.
        /// </summary>
        private Int64? _created_date;
        private Int64? _start_date;
        private string _filename;
        private string _uti;
        private string _mime_type;
        private Int64? _transfer_state;
        private Int64? _is_outgoing;
        /// <summary>
        /// user_info is raw bytes and is not parsed.
        /// </summary>
        private byte[] _user_info;
        private string _transfer_name;
        /// <summary>
        /// total_bytes is a long?, so an unknown size stays null rather than 0.
        /// </summary>
        private Int64? _total_bytes;
        public Int64 ROWID { get => _ROWID; set => _ROWID = value; }
        public string guid { get => _guid; set => _guid = value; }
        public Int64? created_date { get => _created_date; set => _created_date = value; }
        public Int64? start_date { get => _start_date; set => _start_date = value; }
        public string filename { get => _filename; set => _filename = value; }
        public string uti { get => _uti; set => _uti = value; }
        public string mime_type { get => _mime_type; set => _mime_type = value; }
        public Int64? transfer_state { get => _transfer_state; set => _transfer_state = value; }
        public Int64? is_outgoing { get => _is_outgoing; set => _is_outgoing = value; }
        public byte[] user_info { get => _user_info; set => _user_info = value; }
        public string transfer_name { get => _transfer_name; set => _transfer_name = value; }
        public Int64? total_bytes { get => _total_bytes; set => _total_bytes = value; }
    }
}
