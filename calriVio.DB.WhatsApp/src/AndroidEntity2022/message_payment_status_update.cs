/*
 * Per-message payment status row. Its transaction fields and both timestamps are strings, so
 * comparing them as times needs parsing first.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_payment_status_update
    {
        public int message_row_id { get; set; }
        public string transaction_info { get; set; }
        public string transaction_data { get; set; }
        public string init_timestamp { get; set; }
        public string update_timestamp { get; set; }
        public string amount_data { get; set; }
    }
}
