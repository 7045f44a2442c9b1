/*
 * Maps the tables of the messages database, along with SQLite's own bookkeeping tables, to plain
 * classes that SqlSugar fills from query results and reads back when writing. No mapping
 * attributes are used, so the ORM's default name matching ties each class name to a table and each
 * public property to a column, and renaming either one points it at a different table or column.
 * Columns documented as non-nullable are plain long and hold 0 until set. All other columns use
 * long?, string, byte[] or object, so an absent value stays null. The classes share no state, hold
 * no logic and call nothing, so they can be filled and written in any order.
 */
using System;
using SqlSugar;

namespace calriVio.DBv14.Entity.MessageEntity
{
    /// <summary>
    /// Each instance is one row of the message table. ROWID is the only property whose type rules
    /// out null, so a message that is never given a ROWID holds 0 there, and that 0 is what the ORM
    /// sees for the column. guid is documented as non-nullable, yet a string property accepts null,
    /// so the type does not keep a null guid from being sent. The is_*, was_* and has_* columns are
    /// long? rather than bool, which keeps the stored integer exactly as read and keeps null apart
    /// from 0. The byte[] columns attributedBody, payload_data and message_summary_info pass their
    /// bytes through unconverted, and nothing here decodes them.
    /// </summary>
    public class message
    {
           /// <summary>
           /// Sets nothing, so a new message starts with every string, byte array and nullable
           /// number at null and ROWID at 0. No column default is applied on the C# side, so code
           /// that builds a row to insert must fill each column it relies on. The date, date_read,
           /// date_delivered, date_played and time_expressive_send_played values are long? and stay
           /// raw numbers, because nothing here turns them into DateTime or fixes their unit; for
           /// example, a row read with date 0 keeps 0, not null.
           /// </summary>
           public message(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>           
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string text {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? replace {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string service_center {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? handle_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string subject {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string country {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public byte[] attributedBody {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? version {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string service {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string account {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string account_guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? error {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? date {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? date_read {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? date_delivered {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_delivered {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_finished {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_emote {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_from_me {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_empty {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_delayed {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_auto_reply {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_prepared {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_read {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_system_message {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_sent {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? has_dd_results {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_service_message {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_forward {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? was_downgraded {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_archive {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? cache_has_attachments {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string cache_roomnames {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? was_data_detected {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? was_deduplicated {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_audio_message {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_played {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? date_played {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? item_type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? other_handle {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string group_title {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? group_action_type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? share_status {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? share_direction {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_expirable {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? expire_state {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? message_action_type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? message_source {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string associated_message_guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? associated_message_type {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string balloon_bundle_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public byte[] payload_data {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string expressive_send_style_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? associated_message_range_location {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? associated_message_range_length {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? time_expressive_send_played {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public byte[] message_summary_info {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? ck_sync_state {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string ck_record_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string ck_record_change_tag {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string destination_caller_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? sr_ck_sync_state {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string sr_ck_record_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string sr_ck_record_change_tag {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_corrupt {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string reply_to_guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? sort_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? is_spam {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public long? has_unseen_mention {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string thread_originator_guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>           
           public string thread_originator_part {get;set;}

    }

    /// <summary>
    /// Pairs a message_id with an attachment_id and has no ROWID of its own, so a row is identified
    /// only by the pair it holds. Nothing in the class stops the same pair from appearing twice.
    /// Both ids are long?, and a row read with a null id keeps null rather than 0. Linking one
    /// message_id to three attachment_id values takes three rows that share the same message_id.
    /// </summary>
    public class message_attachment_join
    {
           /// <summary>
           /// Leaves message_id and attachment_id null, so both must be assigned before the row is
           /// written, or it pairs nothing.
           /// </summary>
           public message_attachment_join(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? message_id {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? attachment_id {get;set;}

    }

    /// <summary>
    /// Holds ROWID, guid and task_flags. Like ROWID, task_flags is a non-nullable long, so a row
    /// written without setting it carries 0, and the property has no way to hold a null. The flags
    /// are kept as one long, so reading or combining them as separate flags is done by calling
    /// code.
    /// </summary>
    public class message_processing_task
    {
           /// <summary>
           /// Starts ROWID and task_flags at 0 and guid at null.
           /// </summary>
           public message_processing_task(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long task_flags {get;set;}

    }

    /// <summary>
    /// Maps the table that SQLite itself maintains for AUTOINCREMENT tables, with one name and seq
    /// pair per table. Both properties are object, so each holds whatever value type the data
    /// provider returns, and a caller must check that type before casting seq to a number. The
    /// ContactEntity namespace has a class with the same name and columns, so code that imports
    /// both namespaces must qualify which one it means.
    /// </summary>
    public class sqlite_sequence
    {
           /// <summary>
           /// Leaves name and seq null. SQLite writes this table's rows itself when rows are
           /// inserted into AUTOINCREMENT tables.
           /// </summary>
           public sqlite_sequence(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object name {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object seq {get;set;}

    }

    /// <summary>
    /// Maps sqlite_stat1, the table that SQLite's ANALYZE command fills with index statistics: one
    /// row per tbl and idx, with the figures in stat. All three columns are object, so each value's
    /// runtime type is whatever the provider delivered, and a caller must check it before
    /// converting.
    /// </summary>
    public class sqlite_stat1
    {
           /// <summary>
           /// Leaves tbl, idx and stat null.
           /// </summary>
           public sqlite_stat1(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object tbl {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object idx {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public object stat {get;set;}

    }

    /// <summary>
    /// sync_deleted_attachments and sync_deleted_messages have the same three columns, ROWID, guid
    /// and recordID, and only ROWID is non-nullable; sync_deleted_chats adds a timestamp. Because
    /// the shapes match, a row of one can be copied into the other property by property, yet each
    /// class still reaches its own table through its name.
    /// </summary>
    public class sync_deleted_attachments
    {
           /// <summary>
           /// Starts ROWID at 0 and guid and recordID at null.
           /// </summary>
           public sync_deleted_attachments(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string recordID {get;set;}

    }

    /// <summary>
    /// Has the same ROWID, guid and recordID as the other sync_deleted classes, plus timestamp as
    /// long?. The timestamp stays a raw integer with no unit or conversion applied here, and a row
    /// read with no timestamp keeps null rather than 0.
    /// </summary>
    public class sync_deleted_chats
    {
           /// <summary>
           /// Starts ROWID at 0 and guid, recordID and timestamp at null.
           /// </summary>
           public sync_deleted_chats(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string recordID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public long? timestamp {get;set;}

    }

    /// <summary>
    /// Identical in shape to sync_deleted_attachments. Only the class name differs, and with it the
    /// table it maps to, so picking the wrong one of the two reads or writes the other table
    /// without any type error.
    /// </summary>
    public class sync_deleted_messages
    {
           /// <summary>
           /// Starts ROWID at 0 and both strings at null.
           /// </summary>
           public sync_deleted_messages(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:False
           /// </summary>
           public long ROWID {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string guid {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string recordID {get;set;}

    }

    /// <summary>
    /// Stores settings as string key and value pairs, with neither column marked as a key. Reading
    /// one setting therefore means filtering on key in the query, and nothing here keeps two rows
    /// from sharing a key. The leading underscore is part of the name matched to the table. Both
    /// properties are strings, so a number stored as a setting comes back as text, for example
    /// "12".
    /// </summary>
    public class _SqliteDatabaseProperties
    {
           /// <summary>
           /// Leaves key and value null.
           /// </summary>
           public _SqliteDatabaseProperties(){


           }
           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string key {get;set;}

           /// <summary>
           /// Desc:
           /// Default:
           /// Nullable:True
           /// </summary>
           public string value {get;set;}

    }
}
