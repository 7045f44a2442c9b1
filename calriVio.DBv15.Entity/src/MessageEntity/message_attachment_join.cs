/*
 * Links one message_id to one attachment_id; either may be null, and the class has no key.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class message_attachment_join {
        public int? message_id {get;set;}
        public int? attachment_id {get;set;}
    }
}
