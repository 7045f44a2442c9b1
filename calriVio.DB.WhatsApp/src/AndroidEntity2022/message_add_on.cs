/*
 * Row for an add-on. It is identified like a message, by chat_row_id, from_me, key_id and sender,
 * and it names a parent through parent_message_row_id.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_add_on
    {
        public int _id { get; set; }
        public int? chat_row_id { get; set; }
        public int? from_me { get; set; }
        public string key_id { get; set; }
        public int? sender_jid_row_id { get; set; }
        public int? parent_message_row_id { get; set; }
        public int? timestamp { get; set; }
        public int? status { get; set; }
        public int? message_add_on_type { get; set; }
        public int? received_timestamp { get; set; }
    }
}
