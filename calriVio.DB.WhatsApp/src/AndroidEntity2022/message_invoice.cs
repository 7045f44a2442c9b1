/*
 * Per-message invoice row holding the invoice id, amount and note as strings, sender and receiver
 * references, status and creation times, and attachment details.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_invoice
    {
        public int message_row_id { get; set; }
        public string wa_invoice_id { get; set; }
        /// <summary>
        /// amount is a string, so any arithmetic on it needs parsing first.
        /// </summary>
        public string amount { get; set; }
        public string note { get; set; }
        public string token { get; set; }
        public int? sender_jid_row_id { get; set; }
        public int? receiver_jid_row_id { get; set; }
        public int? status { get; set; }
        public int? status_ts { get; set; }
        public int? creation_ts { get; set; }
        public int? attachment_type { get; set; }
        public string attachment_mimetype { get; set; }
        /// <summary>
        /// The media key and both SHA-256 digests are kept as raw bytes, not hex text.
        /// </summary>
        public byte[] attachment_media_key { get; set; }
        public int? attachment_media_key_ts { get; set; }
        public byte[] attachment_file_sha256 { get; set; }
        public byte[] attachment_file_enc_sha256 { get; set; }
        public string attachment_direct_path { get; set; }
        public byte[] attachment_jpeg_thumbnail { get; set; }
        public string metadata { get; set; }
    }
}
