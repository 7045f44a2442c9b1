/*
 * Extension row for an add-on. keep_in_chat_state and keep_count are plain int, so they cannot
 * hold null.
 */
using SqlSugar;
namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_add_on_keep_in_chat
    {
        public int message_add_on_row_id { get; set; }
        public int keep_in_chat_state { get; set; }
        public int? sender_timestamp { get; set; }
        public int keep_count { get; set; }
        public int? actor_device_jid_row_id { get; set; }
    }
}
