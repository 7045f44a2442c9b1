/*
 * Holds one chat row. ROWID is a non-nullable int that reads 0 until set. The rest are nullable
 * ints or strings, and only properties is a blob. Several id strings sit side by side, such as
 * guid, chat_identifier, group_id and original_group_id, and none is derived from another here.
 */
namespace calriVio.DBv15.Entity.MessageEntity
{
    public class chat
   {
        public chat()
        {

        }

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
		public string group_id { get; set; }
		public int? is_filtered { get; set; }
		public int? successful_query { get; set; }
		public string engram_id { get; set; }
		public string server_change_token { get; set; }
		public int? ck_sync_state { get; set; }
		public string original_group_id { get; set; }
		/// <summary>
		/// last_read_message_timestamp (a nanosecond stamp, hence long?) and syndication_date are
		/// read as stored with no conversion to a date.
		/// </summary>
		public long? last_read_message_timestamp { get; set; }
		public string cloudkit_record_id { get; set; }
		public string last_addressed_sim_id { get; set; }
		public int? is_blackholed { get; set; }
		public int? syndication_date { get; set; }
		public int? syndication_type { get; set; }
	}
}
