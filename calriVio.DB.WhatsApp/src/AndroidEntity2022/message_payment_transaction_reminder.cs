/*
 * Per-message reminder row. web_stub, amount and transfer_date are strings, expiration is an
 * optional int, and remote_message_key names a message.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_payment_transaction_reminder
    {
        public int message_row_id { get; set; }
        public string web_stub { get; set; }
        public string amount { get; set; }
        public string transfer_date { get; set; }
        public string payment_sender_name { get; set; }
        public int? expiration { get; set; }
        public string remote_message_key { get; set; }
    }
}
