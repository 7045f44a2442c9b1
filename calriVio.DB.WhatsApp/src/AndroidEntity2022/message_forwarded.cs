/*
 * Per-message row with an optional integer forward_score.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_forwarded
    {
        public int message_row_id { get; set; }
        public int? forward_score { get; set; }
    }
}
