/*
 * Declares one auto-property class per table or view of a newer database layout, each with an
 * empty public parameterless constructor so an instance can be created first and then filled
 * property by property. Numbers are Int32 or double where the AndroidEntity classes use long,
 * flags appear as Nullable<Boolean> or Int32, raw blobs as Byte[], and columns with no fixed type
 * as object, which holds whatever boxed value the reader supplies. Nullable members start as null
 * and plain Int32 members as 0, so only the nullable ones can show that a column was missing. No
 * class references another or holds shared state, and any joining on the *_row_id values happens
 * outside these types.
 */
using System;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{

    /// <summary>
    /// Links a chat jid row to an agent id string; is_opened is a nullable bool and so has three
    /// states: true, false, and null when no value was read.
    /// </summary>
    public class agent_chat_assignment
    {
        /// <summary>
        /// Empty, like every constructor in this file: each property keeps its default (null, 0 or
        /// false) until a reader assigns it.
        /// </summary>
        public  agent_chat_assignment()
        {

        
        }
        public  Int32 jid_row_id {get;set;}
        public  String agent_id {get;set;}
        public  Nullable<Boolean> is_opened {get;set;}

    }


    /// <summary>
    /// Shares the agent_id string member with agent_chat_assignment and agent_message_attribution;
    /// nothing here makes those values match across classes.
    /// </summary>
    public class agent_devices
    {
        public  agent_devices()
        {

        
        }
        public  String agent_id {get;set;}
        public  String agent_name {get;set;}
        public  Nullable<Int32> device {get;set;}
        public  Nullable<Int32> last_modified_time {get;set;}
        public  Nullable<Boolean> is_deleted {get;set;}

    }


    /// <summary>
    /// Maps one message_row_id to one agent_id; nothing here stops two instances from naming the
    /// same message with different agents.
    /// </summary>
    public class agent_message_attribution
    {
        public  agent_message_attribution()
        {

        
        }
        public  Int32 message_row_id {get;set;}
        public  String agent_id {get;set;}

    }


    /// <summary>
    /// waveform is a raw Byte[] with no length or format rule here and is null until set;
    /// background_color is a plain Int32 that reads 0 until set.
    /// </summary>
    public class audio_data
    {
        public  audio_data()
        {

        
        }
        public  Int32 message_row_id {get;set;}
        public Byte[] waveform {get;set;}
        public  Int32 background_color {get;set;}

    }


    /// <summary>
    /// Wide message row with a typed head (ids, sort_id, sender, status, timestamps, text) and a
    /// long tail of object members; expire_timestamp and keep_in_chat at the end are non-nullable
    /// and read 0 when unset.
    /// </summary>
    public class available_message_view
    {
        public  available_message_view()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 sort_id {get;set;}
        public  Int32 chat_row_id {get;set;}
        public  Int32 from_me {get;set;}
        public  String key_id {get;set;}
        public  Nullable<Int32> sender_jid_row_id {get;set;}
        public  object sender_jid_raw_string {get;set;}
        public  Nullable<Int32> status {get;set;}
        public  Nullable<Int32> broadcast {get;set;}
        public  Nullable<Int32> recipient_count {get;set;}
        public  String participant_hash {get;set;}
        public  Nullable<Int32> origination_flags {get;set;}
        public  Nullable<Int32> origin {get;set;}
        public  Nullable<Int32> timestamp {get;set;}
        public  Nullable<Int32> received_timestamp {get;set;}
        public  Nullable<Int32> receipt_server_timestamp {get;set;}
        public  Nullable<Int32> message_type {get;set;}
        public  String text_data {get;set;}
        public  Nullable<Int32> starred {get;set;}
        public  Nullable<Int32> lookup_tables {get;set;}
        public  Nullable<Int32> message_add_on_flags {get;set;}
        /// <summary>
        /// From data down to table_version every member is object, so these columns accept numbers,
        /// strings, byte arrays or null alike, and casting one to the wrong type throws
        /// InvalidCastException in the caller.
        /// </summary>
        public  object data {get;set;}
        public  object media_url {get;set;}
        public  object media_mime_type {get;set;}
        public  object media_size {get;set;}
        public  object media_name {get;set;}
        public  object media_caption {get;set;}
        public  object media_hash {get;set;}
        public  object media_duration {get;set;}
        public  object latitude {get;set;}
        public  object longitude {get;set;}
        public  object thumb_image {get;set;}
        public  object raw_data {get;set;}
        public  object quoted_row_id {get;set;}
        public  object mentioned_jids {get;set;}
        public  object multicast_id {get;set;}
        public  object edit_version {get;set;}
        public  object media_enc_hash {get;set;}
        public  object payment_transaction_id {get;set;}
        public  object preview_type {get;set;}
        public  object receipt_device_timestamp {get;set;}
        public  object read_device_timestamp {get;set;}
        public  object played_device_timestamp {get;set;}
        public  object future_message_type {get;set;}
        public  object table_version {get;set;}
        public  Int32 expire_timestamp {get;set;}
        public  Int32 keep_in_chat {get;set;}

    }


    /// <summary>
    /// Holds the jid as a string, not as a row id, so it is matched by text.
    /// </summary>
    public class away_messages
    {
        public  away_messages()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String jid {get;set;}

    }


    /// <summary>
    /// creator_jid_row_id is non-nullable, so a link whose creator was never set reads 0.
    /// </summary>
    public class call_link
    {
        public  call_link()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String token {get;set;}
        public  Int32 creator_jid_row_id {get;set;}

    }


    /// <summary>
    /// timestamp is the only floating-point member; turning it into an integer needs an explicit
    /// cast, which truncates toward zero (12.9 becomes 12). group_jid_row_id,
    /// call_creator_device_jid_row_id and call_link_row_id are non-nullable and read 0 when unset.
    /// </summary>
    public class call_log
    {
        public  call_log()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Nullable<Int32> jid_row_id {get;set;}
        public  Nullable<Int32> from_me {get;set;}
        public  String call_id {get;set;}
        public  Nullable<Int32>  transaction_id {get;set;}
        public  Nullable<double>  timestamp {get;set;}
        public  Nullable<Int32> video_call {get;set;}
        public  Nullable<Int32> duration {get;set;}
        public  Nullable<Int32> call_result {get;set;}
        public  Nullable<Int32>  bytes_transferred {get;set;}
        public  Int32 group_jid_row_id {get;set;}
        public  Nullable<Int32>  is_joinable_group_call {get;set;}
        public  Int32 call_creator_device_jid_row_id {get;set;}
        public  String call_random_id {get;set;}
        public  Int32 call_link_row_id {get;set;}

    }


    /// <summary>
    /// call_log_row_id ties a participant to a call_log _id by value only, and it may be null.
    /// </summary>
    public class call_log_participant_v2
    {
        public  call_log_participant_v2()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Nullable<Int32> call_log_row_id {get;set;}
        public  Nullable<Int32> jid_row_id {get;set;}
        public  Nullable<Int32> call_result {get;set;}

    }


    /// <summary>
    /// created_timestamp, sort_timestamp, gen and ephemeral_setting_timestamp are
    /// Nullable&lt;double&gt;, and the other optional numbers are Nullable&lt;Int32&gt;;
    /// unseen_important_message_count, group_type and
    /// has_new_community_admin_dialog_been_acknowledged are non-nullable and read 0 when unset.
    /// </summary>
    public class chat
    {
        public  chat()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Nullable<Int32> jid_row_id {get;set;}
        public  Nullable<Int32>  hidden {get;set;}
        public  String subject {get;set;}
        public  Nullable<double>  created_timestamp {get;set;}
        public  Nullable<Int32> display_message_row_id {get;set;}
        public  Nullable<Int32> last_message_row_id {get;set;}
        public  Nullable<Int32> last_read_message_row_id {get;set;}
        public  Nullable<Int32> last_read_receipt_sent_message_row_id {get;set;}
        public  Nullable<Int32> last_important_message_row_id {get;set;}
        public  Nullable<Int32>  archived {get;set;}
        public  Nullable<double> sort_timestamp {get;set;}
        public  Nullable<Int32>  mod_tag {get;set;}
        public  Nullable<double> gen {get;set;}
        public  Nullable<Int32> spam_detection {get;set;}
        public  Nullable<Int32> unseen_earliest_message_received_time {get;set;}
        public  Nullable<Int32> unseen_message_count {get;set;}
        public  Nullable<Int32> unseen_missed_calls_count {get;set;}
        public  Nullable<Int32> unseen_row_count {get;set;}
        public  Nullable<Int32> plaintext_disabled {get;set;}
        public  Nullable<Int32> vcard_ui_dismissed {get;set;}
        public  Nullable<Int32> change_number_notified_message_row_id {get;set;}
        public  Nullable<Int32> show_group_description {get;set;}
        public  Nullable<Int32> ephemeral_expiration {get;set;}
        public  Nullable<Int32> last_read_ephemeral_message_row_id {get;set;}
        public  Nullable<double> ephemeral_setting_timestamp {get;set;}
        public  Nullable<Int32> ephemeral_disappearing_messages_initiator {get;set;}
        public  Int32 unseen_important_message_count {get;set;}
        public  Int32 group_type {get;set;}
        public  Nullable<Int32> last_message_reaction_row_id {get;set;}
        public  Nullable<Int32> last_seen_message_reaction_row_id {get;set;}
        public  Nullable<Int32> unseen_message_reaction_count {get;set;}
        public  Nullable<Int32> growth_lock_level {get;set;}
        public  Nullable<Int32> growth_lock_expiration_ts {get;set;}
        public  Nullable<Int32> last_read_message_sort_id {get;set;}
        public  Nullable<Int32> display_message_sort_id {get;set;}
        public  Nullable<Int32> last_message_sort_id {get;set;}
        public  Nullable<Int32> last_read_receipt_sent_message_sort_id {get;set;}
        public  Int32 has_new_community_admin_dialog_been_acknowledged {get;set;}
        public  Nullable<Int32> history_sync_progress {get;set;}

    }


    /// <summary>
    /// Same members as chat except that raw_string_jid replaces jid_row_id. Here created_timestamp,
    /// sort_timestamp and ephemeral_setting_timestamp are Nullable&lt;Int32&gt;, while gen stays
    /// Nullable&lt;double&gt;, so copying chat values into this type needs an explicit int? cast
    /// that drops any fraction (5.7 becomes 5).
    /// </summary>
    public class chat_view
    {
        public  chat_view()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String raw_string_jid {get;set;}
        public  Nullable<Int32> hidden {get;set;}
        public  String subject {get;set;}
        public  Nullable<Int32> created_timestamp {get;set;}
        public  Nullable<Int32> display_message_row_id {get;set;}
        public  Nullable<Int32> last_message_row_id {get;set;}
        public  Nullable<Int32> last_read_message_row_id {get;set;}
        public  Nullable<Int32> last_read_receipt_sent_message_row_id {get;set;}
        public  Nullable<Int32> last_important_message_row_id {get;set;}
        public  Nullable<Int32> archived {get;set;}
        public  Nullable<Int32> sort_timestamp {get;set;}
        public  Nullable<Int32> mod_tag {get;set;}
        public  Nullable<double> gen {get;set;}
        public  Nullable<Int32> spam_detection {get;set;}
        public  Nullable<Int32> unseen_earliest_message_received_time {get;set;}
        public  Nullable<Int32> unseen_message_count {get;set;}
        public  Nullable<Int32> unseen_missed_calls_count {get;set;}
        public  Nullable<Int32> unseen_row_count {get;set;}
        public  Nullable<Int32> unseen_message_reaction_count {get;set;}
        public  Nullable<Int32> last_message_reaction_row_id {get;set;}
        public  Nullable<Int32> last_seen_message_reaction_row_id {get;set;}
        public  Nullable<Int32> plaintext_disabled {get;set;}
        public  Nullable<Int32> vcard_ui_dismissed {get;set;}
        public  Nullable<Int32> change_number_notified_message_row_id {get;set;}
        public  Nullable<Int32> show_group_description {get;set;}
        public  Nullable<Int32> ephemeral_expiration {get;set;}
        public  Nullable<Int32> last_read_ephemeral_message_row_id {get;set;}
        public  Nullable<Int32> ephemeral_setting_timestamp {get;set;}
        public  Nullable<Int32> ephemeral_disappearing_messages_initiator {get;set;}
        public  Int32 unseen_important_message_count {get;set;}
        public  Int32 group_type {get;set;}
        public  Nullable<Int32> growth_lock_level {get;set;}
        public  Nullable<Int32> growth_lock_expiration_ts {get;set;}
        public  Nullable<Int32> last_read_message_sort_id {get;set;}
        public  Nullable<Int32> display_message_sort_id {get;set;}
        public  Nullable<Int32> last_message_sort_id {get;set;}
        public  Nullable<Int32> last_read_receipt_sent_message_sort_id {get;set;}
        public  Int32 has_new_community_admin_dialog_been_acknowledged {get;set;}
        public  Nullable<Int32> history_sync_progress {get;set;}

    }


    /// <summary>
    /// Keyed by chat_row_id rather than an _id; the three time members are nullable and stay null
    /// when no value was read.
    /// </summary>
    public class community_chat
    {
        public  community_chat()
        {

        
        }
        public  Int32 chat_row_id {get;set;}
        public  Nullable<Int32> last_activity_ts {get;set;}
        public  Nullable<Int32> last_activity_seen_ts {get;set;}
        public  Nullable<Int32> join_ts {get;set;}

    }


    /// <summary>
    /// has_user_sent_last_message is a nullable bool with three states: true, false or no value;
    /// data and source are plain strings that this class does not parse.
    /// </summary>
    public class conversion_tuples
    {
        public  conversion_tuples()
        {

        
        }
        public  Int32 jid_row_id {get;set;}
        public  String data {get;set;}
        public  String source {get;set;}
        public  Nullable<Int32> biz_count {get;set;}
        public  Nullable<Boolean> has_user_sent_last_message {get;set;}
        public  Nullable<Int32> last_interaction {get;set;}

    }


    /// <summary>
    /// Deletion record for one chat_row_id. deleted_message_categories and
    /// singular_message_delete_rows_id are plain strings that this class never parses, and each
    /// remove-files flag is a nullable bool.
    /// </summary>
    public class deleted_chat_job
    {
        public  deleted_chat_job()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 chat_row_id {get;set;}
        public  Nullable<Int32> block_size {get;set;}
        public  Nullable<Int32> deleted_message_row_id {get;set;}
        public  Nullable<Int32> deleted_starred_message_row_id {get;set;}
        public  Nullable<Boolean> deleted_messages_remove_files {get;set;}
        public  Nullable<Int32> deleted_categories_message_row_id {get;set;}
        public  Nullable<Int32> deleted_categories_starred_message_row_id {get;set;}
        public  Nullable<Boolean> deleted_categories_remove_files {get;set;}
        public  String deleted_message_categories {get;set;}
        public  String singular_message_delete_rows_id {get;set;}
        public  Nullable<Boolean> delete_files_singular_delete {get;set;}

    }


    /// <summary>
    /// Narrow projection that shares _id, sort_id, chat_row_id and message_type with
    /// deleted_messages_view.
    /// </summary>
    public class deleted_messages_ids_view
    {
        public  deleted_messages_ids_view()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 sort_id {get;set;}
        public  Int32 chat_row_id {get;set;}
        public  Nullable<Int32> message_type {get;set;}

    }


    /// <summary>
    /// Same members as available_message_view through table_version, without expire_timestamp and
    /// keep_in_chat, plus remove_files, which is an object like the rest of the tail.
    /// </summary>
    public class deleted_messages_view
    {
        public  deleted_messages_view()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 sort_id {get;set;}
        public  Int32 chat_row_id {get;set;}
        public  Int32 from_me {get;set;}
        public  String key_id {get;set;}
        public  Nullable<Int32> sender_jid_row_id {get;set;}
        public  object sender_jid_raw_string {get;set;}
        public  Nullable<Int32> status {get;set;}
        public  Nullable<Int32> broadcast {get;set;}
        public  Nullable<Int32> recipient_count {get;set;}
        public  String participant_hash {get;set;}
        public  Nullable<Int32> origination_flags {get;set;}
        public  Nullable<Int32> origin {get;set;}
        public  Nullable<Int32> timestamp {get;set;}
        public  Nullable<Int32> received_timestamp {get;set;}
        public  Nullable<Int32> receipt_server_timestamp {get;set;}
        public  Nullable<Int32> message_type {get;set;}
        public  String text_data {get;set;}
        public  Nullable<Int32> starred {get;set;}
        public  Nullable<Int32> lookup_tables {get;set;}
        public  Nullable<Int32> message_add_on_flags {get;set;}
        public  object data {get;set;}
        public  object media_url {get;set;}
        public  object media_mime_type {get;set;}
        public  object media_size {get;set;}
        public  object media_name {get;set;}
        public  object media_caption {get;set;}
        public  object media_hash {get;set;}
        public  object media_duration {get;set;}
        public  object latitude {get;set;}
        public  object longitude {get;set;}
        public  object thumb_image {get;set;}
        public  object raw_data {get;set;}
        public  object quoted_row_id {get;set;}
        public  object mentioned_jids {get;set;}
        public  object multicast_id {get;set;}
        public  object edit_version {get;set;}
        public  object media_enc_hash {get;set;}
        public  object payment_transaction_id {get;set;}
        public  object preview_type {get;set;}
        public  object receipt_device_timestamp {get;set;}
        public  object read_device_timestamp {get;set;}
        public  object played_device_timestamp {get;set;}
        public  object future_message_type {get;set;}
        public  object table_version {get;set;}
        public  object remove_files {get;set;}

    }


    public class frequent
    {
        public  frequent()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 jid_row_id {get;set;}
        public  Int32 type {get;set;}
        public  Int32 message_count {get;set;}

    }


    /// <summary>
    /// Same shape as frequent, except that the contact is a jid string here and a jid_row_id there;
    /// all members in both are non-nullable and read 0 or null when unset.
    /// </summary>
    public class frequents
    {
        public  frequents()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String jid {get;set;}
        public  Int32 type {get;set;}
        public  Int32 message_count {get;set;}

    }


    /// <summary>
    /// Keyed by group_jid_row_id with three version counters, all non-nullable Int32, so an unset
    /// counter is 0.
    /// </summary>
    public class group_notification_version
    {
        public  group_notification_version()
        {

        
        }
        public  Int32 group_jid_row_id {get;set;}
        public  Int32 subject_timestamp {get;set;}
        public  Int32 announcement_version {get;set;}
        public  Int32 participant_version {get;set;}

    }


    /// <summary>
    /// Names the group and the member by the gjid and jid strings, whereas group_participant_user
    /// and group_participant_device use numeric row ids.
    /// </summary>
    public class group_participants
    {
        public  group_participants()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String gjid {get;set;}
        public  String jid {get;set;}
        public  Nullable<Int32> admin {get;set;}
        public  Nullable<Int32> pending {get;set;}
        public  Nullable<Int32> sent_sender_key {get;set;}

    }


    public class group_participants_history
    {
        public  group_participants_history()
        {

        
        }
        public  Int32 _id {get;set;}
        /// <summary>
        /// A non-nullable DateTime, unlike the integer timestamps elsewhere, so an unset value
        /// reads as DateTime.MinValue rather than null.
        /// </summary>
        public  DateTime timestamp {get;set;}
        public  String gjid {get;set;}
        public  String jid {get;set;}
        public  Int32 action {get;set;}
        public  String old_phash {get;set;}
        public  String new_phash {get;set;}

    }


    public class group_participant_device
    {
        public  group_participant_device()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 group_participant_row_id {get;set;}
        public  Int32 device_jid_row_id {get;set;}
        public  Nullable<Int32> sent_sender_key {get;set;}

    }


    public class group_participant_user
    {
        public  group_participant_user()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 group_jid_row_id {get;set;}
        public  Int32 user_jid_row_id {get;set;}
        public  Nullable<Int32> rank {get;set;}
        public  Nullable<Int32> pending {get;set;}

    }


    /// <summary>
    /// is_leave is a non-nullable Int32 flag and timestamp is nullable, so a record can exist
    /// without a time.
    /// </summary>
    public class group_past_participant_user
    {
        public  group_past_participant_user()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 group_jid_row_id {get;set;}
        public  Int32 user_jid_row_id {get;set;}
        public  Int32 is_leave {get;set;}
        public  Nullable<Int32> timestamp {get;set;}

    }


    public class invoice_transactions
    {
        public  invoice_transactions()
        {

        
        }
        public  Int32 message_row_id {get;set;}
        public  Nullable<Int32> pay_transaction_id {get;set;}

    }


    /// <summary>
    /// Keeps an identifier both split into user, server, agent, device and type and whole as
    /// raw_string; nothing here keeps the two forms consistent.
    /// </summary>
    public class jid
    {
        public  jid()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String user {get;set;}
        public  String server {get;set;}
        public  Nullable<Int32> agent {get;set;}
        public  Nullable<Int32> device {get;set;}
        public  Nullable<Int32> type {get;set;}
        public  String raw_string {get;set;}

    }


    /// <summary>
    /// Pairs two row ids and has no _id, so duplicate pairs are not prevented here.
    /// </summary>
    public class jid_map
    {
        public  jid_map()
        {

        
        }
        public  Int32 lid_row_id {get;set;}
        public  Int32 jid_row_id {get;set;}

    }


    public class joinable_call_log
    {
        public  joinable_call_log()
        {

        
        }
        public  Int32 call_log_row_id {get;set;}
        public  String call_id {get;set;}
        public  Int32 joinable_video_call {get;set;}
        public  Int32 group_jid_row_id {get;set;}

    }


    public class keywords
    {
        public  keywords()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String keyword {get;set;}

    }


    public class labeled_jid
    {
        public  labeled_jid()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 label_id {get;set;}
        public  Int32 jid_row_id {get;set;}

    }


    public class labeled_jids
    {
        public  labeled_jids()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 label_id {get;set;}
        public  String jid {get;set;}

    }


    public class labeled_messages
    {
        public  labeled_messages()
        {

        
        }
        public  Int32 _id {get;set;}
        public  Int32 label_id {get;set;}
        public  Int32 message_row_id {get;set;}

    }


    /// <summary>
    /// Shaped like an SQLite full-text virtual table with one content column, exposed as object.
    /// </summary>
    public class labeled_messages_fts
    {
        public  labeled_messages_fts()
        {

        
        }
        public  object content {get;set;}

    }


    public class labeled_messages_fts_content
    {
        public  labeled_messages_fts_content()
        {

        
        }
        public  Int32 docid {get;set;}
        public  object c0content {get;set;}

    }


    /// <summary>
    /// Matches an SQLite FTS3/FTS4 segment-directory shadow table: each row is identified by level
    /// and idx, the block numbers are nullable, and root holds the segment's root node as raw
    /// bytes.
    /// </summary>
    public class labeled_messages_fts_segdir
    {
        public  labeled_messages_fts_segdir()
        {

        
        }
        public  Int32 level {get;set;}
        public  Int32 idx {get;set;}
        public  Nullable<Int32> start_block {get;set;}
        public  Nullable<Int32> leaves_end_block {get;set;}
        public  Nullable<Int32> end_block {get;set;}
        public Byte[] root {get;set;}

    }


    /// <summary>
    /// Matches the FTS segments shadow table: blockid paired with the block's raw bytes.
    /// </summary>
    public class labeled_messages_fts_segments
    {
        public  labeled_messages_fts_segments()
        {

        
        }
        public  Int32 blockid {get;set;}
        public Byte[] block {get;set;}

    }


    /// <summary>
    /// predefined_id and color_id are nullable, so a label can exist without either.
    /// </summary>
    public class labels
    {
        public  labels()
        {

        
        }
        public  Int32 _id {get;set;}
        public  String label_name {get;set;}
        public  Nullable<Int32> predefined_id {get;set;}
        public  Nullable<Int32> color_id {get;set;}

    }


    

}
