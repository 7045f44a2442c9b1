/*
 * Same four columns as message_quoted_ui_elements_reply, mapped through its own class and table
 * name.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_ui_elements_reply_legacy
    {
        public int message_row_id { get; set; }
        public int? element_type { get; set; }
        public string reply_values { get; set; }
        public string reply_description { get; set; }
    }
}
