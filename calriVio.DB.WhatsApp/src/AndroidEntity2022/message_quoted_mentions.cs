/*
 * Row pairing a quoted message with one jid_row_id, with the same shape as message_mentions.
 */
using SqlSugar;

namespace calriVio.DB.WhatsApp.AndroidEntity2022
{
    public class message_quoted_mentions
    {
        public int _id { get; set; }
        public int? message_row_id { get; set; }
        public int? jid_row_id { get; set; }
    }
}
