/*
 * Records for the message database whose class and property names match table and column names
 * exactly, lower case included. Rows connect only through integer columns. The three join records
 * each pair two ids, and message.handle_id holds a number, so combining chats, handles, messages
 * and attachments is up to the reading code. Flag columns are int? rather than bool, so null, 0
 * and other numbers stay distinct.
 */
namespace calriVio.DBv7.Entity.MessageEntity
{
    public class attachment
    {
        public int ROWID { get; set; }
        public string guid { get; set; }
        /// <summary>
        /// Dates here are int? values with no conversion to DateTime, so a consumer must apply its
        /// own.
        /// </summary>
        public int? created_date { get; set; }
        public int? start_date { get; set; }
        public string filename { get; set; }
        public string uti { get; set; }
        public string mime_type { get; set; }
        public int? transfer_state { get; set; }
        public int? is_outgoing { get; set; }
        /// <summary>
        /// user_info is kept as raw bytes that this record does not interpret.
        /// </summary>
        public byte[] user_info { get; set; }
        public string transfer_name { get; set; }
        public int? total_bytes { get; set; }
    }
    public class chat
    {
        public int ROWID { get; set; }
        public string guid { get; set; }
        public int? style { get; set; }
        public int? state { get; set; }
        public string account_id { get; set; }
        public byte[] properties { get; set; }
        public string chat_identifier { get; set; }
        public string service_name { get; set; }
        public string room_name { get; set; }
        public string account_login { get; set; }
        public int? is_archived { get; set; }
        public string last_addressed_handle { get; set; }
        public string display_name { get; set; }
    }
    public class chat_handle_join
    {
        /// <summary>
        /// Both ids here are nullable. chat_message_join uses plain int ids instead, which read as
        /// 0 when unset rather than null.
        /// </summary>
        public int? chat_id { get; set; }
        public int? handle_id { get; set; }
    }
    public class chat_message_join
    {
        public int chat_id { get; set; }
        public int message_id { get; set; }
    }
    public class handle
    {
        public int ROWID { get; set; }
        public string id { get; set; }
        public string country { get; set; }
        public string service { get; set; }
        public string uncanonicalized_id { get; set; }

    }
    /// <summary>
    /// text and attributedBody are held side by side. Nothing here fills one from the other, so
    /// either may be set while the other is null.
    /// </summary>
    public class message
    {
        public int ROWID { get; set; }
        public string guid { get; set; }
        public string text { get; set; }
        public int? replace { get; set; }
        public string service_center { get; set; }
        public int? handle_id { get; set; }
        public string subject { get; set; }



        public string country { get; set; }
        public byte[] attributedBody { get; set; }
        public int? version { get; set; }
        public int? type { get; set; }
        public string service { get; set; }
        public string account { get; set; }
        public string account_guid { get; set; }
        public int? error { get; set; }
        public int? date { get; set; }
        public int? date_read { get; set; }
        public int? date_delivered { get; set; }
        public int? is_delivered { get; set; }
        public int? is_finished { get; set; }
        public int? is_emote { get; set; }
        /// <summary>
        /// Every is_ flag is int?, so a check like is_from_me == 1 is false for null as well as for
        /// 0.
        /// </summary>
        public int? is_from_me { get; set; }
        public int? is_empty { get; set; }
        public int? is_delayed { get; set; }
        public int? is_auto_reply { get; set; }
        public int? is_prepared { get; set; }
        public int? is_read { get; set; }
        public int? is_system_message { get; set; }
        public int? is_sent { get; set; }
        public int? has_dd_results { get; set; }
        public int? is_service_message { get; set; }
        public int? is_forward { get; set; }
        public int? was_downgraded { get; set; }
        public int? is_archive { get; set; }
        public int? cache_has_attachments { get; set; }
        public string cache_roomnames { get; set; }
        public int? was_data_detected { get; set; }
        public int? was_deduplicated { get; set; }
    }
    public class message_attachment_join
    {
        public int? message_id { get; set; }
        public int? attachment_id { get; set; }
    }
    /// <summary>
    /// Holds key/value string pairs. Nothing here makes keys unique, so a list of these records can
    /// contain the same key twice.
    /// </summary>
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }



}
