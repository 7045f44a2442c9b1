/*
 * Per-message row that keeps undecoded data bytes alongside a version and a future_message_type.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_future
    {
        public int message_row_id { get; set; }
        public int? version { get; set; }
        public byte[] data { get; set; }
        public int? future_message_type { get; set; }
    }
}
