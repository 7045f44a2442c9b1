/*
 * Maps chat rows of the messages database, keyed by a database-assigned ROWID. A chat is
 * identified by guid and chat_identifier strings, carries service, account and display fields, and
 * keeps plain and sr_ sync tokens and states side by side. Members and messages are not columns
 * here; they are reached through the join classes that hold chat_id.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class chat {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
        public long? style { get; set; }
        public long? state { get; set; }
        public string account_id { get; set; }
        /// <summary>
        /// properties is raw bytes, returned and stored without parsing.
        /// </summary>
        public byte[] properties { get; set; }
        public string chat_identifier { get; set; }
        public string service_name { get; set; }
        public string room_name { get; set; }
        public string account_login { get; set; }
        public long? is_archived { get; set; }
        public string last_addressed_handle { get; set; }
        public string display_name { get; set; }
        public string group_id { get; set; }
        public long? is_filtered { get; set; }
        public long? successful_query { get; set; }
        public string engram_id { get; set; }
        public string server_change_token { get; set; }
        public long? ck_sync_state { get; set; }
        public string original_group_id { get; set; }
        public string sr_server_change_token { get; set; }
        public long? sr_ck_sync_state { get; set; }
        public string cloudkit_record_id { get; set; }
        public string sr_cloudkit_record_id { get; set; }
        public string last_addressed_sim_id { get; set; }
        /// <summary>
        /// The initializer makes a new chat start with 0 rather than null, so inserting a chat that
        /// never sets this property writes 0. A value read from the database replaces the initial
        /// 0.
        /// </summary>
        public long? last_read_message_timestamp { get; set; } = 0L;
    }
}
