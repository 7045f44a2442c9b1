/*
 * Per-message reply element row holding an optional element_type plus reply_values and
 * reply_description strings.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_ui_elements_reply
    {
        public int message_row_id { get; set; }
        public int? element_type { get; set; }
        public string reply_values { get; set; }
        public string reply_description { get; set; }
    }
}
