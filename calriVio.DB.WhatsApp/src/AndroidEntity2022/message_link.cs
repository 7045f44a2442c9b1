/*
 * Row that places a link by chat_row_id, message_row_id and link_index.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_link
    {
        public int _id { get; set; }
        public int? chat_row_id { get; set; }
        public int? message_row_id { get; set; }
        public int? link_index { get; set; }
    }
}
