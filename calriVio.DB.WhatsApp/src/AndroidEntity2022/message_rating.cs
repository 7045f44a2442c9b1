/*
 * Per-message row with one non-nullable integer rating.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_rating
    {
        public int message_row_id { get; set; }
        public int rating { get; set; }
    }
}
