/*
 * Per-message row with an optional integer author_device_jid.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_details
    {
        public int message_row_id { get; set; }
        public int? author_device_jid { get; set; }
    }
}
