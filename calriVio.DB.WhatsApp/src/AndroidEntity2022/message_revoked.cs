/*
 * Per-message revoke row holding revoked_key_id, an optional admin reference and an optional
 * revoke_timestamp.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_revoked
    {
        public int message_row_id { get; set; }
        public string revoked_key_id { get; set; }
        public int? admin_jid_row_id { get; set; }
        public int? revoke_timestamp { get; set; }
    }
}
