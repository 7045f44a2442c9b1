/*
 * Poll-vote extension of an add-on row, with an optional sender_timestamp.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_add_on_poll_vote
    {
        public int message_add_on_row_id { get; set; }
        public int? sender_timestamp { get; set; }
    }
}
