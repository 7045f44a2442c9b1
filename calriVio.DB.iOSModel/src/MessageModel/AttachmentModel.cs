/*
 * Carries one attachment row of the messaging database. ROWID is the only non-nullable column, and
 * several columns start with fixed defaults.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    /// <summary>
    /// table：attachment
    /// </summary>
  public  class AttachmentModel
    {
        public long ROWID { get; set; }
        public string guid { get; set; }
        public long? created_date { get; set; }
        public long? start_date { get; set; }
        public string filename { get; set; }
        /// <summary>
        /// New instances start at 5 here, and the sticker, hide and sync-state columns below start
        /// at 0. A record built in code and written back therefore carries these values instead of
        /// null unless they are set.
        /// </summary>
        public long? transfer_state { get; set; } = 5;
        public string uti { get; set; }
        public string mime_type { get; set; }
        public long? is_outgoing { get; set; }
        public byte[] user_info { get; set; }
        public string transfer_name { get; set; }
        public long? total_bytes { get; set; }
        public long? is_sticker { get; set; } = 0;
        public byte[] sticker_user_info { get; set; }
        public byte[] attribution_info { get; set; }
        public long? hide_attachment { get; set; } = 0;
        public byte[] ck_server_change_token_blob { get; set; }
        public string ck_record_id { get; set; }
        public long? ck_sync_state { get; set; } = 0;
        public string original_guid { get; set; }
        public byte[] sr_ck_server_change_token_blob { get; set; }
        public string sr_ck_record_id { get; set; }
        public long? sr_ck_sync_state { get; set; } = 0;
    }
}
