/*
 * Per-message payment invite with an optional service and expiration_timestamp.
 * message_quoted_payment_invite matches it.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_payment_invite
    {
        public int message_row_id { get; set; }
        public int? service { get; set; }
        public int? expiration_timestamp { get; set; }
    }
}
