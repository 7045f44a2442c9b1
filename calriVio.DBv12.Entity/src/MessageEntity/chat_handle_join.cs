/*
 * Maps chat_handle_join, pairing nullable chat_id and handle_id with no key declared.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class chat_handle_join {
        public long? chat_id { get; set; }
        public long? handle_id { get; set; }
    }
}
