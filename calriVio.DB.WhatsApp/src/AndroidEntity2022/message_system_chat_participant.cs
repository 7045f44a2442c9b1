/*
 * Row pairing a message with a user. Unlike the other per-message rows, message_row_id here is
 * int?.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_system_chat_participant
    {
        public int? message_row_id { get; set; }
        public int? user_jid_row_id { get; set; }
    }
}
