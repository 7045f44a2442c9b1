/*
 * Per-message row with a non-nullable privacy_message_type and a business_name string.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system_business_state
    {
        public int message_row_id { get; set; }
        public int privacy_message_type { get; set; }
        public string business_name { get; set; }
    }
}
