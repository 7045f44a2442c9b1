/*
 * Row of sync_deleted_attachments: a ROWID plus guid and recordID strings.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class sync_deleted_attachments {
        public int ROWID {get;set;}
        public string guid {get;set;}
        public string recordID {get;set;}
    }
}
