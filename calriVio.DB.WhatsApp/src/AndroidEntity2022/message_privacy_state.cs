/*
 * Per-message privacy row. privacy_mode_ts is a plain int, while host_storage and actual_actors
 * are optional.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_privacy_state
    {
        public int message_row_id { get; set; }
        public int? host_storage { get; set; }
        public int? actual_actors { get; set; }
        public int privacy_mode_ts { get; set; }
        public string business_name { get; set; }
    }
}
