/*
 * Per-message row with an optional integer send_count.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_send_count
    {
        public int message_row_id { get; set; }
        public int? send_count { get; set; }
    }
}
