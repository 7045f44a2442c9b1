/*
 * Holds one row of the messaging chat table: the chat's guid, identifiers, service and naming
 * text, plus flag and sync columns.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
   public class ChatModel
    {
        public long ROWID { get; set; }
        public string guid { get; set; }
        public long? style { get; set; }
        public long? state { get; set; }
        public string account_id { get; set; }
        /// <summary>
        /// Raw bytes, copied as they stand and not parsed here.
        /// </summary>
        public byte[] properties { get; set; }
        public string chat_identifier { get; set; }
        public string service_name { get; set; }
        public string room_name { get; set; }
        public string account_login { get; set; }
        public string last_addressed_handle { get; set; }
        public string display_name { get; set; }
        public string group_id { get; set; }
        public long? is_filtered { get; set; }
        public long? successful_query { get; set; }
        public string engram_id { get; set; }
        public string server_change_token { get; set; }
        /// <summary>
        /// is_archived, the ck and sr sync states, last_read_message_timestamp and is_blackholed
        /// start at 0. A chat built in code and written back has 0 there instead of null unless
        /// they are set.
        /// </summary>
        public long? is_archived { get; set; } = 0;
        public string original_group_id { get; set; }
        public long? ck_sync_state { get; set; } = 0;
        public long? last_read_message_timestamp { get; set; } = 0;
        public string last_addressed_sim_id { get; set; }
        public string sr_server_change_token { get; set; }
        public string cloudkit_record_id { get; set; }
        public string sr_cloudkit_record_id { get; set; }
        public long? sr_ck_sync_state { get; set; } = 0;
        public long? is_blackholed { get; set; } = 0;
    }
}
