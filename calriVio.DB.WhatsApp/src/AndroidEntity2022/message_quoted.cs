/*
 * Row tying a message_row_id to the key_id, sender, chat, timestamp, type, origin and text of a
 * quoted message.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted
    {
        public int message_row_id { get; set; }
        public int chat_row_id { get; set; }
        public int parent_message_chat_row_id { get; set; }
        public int from_me { get; set; }
        public int? sender_jid_row_id { get; set; }
        public string key_id { get; set; }
        /// <summary>
        /// timestamp here is int?, not the double? used by message.timestamp.
        /// </summary>
        public int? timestamp { get; set; }
        public int? message_type { get; set; }
        public int? origin { get; set; }
        public string text_data { get; set; }
        public string payment_transaction_id { get; set; }
        public int? lookup_tables { get; set; }
    }
}
