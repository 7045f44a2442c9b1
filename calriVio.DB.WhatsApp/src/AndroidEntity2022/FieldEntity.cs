/*
 * Declares plain row records, one class per shape, each with an empty public constructor and only
 * auto-properties, so an instance starts blank and is filled by assignment. No type here
 * validates, converts or links anything. Records relate only through integer properties that share
 * names such as message_row_id, _id or the *_jid_row_id fields. Nullable value types (int?,
 * DateTime?) keep a missing value apart from zero, while plain int properties read 0 when unset.
 * Only nullable annotations are enabled, so string? versus string marks intent without compiler
 * warnings, and every reference-typed property, annotated or not, starts as null.
 */
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Model;
using calriVio.DB.WhatsApp.Model.Enums;
using System;

#nullable enable annotations

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system_ephemeral_setting_not_applied
    {
        /// <summary>
        /// Does nothing, so every property keeps its type default: message_row_id reads 0 and
        /// setting_duration reads null until assigned.
        /// </summary>
        public message_system_ephemeral_setting_not_applied() { }

        /// <summary>
        /// Non-nullable, so a record that never had this assigned reads 0, which can't be told
        /// apart from a real 0.
        /// </summary>
        public int message_row_id { get; set; }

        public int? setting_duration { get; set; }
    }

    public class message_system_group
    {



        public message_system_group() { }

        public int message_row_id { get; set; }

        /// <summary>
        /// Held as int? rather than bool, so any integer can be stored, not just 0 or 1, and null
        /// stays distinct from 0.
        /// </summary>
        public int? is_me_joined { get; set; }
    }

    public class message_system_group_with_parent
    {




        public message_system_group_with_parent() { }

        public int message_row_id { get; set; }

        /// <summary>
        /// Declared string without ?, yet it is null after the empty constructor; with annotations
        /// only, nothing warns when it is read unset.
        /// </summary>
        public string linked_parent_group_name { get; set; }
    }

    public class message_system_initial_privacy_provider
    {
        public message_system_initial_privacy_provider() { }

        public int message_row_id { get; set; }

        /// <summary>
        /// The one non-nullable field besides message_row_id, so an unset record reads 0 here while
        /// the two optional fields below read null.
        /// </summary>
        public  int privacy_provider { get; set; }

        public string? verified_biz_name { get; set; }

        public int? biz_state_id { get; set; }
    }

    public class message_system_linked_group_call
    {
        public message_system_linked_group_call() { }

        public int message_row_id { get; set; }

        /// <summary>
        /// Not marked nullable while verified_biz_name above is; at runtime both behave the same
        /// and may hold null.
        /// </summary>
        public string call_id { get; set; }

        public int? is_video_call { get; set; }
    }

    public class message_system_number_change
    {




        public message_system_number_change() { }

        public int message_row_id { get; set; }

        /// <summary>
        /// Both ids are optional and independent, so either one can be null while the other has a
        /// value.
        /// </summary>
        public int? old_jid_row_id { get; set; }

        public int? new_jid_row_id { get; set; }

    }

    public class message_system_payment_invite_setup
    {



        public message_system_payment_invite_setup() { }

        public int message_row_id { get; set; }

        public  int? service { get; set; }

        /// <summary>
        /// Like service above, this is int?, so a record can leave it unknown (null) rather than
        /// forcing 0.
        /// </summary>
        public int? invite_used { get; set; }
    }

    public class message_system_photo_change
    {




        public message_system_photo_change() { }

        public int message_row_id { get; set; }

        public  string new_photo_id { get; set; }

        /// <summary>
        /// Arrays are held by reference: assigning one stores that same array, so later changes to
        /// it show through this property.
        /// </summary>
        public  byte[] old_photo { get; set; }

        public  byte[] new_photo { get; set; }
    }

    public class message_system_sibling_group_link_change
    {




        public message_system_sibling_group_link_change() { }

        public  int message_row_id { get; set; }

        /// <summary>
        /// Both subgroup fields are optional strings and parent_group_jid_row_id is int?, so a
        /// record may carry any subset of the three.
        /// </summary>
        public  string? subgroup_raw_jid { get; set; }

        public  string? subgroup_subject { get; set; }

        public  int? parent_group_jid_row_id { get; set; }
    }

    public class message_system_value_change
    {





        public message_system_value_change() { }

        public  int message_row_id { get; set; }

        /// <summary>
        /// The only data field besides message_row_id; null and an empty string are separate states
        /// here.
        /// </summary>
        public  string? old_data { get; set; }

    }

    public class message_template
    {
        public message_template() { }

        public  int message_row_id { get; set; }

        public  string content_text_data { get; set; }

        public  string footer_text_data { get; set; }

        public  string template_id { get; set; }

        /// <summary>
        /// The one numeric field in this class and nullable, unlike the three strings, which are
        /// not annotated yet still start null.
        /// </summary>
        public  int? csat_trigger_expiration_ts { get; set; }
    }

    /// <summary>
    /// Has its own _id key, and message_row_id is int? here, unlike the message_system_* classes
    /// where it is a plain int.
    /// </summary>
    public class message_template_button
    {


        public message_template_button() { }

        public  int _id { get; set; }

        public int? message_row_id { get; set; }

        public  string text_data { get; set; }

        public  string? extra_data { get; set; }

        public  int? button_type { get; set; }

        public int? used { get; set; }

        /// <summary>
        /// Nullable, so a record with no selection reads null rather than index 0, which would look
        /// like a choice.
        /// </summary>
        public int? selected_index { get; set; }

        public int? otp_button_type { get; set; }
    }

    public class message_template_quoted
    {
        public message_template_quoted() { }

        public int message_row_id { get; set; }

        public string content_text_data { get; set; }

        public string footer_text_data { get; set; }
    }

    public class message_text
    {

        public message_text() { }

        public int message_row_id { get; set; }

        public string? description { get; set; }

        public string? page_title { get; set; }

        public string? url { get; set; }

        public int? font_style { get; set; }

        public int? text_color { get; set; }

        public int? background_color { get; set; }

        public int? preview_type { get; set; }

        /// <summary>
        /// The only non-nullable int besides message_row_id in this class, so an unset value reads
        /// 0 while the other numeric fields read null.
        /// </summary>
        public int invite_link_group_type { get; set; }

        public string counter_abuse_token { get; set; }
    }

    public class message_thumbnail
    {
        public message_thumbnail() { }

        public int message_row_id { get; set; }

        public byte[] thumbnail { get; set; }
    }

    /// <summary>
    /// Has no row-id property; the only key-like fields are key_remote_jid, key_from_me and key_id,
    /// all nullable, so nothing here marks a record as identified.
    /// </summary>
    public class message_thumbnails
    {
        public message_thumbnails() { }

        public byte[]? thumbnail { get; set; }

        /// <summary>
        /// Typed DateTime? whereas most timestamps in this file are int?, so comparing with those
        /// needs a conversion that nothing here provides.
        /// </summary>
        public DateTime? timestamp { get; set; }

        public string? key_remote_jid { get; set; }

        public int? key_from_me { get; set; }

        public string? key_id { get; set; }
    }

    public class message_ui_elements
    {
        public message_ui_elements() { }

        /// <summary>
        /// Carries its own _id besides message_row_id, so several records can point at one
        /// message_row_id; nothing here makes either unique.
        /// </summary>
        public int _id { get; set; }

        public int message_row_id { get; set; }

        public int? element_type { get; set; }

        public string element_content { get; set; }
    }

    public class message_ui_elements_reply
    {


        public message_ui_elements_reply() { }

        public  int message_row_id { get; set; }

        public  int? element_type { get; set; }

        /// <summary>
        /// Both reply strings are unannotated yet start null, so code reading them must allow for
        /// null.
        /// </summary>
        public  string reply_values { get; set; }

        public  string reply_description { get; set; }
    }

    public class message_vcard
    {
        public message_vcard() { }

        public  int _id { get; set; }

        public  int? message_row_id { get; set; }

        public  string vcard { get; set; }
    }

    public class message_vcard_jid
    {
        public message_vcard_jid() { }

        public  int _id { get; set; }

        /// <summary>
        /// All three link fields are int? and independent, so a record may point at any subset of
        /// them or none.
        /// </summary>
        public  int? vcard_jid_row_id { get; set; }

        public  int? vcard_row_id { get; set; }

        public  int? message_row_id { get; set; }
    }

    public class message_view
    {
        public message_view() { }

        public int _id { get; set; }

        /// <summary>
        /// sort_id, chat_row_id and from_me are plain ints, so unset ones read 0; from_me is an
        /// int, not a bool, and can hold any integer.
        /// </summary>
        public int sort_id { get; set; }

        public int chat_row_id { get; set; }

        public int from_me { get; set; }

        public string key_id { get; set; }

        public int? sender_jid_row_id { get; set; }

        /// <summary>
        /// Declared object, so it keeps whatever runtime value is assigned; a reader has to test
        /// its type before use.
        /// </summary>
        public object sender_jid_raw_string { get; set; }

        public int? status { get; set; }

        public int? broadcast { get; set; }

        public int? recipient_count { get; set; }

        public string? participant_hash { get; set; }

        public int? origination_flags { get; set; }

        public int? origin { get; set; }

        /// <summary>
        /// int? caps values at 2,147,483,647, so a larger stored number or a fractional one can't
        /// be assigned here.
        /// </summary>
        public int? timestamp { get; set; }

        public int? received_timestamp { get; set; }

        public int? receipt_server_timestamp { get; set; }

        public int? message_type { get; set; }

        public string? text_data { get; set; }

        public int? starred { get; set; }

        public int? lookup_tables { get; set; }

        public int? message_add_on_flags { get; set; }

        /// <summary>
        /// This and every property after it is object: each accepts a boxed number, string, byte
        /// array or null unchanged, so readers must check the runtime type before casting.
        /// </summary>
        public object data { get; set; }

        public object media_url { get; set; }

        public object media_mime_type { get; set; }

        public object media_size { get; set; }

        public object media_name { get; set; }

        public object media_caption { get; set; }

        public object media_hash { get; set; }

        public object media_duration { get; set; }

        public object latitude { get; set; }

        public object longitude { get; set; }

        public object thumb_image { get; set; }

        public object raw_data { get; set; }

        public object quoted_row_id { get; set; }

        public object mentioned_jids { get; set; }

        public object multicast_id { get; set; }

        public object edit_version { get; set; }

        public object media_enc_hash { get; set; }

        public object payment_transaction_id { get; set; }

        /// <summary>
        /// message_text declares preview_type as int?, so copying a value between the two classes
        /// needs an explicit unboxing or conversion.
        /// </summary>
        public object preview_type { get; set; }

        public object receipt_device_timestamp { get; set; }

        public object read_device_timestamp { get; set; }

        public object played_device_timestamp { get; set; }

        public object future_message_type { get; set; }

        public object table_version { get; set; }
    }

    public class message_view_once_media
    {
        public message_view_once_media() { }

        public  int message_row_id { get; set; }

        /// <summary>
        /// Non-nullable like message_row_id, so a fresh instance reads state 0.
        /// </summary>
        public  int state { get; set; }
    }

    public class missed_call_logs
    {
        public missed_call_logs() { }

        public int _id { get; set; }


        public int? message_row_id { get; set; }

        public int? timestamp { get; set; }

        public int? video_call { get; set; }

        /// <summary>
        /// The one non-nullable field besides _id, so an unset value reads 0 while message_row_id,
        /// timestamp and the two flags read null.
        /// </summary>
        public int group_jid_row_id { get; set; }

        public int? is_joinable_group_call { get; set; }
    }

    public class missed_call_log_participant
    {
        public missed_call_log_participant() { }

        public int _id { get; set; }

        /// <summary>
        /// The only integer besides _id; nothing here ties it to any missed_call_logs record.
        /// </summary>
        public int? call_logs_row_id { get; set; }

        public string jid { get; set; }

        public int? call_result { get; set; }
    }

    public class mms_thumbnail_metadata
    {

        public mms_thumbnail_metadata() { }

        public  int message_row_id { get; set; }

        public  string direct_path { get; set; }

        /// <summary>
        /// media_key and micro_thumbnail are unannotated byte arrays that start null and are stored
        /// by reference.
        /// </summary>
        public  byte[] media_key { get; set; }

        public  int? media_key_timestamp { get; set; }

        public  string enc_thumb_hash { get; set; }

        public  string thumb_hash { get; set; }

        public  int? thumb_width { get; set; }

        public  int? thumb_height { get; set; }

        public  int? transferred { get; set; }

        public  byte[] micro_thumbnail { get; set; }

        public  int? insert_timestamp { get; set; }
    }

    public class payment_background
    {
        public payment_background() { }

        /// <summary>
        /// Keyed by a string rather than an int; payment_background_order and pay_transaction carry
        /// a background_id of the same type, but nothing here matches them.
        /// </summary>
        public  string background_id { get; set; }

        public  int? file_size { get; set; }

        public  int? width { get; set; }

        public  int? height { get; set; }

        public  string mime_type { get; set; }

        public  int? placeholder_color { get; set; }

        public  int? text_color { get; set; }

        public  int? subtext_color { get; set; }

        public  string fullsize_url { get; set; }

        public  string description { get; set; }

        public  string lg { get; set; }

        public  byte[] media_key { get; set; }

        public  int? media_key_timestamp { get; set; }

        public  string file_sha256 { get; set; }

        public  string file_enc_sha256 { get; set; }

        public  string direct_path { get; set; }
    }

    public class payment_background_order
    {
        public payment_background_order() { }

        public  string background_id { get; set; }

        public  int? background_order { get; set; }
    }

    public class pay_transaction
    {




        public pay_transaction() { }

        public int _id { get; set; }

        public int? message_row_id { get; set; }

        public int? remote_jid_row_id { get; set; }

        public string key_id { get; set; }

        public string interop_id { get; set; }

        /// <summary>
        /// A string id alongside the int _id; the two are separate properties with no relation
        /// enforced.
        /// </summary>
        public string id { get; set; }

        public int? timestamp { get; set; }

        public int? status { get; set; }

        public string error_code { get; set; }

        public int? sender_jid_row_id { get; set; }

        public int? receiver_jid_row_id { get; set; }

        public int? type { get; set; }

        public string currency_code { get; set; }

        /// <summary>
        /// Declared object, unlike the other numeric fields, so it may hold any boxed number or a
        /// string; check its type before doing arithmetic on it.
        /// </summary>
        public object amount_1000 { get; set; }

        public string credential_id { get; set; }

        public string methods { get; set; }

        public string bank_transaction_id { get; set; }

        public string metadata { get; set; }

        public int? init_timestamp { get; set; }

        public string request_key_id { get; set; }

        public string country { get; set; }

        public int? version { get; set; }

        /// <summary>
        /// The only property here annotated nullable; the unannotated strings and ints above behave
        /// no differently at runtime.
        /// </summary>
        public byte[]? future_data { get; set; }

        public int? service_id { get; set; }

        public string background_id { get; set; }

        public int? purchase_initiator { get; set; }
    }

    public class played_self_receipt
    {
        public played_self_receipt() { }

        public  int message_row_id { get; set; }

        /// <summary>
        /// to_jid_row_id is a plain int, so unset reads 0, while participant_jid_row_id is int? and
        /// may be null.
        /// </summary>
        public  int to_jid_row_id { get; set; }

        public  int? participant_jid_row_id { get; set; }

        public  string message_id { get; set; }
    }

    public class primary_device_version
    {
        public primary_device_version() { }

        /// <summary>
        /// Has no _id; user_jid_row_id and version are both plain ints, so an unset record reads 0
        /// for each.
        /// </summary>
        public  int user_jid_row_id { get; set; }

        public  int version { get; set; }
    }

    public class props
    {
        public props() { }

        public  int _id { get; set; }

        /// <summary>
        /// A plain key/value pair; nothing here stops two records from having the same key.
        /// </summary>
        public  string key { get; set; }

        public  string value { get; set; }
    }

    public class quick_replies
    {
        public quick_replies() { }

        /// <summary>
        /// This _id is an int while the quick_reply_id fields in the quick_reply_* classes are
        /// strings, so matching them takes a conversion.
        /// </summary>
        public  int _id { get; set; }

        public  string title { get; set; }

        public  string content { get; set; }
    }

    public class quick_reply_attachments
    {
        public quick_reply_attachments() { }

        public  int _id { get; set; }

        public  string quick_reply_id { get; set; }

        public  string uri { get; set; }

        public  string? caption { get; set; }

        public  int? media_type { get; set; }
    }

    public class quick_reply_keywords
    {
        public quick_reply_keywords() { }

        public  int _id { get; set; }

        public  string quick_reply_id { get; set; }

        public  string keyword_id { get; set; }
    }

    public class quick_reply_usage
    {
        public quick_reply_usage() { }

        public  int _id { get; set; }

        public  string quick_reply_id { get; set; }

        /// <summary>
        /// Uses DateTime? together with an int? count, so either can be null on its own.
        /// </summary>
        public  DateTime? usage_date { get; set; }

        public  int? usage_count { get; set; }
    }

    public class receipts
    {
        public receipts() { }

        public int _id { get; set; }

        /// <summary>
        /// Identified by two strings rather than a row id, and all three timestamps below are
        /// separately nullable.
        /// </summary>
        public string key_remote_jid { get; set; }

        public string key_id { get; set; }

        public string remote_resource { get; set; }

        public int? receipt_device_timestamp { get; set; }

        public int? read_device_timestamp { get; set; }

        public int? played_device_timestamp { get; set; }
    }

    public class receipt_device
    {
        public receipt_device() { }

        public  int _id { get; set; }

        public  int message_row_id { get; set; }

        public  int receipt_device_jid_row_id { get; set; }

        public  int? receipt_device_timestamp { get; set; }

        /// <summary>
        /// Nullable here, while primary_device_version.version is a plain int, so a null read needs
        /// handling before copying across.
        /// </summary>
        public  int? primary_device_version { get; set; }
    }

    public class receipt_orphaned
    {
        public receipt_orphaned() { }

        public  int _id { get; set; }

        /// <summary>
        /// Identified by chat_row_id, from_me and key_id, the same trio message_view carries,
        /// rather than by message_row_id.
        /// </summary>
        public  int chat_row_id { get; set; }

        public  int from_me { get; set; }

        public  string key_id { get; set; }

        public  int receipt_device_jid_row_id { get; set; }

        public  int? receipt_recipient_jid_row_id { get; set; }

        public  int? status { get; set; }

        public  int? timestamp { get; set; }
    }

    public class receipt_user
    {
        public receipt_user() { }

        public  int _id { get; set; }

        public  int message_row_id { get; set; }

        public  int receipt_user_jid_row_id { get; set; }

        /// <summary>
        /// Three separate nullable timestamps, so any subset may be set; a null one reads as
        /// absent, not as 0.
        /// </summary>
        public  int? receipt_timestamp { get; set; }

        public  int? read_timestamp { get; set; }

        public  int? played_timestamp { get; set; }
    }

    public class status
    {
        public status() { }

        public  int _id { get; set; }

        /// <summary>
        /// Same fields as status_list except that this one uses int? jid_row_id where status_list
        /// has a string key_remote_jid.
        /// </summary>
        public  int? jid_row_id { get; set; }

        public  int? message_table_id { get; set; }

        public  int? last_read_message_table_id { get; set; }

        public  int? last_read_receipt_sent_message_table_id { get; set; }

        public  int? first_unread_message_table_id { get; set; }

        public  int? autodownload_limit_message_table_id { get; set; }

        public  int? timestamp { get; set; }

        public  int? unseen_count { get; set; }

        public  int? total_count { get; set; }
    }

    public class status_list
    {
        public status_list() { }

        public  int _id { get; set; }

        /// <summary>
        /// A string key where status uses int? jid_row_id, so the two can't be matched on that
        /// field without a lookup elsewhere.
        /// </summary>
        public  string key_remote_jid { get; set; }

        public  int? message_table_id { get; set; }

        public  int? last_read_message_table_id { get; set; }

        public  int? last_read_receipt_sent_message_table_id { get; set; }

        public  int? first_unread_message_table_id { get; set; }

        public  int? autodownload_limit_message_table_id { get; set; }

        public  int? timestamp { get; set; }

        public  int? unseen_count { get; set; }

        public  int? total_count { get; set; }
    }

    public class user_device
    {
        public user_device() { }

        public  int _id { get; set; }

        public  int? user_jid_row_id { get; set; }

        public  int? device_jid_row_id { get; set; }

        /// <summary>
        /// Non-nullable while both jid row ids are int?, so an unset record reads key_index 0.
        /// </summary>
        public  int key_index { get; set; }
    }

    public class user_device_info
    {
        public user_device_info() { }

        /// <summary>
        /// Every property here is a non-nullable int, so unset values read 0 and a missing value
        /// can't be told apart from 0.
        /// </summary>
        public  int user_jid_row_id { get; set; }

        public  int raw_id { get; set; }

        public  int timestamp { get; set; }

        public  int expected_timestamp { get; set; }

        public  int expected_ts_last_device_job_ts { get; set; }

        public  int expected_timestamp_update_ts { get; set; }
    }
}
