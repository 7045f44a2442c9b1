/*
 * Maps the message table of the messages database, one property per column, with ROWID as the
 * database-assigned key and every other column nullable. Content appears both as plain text and as
 * the attributedBody blob, the sender is referenced by the number in handle_id, and timing lives
 * in several long? date columns. Links to chats and attachments are not columns here; they are
 * separate join classes holding message_id. Sync bookkeeping appears twice, once plain and once
 * prefixed sr_.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class message {
        /// <summary>
        /// Because ROWID is marked as identity, inserts omit it and SQLite assigns the next rowid,
        /// while updates and deletes by entity locate the row through it.
        /// </summary>
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
        public string text { get; set; }
        public long? replace { get; set; }
        public string service_center { get; set; }
        /// <summary>
        /// handle_id is a plain number. Nothing here loads the matching handle row, so resolving it
        /// takes its own query against handle.
        /// </summary>
        public long? handle_id { get; set; }
        public string subject { get; set; }
        public string country { get; set; }
        /// <summary>
        /// attributedBody, and payload_data and message_summary_info below, are passed through as
        /// raw bytes and never parsed here. Writing the entity back stores them as they were read.
        /// </summary>
        public byte[] attributedBody { get; set; }
        public long? version { get; set; }
        public long? type { get; set; }
        public string service { get; set; }
        public string account { get; set; }
        public string account_guid { get; set; }
        public long? error { get; set; }
        /// <summary>
        /// date, date_read, date_delivered and date_played stay as raw long? values with no
        /// conversion to DateTime, so any display or comparison must convert them explicitly.
        /// </summary>
        public long? date { get; set; }
        public long? date_read { get; set; }
        public long? date_delivered { get; set; }
        /// <summary>
        /// The is_ and was_ flags are nullable longs, not bools, so code testing them must compare
        /// numbers and allow for null.
        /// </summary>
        public long? is_delivered { get; set; }
        public long? is_finished { get; set; }
        public long? is_emote { get; set; }
        public long? is_from_me { get; set; }
        public long? is_empty { get; set; }
        public long? is_delayed { get; set; }
        public long? is_auto_reply { get; set; }
        public long? is_prepared { get; set; }
        public long? is_read { get; set; }
        public long? is_system_message { get; set; }
        public long? is_sent { get; set; }
        public long? has_dd_results { get; set; }
        public long? is_service_message { get; set; }
        public long? is_forward { get; set; }
        public long? was_downgraded { get; set; }
        public long? is_archive { get; set; }
        public long? cache_has_attachments { get; set; }
        public string cache_roomnames { get; set; }
        public long? was_data_detected { get; set; }
        public long? was_deduplicated { get; set; }
        public long? is_audio_message { get; set; }
        public long? is_played { get; set; }
        public long? date_played { get; set; }
        public long? item_type { get; set; }
        public long? other_handle { get; set; }
        public string group_title { get; set; }
        public long? group_action_type { get; set; }
        public long? share_status { get; set; }
        public long? share_direction { get; set; }
        public long? is_expirable { get; set; }
        public long? expire_state { get; set; }
        public long? message_action_type { get; set; }
        public long? message_source { get; set; }
        /// <summary>
        /// associated_message_guid is a string, so matching it against other rows goes by guid
        /// text, not by ROWID.
        /// </summary>
        public string associated_message_guid { get; set; }
        public long? associated_message_type { get; set; }
        public string balloon_bundle_id { get; set; }
        public byte[] payload_data { get; set; }
        public string expressive_send_style_id { get; set; }
        public long? associated_message_range_location { get; set; }
        public long? associated_message_range_length { get; set; }
        public long? time_expressive_send_played { get; set; }
        public byte[] message_summary_info { get; set; }
        /// <summary>
        /// The ck_ columns and the sr_ck_ columns below are separate sets; writing one set leaves
        /// the other as it was.
        /// </summary>
        public long? ck_sync_state { get; set; }
        public string ck_record_id { get; set; }
        public string ck_record_change_tag { get; set; }
        public string destination_caller_id { get; set; }
        public long? sr_ck_sync_state { get; set; }
        public string sr_ck_record_id { get; set; }
        public string sr_ck_record_change_tag { get; set; }
        public long? is_corrupt { get; set; }
    }
}
