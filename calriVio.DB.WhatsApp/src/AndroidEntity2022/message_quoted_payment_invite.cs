/*
 * Quoted payment invite with the same three columns as message_payment_invite.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_payment_invite
    {
        public int message_row_id { get; set; }
        public int? service { get; set; }
        public int? expiration_timestamp { get; set; }
    }
}
