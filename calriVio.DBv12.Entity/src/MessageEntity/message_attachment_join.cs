/*
 * Maps message_attachment_join, pairing nullable message_id and attachment_id with no key
 * declared.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class message_attachment_join {
        public long? message_id { get; set; }
        public long? attachment_id { get; set; }
    }
}
