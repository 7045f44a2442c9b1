/*
 * Row with ROWID, guid and recordID, shaped like sync_deleted_attachments.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class sync_deleted_messages {
        public int ROWID {get;set;}
        public string guid {get;set;}
        public string recordID {get;set;}
    }
}
