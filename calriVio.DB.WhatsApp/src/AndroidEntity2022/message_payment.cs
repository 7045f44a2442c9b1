/*
 * Per-message payment row holding sender and receiver references, an amount_with_symbol string,
 * and a remote message named by its sender, from_me and key.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_payment
    {
        public int message_row_id { get; set; }
        public int? sender_jid_row_id { get; set; }
        public int? receiver_jid_row_id { get; set; }
        public string amount_with_symbol { get; set; }
        public string remote_resource { get; set; }
        public int? remote_message_sender_jid_row_id { get; set; }
        public int? remote_message_from_me { get; set; }
        public string remote_message_key { get; set; }
    }
}
