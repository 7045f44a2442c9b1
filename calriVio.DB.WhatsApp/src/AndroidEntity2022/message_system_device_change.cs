/*
 * Per-message row with optional counts of devices added and removed.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system_device_change
    {
        public int message_row_id { get; set; }
        public int? device_added_count { get; set; }
        public int? device_removed_count { get; set; }
    }
}
