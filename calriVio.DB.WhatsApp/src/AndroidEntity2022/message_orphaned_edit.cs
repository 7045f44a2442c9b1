/*
 * Row that identifies a message by key_id, from_me, chat_row_id and sender_jid_row_id instead of
 * by a message row id. It also carries revoked_key_id, retry_count and an optional admin
 * reference.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_orphaned_edit
    {
        public int _id { get; set; }
        public string key_id { get; set; }
        public int from_me { get; set; }
        public int chat_row_id { get; set; }
        public int sender_jid_row_id { get; set; }
        public int? timestamp { get; set; }
        public int message_type { get; set; }
        public string revoked_key_id { get; set; }
        public int? retry_count { get; set; }
        public int? admin_jid_row_id { get; set; }
    }
}
