/*
 * Add-on row that names its parent by four separate parent_* columns instead of a row id. The raw
 * add-on is kept as orphan_message_data bytes.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_add_on_orphan
    {
        public int _id { get; set; }
        public int? chat_row_id { get; set; }
        public int? from_me { get; set; }
        public string key_id { get; set; }
        public int? sender_jid_row_id { get; set; }
        public int? parent_chat_row_id { get; set; }
        public int? parent_from_me { get; set; }
        public string parent_key_id { get; set; }
        public int? parent_sender_jid_row_id { get; set; }
        public int? timestamp { get; set; }
        public byte[] orphan_message_data { get; set; }
    }
}
