/*
 * Holds one row of the messages table as settable properties with no logic, so every rule about
 * the values lives in the code that fills or reads it. ROWID is the only non-nullable number.
 * Every other integer column is int?, so a NULL cell stays null instead of becoming 0. The
 * remaining columns are strings or raw byte[] blobs.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class message {
        /// <summary>
        /// Non-nullable, so a new instance reports 0 until a reader assigns the row's ROWID.
        /// </summary>
        public int ROWID {get;set;}
        public string guid {get;set;}
        public string text {get;set;}
        public int? replace {get;set;}
        public string service_center {get;set;}
        public int? handle_id {get;set;}
        public string subject {get;set;}
        public string country {get;set;}
        /// <summary>
        /// Kept as raw bytes; nothing here parses it, so any decoding happens where the record is
        /// used.
        /// </summary>
        public byte[] attributedBody {get;set;}
        public int? version {get;set;}
        public int? type {get;set;}
        public string service {get;set;}
        public string account {get;set;}
        public string account_guid {get;set;}
        public int? error {get;set;}
        /// <summary>
        /// date, date_read, date_delivered and date_played are long? values (nanoseconds since 2001
        /// in iOS 15's store, too large for an int); this class does no conversion to DateTime.
        /// </summary>
        public long? date {get;set;}
        public long? date_read {get;set;}
        public long? date_delivered {get;set;}
        /// <summary>
        /// The is_*, was_* and has_* columns are int? rather than bool, so callers compare against
        /// numbers and must handle null separately from 0.
        /// </summary>
        public int? is_delivered {get;set;}
        public int? is_finished {get;set;}
        public int? is_emote {get;set;}
        public int? is_from_me {get;set;}
        public int? is_empty {get;set;}
        public int? is_delayed {get;set;}
        public int? is_auto_reply {get;set;}
        public int? is_prepared {get;set;}
        public int? is_read {get;set;}
        public int? is_system_message {get;set;}
        public int? is_sent {get;set;}
        public int? has_dd_results {get;set;}
        public int? is_service_message {get;set;}
        public int? is_forward {get;set;}
        public int? was_downgraded {get;set;}
        public int? is_archive {get;set;}
        public int? cache_has_attachments {get;set;}
        public string cache_roomnames {get;set;}
        public int? was_data_detected {get;set;}
        public int? was_deduplicated {get;set;}
        public int? is_audio_message {get;set;}
        public int? is_played {get;set;}
        public long? date_played {get;set;}
        public int? item_type {get;set;}
        public int? other_handle {get;set;}
        public string group_title {get;set;}
        public int? group_action_type {get;set;}
        public int? share_status {get;set;}
        public int? share_direction {get;set;}
        public int? is_expirable {get;set;}
        public int? expire_state {get;set;}
        public int? message_action_type {get;set;}
        public int? message_source {get;set;}
        public string associated_message_guid {get;set;}
        public int? associated_message_type {get;set;}
        public string balloon_bundle_id {get;set;}
        /// <summary>
        /// payload_data and message_summary_info are also raw byte[] blobs that are not parsed
        /// here.
        /// </summary>
        public byte[] payload_data {get;set;}
        public string expressive_send_style_id {get;set;}
        /// <summary>
        /// Location and length are separate int? values; nothing here checks that both are set
        /// together or that either is non-negative.
        /// </summary>
        public int? associated_message_range_location {get;set;}
        public int? associated_message_range_length {get;set;}
        public int? time_expressive_send_played {get;set;}
        public byte[] message_summary_info {get;set;}
        public int? ck_sync_state {get;set;}
        public string ck_record_id {get;set;}
        public string ck_record_change_tag {get;set;}
        public string destination_caller_id {get;set;}
        public int? is_corrupt {get;set;}
        public string reply_to_guid {get;set;}
        public int? sort_id {get;set;}
        public int? is_spam {get;set;}
        public int? has_unseen_mention {get;set;}
        public string thread_originator_guid {get;set;}
        public string thread_originator_part {get;set;}
        public string syndication_ranges {get;set;}
        public string synced_syndication_ranges {get;set;}
        public int? was_delivered_quietly {get;set;}
        public int? did_notify_recipient {get;set;}
    }
}
