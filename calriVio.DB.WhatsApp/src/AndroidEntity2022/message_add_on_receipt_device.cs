/*
 * Per-device receipt row for an add-on. receipt_device_id is the only non-nullable column, so
 * every other value may come through as null.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_add_on_receipt_device
    {
        public int receipt_device_id { get; set; }
        public int? message_add_on_row_id { get; set; }
        public int? receipt_device_jid_row_id { get; set; }
        public int? receipt_device_timestamp { get; set; }
        public int? primary_device_version { get; set; }
    }
}
