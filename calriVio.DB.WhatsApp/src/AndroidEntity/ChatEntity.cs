using System;

namespace calriVio.DB.WhatsApp.AndroidEntity
{
    /// <summary>
    /// One chat of the older msgstore.db layout, keyed by the chat's jid text (key_remote_jid).
    /// The *_table_id columns are _id values of the messages table.
    /// </summary>
    public class chat_list
    {
        public long _id { get; set; }
        public string key_remote_jid { get; set; }
        public Nullable<long> message_table_id { get; set; }
        public string subject { get; set; }
        public Nullable<long> creation { get; set; }
        public Nullable<long> last_read_message_table_id { get; set; }
        public Nullable<long> last_read_receipt_sent_message_table_id { get; set; }
        public bool archived { get; set; }
        public Nullable<long> sort_timestamp { get; set; }
        public Nullable<long> mod_tag { get; set; }
        public Nullable<float> gen { get; set; }
        public Nullable<long> my_messages { get; set; }
        public Nullable<bool> plaintext_disabled { get; set; }
        public Nullable<long> last_message_table_id { get; set; }
        public Nullable<long> unseen_earliest_message_received_time { get; set; }
        public Nullable<long> unseen_message_count { get; set; }
        public Nullable<long> unseen_missed_calls_count { get; set; }
        public Nullable<long> unseen_row_count { get; set; }
        public Nullable<long> vcard_ui_dismissed { get; set; }
        public Nullable<long> change_number_notified_message_id { get; set; }
        public Nullable<long> last_important_message_table_id { get; set; }
        public Nullable<long> show_group_description { get; set; }
        public Nullable<long> ephemeral_expiration { get; set; }
        public Nullable<long> ephemeral_setting_timestamp { get; set; }
    }

    /// <summary>
    /// One message of the older msgstore.db layout. Timestamps are milliseconds since 1970; the
    /// media_* columns describe the attachment when media_wa_type is not 0 (text).
    /// </summary>
    public class messages
    {
        public long _id { get; set; }
        public string key_remote_jid { get; set; }
        public bool key_from_me { get; set; }
        public string key_id { get; set; }
        public Nullable<long> status { get; set; }
        public Nullable<long> needs_push { get; set; }
        public string data { get; set; }
        public Nullable<long> timestamp { get; set; }
        public string media_url { get; set; }
        public string media_mime_type { get; set; }
        public long media_wa_type { get; set; }
        public Nullable<long> media_size { get; set; }
        public string media_name { get; set; }
        public string media_caption { get; set; }
        public string media_hash { get; set; }
        public Nullable<long> media_duration { get; set; }
        public int origin { get; set; }
        public Nullable<double> latitude { get; set; }
        public Nullable<double> longitude { get; set; }
        public byte[] thumb_image { get; set; }
        public string remote_resource { get; set; }
        public Nullable<long> received_timestamp { get; set; }
        public Nullable<long> send_timestamp { get; set; }
        public Nullable<long> receipt_server_timestamp { get; set; }
        public Nullable<long> receipt_device_timestamp { get; set; }
        public Nullable<long> read_device_timestamp { get; set; }
        public Nullable<long> played_device_timestamp { get; set; }
        public byte[] raw_data { get; set; }
        public Nullable<long> recipient_count { get; set; }
        public string participant_hash { get; set; }
        public Nullable<long> starred { get; set; }
        public Nullable<long> quoted_row_id { get; set; }
        public string mentioned_jids { get; set; }
        public string multicast_id { get; set; }
        public Nullable<long> edit_version { get; set; }
        public string media_enc_hash { get; set; }
        public string payment_transaction_id { get; set; }
        public Nullable<long> forwarded { get; set; }
        public Nullable<long> preview_type { get; set; }
        public Nullable<long> send_count { get; set; }
    }

    /// <summary>
    /// A link found in a message text: link_index is its position among the message's links.
    /// </summary>
    public class messages_links
    {
        public long _id { get; set; }
        public string key_remote_jid { get; set; }
        public Nullable<long> message_row_id { get; set; }
        public Nullable<long> link_index { get; set; }
    }

