/*
 * Per-message row of four non-nullable ints, including duration, expire_timestamp and
 * keep_in_chat.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_ephemeral
    {
        public int message_row_id { get; set; }
        public int duration { get; set; }
        public int expire_timestamp { get; set; }
        public int keep_in_chat { get; set; }
    }
}
