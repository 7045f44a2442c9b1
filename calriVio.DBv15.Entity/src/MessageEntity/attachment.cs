/*
 * Holds one message-attachment row. ROWID is the only non-nullable value and reads 0 until set.
 * Dates, sizes and flags such as is_outgoing and is_sticker are nullable ints. The user, sticker
 * and attribution info blobs and the change-token blob are kept as raw bytes.
 */
namespace calriVio.DBv15.Entity.MessageEntity
{
    public class attachment
   {
        public attachment()
        {

        }


        public int ROWID { get; set; }
		public string guid { get; set; }
		public int? created_date { get; set; }
		public int? start_date { get; set; }
		public string filename { get; set; }
		public string uti { get; set; }
		public string mime_type { get; set; }
		public int? transfer_state { get; set; }
		public int? is_outgoing { get; set; }
		public byte[] user_info { get; set; }
		public string transfer_name { get; set; }
		public int? total_bytes { get; set; }
		public int? is_sticker { get; set; }
		public byte[] sticker_user_info { get; set; }
		public byte[] attribution_info { get; set; }
		public int? hide_attachment { get; set; }
		public int? ck_sync_state { get; set; }
		public byte[] ck_server_change_token_blob { get; set; }
		/// <summary>
		/// guid and original_guid are separate strings. Nothing here keeps them equal or checks
		/// either one for null.
		/// </summary>
		public string ck_record_id { get; set; }
		public string original_guid { get; set; }
		public int? is_commsafety_sensitive { get; set; }
	}
}
