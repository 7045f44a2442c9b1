/*
 * Per-message row holding an agent_name string.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system_chat_assignment
    {
        public int message_row_id { get; set; }
        public string agent_name { get; set; }
    }
}
