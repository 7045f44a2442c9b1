/*
 * Row linking a message_row_id to a message_template_id string.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class messages_hydrated_four_row_template
    {
        public int message_row_id { get; set; }
        public string message_template_id { get; set; }
    }
}
