/*
 * Maps attachment rows of the messages database, keyed by the SQLite ROWID, which the database
 * assigns on insert. Each row holds file name, type, size and transfer fields, plus two parallel
 * sets of sync columns, one plain and one prefixed sr_, that are stored independently.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class attachment {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string guid { get; set; }
        /// <summary>
        /// created_date and start_date are kept as raw long? values; no time conversion happens
        /// here.
        /// </summary>
        public long? created_date { get; set; }
        public long? start_date { get; set; }
        public string filename { get; set; }
        public string uti { get; set; }
        public string mime_type { get; set; }
        public long? transfer_state { get; set; }
        public long? is_outgoing { get; set; }
        /// <summary>
        /// user_info, sticker_user_info and attribution_info are blobs passed through as bytes
        /// without parsing.
        /// </summary>
        public byte[] user_info { get; set; }
        public string transfer_name { get; set; }
        public long? total_bytes { get; set; }
        public long? is_sticker { get; set; }
        public byte[] sticker_user_info { get; set; }
        public byte[] attribution_info { get; set; }
        public long? hide_attachment { get; set; }
        public long? ck_sync_state { get; set; }
        public byte[] ck_server_change_token_blob { get; set; }
        public string ck_record_id { get; set; }
        public string original_guid { get; set; }
        public long? sr_ck_sync_state { get; set; }
        public byte[] sr_ck_server_change_token_blob { get; set; }
        public string sr_ck_record_id { get; set; }
    }
}
