/*
 * Per-message row with an optional element_type and an element_content string.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_ui_elements
    {
        public int message_row_id { get; set; }
        public int? element_type { get; set; }
        public string element_content { get; set; }
    }
}