    /// <summary>
    /// The media file of one message (message_row_id) in one chat (chat_row_id, a chat_list _id).
    /// </summary>
    public class message_media
    {
        public long message_row_id { get; set; }
        public Nullable<long> chat_row_id { get; set; }
        public Nullable<bool> autotransfer_retry_enabled { get; set; }
        public string media_job_uuid { get; set; }
        public Nullable<long> transferred { get; set; }
        public Nullable<long> transcoded { get; set; }
        public string file_path { get; set; }
        public Nullable<long> file_size { get; set; }
        public Nullable<long> suspicious_content { get; set; }
        public Nullable<long> trim_from { get; set; }
        public Nullable<long> trim_to { get; set; }
        public Nullable<long> face_x { get; set; }
        public Nullable<long> face_y { get; set; }
        public byte[] media_key { get; set; }
        public Nullable<long> media_key_timestamp { get; set; }
        public Nullable<long> width { get; set; }
        public Nullable<long> height { get; set; }
        public Nullable<long> has_streaming_sidecar { get; set; }
        public Nullable<long> gif_attribution { get; set; }
        public Nullable<float> thumbnail_height_width_ratio { get; set; }
        public string direct_path { get; set; }
        public Nullable<long> first_scan_length { get; set; }
        public string message_url { get; set; }
        public string mime_type { get; set; }
        public Nullable<long> file_length { get; set; }
        public string media_name { get; set; }
        public string file_hash { get; set; }
        public Nullable<long> media_duration { get; set; }
        public Nullable<long> page_count { get; set; }
        public Nullable<long> is_animated_sticker { get; set; }
    }

    /// <summary>
    /// The address table is the same in both layouts: the 2022 class maps it.
    /// </summary>
    public class jid : AndroidEntity2022.jid
    {
    }

    /// <summary>
    /// The newer chat row that sits beside chat_list, linked to its address through jid_row_id.
    /// </summary>
    public class chat
    {
        public long _id { get; set; }
        public Nullable<long> jid_row_id { get; set; }
        public Nullable<long> hidden { get; set; }
        public string subject { get; set; }
        public Nullable<long> created_timestamp { get; set; }
        public Nullable<long> display_message_row_id { get; set; }
        public Nullable<long> last_message_row_id { get; set; }
        public Nullable<long> last_read_message_row_id { get; set; }
        public Nullable<long> last_read_receipt_sent_message_row_id { get; set; }
        public Nullable<long> last_important_message_row_id { get; set; }
        public bool archived { get; set; }
        public Nullable<long> sort_timestamp { get; set; }
        public Nullable<long> mod_tag { get; set; }
        public Nullable<long> gen { get; set; }
        public Nullable<long> spam_detection { get; set; }
        public Nullable<long> unseen_earliest_message_received_time { get; set; }
        public Nullable<long> unseen_message_count { get; set; }
        public Nullable<long> unseen_missed_calls_count { get; set; }
        public Nullable<long> unseen_row_count { get; set; }
        public Nullable<long> plaintext_disabled { get; set; }
        public Nullable<long> vcard_ui_dismissed { get; set; }
        public Nullable<long> change_number_notified_message_row_id { get; set; }
        public Nullable<long> show_group_description { get; set; }
        public Nullable<long> ephemeral_expiration { get; set; }
        public Nullable<long> last_read_ephemeral_message_row_id { get; set; }
    }

    /// <summary>
    /// One member (jid) of a group (gjid), the same table in both layouts; admin 2 marks the
    /// group's creator.
    /// </summary>
    public class group_participants : AndroidEntity2022.group_participants
    {
    }

    /// <summary>
    /// One call; jid_row_id is the other party's jid row, timestamp in milliseconds since 1970.
    /// </summary>
    public class call_log
    {
        public Nullable<long> jid_row_id { get; set; }
        public Nullable<bool> from_me { get; set; }
        public Nullable<long> timestamp { get; set; }
        public Nullable<bool> video_call { get; set; }
        public Nullable<long> duration { get; set; }
        public Nullable<int> call_result { get; set; }
    }
}
