/*
 * Maps chat_message_join; chat_id and message_id are non-nullable, so unset ones insert as 0.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class chat_message_join {
        public long chat_id { get; set; }
        public long message_id { get; set; }
        public long? message_date { get; set; }
    }
}
