/*
 * Gives each table of the message store its own class, with one property per column, so rows can
 * be loaded into objects and shown. Nothing here runs a query or links rows. The two-column join
 * classes hold pairs of integer values that a reader has to match against ROWID values itself.
 * Value columns that may be absent are Nullable<int>, blobs are byte[] and text is string, so a
 * missing value reads back as null rather than 0 or an empty array.
 */
using System;

namespace calriVio.DBv8.Entity.MessageEntity
{
    public partial class attachment
    {
        /// <summary>
        /// Non-nullable, so every attachment row has to supply a value, while the id columns in
        /// message_attachment_join are nullable and may not match any row.
        /// </summary>
        public int ROWID {get;set;}

        public string guid {get;set;}

        /// <summary>
        /// Dates here are Nullable&lt;int&gt;, so they can only hold values from -2,147,483,648 to
        /// 2,147,483,647, and a missing date reads as null, not 0.
        /// </summary>
        public Nullable<int> created_date{get;set;}

        public Nullable<int> start_date{get;set;}

        public string filename{get;set;}

        public string uti{get;set;}

        public string mime_type{get;set;}

        public Nullable<int> transfer_state{get;set;}

        public Nullable<int> is_outgoing{get;set;}

        /// <summary>
        /// Raw blob kept exactly as loaded. Nothing in these classes decodes it.
        /// </summary>
        public byte[] user_info{get;set;}

        public string transfer_name{get;set;}

        public Nullable<int> total_bytes{get;set;}

    }

    public partial class chat
    {
        public int ROWID{get;set;}

        public string guid{get;set;}

        public Nullable<int> style{get;set;}

        public Nullable<int> state{get;set;}

        public string account_id{get;set;}

        /// <summary>
        /// Unparsed blob, like user_info on attachment.
        /// </summary>
        public byte[] properties{get;set;}

        public string chat_identifier{get;set;}

        public string service_name{get;set;}

        public string room_name{get;set;}

        public string account_login{get;set;}

        public Nullable<int> is_archived{get;set;}

        public string last_addressed_handle{get;set;}

        public string display_name{get;set;}

        public string group_id{get;set;}
    }

    public partial class chat_handle_join
    {
        /// <summary>
        /// Both columns are nullable, unlike chat_message_join where both are plain ints, so a
        /// reader pairing these rows has to handle a null on either side.
        /// </summary>
        public Nullable<int> chat_id{get;set;}

        public Nullable<int> handle_id{get;set;}
    }

    public partial class chat_message_join
    {
        /// <summary>
        /// Plain ints, so a row with a null in either column cannot be represented by this class.
        /// </summary>
        public int chat_id{get;set;}

        public int message_id{get;set;}

    }


    public partial class handle
    {
        public int ROWID{get;set;}

        public string id {get;set;}

        public string country{get;set;}

        public string service{get;set;}

        public string uncanonicalized_id{get;set;}
    }

    public partial class message
    {
        public int ROWID{get;set;}

        public string guid{get;set;}

        public string text{get;set;}

        public Nullable<int> replace{get;set;}

        public string service_center{get;set;}

        public Nullable<int> handle_id{get;set;}

        public string subject{get;set;}

        public string country{get;set;}

        /// <summary>
        /// Blob kept separately from the text string above. Neither is derived from the other here.
        /// </summary>
        public byte[] attributedBody{get;set;}

        public Nullable<int> version{get;set;}

        public Nullable<int> type{get;set;}

        public string service{get;set;}

        public string account{get;set;}

        public string account_guid{get;set;}

        public Nullable<int> error{get;set;}

        public Nullable<int> date{get;set;}

        public Nullable<int> date_read{get;set;}

        public Nullable<int> date_delivered{get;set;}

        /// <summary>
        /// This flag and the many below are Nullable&lt;int&gt;, not bool, so the stored number is
        /// kept as is and null has to be handled apart from 0.
        /// </summary>
        public Nullable<int> is_delivered{get;set;}

        public Nullable<int> is_finished{get;set;}

        public Nullable<int> is_emote{get;set;}

        public Nullable<int> is_from_me{get;set;}

        public Nullable<int> is_empty{get;set;}

        public Nullable<int> is_delayed{get;set;}

        public Nullable<int> is_auto_reply{get;set;}

        public Nullable<int> is_prepared{get;set;}

        public Nullable<int> is_read{get;set;}

        public Nullable<int> is_system_message{get;set;}

        public Nullable<int> is_sent{get;set;}

        public Nullable<int> has_dd_results{get;set;}

        public Nullable<int> is_service_message{get;set;}

        public Nullable<int> is_forward{get;set;}

        public Nullable<int> was_downgraded{get;set;}

        public Nullable<int> is_archive{get;set;}

        public Nullable<int> cache_has_attachments{get;set;}

        public string cache_roomnames{get;set;}

        public Nullable<int> was_data_detected{get;set;}

        public Nullable<int> was_deduplicated{get;set;}

        public Nullable<int> is_audio_message{get;set;}

        public Nullable<int> is_played{get;set;}

        public Nullable<int> date_played{get;set;}

        public Nullable<int> item_type{get;set;}

        public Nullable<int> other_handle{get;set;}

        public string group_title{get;set;}

        public Nullable<int> group_action_type{get;set;}

        public Nullable<int> share_status{get;set;}

        public Nullable<int> share_direction{get;set;}

        public Nullable<int> is_expirable{get;set;}

        public Nullable<int> expire_state{get;set;}

        public Nullable<int> message_action_type{get;set;}

        public Nullable<int> message_source{get;set;}
    }

    public partial class message_attachment_join
    {
        public Nullable<int> message_id{get;set;}

        public Nullable<int> attachment_id{get;set;}
    }


    public partial class _SqliteDatabaseProperties
    {
        /// <summary>
        /// Key/value row. Classes of the same name in the contact and call history namespaces are
        /// separate types that merely share this shape.
        /// </summary>
        public string key{get;set;}

        public string value{get;set;}
    }

}
